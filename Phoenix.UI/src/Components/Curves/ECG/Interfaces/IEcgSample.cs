/*
 * One ECG sample point: X and Y coordinates plus a timestamp.
 */
using System;

namespace Phoenix.UI.Components.Curves.ECG.Interfaces
{
    public interface IEcgSample : IDisposable
    {
        long X { get; set; }
        double Y { get; set; }
        long Timestamp { get; set; }
    }
}
