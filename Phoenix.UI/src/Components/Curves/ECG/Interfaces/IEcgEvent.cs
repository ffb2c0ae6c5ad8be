/*
 * An ECG event point with coordinates, name, timestamp and palette enum. SetCoordinate sets X and
 * Y together, and GetPalletColors returns its colours.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.UI.Configs.Colors.DEA;
using System;

namespace Phoenix.UI.Components.Curves.ECG.Interfaces
{
    public interface IEcgEvent : IDisposable
    {
        long X { get; set; }
        double Y { get; set; }
        string Name { get; set; }
        long Timestamp { get; set; }
        EnumPalletColors EnumPalletColors { get; set; }


        IPalletColors GetPalletColors();

        void SetCoordinate(long X, double Y);
    }
}
