/*
 * Maps each palette value of the log enum to one of five fixed foreground/background colour pairs.
 * GetPalletColors hands out the same static instance on every call for a given value. Because
 * PalletColors has public setters, a caller that changes the returned object changes it for every
 * later caller.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using System;
using System.Drawing;

namespace Phoenix.UI.Configs.Colors.DEA;

public static class DEAPalletColors {
    private static readonly PalletColors GreenPalletColors = new() {
        ForeColor = Color.FromArgb(24,  96,  6),
        BackColor = Color.FromArgb(232, 240, 231)
    };

    private static readonly PalletColors RedPalletColors = new() {
        ForeColor = Color.FromArgb(219, 43,  57),
        BackColor = Color.FromArgb(252, 234, 236)
    };

    private static readonly PalletColors BluePalletColors = new() {
        ForeColor = Color.FromArgb(2,   114, 177),
        BackColor = Color.FromArgb(230, 241, 248)
    };

    private static readonly PalletColors GrayPalletColors = new() {
        ForeColor = Color.FromArgb(120, 120, 133),
        BackColor = Color.FromArgb(245, 245, 245)
    };

    private static readonly PalletColors BlackPalletColors = new() {
        ForeColor = Color.FromArgb(65,  65,  75),
        BackColor = Color.FromArgb(245, 245, 245)
    };

    /// <summary>
    /// Gray and Black share the same light background and differ only in foreground colour.
    /// </summary>
    public static IPalletColors GetPalletColors(EnumPalletColors epalletColors) {
        switch (epalletColors) {
            case EnumPalletColors.GREEN_PALLET: return GreenPalletColors;
            case EnumPalletColors.RED_PALLET:   return RedPalletColors;
            case EnumPalletColors.GRAY_PALLET:  return GrayPalletColors;
            case EnumPalletColors.BLACK_PALLET: return BlackPalletColors;
            case EnumPalletColors.BLUE_PALLET:  return BluePalletColors;
            default:
                // Any enum value without a case, including a value cast from an undefined number,
                // ends up here instead of getting a fallback palette.
                throw new NotImplementedException("This type colors to tag button is not implemented.");
        }
    }
}

/// <summary>
/// Plain mutable holder for the colour pair. The fields above are the only instances this code
/// creates.
/// </summary>
public class PalletColors : IPalletColors {
    public Color BackColor { get; set; }
    public Color ForeColor { get; set; }
}
