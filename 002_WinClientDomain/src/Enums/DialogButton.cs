/*
 * Button sets a dialog can show, each member naming its paired choices.
 */
namespace WinClient.Domain.Enums;

public enum DialogButton
{
    OK,

    OKCancel,

    ChangeCancel,

    YesNoCancel,

    YesNo,

    AcceptDeny,

    AnswerDecline,

    MuteUnmute,

    TakeOverCancel,

    SureCancel,
}
