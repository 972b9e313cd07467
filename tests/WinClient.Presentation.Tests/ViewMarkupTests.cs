using System.Xml;
using System.Xml.Linq;

namespace WinClient.Presentation.Tests;

/// <summary>
/// What the views (004 and 007 .xaml) show and carry, read from their markup: the XAML compiler and
/// WinUI run only on Windows.
/// </summary>
public class ViewMarkupTests
{
    private static readonly XNamespace Ui = "http://schemas.microsoft.com/winfx/2006/xaml/presentation", Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

    /// <summary>
    /// The app's pages: every button, link and check box has its text, as
    /// Content (set, bound or as a child) or through an x:Uid whose Content is in Resources.resw.
    /// </summary>
    [Fact]
    public void Every_button_link_and_check_box_has_text()
    {
        string root = AppStartTests.Root();
        var strings = XDocument.Load(Path.Combine(root, "007_WinClientPresentation", "Strings", "en-US", "Resources.resw")).Root!
            .Elements("data").Select(d => (string)d.Attribute("name")!).ToHashSet();
        var views = Directory.EnumerateFiles(Path.Combine(root, "004_WinClient", "src"), "*.xaml", SearchOption.AllDirectories)
            .Concat(Directory.EnumerateFiles(Path.Combine(root, "007_WinClientPresentation", "src"), "*.xaml", SearchOption.AllDirectories));

        var blank = views.SelectMany(file => XDocument.Load(file, LoadOptions.SetLineInfo).Descendants()
            .Where(e => e.Name.LocalName is "Button" or "HyperlinkButton" or "CheckBox" && e.Attribute("Content") is null
                && !e.Elements().Any(c => !c.Name.LocalName.Contains('.') || c.Name.LocalName.EndsWith(".Content"))
                && !e.Nodes().OfType<XText>().Any(t => !string.IsNullOrWhiteSpace(t.Value))
                && !strings.Contains($"{(string?)e.Attribute(Xaml + "Uid")}.Content"))
            .Select(e => $"{Path.GetFileName(file)}:{((IXmlLineInfo)e).LineNumber}"));

        Assert.Empty(blank);
    }

    /// <summary>
    /// Each shell menu entry is its item's own container, so it shows, hides and disables with the
    /// item (NavigationItemModel.Activate, ShellViewModel.OnIsOnboardedChanged), and its content is the
    /// item, which ItemInvoked hands to ShellViewModel's MenuItemCommand.
    /// </summary>
    [Fact]
    public void Shell_menu_entries_follow_their_items()
    {
        string shell = Path.Combine(AppStartTests.Root(), "007_WinClientPresentation", "src", "Views", "Pages", "Main", "ShellPage.xaml");
        XElement entry = XDocument.Load(shell).Descendants(Ui + "NavigationView.MenuItemTemplate").Single().Elements().Single().Elements().Single();

        Assert.Equal(("NavigationViewItem", "{x:Bind}", "{x:Bind IsVisible, Mode=OneWay}", "{x:Bind IsEnabled, Mode=OneWay}"),
            (entry.Name.LocalName, (string?)entry.Attribute("Content"), (string?)entry.Attribute("Visibility"), (string?)entry.Attribute("IsEnabled")));
    }
}
