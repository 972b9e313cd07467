using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace WinClient.Presentation.Tests;

/// <summary>
/// The app's resources: every key that the views name ({StaticResource}, {ThemeResource}) and that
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
        string root = Root();
        string[] views = [.. Directory.EnumerateFiles(Path.Combine(root, "004_WinClient", "src"), "*.xaml", SearchOption.AllDirectories),
            .. Directory.EnumerateFiles(Path.Combine(root, "007_WinClientPresentation"), "*.xaml", SearchOption.AllDirectories)
                .Where(f => !f.Contains($"{Path.DirectorySeparatorChar}bin{Path.DirectorySeparatorChar}") && !f.Contains($"{Path.DirectorySeparatorChar}obj{Path.DirectorySeparatorChar}"))];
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

    /// <summary>
    /// Banners, device drop-downs, PIN box, camera and microphone buttons, host controls and the
    /// settings pages: every 007 control that asks for its own default style (DefaultStyleKey =
    /// typeof(itself)) gets one, from Themes/Generic.xaml or from the App.xaml styles its code applies,
    /// and that template names every part the code asks GetTemplateChild for. On Windows a control
    /// without one shows nothing and its code fails on the missing part.
    /// </summary>
    [Fact]
    public void Every_templated_control_has_a_default_style_with_its_parts()
    {
        string project = Path.Combine(Root(), "007_WinClientPresentation");
        string generic = Path.Combine(project, "Themes", "Generic.xaml");
        XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation", xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        // Each style's TargetType ("prefix:Type" as "Namespace.Type") with the names in its template.
        var templates = (File.Exists(generic) ? XDocument.Load(generic).Root!.Elements(presentation + "Style") : []).ToDictionary(
            style => ((string)style.Attribute("TargetType")!).Split(':') is [var prefix, var type]
                ? style.GetNamespaceOfPrefix(prefix)!.NamespaceName["using:".Length..] + "." + type
                : (string)style.Attribute("TargetType")!,
            style => style.Descendants().Select(e => (string?)e.Attribute(xaml + "Name")).OfType<string>().ToHashSet());
        var appStyles = Regex.Matches(File.ReadAllText(Path.Combine(Root(), "004_WinClient", "src", "WinClient", "Portal", "App.xaml")), @"<Style x:Key=""([^""]+)""")
            .Select(m => m.Groups[1].Value).ToHashSet();

        var missing = Directory.EnumerateFiles(Path.Combine(project, "src"), "*.cs", SearchOption.AllDirectories).SelectMany<string, string>(file =>
        {
            string code = File.ReadAllText(file);
            var key = Regex.Match(code, @"DefaultStyleKey = typeof\((\w+)\)");
            if (!key.Success || !Regex.IsMatch(code, $@"class {key.Groups[1].Value}\b"))
            {
                return [];
            }

            string type = Regex.Match(code, @"namespace ([\w.]+)").Groups[1].Value + "." + key.Groups[1].Value;
            if (!templates.TryGetValue(type, out var names))
            {
                // Button, ToggleButton and TextBox set their Style themselves from App.xaml (UpdateStyle).
                var applied = Regex.Matches(code, @"Resources\[""(\w+Style)""\]").Select(m => m.Groups[1].Value);
                return Regex.IsMatch(code, @"Style = \(Style\)") && applied.All(appStyles.Contains) ? [] : new[] { type };
            }

            return Regex.Matches(code, @"GetTemplateChild\((\w+)\)")
                .Select(m => Regex.Match(code, $@"const\s+string\s+{m.Groups[1].Value}\s*=\s*""([^""]+)""").Groups[1].Value)
                .Where(part => !names.Contains(part))
                .Select(part => $"{type}: {part}");
        });

        Assert.Empty(missing);
    }

    internal static string Root()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "WinClient.sln")))
        {
            root = Path.GetDirectoryName(root)!;
        }

        return root;
    }

    private static HashSet<string> Keys(string xaml) =>
        Regex.Matches(xaml, @"x:(?:Key|Name)=""([^""]+)""").Select(m => m.Groups[1].Value).ToHashSet();
}
