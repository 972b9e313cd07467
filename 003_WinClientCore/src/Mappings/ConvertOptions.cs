/*
 * String keys naming conversion options, grouped by comments that name the types using them.
 * nameof makes each value equal its identifier, so Pin is "Pin", and renaming a constant also
 * changes its key string.
 */
namespace WinClient.Core.Mappings;

public static class ConvertOptions
{
    // Conference
    public const string Name = nameof(Name);

    // Conference, Participant
    public const string Starred = nameof(Starred);

    public const string DisplayName = nameof(DisplayName);

    // LayoutRequest, Participant
    public const string Pin = nameof(Pin);

    // Participant
    public const string CameraMuted = nameof(CameraMuted);

    public const string MicrophoneMuted = nameof(MicrophoneMuted);

    // ParticipantDetailedModel
    public const string MediaOption = nameof(MediaOption);

    public const string Bandwidth = nameof(Bandwidth);

    public const string UserProvisioned = nameof(UserProvisioned);
}
