/*
 * Holds the equipment and event fields (id, date, time, operator name, commit) as plain strings
 * for a PDF form; Dispose, whether called directly or by the finalizer, clears them once.
 */
using System;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Reports {
    public sealed class DEAPdfEquipmentFormModel : IDisposable {
        private bool disposedValue;

        public string ID           { get; set; }
        public string DateEvent    { get; set; }
        public string TimeEvent    { get; set; }
        public string OperatorName { get; set; }
        public string Commit       { get; set; }

        ~DEAPdfEquipmentFormModel() => Dispose(false);

        /// <summary>
        /// The flag is set first, so a repeated call does nothing; the disposing argument is not
        /// read, so finalizer and explicit calls behave the same.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!disposedValue) {
                disposedValue = true;

                ID = null;
                DateEvent = null;
                TimeEvent = null;
                OperatorName = null;
                Commit = null;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
