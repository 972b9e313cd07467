using System.Text.RegularExpressions;

namespace WinClient.Presentation.Tests;

/// <summary>
/// J1, the app's resources: every key that the views name ({StaticResource}, {ThemeResource}) and that
/// the controls and dialogs read from the application resources is defined, in the view's own markup,
/// in App.xaml (004) or by WinUI's XamlControlsResources. A missing key fails its page or control when
/// it loads on Windows. (Startup, Bootstrapper's link routing and AppDbContextFactory do not run on
/// Linux: they open the Windows credential vault or read AppInstance's activation.)
/// </summary>
public class AppStartTests
{
    [Fact]
    public void Every_resource_the_views_and_controls_name_is_defined()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "WinClient.sln")))
        {
            root = Path.GetDirectoryName(root)!;
        }

        string[] views = [.. Directory.EnumerateFiles(Path.Combine(root, "004_WinClient", "src"), "*.xaml", SearchOption.AllDirectories),
            .. Directory.EnumerateFiles(Path.Combine(root, "007_WinClientPresentation", "src"), "*.xaml", SearchOption.AllDirectories)];
        // The controls' code and the dialogs that InteractionService loads from markup text.
        string[] code = [.. Directory.EnumerateFiles(Path.Combine(root, "007_WinClientPresentation", "src"), "*.cs", SearchOption.AllDirectories)
            .Where(f => !f.Contains("Bindings") && !f.Contains("XamlTypeInfo"))];
        var shared = Keys(File.ReadAllText(Path.Combine(root, "004_WinClient", "src", "WinClient", "Portal", "App.xaml")))
            .Concat(Keys(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "WinUI", "generic.xaml"))))
            .ToHashSet();

        var missing = views.Concat(code).SelectMany(file =>
        {
            string text = File.ReadAllText(file);
            var local = Keys(text);
            return Regex.Matches(text, @"\{(?:StaticResource|ThemeResource) ([\w.]+)|Current\.Resources\[""([\w.]+)""\]")
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value)
                .Where(key => !local.Contains(key) && !shared.Contains(key))
                .Select(key => $"{Path.GetFileName(file)}: {key}");
        }).Distinct();

        Assert.Empty(missing);
    }

    private static HashSet<string> Keys(string xaml) =>
        Regex.Matches(xaml, @"x:(?:Key|Name)=""([^""]+)""").Select(m => m.Groups[1].Value).ToHashSet();
}
