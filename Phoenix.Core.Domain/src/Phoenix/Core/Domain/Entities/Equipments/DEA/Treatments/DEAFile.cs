/*
 * Represents one DEA file: its name, creation time, equipment serial number and list of
 * treatments, with the equipment type defaulting to DEA. The file owns its treatments, so
 * disposing it disposes each one and drops the list.
 */
using Newtonsoft.Json;
using Phoenix.Core.Domain.Entities.Equipments;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using System;
using System.Collections.Generic;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments {

    public class DEAFile : IDisposable {
        private bool _disposed;

        public string                    Name                { get; set; }
        public long                      CreatedAt           { get; set; }
        public string                    EquipmentSerialNumber { get; set; }
        public List<DEATreatment>        Treatments            { get; set; }
        public EnumEquipmentTypes
            EnumEquipmentType { get; set; } = EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA;

        /// <summary>
        /// Name starts empty and Treatments starts as an empty list, so new files can be read and
        /// added to without null checks.
        /// </summary>
        public DEAFile() {
            Name     = string.Empty;
            Treatments = new List<DEATreatment>();
        }

        ~DEAFile() => Dispose(false);

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is set first, so repeated calls do nothing. Name is reset to an empty string,
        /// not null. Treatments is null afterwards, so any later access must check for it.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                _disposed = true;

                Name = string.Empty;

                Treatments?.ForEach(t => { t?.Dispose();});
                Treatments?.Clear();

                Treatments = null;
            }
        }
    }
}
