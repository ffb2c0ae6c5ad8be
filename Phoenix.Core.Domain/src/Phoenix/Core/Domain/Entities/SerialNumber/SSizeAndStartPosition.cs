/*
 * Defines the table of known serial number formats: each entry ties an equipment type to a
 * required length and the two-character prefixes it may start with. BaseSerialNumber looks entries
 * up by prefix.
 */
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Core.Domain.Entities.SerialNumber
{
    internal struct SSizeAndStartPosition
    {
        public EnumEquipmentTypes EquipmentType { get; private set; }
        public int Size { get; private set; }
        public List<string> ValidStartPosition { get; private set; }
        public bool RequireDateValidation { get; private set; }


        public SSizeAndStartPosition(
            EnumEquipmentTypes equipmentType,
            int size,
            string[] validStartPosition,
            bool requireDateValidation)
        {
            EquipmentType = equipmentType;
            Size = size;
            // Copies the prefix array into a new list, so later changes to the caller's array do
            // not affect the entry.
            ValidStartPosition = validStartPosition.ToList();
            RequireDateValidation = requireDateValidation;
        }
    }

    internal static class ValidSizeAndStartPosition
    {
        /// <summary>
        /// Builds a new list on every call; each of the three entries expects ten characters and
        /// has a single distinct prefix, so a prefix maps to exactly one type.
        /// </summary>
        public static List<SSizeAndStartPosition> GetAll()
        {
            return new List<SSizeAndStartPosition>
                {
                    new SSizeAndStartPosition(EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA, 10, new[] {"36"}, true),
                    new SSizeAndStartPosition(EnumEquipmentTypes.E_EQUIPMENT_TYPE_CPAP, 10, new[] {"51"}, true),
                    new SSizeAndStartPosition(EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA_ALIVE, 10, new[] {"64"}, true)
                };
        }
    }
}
