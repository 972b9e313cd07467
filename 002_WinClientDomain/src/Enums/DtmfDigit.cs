/*
 * DTMF keypad keys whose numeric values are their own character codes, with Display names giving
 * the text shown under each key.
 */
using System.ComponentModel.DataAnnotations;

namespace WinClient.Domain.Enums;

public enum DtmfDigit
{
    /// <summary>
    /// (int)DtmfDigit.Two is 50, the code of '2', so casting a member to char gives back its key
    /// character.
    /// </summary>
    [Display(Name = "")]
    One = '1',

    [Display(Name = "ABC")]
    Two = '2',

    [Display(Name = "DEF")]
    Three = '3',

    [Display(Name = "GHI")]
    Four = '4',

    [Display(Name = "JKL")]
    Five = '5',

    [Display(Name = "MNO")]
    Six = '6',

    [Display(Name = "PQRS")]
    Seven = '7',

    [Display(Name = "TUV")]
    Eight = '8',

    [Display(Name = "WXYZ")]
    Nine = '9',

    [Display(Name = "")]
    Star = '*',

    /// <summary>
    /// Zero's display text is a dash rather than letters.
    /// </summary>
    [Display(Name = "-")]
    Zero = '0',

    [Display(Name = "")]
    Pound = '#'
}
