/*
 * One treatment within a DEA file, holding its event logs and ECG curve samples. TreatmentNumber
 * is one-based and comes from the zero-based id unless set directly. A copy constructor builds new
 * lists over the same log and curve objects. Dispose disposes every log and curve and drops both
 * lists.
 */
using Newtonsoft.Json;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents;
using Phoenix.Core.Domain.Validation;
using System;
using System.Collections.Generic;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments {
    public class DEATreatment : IDisposable {
        private bool _disposed;

        public int                       Id              { get; private set; }
        public int                       TreatmentNumber { get; private set; }
        public List<DEALog>              LogsEvents      { get; private set; }
        public List<DEAEcgSamples>       LogsCurves      { get; private set; }

        /// <summary>
        /// The lists are stored as given, not copied, and may be null. TreatmentNumber is id + 1,
        /// so id 0 gives treatment 1.
        /// </summary>
        public DEATreatment(int id, List<DEALog> logEvents, List<DEAEcgSamples> logCurves) {
            Id              = id;
            LogsCurves      = logCurves;
            LogsEvents      = logEvents;
            TreatmentNumber = id + 1;
        }

        /// <summary>
        /// Only TreatmentNumber and the list entries are copied; Id stays 0. The lists are new but
        /// hold the same objects, so disposing either treatment disposes entries the other still
        /// lists. Throws NullReferenceException if the source or its lists are null.
        /// </summary>
        public DEATreatment(DEATreatment deaTreatment) {
            TreatmentNumber = deaTreatment.TreatmentNumber;
            LogsEvents = new List<DEALog>();
            LogsCurves = new List<DEAEcgSamples>();

            deaTreatment.LogsEvents.ForEach(e => { LogsEvents?.Add(e);});
            deaTreatment.LogsCurves.ForEach(e => { LogsCurves?.Add(e);});
        }

        /// <summary>
        /// Rejects negative numbers with an AppException but accepts 0, and does not change Id.
        /// </summary>
        public void SetTreatmentNumber(int i) {
            if (i < 0)
                throw new AppException("O número do tratamento informado é menor que 0.");

            TreatmentNumber = i;
        }

        ~DEATreatment() => Dispose(false);

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each entry is disposed before the lists are cleared and set to null, so the disposed
        /// logs and curves cannot be reached through this treatment afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                LogsEvents?.ForEach(l => { l?.Dispose();});
                LogsCurves?.ForEach(l => { l?.Dispose();});

                LogsEvents?.Clear();
                LogsCurves?.Clear();

                LogsEvents = null;
                LogsCurves = null;

                _disposed = true;
            }
        }
    }
}
