/*
 * Accepts a serial number for either the DEA or the DEA_ALIVE equipment type, running the shared
 * prefix, length, type and manufacturing-date checks from BaseSerialNumber for each type in turn.
 */
using Phoenix.Core.Domain.Entities.SerialNumber;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.SerialNumber
{
    public class DEASerialNumber : BaseSerialNumber
    {
        public override bool RequireDateValidation { get; } = true;

        public DEASerialNumber(string value)
        {
            var types = new[] 
            {
                EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA, 
                EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA_ALIVE 
            };

            // Any exception from a check, of any kind, is swallowed and the next type tried; if
            // both fail, only the generic exception below escapes, so the specific validation
            // message is lost to callers.
            foreach (EnumEquipmentTypes type in types)
            {
                try
                {
                    ValidateDomain(value, type);
                    return;
                }
                catch
                {
                    continue;
                }
            }
            throw new System.Exception("DEA Models not valid");
        }

        protected override void ValidateDomain(string value, EnumEquipmentTypes equipmentType)
        
        {
            base.ValidateDomain(value, equipmentType);
        }
    }
}
