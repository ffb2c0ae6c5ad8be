/*
 * Validates a serial number against the DEA_ALIVE type only, using the shared prefix, length, type
 * and manufacturing-date checks; any failure propagates out of the constructor exactly as the base
 * class throws it.
 */
using Phoenix.Core.Domain.Entities.SerialNumber;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.SerialNumber.Legacy
{
    public class DEASerialNumberLegacy : BaseSerialNumber
    {
        public override bool RequireDateValidation { get; } = true;

        public DEASerialNumberLegacy(string value)
        {
            ValidateDomain(value, EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA_ALIVE);
        }

        protected override void ValidateDomain(string value, EnumEquipmentTypes equipmentType)
        
        {
            base.ValidateDomain(value, equipmentType);
        }
    }
}
