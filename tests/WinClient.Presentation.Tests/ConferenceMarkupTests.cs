using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.Tests;

/// <summary>
/// The meeting views' markup (007's .xaml, read from the source tree) reaches the view models as they
/// take it. On Windows each fault shows only when the user gets there: the search list throws, a
/// button's command throws, a control of the page is missing.
/// </summary>
public class ConferenceMarkupTests
{
    private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

    /// <summary>
    /// EmptyCollectionToViewSourceConverter returns the View of the source it picks, so both are
    /// set to CollectionViewSources declared before it (a StaticResource finds only those); unset, the
    /// search list throws and lists nothing.
    /// </summary>
    [Fact]
    public void Every_view_source_converter_has_both_sources()
    {
        var missing = Views().SelectMany(view => view.Markup.Descendants().Where(e => e.Name.LocalName == "EmptyCollectionToViewSourceConverter")
            .SelectMany(converter => new[] { "EmptyViewSource", "NotEmptyViewSource" }.Where(property =>
            {
                string key = Regex.Match((string?)converter.Attribute(property) ?? "", @"^\{StaticResource (\w+)\}$").Groups[1].Value;
                return !converter.ElementsBeforeSelf().Any(e => e.Name.LocalName == "CollectionViewSource"
                    && (string?)(e.Attribute(Xaml + "Name") ?? e.Attribute(Xaml + "Key")) == key);
            }).Select(property => $"{view.Name}: {property}")));

        Assert.Empty(missing);
    }

    /// <summary>
    /// A view model command whose method parses its parameter into an enum (ParseEnum) gets
    /// a CommandParameter wherever a view binds it; without one a button passes null and a trigger its
    /// event arguments, and the parse throws (the window list of the capture picker, the privacy
    /// settings of a revoked device).
    /// </summary>
    [Fact]
    public void Every_command_that_parses_its_parameter_gets_one()
    {
        var missing = Views().SelectMany(view =>
        {
            var viewModel = typeof(ConferenceViewModel).Assembly.GetType((string)view.Markup.Root!.Attribute(Xaml + "Class")!)
                ?.GetProperty("ViewModel", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.PropertyType;
            return view.Markup.Descendants()
                .Where(e => e.Attribute("CommandParameter") is null && e.Element(e.Name.Namespace + (e.Name.LocalName + ".CommandParameter")) is null)
                .Select(e => Regex.Match((string?)e.Attribute("Command") ?? "", @"^\{x:Bind (?:Path=)?ViewModel\.(\w+)Command\b").Groups[1].Value)
                .Where(name => name != "" && viewModel?.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(method => method.Name == name || method.Name == name + "Async") is { } method && ParsesEnum(method))
                .Select(name => $"{view.Name}: {name}Command");
        });

        Assert.Empty(missing);
    }

    /// <summary>
    /// ConferencePage binds every command that the first commit's compiled bindings of the
    /// page bound (compiler output, kept in the tree and left out of the build) and the built
    /// ConferenceViewModel offers: swapping presentation and video, the privacy settings of a revoked
    /// device, and the others.
    /// </summary>
    [Fact]
    public void ConferencePage_binds_the_commands_its_first_compiled_bindings_did()
    {
        string folder = Path.Combine(AppStartTests.Root(), "007_WinClientPresentation", "src", "Views", "Pages", "Main");
        string markup = File.ReadAllText(Path.Combine(folder, "ConferencePage.xaml"));

        var unbound = Directory.EnumerateFiles(folder, "ConferencePage*.cs").Where(file => !file.EndsWith(".xaml.cs"))
            .SelectMany(file => Regex.Matches(File.ReadAllText(file), @"Update_ViewModel_([A-Za-z]+Command)\(").Select(m => m.Groups[1].Value))
            .Distinct()
            .Where(command => typeof(ConferenceViewModel).GetProperty(command) is not null && !Regex.IsMatch(markup, $@"ViewModel\.{command}\b"));

        Assert.Empty(unbound);
    }

    /// <summary>
    /// While the engine reconnects, ConferencePage shows its ConnectionBanner, bound as the
    /// first commit's compiled bindings bound it: ConnectionState, one way, through the converter they
    /// look up (on the page, else in App.xaml), true for Reconnecting only.
    /// </summary>
    [Fact]
    public void ConferencePage_shows_the_banner_while_reconnecting()
    {
        var page = Views().Single(view => view.Name == "ConferencePage.xaml").Markup;
        var app = XDocument.Load(Path.Combine(AppStartTests.Root(), "004_WinClient", "src", "WinClient", "Portal", "App.xaml"));

        string binding = (string?)page.Descendants().Single(e => e.Name.LocalName == "ConnectionBanner").Attribute("Reconnecting") ?? "";
        string key = Regex.Match(binding, @"\bConverter=\{StaticResource (\w+)\}").Groups[1].Value;
        var converter = page.Descendants().Concat(app.Descendants()).First(e => (string?)e.Attribute(Xaml + "Key") == key);

        Assert.Matches(@"^\{x:Bind ViewModel\.ConnectionState, Mode=OneWay,", binding);
        Assert.Equal("ConnectionStateToBoolConverter", converter.Name.LocalName);
        Assert.Equal("Reconnecting", (string?)converter.Attribute("TrueValue"));
    }

    private static IEnumerable<(string Name, XDocument Markup)> Views() =>
        Directory.EnumerateFiles(Path.Combine(AppStartTests.Root(), "007_WinClientPresentation", "src"), "*.xaml", SearchOption.AllDirectories)
            .Select(file => (Path.GetFileName(file), XDocument.Load(file)));

    /// <summary>
    /// Whether the built method (or the state machine of an async one) calls ParseEnum: its IL is read
    /// for call instructions.
    /// </summary>
    private static bool ParsesEnum(MethodInfo method)
    {
        MethodBase body = method.GetCustomAttribute<AsyncStateMachineAttribute>()?.StateMachineType
            .GetMethod("MoveNext", BindingFlags.NonPublic | BindingFlags.Instance) ?? method;
        byte[] il = body.GetMethodBody()!.GetILAsByteArray()!;
        return Enumerable.Range(0, Math.Max(0, il.Length - 4)).Any(i => il[i] == 0x28 && Callee(body.Module, BitConverter.ToInt32(il, i + 1))?.Name == "ParseEnum");
    }

    private static MethodBase? Callee(Module module, int token)
    {
        try
        {
            return module.ResolveMethod(token);
        }
        catch (ArgumentException)
        {
            return null;
        }
    }
}
