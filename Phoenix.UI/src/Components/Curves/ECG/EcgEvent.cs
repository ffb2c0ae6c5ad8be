/*
 * Describes one named event marker on an ECG curve: the constructor records its timestamp, name
 * and palette choice, SetCoordinate later places it on the chart, and GetPalletColors turns the
 * stored palette enum into colors.
 */
using System;
using LiveChartsCore.Defaults;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using Phoenix.UI.Configs.Colors.DEA;

namespace Phoenix.UI.Components.Curves.ECG {
    public class EcgEvent : IEcgEvent, IDisposable {
        private bool disposedValue;

        public long X { get; set; }
        public double Y { get; set; }
        public string Name { get; set; }
        public long Timestamp { get; set; }
        public EnumPalletColors EnumPalletColors { get; set; }

        public EcgEvent() { }
        /// <summary>
        /// X and Y stay at zero until SetCoordinate is called.
        /// </summary>
        public EcgEvent(long timestamp, string name, EnumPalletColors ePalletColors) {
            Name = name;
            Timestamp = timestamp;
            EnumPalletColors = ePalletColors;
        }

        ~EcgEvent() {
            Dispose(false);
        }

        public void SetCoordinate(long x, double y) {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Resolved on each call from the stored enum.
        /// </summary>
        public IPalletColors GetPalletColors() {
            return DEAPalletColors.GetPalletColors(EnumPalletColors);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // The flag makes later calls, from Dispose or the finalizer, leave the fields as they
            // are.
            if (!disposedValue) {
                Name = string.Empty;
                Timestamp = 0;

                disposedValue = true;
            }
        }
    }
}
