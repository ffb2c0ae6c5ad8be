/*
 * Groups the equipment model, the patient model and a treatment address into one PDF form report.
 * The report takes ownership of both models: disposing it disposes them and drops the references.
 * Only the address can change after construction.
 */
using System;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Reports {
    public sealed class DEAPdfFormReport : IDisposable {
        private bool disposedValue;

        public DEAPdfEquipmentFormModel Equipment        { get; private set; }
        public DEAPdfPatientFormModel   Patient          { get; private set; }
        public string                   TreatmentAddress { get; private set; }

        /// <summary>
        /// No argument is checked, so any of the three may be null; Dispose allows for that with
        /// null-conditional calls.
        /// </summary>
        public DEAPdfFormReport(DEAPdfEquipmentFormModel equipment, DEAPdfPatientFormModel patient, string treatmentAddress) {
            Equipment        = equipment;
            Patient          = patient;
            TreatmentAddress = treatmentAddress;
        }

        ~DEAPdfFormReport() => Dispose(false);

        /// <summary>
        /// Disposing the report also disposes the patient and equipment objects it was given, so
        /// callers must not keep using them afterwards; the flag is set last, after cleanup.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!disposedValue) {
                Patient?.Dispose();
                Equipment?.Dispose();

                TreatmentAddress = null;
                Patient          = null;
                Equipment        = null;

                disposedValue = true;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void SetTreatmentAddress(string treatmentAddress) => TreatmentAddress = treatmentAddress;
    }
}
