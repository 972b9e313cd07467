/*
 * Shows the application's modal dialogs in WinUI: plain messages, diagnostics with log actions,
 * text and PIN prompts, identity-provider choice, provisioning warnings, external-link and
 * device-consent confirmations, loading and room-transfer countdowns. Init must be called with a
 * Frame before any dialog is shown, because every ModalDialog takes its XamlRoot and theme from
 * that frame. Nearly every public method queues its work onto the dispatcher queue captured at
 * construction. Each then builds content in code or by loading a XAML string with localized text
 * inserted, shows the dialog, detaches its handlers and maps the result to a bool, string or null.
 * The simple message dialogs all go through DisplayDialogAsync and ShowDialogAsync;
 * CloseDialogAsync closes whatever ModalDialog sits in the first open popup.
 */
using System.Security;
using CommunityToolkit.WinUI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Windows.Storage;
using Windows.System;
using Windows.UI.Popups;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Components;
using WinClient.Presentation.Controls;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Views.Widgets;
using WinUIEx;
using Button = WinClient.Presentation.Components.Button;
using TextBox = WinClient.Presentation.Components.TextBox;
using ContentDialogResult = Microsoft.UI.Xaml.Controls.ContentDialogResult;
using DispatcherQueue = Microsoft.UI.Dispatching.DispatcherQueue;
using DispatcherQueuePriority = Microsoft.UI.Dispatching.DispatcherQueuePriority;

namespace WinClient.Presentation.Services;

/// <summary>
/// One instance serves both the main and the settings interaction contracts, so both share the same
/// frame and dispatcher queue.
/// </summary>
public class InteractionService : IMainInteractionService, ISettingsInteractionService
{
  private readonly IAppResolver appResolver;
  private readonly IClipboardService clipboardService;
  private readonly LocalSettings localSettings;
  /// <summary>
  /// Captured from the thread that constructs the service. Construction must therefore happen on
  /// the UI thread, because GetForCurrentThread returns null on a thread without a dispatcher queue
  /// and every EnqueueAsync call below depends on this field.
  /// </summary>
  private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();
  /// <summary>
  /// Stays null until Init runs. Any dialog method called earlier fails when it reads
  /// frame.XamlRoot.
  /// </summary>
  private Frame frame = null!;

  public InteractionService(IAppResolver appResolver, IClipboardService clipboardService, LocalSettings localSettings)
  {
    this.appResolver = appResolver;
    this.clipboardService = clipboardService;
    this.localSettings = localSettings;
  }

  public void Init(object frame)
  {
    // Accepts only a Frame. Anything else throws InvalidFrameException with the argument's runtime
    // type, and that type is null when the argument itself is null.
    this.frame = frame as Frame ??
                 throw new InvalidFrameException(frame?.GetType());
  }

  /// <summary>
  /// Unlike the other dialogs, this one is not queued on the dispatcher and does not use the frame.
  /// It builds a message dialog from the main window, passing the description as the content and
  /// the title as the heading.
  /// </summary>
  public async Task DisplayModalDialogAsync(string title, string description)
  {
    await appResolver.MainWindow
      .CreateMessageDialog(description, title)
      .ShowAsync();
  }

