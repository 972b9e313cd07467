/*
 * Carries one read-only flag telling whether the conference preview is swapped.
 */
namespace WinClient.Core.Messages;

public class ConferencePreviewSwappedMessage(bool previewSwapped)
{
    public bool PreviewSwapped { get; } = previewSwapped;
}
