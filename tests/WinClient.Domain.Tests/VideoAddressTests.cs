/*
 * VideoAddress splits an alias at '@' into its server, prints alias and server joined with '@'
 * unless the alias already holds a host, and compares by value.
 */
using WinClient.Domain.ValueObjects;

namespace WinClient.Domain.Tests;

public class VideoAddressTests
{
    [Fact]
    public void Address_is_parsed_into_alias_and_server()
    {
        var address = VideoAddress.For("meet.room@video.example.com")!;

        Assert.Equal("meet.room@video.example.com", address.Alias);
        Assert.Equal("video.example.com", address.Server);
        Assert.Equal(string.Empty, VideoAddress.For("room")!.Server);
        // Null input throws InvalidOperationException instead of returning null.
        Assert.Throws<InvalidOperationException>(() => VideoAddress.For(null));
    }

    [Fact]
    public void Alias_and_server_print_joined_unless_the_alias_has_its_host()
    {
        Assert.Equal("bob@host", VideoAddress.For("bob", "host").ToString());
        // The alias keeps its own host and the server b is dropped.
        Assert.Equal("bob@a", VideoAddress.For("bob@a", "b").ToString());
        // An empty server leaves the alias alone.
        Assert.Equal("bob", (string?)VideoAddress.For("bob", ""));
    }

    [Fact]
    public void Value_objects_compare_by_their_values()
    {
        Assert.True(VideoAddress.For("a", "b") == VideoAddress.For("a", "b"));
        Assert.Equal(VideoAddress.For("a", "b").GetHashCode(), VideoAddress.For("a", "b").GetHashCode());
        Assert.True(VideoAddress.For("a", "b") != VideoAddress.For("a", "c"));
        // Against null the operator gives false; two nulls are equal.
        Assert.False(VideoAddress.For("a", "b") == null);
        Assert.True((VideoAddress?)null == null);
    }
}
