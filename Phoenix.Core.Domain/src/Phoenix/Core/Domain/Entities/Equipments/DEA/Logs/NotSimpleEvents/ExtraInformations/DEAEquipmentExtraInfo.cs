using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Serial number and type of the equipment that wrote the log; UnableToParse marks an empty
    /// serial.
    /// </summary>
    public class DEAEquipmentExtraInfo : DEAExtraInfo
    {
        public string             EquipmentSerial { get; set; }
        public bool               UnableToParse { get; set; }
        public EnumEquipmentTypes EquipmentType { get; set; }
    }
}
