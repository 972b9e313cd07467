using AutoMapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using WinClient.Core;

namespace WinClient.Core.Tests;

/// <summary>
/// The mapper as the program builds it: AddApplication over a configuration that holds the
/// sections it requires and the user settings the converters read.
/// </summary>
internal static class CoreServices
{
    public const string Host = "video.example.com";

    public static readonly IServiceProvider Provider = new ServiceCollection()
        .AddApplication(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["BrandSettings:Name"] = "Quabelix",
                ["DatabaseSettings:DataSource"] = "{0}/WinClient.db",
                ["DatabaseSettings:VaultName"] = "WinClient",
                ["DisplayName"] = "Tester",
                ["Host"] = Host,
                ["VideoQuality"] = "Medium",
                ["MediaOption"] = "Audio",
                ["CameraMuted"] = "True",
                ["MicrophoneMuted"] = "False",
                ["EnableDirectMedia"] = "True",
            })
            .Build())
        .BuildServiceProvider();

    public static IMapper Mapper => Provider.GetRequiredService<IMapper>();
}
