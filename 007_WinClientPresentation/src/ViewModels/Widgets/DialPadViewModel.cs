/*
 * Turns dial-pad input into DTMF digits and publishes them as events: a key press raises
 * DigitPicked with one digit, and paste raises DigitsPicked with the clipboard's digit sequence.
 * Paste is offered only when the clipboard service reports text, and pasted text is stripped of
 * whitespace and ignored unless every remaining character is a digit.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Quabelix.Logging;

using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class DialPadViewModel : BaseViewModel
{
    private readonly IClipboardService clipboardService;

    public DialPadViewModel(IClipboardService clipboardService, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        this.clipboardService = clipboardService;
    }

    [GeneratedRegex("\\s+")]
    private static partial Regex RemoveSpacesRegex();

    [RelayCommand(CanExecute = nameof(CanPaste))]
    [InterceptCommand]
    private async Task PasteAsync()
    {
        string clipboardText = await clipboardService.GetTextAsync().ConfigureAwait(true);

        // Removes every whitespace run, so "12 34" becomes "1234".
        string cleanClipboardText = RemoveSpacesRegex().Replace(clipboardText, string.Empty);

        // All is true for an empty sequence, so whitespace-only clipboard text raises DigitsPicked
        // with an empty array.
        if (cleanClipboardText.All(char.IsDigit))
        {
            // Each character is passed as its char code, not its numeric value; for example '5' is
            // passed as 53.
            DtmfDigit[] digits = cleanClipboardText.Select(c => EnumExtensions.ParseEnum<DtmfDigit>((int)c)).ToArray();
            DigitsPicked?.Invoke(this, digits);
        }
    }

    [RelayCommand]
    [InterceptCommand]
    private void PressKey(object param)
    {
        DtmfDigit digit = param.ParseEnum<DtmfDigit>();

        DigitPicked?.Invoke(this, digit);
    }

    private bool CanPaste() => clipboardService.ContainsText();

    public event EventHandler<DtmfDigit> DigitPicked;

    public event EventHandler<DtmfDigit[]> DigitsPicked;
}
