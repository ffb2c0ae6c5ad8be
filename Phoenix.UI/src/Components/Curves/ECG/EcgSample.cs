/*
 * Holds one ECG data point, with its chart X and Y and its timestamp, set through the constructor
 * or the properties and reset to zero on first disposal.
 */
using System;
using LiveChartsCore.Defaults;
using Phoenix.UI.Components.Curves.ECG.Interfaces;

namespace Phoenix.UI.Components.Curves.ECG {
    public class EcgSample : IEcgSample, IDisposable {
        private bool disposedValue;

        public long X { get; set; }
        public double Y { get; set; }
        public long Timestamp { get; set; }

        public EcgSample() { }
        public EcgSample(long timestamp, double y, long x) {
            X = x;
            Y = y;
            Timestamp = timestamp;
        }

        ~EcgSample() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag lets the reset run only once, whether reached from Dispose or from the
        /// finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                X = 0;
                Y = 0;
                Timestamp = 0;

                disposedValue = true;
            }
        }
    }
}
