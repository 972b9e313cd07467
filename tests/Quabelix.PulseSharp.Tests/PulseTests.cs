using Quabelix.PulseSharp.Api.Domain.Enums;

namespace Quabelix.PulseSharp.Tests;

public class PulseTests
{
    [Fact]
    public async Task Join_reports_connected_and_echoes_the_conference()
    {
        using var app = new PulseApp();

        Assert.Equal("Connected", await app.JoinAsync("meet.alice@example.com"));

        var info = app.Connection.GetInfo();
        Assert.Equal("meet.alice@example.com", info.Alias);
        Assert.Equal("pulse.example.com", info.Server);
        Assert.Equal(ConnectionType.Conference, info.ConnectionType);
    }
}
