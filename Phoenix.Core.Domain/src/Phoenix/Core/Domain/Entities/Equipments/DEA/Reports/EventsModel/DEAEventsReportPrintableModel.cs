/*
 * One event row for the printable report: name, status, description and a Unix timestamp in
 * milliseconds. DateEvent formats that timestamp as UTC date and time on each read. Dispose clears
 * the strings once.
 */
using System;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Reports.EventsModel {
    public class DEAEventsReportPrintableModel : IDisposable {
        private bool disposedValue;

        public long   Timestamp   { get; set; }
        public string Name        { get; set; }
        public string Status      { get; set; }
        public string Description { get; set; }

        public string DateEvent {
            get { return GetDateEventString(); }
        }

        /// <summary>
        /// The timestamp is stored as given; it is only checked when DateEvent is read.
        /// </summary>
        public DEAEventsReportPrintableModel(string name, string status, string description, long timestamp) {
            Name        = name;
            Status      = status;
            Description = description;
            Timestamp   = timestamp;
        }

        /// <summary>
        /// Converts milliseconds since the Unix epoch to UTC and formats it with four spaces
        /// between date and time; 0 gives "01/01/1970    00:00:00". The "/" and ":" in the custom
        /// format follow the current culture's separators. FromUnixTimeMilliseconds throws
        /// ArgumentOutOfRangeException outside its supported range.
        /// </summary>
        private string GetDateEventString() {
            DateTime time = DateTimeOffset.FromUnixTimeMilliseconds(Timestamp).UtcDateTime;
            return string.Format("{0:dd/MM/yyyy    HH:mm:ss}", time);
        }

        /// <summary>
        /// Timestamp is kept, so DateEvent still works after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                Name        = null;
                Status      = null;
                Description = null;

                disposedValue = true;
            }
        }

        ~DEAEventsReportPrintableModel() => Dispose(false);

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
