/*
 * Holds a patient's identity, body measures, address and phone number as preformatted strings for
 * a PDF form; no value is parsed or checked. Dispose, whether called directly or by the finalizer,
 * sets the fields to null once.
 */
using System;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Reports {
    public sealed class DEAPdfPatientFormModel: IDisposable {
        private bool disposedValue;

        public string FullName      { get; set; }
        public string ID            { get; set; }
        public string Sex           { get; set; }
        public string Birthday      { get; set; }
        public string Age           { get; set; }
        public string Height        { get; set; }
        public string Weight        { get; set; }
        public string Address       { get; set; }
        public string Country       { get; set; }
        public string State         { get; set; }
        public string City          { get; set; }
        public string PhoneNumber   { get; set; }

        ~DEAPdfPatientFormModel() => Dispose(false);

        /// <summary>
        /// The flag is set first, so repeated calls do nothing; the disposing argument is not read.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!disposedValue) {
                disposedValue = true;

                // Only the fields listed below are cleared; Age keeps its value.
                FullName    = null;
                ID          = null;
                Sex         = null;
                Birthday    = null;
                Height      = null;
                Weight      = null;
                Address     = null;
                Country     = null;
                State       = null;
                City        = null;
                PhoneNumber = null;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