  public async Task DisplayDiagnosticDialogAsync(string title, string description, string errorDetails)
  {
    // Can be called on a worker or background thread if the application fails with an unhandled exception.
    await dispatcherQueue.EnqueueAsync(async () =>
    {
      // The description is rendered as RichTextBlock in order to wrap texts even in long strings, like URLs without spaces.
      var contentPanel = (StackPanel)XamlReader.Load(
        $$"""
         <StackPanel
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
             xmlns:components="using:WinClient.Presentation.Components"
             xmlns:controls="using:Quabelix.WinUI.Controls">
             <Grid
                 MaxHeight="300"
                 Margin="0 0 0 15">
                 <ScrollView>
                     <RichTextBlock>
                         <Paragraph>
                             <Run>
                                 <!-- Content here -->
                             </Run>
                         </Paragraph>
                     </RichTextBlock>
                 </ScrollView>
             </Grid>

             <StackPanel
                 HorizontalAlignment="Left"
                 Orientation="Vertical">
                 <components:Button
                     x:Name="CopyLogs"
                     x:Uid="CopyLogs"
                     Margin="0 0 10 0"
                     Width="300"
                     Size="Medium"
                     Type="Secondary"
                     ToolTipService.ToolTip="{{"CopyLogs".GetLocalized()}}">
                     {{"CopyLogs".GetLocalized()}}
                     <components:Button.LeftIcon>
                         <components:Icon Size="Small" Type="Settings" />
                     </components:Button.LeftIcon>
                 </components:Button>
                 <components:Button
                     Margin="0 8 10 0"
                     Width="300"
                     Type="Secondary"
                     ToolTipService.ToolTip="{{"OpenLogFile".GetLocalized()}}">
                     <StackPanel Orientation="Horizontal" VerticalAlignment="Center">
                         <Image Source="ms-appx:///WinClient.Presentation/Assets/Images/copy.svg" Width="16" Height="16"/>
                         <TextBlock Text="{{"OpenLogFile".GetLocalized()}}" Margin="8,0,0,0" VerticalAlignment="Center" Style="{StaticResource BodyTypeStyle}" />
                     </StackPanel>
                 </components:Button>
             </StackPanel>
         </StackPanel>
         """);

      // Escape cancelling is turned off, so the dialog closes only through its OK button.
      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentPanel,
        Title = title,
        PrimaryButtonText = "OK".GetLocalized(),
        DefaultButton = ContentDialogButton.Primary,
        CancelOnEscape = false
      };

      // An async void handler is needed to match the Click event signature. It copies the raw
      // errorDetails string to the clipboard.
      async void OnCopyClick(object _, RoutedEventArgs args) =>
        await clipboardService.SetTextAsync(errorDetails!).ConfigureAwait(false);

      // The copy button is found as the first Button descendant only because it comes first in the
      // XAML. Reordering the two buttons in the markup would swap their handlers.
      var copyButton = contentPanel.FindDescendants().OfType<Microsoft.UI.Xaml.Controls.Button>().First();
      copyButton.Click += OnCopyClick;

      // Opens the file at the application's configured log path with whatever app the system
      // associates with it.
      async void OpenLogMessages(object sender, RoutedEventArgs e)
      {
        var logFile = await StorageFile.GetFileFromPathAsync(localSettings.AppLogFilePath);
        await Launcher.LaunchFileAsync(logFile);
      }

      // The log-file button is found as the last Button descendant, which again depends on the
      // order of the XAML.
      var logsButton = contentPanel.FindDescendants().OfType<Microsoft.UI.Xaml.Controls.Button>().Last();
      logsButton.Click += OpenLogMessages;

      // The description is assigned to the Run's Text after loading rather than placed in the XAML
      // string, so characters such as < or & in it are shown as text instead of being parsed as
      // markup. The Single calls depend on the template holding exactly one paragraph with one
      // inline.
      var messageBlock = (RichTextBlock)contentPanel.FindDescendant<ScrollView>().Content;
      var paragraph = (Paragraph)messageBlock.Blocks.Single();
      var inline = (Run)paragraph.Inlines.Single();
      inline.Text = description;

      // Both handlers stay attached for the whole time the dialog is open and are removed only
      // after ShowAsync returns.
      await dialog.ShowAsync();
      copyButton.Click -= OnCopyClick;
      logsButton.Click -= OpenLogMessages;
    }, DispatcherQueuePriority.Normal);
  }

  public async Task DisplayInformationDialogAsync(string title, string description)
  {
    // Shows a single OK button. Escape is disabled because false is passed through as
    // cancelOnEscape.
    await dispatcherQueue.EnqueueAsync(() =>
      DisplayDialogAsync(title, description, DialogButton.OK, false),
      DispatcherQueuePriority.Normal);
  }

  public async Task DisplayErrorDialogAsync(string title, string description)
  {
    // This takes exactly the same path as the information dialog: one OK button and no Escape.
    await dispatcherQueue.EnqueueAsync(() =>
      DisplayDialogAsync(title, description, DialogButton.OK, false),
      DispatcherQueuePriority.Normal);
  }

  public async Task<bool> DisplayConfirmDialogAsync(string title, string description, DialogButton buttons)
  {
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      // DisplayDialogAsync returns true for the primary button, false for the secondary button and
      // null otherwise. GetValueOrDefault turns that null into false, so only the primary button
      // yields true.
      var result = await DisplayDialogAsync(title, description, buttons, false).ConfigureAwait(false);
      return result.GetValueOrDefault();
    }, DispatcherQueuePriority.Normal);
  }

  public async Task<bool?> DisplayDismissibleConfirmDialogAsync(string title, string description, DialogButton buttons)
  {
    // dismissAllowed is true here, so Escape can close the dialog, and the nullable result is
    // passed on unchanged: true for primary, false for secondary, null for a dismissal.
    return await dispatcherQueue.EnqueueAsync(() =>
      DisplayDialogAsync(title, description, buttons, true),
      DispatcherQueuePriority.Normal);
  }

  public async Task<string?> DisplayPromptDialogAsync(string title, string description, bool masked = false)
  {
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      // The content is built in code, so the description is set as plain Text and needs no
      // escaping.
      var contentPanel = new StackPanel();
      contentPanel.Children.Add(new TextBlock
      {
        Text = description,
        TextWrapping = TextWrapping.Wrap
      });
      // When masked is true the input is a PinBox; otherwise it is the component TextBox.
      Control textBox = !masked
        ? new TextBox()
        : new PinBox();
      contentPanel.Children.Add(textBox);
      // OK starts disabled and is enabled only by the change handlers below. Cancel and Escape
      // both close the dialog without a primary result.
      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentPanel,
        Title = title,
        PrimaryButtonText = "OK".GetLocalized(),
        IsPrimaryButtonEnabled = false,
        DefaultButton = ContentDialogButton.Primary,
        CloseButtonText = "Cancel".GetLocalized(),
        CancelOnEscape = true
      };

      var pinBox = textBox as PinBox;
      var textField = textBox as TextBox;

      // Enables OK only while the PIN length is between 4 and 20 characters, following
      // IsPasswordValid.
      void OnPinChanged(object _, RoutedEventArgs args) =>
        dialog.IsPrimaryButtonEnabled = IsPasswordValid(pinBox!.Password);

      // Enables OK only while the text is non-empty and not just whitespace. For example, "  "
      // keeps OK disabled.
      void OnTextChanged(object _, TextChangedEventArgs args) =>
        dialog.IsPrimaryButtonEnabled = !textField!.Text.IsNullOrEmptyOrWhiteSpace();

      // Exactly one of the two casts succeeds, so only the matching handler is attached and later
      // removed.
      if (pinBox != null)
        pinBox.PasswordChanged += OnPinChanged;
      else if (textField != null)
        textField.TextChanged += OnTextChanged;

      var response = await dialog.ShowAsync();

      if (pinBox != null)
        pinBox.PasswordChanged -= OnPinChanged;
      else if (textField != null)
        textField.TextChanged -= OnTextChanged;

      // Returns null unless OK was pressed; otherwise it returns the PIN's Password or the
      // TextBox's Text, depending on masked.
      return response != ContentDialogResult.Primary
        ? null
        : masked
          ? ((PinBox)textBox).Password
          : ((TextBox)textBox).Text;
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  public async Task DisplayRoomTransferDialogAsync(string roomName)
  {
    await dispatcherQueue.EnqueueAsync(async () =>
    {
      // The countdown lasts 15 seconds. At 50 ms per tick this is 300 ticks of 0.05 s each.
      const double progressDuration = 15;
      var remainingDuration = progressDuration;
      // The localized template carries {1} for the seconds and {0} for the room name. {1} is
      // filled with the starting value, 15, before the text is split on {0}.
      var description = "Conference_RoomTransferModalTitle".GetLocalized()
        .Replace("{1}", $"{remainingDuration}");
      // The split needs exactly one {0} in the template: without one, index [1] throws. The room
      // name is escaped with SecurityElement.Escape so characters like < or & appear as text in
      // the XAML.
      var contentPanel =
        (StackPanel)XamlReader.Load(
          $$"""
           <StackPanel
               xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
               xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
               xmlns:controls="using:WinClient.Presentation.Controls">
               <ProgressBar
                   Background="Transparent"
                   Margin="-20 -60 -20 0"
                   MinHeight="5"
                   HorizontalAlignment="Stretch" />
               <TextBlock
                   Style="{StaticResource BodyTypeStyle}"
                   TextWrapping="Wrap">
                   <Run>{{description.Split("{0}")[0]}}</Run> <Run FontWeight="SemiBold">{{SecurityElement.Escape(roomName)}}</Run> <Run>{{description.Split("{0}")[1]}}</Run> 
               </TextBlock>
               <TextBlock
                   Margin="0 5 0 0"
                   Style="{StaticResource BodyTypeStyle}"        
                   Text="{{"Conference_RoomTransferModalDescription".GetLocalized()}}" />
           </StackPanel>
           """);

      // There is no title and no close button. The dialog ends either when Join Now is pressed or
      // when the countdown hides it.
      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentPanel,
        PrimaryButtonText = "JoinNow".GetLocalized(),
        DefaultButton = ContentDialogButton.Primary
      };

      var timer = new DispatcherTimer
      {
        Interval = TimeSpan.FromMilliseconds(50)
      };

      void Timer_Tick(object sender, object args)
      {
        // The progress value is the elapsed fraction as a percentage. For example, with 7.5 s
        // remaining: (15 - 7.5) / 15 * 100 = 50.
        contentPanel.Children
          .OfType<ProgressBar>()
          .Single().Value = ((progressDuration - remainingDuration) / progressDuration) * 100;
        // The last inline of the first TextBlock is the run after the room name, and the seconds
        // count is expected to sit in that part of the template.
        var run = (Run)contentPanel.Children.OfType<TextBlock>().First().Inlines.Last();
        // The whole-second value in the text is replaced by the truncated new value. On the first
        // tick, 15 becomes (int)14.95 = 14, and later ticks rewrite the same digits again until
        // the integer part changes.
        run.Text =
          run.Text.Replace($"{(int)remainingDuration}",
            $"{(int)(remainingDuration -= 0.05)}");
        // When the countdown reaches zero the timer stops and the dialog hides itself, so
        // ShowAsync returns just as it would after a Join Now press; the method gives no result to
        // tell the two apart.
        if (remainingDuration <= 0)
        {
          timer.Stop();
          dialog.Hide();
        }
      }

      timer.Tick += Timer_Tick;
      timer.Start();

      await dialog.ShowAsync();
      timer.Tick -= Timer_Tick;
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  public async Task<string?> DisplayPinCodePromptDialogAsync(bool pinRequired)
  {
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      // The label above the PinBox depends on pinRequired: one resource key when a PIN is required
      // and another when it is a host PIN.
      var contentPanel = (StackPanel)XamlReader.Load(
        $$"""
         <StackPanel
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
             xmlns:controls="using:WinClient.Presentation.Controls">
             <TextBlock
                 Text="{{"Join_PinCodeModalDescription".GetLocalized()}}"
                 TextWrapping="Wrap"
                 Margin="0 0 0 16">
             </TextBlock>
             <TextBlock
                 Text="{{(pinRequired ? "Join_PinCodeModalPin" : "Join_PinCodeModalHostPin").GetLocalized()}}"
                 FontWeight="SemiBold"
                 Style="{StaticResource H5HeadingStyle}">
             </TextBlock>
             <controls:PinBox />
         </StackPanel>
         """);

      // A secondary footer with a hyperlink. It is attached to the dialog only when pinRequired is
      // false.
      var secondaryContent = (TextBlock)XamlReader.Load(
        $$"""
          <TextBlock 
              xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
              xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
              TextWrapping="Wrap">
              <Run FontWeight="SemiBold">{{"Join_PinCodeModalQuestionNot".GetLocalized()}}</Run> <Run>{{"Join_PinCodeModalQuestionNotHost".GetLocalized()}}</Run>
              <Run>{{"Join_PinCodeModalQuestionClick".GetLocalized()}}</Run> 
              <Hyperlink>{{"Join_PinCodeModalQuestionHere".GetLocalized()}}</Hyperlink> 
              <Run>{{"Join_PinCodeModalQuestionJoin".GetLocalized()}}</Run>
          </TextBlock>
          """);

      // Next is disabled until the PIN passes IsPasswordValid. Cancel and Escape both close the
      // dialog.
      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentPanel,
        SecondaryAction = !pinRequired ? secondaryContent : null,
        Title = "Join_PinCodeModalTitle".GetLocalized(),
        PrimaryButtonText = "NextStep".GetLocalized(),
        CloseButtonText = "Cancel".GetLocalized(),
        IsPrimaryButtonEnabled = false,
        DefaultButton = ContentDialogButton.Primary,
        CancelOnEscape = true
      };

      var pinBox = contentPanel.Children.OfType<PinBox>().Single();

      void OnPinChanged(object _, RoutedEventArgs args) =>
        dialog.IsPrimaryButtonEnabled = IsPasswordValid(pinBox.Password);

      pinBox.PasswordChanged += OnPinChanged;
      // Stays true unless the hyperlink is clicked. This separates the link's exit from an
      // ordinary Cancel, since both end with a None result.
      var cancelled = true;

      var link = secondaryContent.Inlines.OfType<Hyperlink>().Single();

      // Clearing cancelled before Hide lets the code after ShowAsync see that the user took the
      // link path.
      void OnClick(Hyperlink hyperlink, HyperlinkClickEventArgs args)
      {
        cancelled = false;
        dialog.Hide();
      }

      link.Click += OnClick;

      var response = await dialog.ShowAsync();
      pinBox.PasswordChanged -= OnPinChanged;
      link.Click -= OnClick;
      // Next returns the PIN. The hyperlink returns an empty string, and Cancel or Escape returns
      // null, so callers can tell the three exits apart.
      return response == ContentDialogResult.Primary
        ? pinBox.Password
        : cancelled
          ? null
          : string.Empty;
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  /// <summary>
  /// Accepts lengths from 4 to 20 inclusive. For example, "123" is rejected, "1234" is accepted and
  /// a 21-character string is rejected.
  /// </summary>
  private static bool IsPasswordValid(string password) => password.Length is > 3 and < 21;

  private static string EscapeXamlAttribute(string? value)
  {
    // SecurityElement.Escape returns null for a null input, which becomes an empty string here.
    // XML special characters are replaced by entities.
    var escaped = SecurityElement.Escape(value) ?? string.Empty;
    // An attribute value that starts with { would be read by XAML as a markup extension. The {}
    // prefix makes it literal, so "{abc}" becomes "{}{abc}".
    return escaped.StartsWith('{') ? "{}" + escaped : escaped;
  }

  public async Task<bool> DisplayDeviceConsentDialogAsync()
  {
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      var description = "Join_DeviceConsentModalDescription".GetLocalized();
      // This uses a single-$ interpolated string, so single braces are interpolation holes and the
      // XAML cannot contain literal braces. The description must contain {0}, or index [1] throws;
      // the localized "Yes" is inserted in bold at that spot.
      var contentText = (TextBlock)XamlReader.Load(
        $"""
         <TextBlock
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
             TextWrapping="Wrap">
             <Run>{description.Split("{0}")[0]}</Run><Run FontWeight="SemiBold">{"Yes".GetLocalized()}</Run><Run>{description.Split("{0}")[1]}</Run> 
         </TextBlock>
         """);

      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentText,
        Title = "Join_DeviceConsentModalTitle".GetLocalized(),
        PrimaryButtonText = "NextStep".GetLocalized(),
        CloseButtonText = "Cancel".GetLocalized(),
        DefaultButton = ContentDialogButton.Primary,
        CancelOnEscape = true
      };

      // Returns true only when Next, the primary button, is pressed. Cancel and Escape return
      // false.
      return await dialog.ShowAsync() == ContentDialogResult.Primary;
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  public async Task<string?> DisplayIdpProviderPromptDialogAsync(IList<string> providers)
  {
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      // Builds one primary Button per provider. Each name is escaped for use as an attribute, so
      // names with quotes, & or a leading { still parse.
      var contentPanel = (StackPanel)XamlReader.Load(
        "<StackPanel\r\n    xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"\r\n    xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"\r\n    xmlns:controls=\"using:WinClient.Presentation.Controls\"\r\n    xmlns:components=\"using:WinClient.Presentation.Components\">\r\n    " +
        providers.Select(provider =>
            $"<components:Button\r\n                Size=\"Small\"\r\n                Margin=\"0 {(providers.First().Equals(provider) ? "7" : "17")} 0 0\"\r\n                HorizontalAlignment=\"Stretch\"\r\n                Content=\"{EscapeXamlAttribute(provider)}\"\r\n                Type=\"Primary\" />").JoinWith(string.Empty) +
        "\r\n</StackPanel>\r\n");

      string? providerName = null;

      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentPanel,
        Title = "Join_IdpSelectionModalTitle".GetLocalized(),
        CloseButtonText = "Cancel".GetLocalized(),
        CancelOnEscape = true
      };

      // Button here is the component Button alias, the same type the XAML creates.
      foreach (var button in contentPanel.Children.OfType<Button>())
      {
        button.Click += OnProvider;
      }

      await dialog.ShowAsync();

      foreach (var button in contentPanel.Children.OfType<Button>())
      {
        button.Click -= OnProvider;
      }

      // This is null after Cancel or Escape, and the clicked provider's name otherwise. OnProvider
      // is a local function, so it can be declared after the return.
      return providerName;

      void OnProvider(object sender, RoutedEventArgs _)
      {
        // Reads the name back from the button's Content, which holds the text after the escaping
        // has been parsed away.
        providerName = ((Button)sender).Content.ToString();
        dialog.Hide();
      }
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  public async Task<bool> DisplayUserProvisionPromptDialogAsync(ProvisionLinkDto provisionLink, string oldAlias)
  {
    var alias = provisionLink.Alias;
    // Both aliases count as entered only when they are not null, empty or whitespace.
    var newAliasEntered = !alias.IsNullOrEmptyOrWhiteSpace();
    var oldAliasEntered = !oldAlias.IsNullOrEmptyOrWhiteSpace();
    var newAliasInlines = new List<string>();
    var oldAliasInlines = new List<string>();
    // Three cases follow. Only a new alias shows the new-address panel; two different aliases show
    // the highlighted comparison; anything else, including equal aliases, collapses the warning
    // section.
    var newAddressOnly = newAliasEntered && !oldAliasEntered;
    var addressMismatch = newAliasEntered && oldAliasEntered && oldAlias != alias;

    if (addressMismatch)
    {
      // @alias is the same identifier as alias, so inside this function it refers to the
      // parameter, not the outer variable. The diffs must use indexes into that string, sorted and
      // not overlapping; an index past its length makes the range throw.
      List<string> ExtractInlinesFrom(string @alias, IList<StringDiffDto> diffs)
      {
        var newElements = new List<string>();
        var currentIndex = 0;
        // Only diffs with inserted text are used. Between them the plain text becomes Run elements
        // and each insertion becomes an ExtraBold Bold element. For example, "abcXYde" with Index
        // 3 and Inserted "XY" gives Run "abc", Bold "XY", and then Run "de".
        foreach (var diff in diffs.Where(d => !string.IsNullOrEmpty(d.Inserted)).OrderBy(d => d.Index))
        {
          if (diff.Index > currentIndex)
          {
            var text = alias[currentIndex..diff.Index];
            newElements.Add($"<Run Text=\"{EscapeXamlAttribute(text)}\" />");
          }

          if (!string.IsNullOrEmpty(diff.Inserted))
          {
            newElements.Add($"<Bold FontWeight=\"ExtraBold\">{SecurityElement.Escape(diff.Inserted)}</Bold>");
            currentIndex = diff.Index + diff.Inserted.Length;
          }
          else
          {
            currentIndex = diff.Index + 1;
          }
        }

        if (currentIndex < alias.Length)
        {
          var text = alias[currentIndex..];
          newElements.Add($"<Run Text=\"{EscapeXamlAttribute(text)}\" />");
        }

        return newElements;
      }

      // Each alias is highlighted using diffs measured against its own text: the new one through
      // DetectDifferencesFor and the old one through CompareWith.
      newAliasInlines = ExtractInlinesFrom(alias, provisionLink.DetectDifferencesFor(oldAlias));
      oldAliasInlines = ExtractInlinesFrom(oldAlias, oldAlias.CompareWith(alias));
    }

    // The diff lists are built before dispatching, so only the XAML work runs on the UI thread.
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      var contentPanel = (StackPanel)XamlReader.Load(
        "\r\n<StackPanel\r\n    xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"\r\n    xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"\r\n    xmlns:components=\"using:WinClient.Presentation.Components\">\r\n    <components:Icon\r\n        Margin=\"0 0 0 10\"\r\n        HorizontalAlignment=\"Center\"\r\n        Size=\"Medium\"\r\n        Type=\"Alert\" />\r\n    <TextBlock \r\n        TextWrapping=\"Wrap\"\r\n        Style=\"{StaticResource H4HeadingStyle}\"\r\n        Foreground=\"{StaticResource Shades90Brush}\"\r\n        Text=\"" +
        "Provision_ModalTitle".GetLocalized() +
        "\" />\r\n</StackPanel>\r\n");

      // This fragment and the next are plain strings. Exactly one of them is embedded in
      // contentPanelSection, where it is parsed together with the rest, which is why each declares
      // its own xmlns.
      var contentPanelNewAddressOnly =
        $$"""
         <StackPanel
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">

             <TextBlock
                 Margin="0 24 0 8"
                 FontWeight="SemiBold"
                 Style="{StaticResource SmallBoldStyle}"
                 Text="{{"Provision_ModalVideoAddressNewOnly".GetLocalized()}}" />
             <Grid
                 Background="{StaticResource ExtendedRed30Brush}"
                 CornerRadius="4">
                 <RichTextBlock
                     Padding="10 12"
                     VerticalAlignment="Center"
                     FontFamily="{StaticResource InterRegular}"
                     FontSize="13"
                     Foreground="{StaticResource ExtendedRed90Brush}"
                     TextWrapping="Wrap">
                     <Paragraph>
                         <Bold>New</Bold>
                         <Run />
                         <Run Text="{{EscapeXamlAttribute(alias)}}" />
                     </Paragraph>
                 </RichTextBlock>
             </Grid>
             <TextBlock
                 Margin="8 16 0 0"
                 Style="{StaticResource SmallTypeStyle}"
                 TextWrapping="Wrap"
                 Foreground="{StaticResource ExtendedRed70Brush}"
                 Text="{{"Provision_ModalWarningNewOnly".GetLocalized()}}" />
             
         </StackPanel>

         """;

      // The generated Run and Bold inlines are placed inside the Paragraph elements. Their text
      // was escaped when they were built.
      var contentPanelAddressDiff =
        $$"""
         <StackPanel
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">

             <TextBlock
                 Margin="0 24 0 8"
                 FontWeight="SemiBold"
                 Style="{StaticResource SmallBoldStyle}"
                 Text="{{"Provision_ModalVideoAddress".GetLocalized()}}" />
             <Grid
                 Background="{StaticResource ExtendedRed30Brush}"
                 CornerRadius="4">
                 <RichTextBlock
                     Padding="10 12"
                     VerticalAlignment="Center"
                     FontFamily="{StaticResource InterRegular}"
                     FontSize="13"
                     Foreground="{StaticResource ExtendedRed90Brush}"
                     TextWrapping="Wrap">
                     <Paragraph>
                         <Bold>New</Bold>
                         <Run />
                         {{newAliasInlines.JoinWith(string.Empty)}}
                     </Paragraph>
                 </RichTextBlock>
             </Grid>
             <Grid
                 Margin="0 5 0 16"
                 Background="{StaticResource Shades10Brush}"
                 CornerRadius="4">
                 <RichTextBlock
                     Padding="10 12"
                     VerticalAlignment="Center"
                     FontFamily="{StaticResource InterRegular}"
                     FontSize="13"
                     Foreground="{StaticResource Shades90Brush}"
                     TextWrapping="Wrap">
                     <Paragraph>
                         <Bold>Old</Bold>
                         <Run />
                         <Run />
                         <Run />
                         {{oldAliasInlines.JoinWith(string.Empty)}}
                     </Paragraph>
                 </RichTextBlock>
             </Grid>
             <TextBlock
                 Margin="8 0"
                 Style="{StaticResource SmallTypeStyle}"
                 TextWrapping="Wrap"
                 Foreground="{StaticResource ExtendedRed70Brush}"
                 Text="{{"Provision_ModalWarning".GetLocalized()}}" />
             
         </StackPanel>

         """;

      var contentPanelSection = (StackPanel)XamlReader.Load(
        $$"""
         <StackPanel
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">

             <TextBlock
                 Style="{StaticResource SmallTypeStyle}"
                 TextWrapping="Wrap"
                 Foreground="{StaticResource Shades90Brush}"
                 Text="{{"Provision_ModalDescription".GetLocalized()}}" />

             <StackPanel Visibility="{{(newAddressOnly || addressMismatch ? "Visible" : "Collapsed")}}">
                 {{(newAddressOnly ? contentPanelNewAddressOnly : contentPanelAddressDiff)}}
                 <TextBlock
                     Margin="8 16 8 0"
                     Style="{StaticResource SmallBoldStyle}"
                     TextWrapping="Wrap"
                     FontWeight="SemiBold"
                     Foreground="{StaticResource Shades90Brush}"
                     Text="{{"Provision_ModalInfo".GetLocalized()}}" />
             </StackPanel>
             
         </StackPanel>

         """);

      // Back is the primary button and Continue is the close button, and Escape is disabled.
      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentPanelSection,
        Title = contentPanel,
        PrimaryButtonText = "Back".GetLocalized(),
        CloseButtonText = "Continue".GetLocalized(),
        DefaultButton = ContentDialogButton.Primary,
        CancelOnEscape = false,
        FixedWidth = 320
      };

      // Sets the automation name so UI automation tools can find this dialog as "ProvisionDialog".
      dialog.SetValue(Microsoft.UI.Xaml.Automation.AutomationProperties.NameProperty, "ProvisionDialog");

      var response = await dialog.ShowAsync();

      // Returns true only when ShowAsync reports None and the dialog's Dismissed flag is false.
      // Pressing Back gives Primary and therefore false.
      return !dialog.Dismissed && response == ContentDialogResult.None;
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  public async Task<bool> DisplayExternalLinkConfirmDialogAsync(string title, Uri url)
  {
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      var description = "Conference_ExternalLinkModalDescription".GetLocalized();
      // The description must contain {0}, where the link is placed. The Hyperlink has no
      // NavigateUri, so the escaped absolute URI is shown in link style without opening anything.
      var contentText = (TextBlock)XamlReader.Load(
        $$"""
         <TextBlock
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
             Style="{StaticResource BodyTypeStyle}"
             TextWrapping="Wrap">
             <Run>{{description.Split("{0}")[0]}}</Run>
             <Hyperlink>
                 <Run>{{SecurityElement.Escape(url.AbsoluteUri)}}</Run>
             </Hyperlink>
             <Run>{{description.Split("{0}")[1]}}</Run>
         </TextBlock>
         """);

      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentText,
        Title = title,
        PrimaryButtonText = "Sure".GetLocalized(),
        CloseButtonText = "Cancel".GetLocalized(),
        DefaultButton = ContentDialogButton.Primary,
        CancelOnEscape = false
      };

      // Returns true only when the primary confirmation button is pressed.
      return await dialog.ShowAsync() == ContentDialogResult.Primary;
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  public async Task<bool> DisplayLoadingDialogAsync(string title)
  {
    return await dispatcherQueue.EnqueueAsync(async () =>
    {
      // A spinner with a fixed size and an active ProgressRing. There are no other buttons, so the
      // dialog stays open until Cancel is pressed or CloseDialogAsync closes it.
      var contentPanel = (LoadingSpinner)XamlReader.Load(
        """

         <controls:LoadingSpinner
             xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
             xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
             xmlns:controls="using:WinClient.Presentation.Controls"
             IsLoading="True" 
             Width="344"
             Height="140">
             <ProgressRing
                 Width="48"
                 Height="48"
                 Margin="-15 60 0 30"
                 Foreground="{StaticResource Shades60Brush}"
                 IsActive="True" />
         </controls:LoadingSpinner>

         """);
      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = contentPanel,
        Title = title,
        CloseButtonText = "Cancel".GetLocalized(),
        CancelOnEscape = false
      };

      await dialog.ShowAsync();
      // Reports the dialog's Dismissed flag once ShowAsync has completed.
      return dialog.Dismissed;
    }, DispatcherQueuePriority.Normal).ConfigureAwait(false);
  }

  public Task<bool> CloseDialogAsync()
  {
    return dispatcherQueue.EnqueueAsync(() =>
    {
      // Only the first open popup on the frame's XamlRoot is checked. If that popup holds
      // something other than a ModalDialog, the method returns false and closes nothing.
      var dialogPopup = VisualTreeHelper.GetOpenPopupsForXamlRoot(frame.XamlRoot).FirstOrDefault();
      var dialog = dialogPopup?.Child as ModalDialog;
      dialog?.Close();
      return dialog != null;
    }, DispatcherQueuePriority.Normal);
  }

  private async Task<bool?> DisplayDialogAsync(string title, string description, DialogButton buttons, bool dismissAllowed)
  {
    // OK is preset so that any DialogButton value not handled by the switch still gets one OK
    // button.
    IUICommand primaryCommand = new UICommand("OK".GetLocalized());
    IUICommand? secondaryCommand = null;
    IUICommand? cancelCommand = null;

    switch (buttons)
    {
      case DialogButton.OK:
        primaryCommand = new UICommand("OK".GetLocalized());
        break;
      case DialogButton.OKCancel:
        primaryCommand = new UICommand("OK".GetLocalized());
        secondaryCommand = new UICommand("Cancel".GetLocalized());
        break;
      case DialogButton.ChangeCancel:
        primaryCommand = new UICommand("Change".GetLocalized());
        secondaryCommand = new UICommand("Cancel".GetLocalized());
        break;
      case DialogButton.YesNo:
        primaryCommand = new UICommand("Yes".GetLocalized());
        secondaryCommand = new UICommand("No".GetLocalized());
        break;
      case DialogButton.YesNoCancel:
        primaryCommand = new UICommand("Yes".GetLocalized());
        secondaryCommand = new UICommand("No".GetLocalized());
        cancelCommand = new UICommand("Cancel".GetLocalized());
        break;
      case DialogButton.AcceptDeny:
        primaryCommand = new UICommand("Accept".GetLocalized());
        secondaryCommand = new UICommand("Deny".GetLocalized());
        break;
      case DialogButton.AnswerDecline:
        primaryCommand = new UICommand("Answer".GetLocalized());
        secondaryCommand = new UICommand("Decline".GetLocalized());
        break;
      case DialogButton.MuteUnmute:
        primaryCommand = new UICommand("Unmute".GetLocalized());
        secondaryCommand = new UICommand("Mute".GetLocalized());
        break;
      case DialogButton.TakeOverCancel:
        primaryCommand = new UICommand("TakeOver".GetLocalized());
        secondaryCommand = new UICommand("Cancel".GetLocalized());
        break;
      case DialogButton.SureCancel:
        primaryCommand = new UICommand("Sure".GetLocalized());
        secondaryCommand = new UICommand("Cancel".GetLocalized());
        break;
    }

    // dismissAllowed becomes cancelOnEscape, and default index 0 makes the primary button the
    // default. ConfigureAwait(false) is usable because the comparison below touches no UI.
    var result = await ShowDialogAsync(title, description, primaryCommand, secondaryCommand, cancelCommand, 0, dismissAllowed).ConfigureAwait(false);
    // Commands are compared by reference, so two commands with the same label still map correctly.
    // A cancel command or any other result maps to null.
    return result == primaryCommand
      ? true
      : result == secondaryCommand
        ? false
        : null;
  }

  private Task<IUICommand> ShowDialogAsync(string title, object content, IUICommand primaryCommand, IUICommand? secondaryCommand, IUICommand? cancelCommand, int defaultCommandIndex = 0, bool cancelOnEscape = true)
  {
    return dispatcherQueue.EnqueueAsync(async () =>
    {
      var cancelled = false;
      // Index 0 selects the primary button, 1 the secondary, and any other value the close button.
      var defaultButton = defaultCommandIndex switch
      {
        0 => ContentDialogButton.Primary,
        1 => ContentDialogButton.Secondary,
        _ => ContentDialogButton.Close
      };

      var dialog = new ModalDialog
      {
        XamlRoot = frame.XamlRoot,
        RequestedTheme = frame.ActualTheme,
        Content = content is string str && str.Length > 0
          ? new TextBlock
          {
            Text = str,
            TextWrapping = TextWrapping.Wrap,
            IsTextSelectionEnabled = true
          }
          : content,
        Title = title,
        PrimaryButtonText = primaryCommand.Label,
        DefaultButton = defaultButton,
        SecondaryButtonText = secondaryCommand?.Label,
        CloseButtonText = cancelCommand?.Label,
        CancelOnEscape = cancelOnEscape
      };

      // PreviewKeyDown sees keys before the dialog handles them, so it records whether Escape was
      // pressed while Escape cancelling is allowed.
      void OnPreviewKeyDown(object _, KeyRoutedEventArgs e)
      {
        cancelled = e.Key == VirtualKey.Escape &&
                    cancelOnEscape;
      }

      dialog.PreviewKeyDown += OnPreviewKeyDown;
      // ShowAsync is started before the window is raised, so the dialog is already opening, and it
      // is awaited only afterwards.
      var asyncOperation = dialog.ShowAsync();
      BringWindowToFront();
      var dialogResult = await asyncOperation;
      dialog.PreviewKeyDown -= OnPreviewKeyDown;
      // A secondary result returns secondaryCommand, which is null when there is no secondary
      // button. Both None branches return cancelCommand.
      return dialogResult switch
      {
        ContentDialogResult.Primary => primaryCommand,
        ContentDialogResult.Secondary => secondaryCommand,
        ContentDialogResult.None when cancelled => cancelCommand,
        _ => cancelCommand
      };
    }, DispatcherQueuePriority.Normal);
  }

  private void BringWindowToFront()
  {
    // The window ID comes from the frame's content island. Only a window that the resolver returns
    // as a WindowEx is brought to the front; for anything else this does nothing.
    var windowId = frame.XamlRoot.ContentIslandEnvironment.AppWindowId;
    _ = AppWindow.GetFromWindowId(windowId);

    if (appResolver.GetWindowByAppWindowId(windowId) is WindowEx window)
    {
      window.BringToFront();
    }
  }
}
