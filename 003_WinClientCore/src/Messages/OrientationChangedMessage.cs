/*
 * Immutable message reporting two orientations, MainOrientation and PresoOrientation, both fixed
 * at construction and read-only afterwards.
 */
using Orientation = WinClient.Domain.Enums.Orientation;

namespace WinClient.Core.Messages;

public class OrientationChangedMessage
{
    public OrientationChangedMessage(Orientation mainOrientation, Orientation presoOrientation)
    {
        this.MainOrientation = mainOrientation;
        this.PresoOrientation = presoOrientation;
    }

    public Orientation MainOrientation { get; }

    public Orientation PresoOrientation { get; }
}
