namespace Phoenix.Core.Domain.Entities.Equipments.EnumTypes
{
    public enum EnumEquipmentTypes : int
    {
        /// <summary>
        /// Implicit 0, so a default-initialised value means no equipment type.
        /// </summary>
        NONE,
        /// <summary>
        /// Phoenix DEFIBRILLATOR
        /// </summary>
        E_EQUIPMENT_TYPE_DEA = 1,
        /// <summary>
        /// Phoenix ALIVE+ (CPAP)
        /// </summary>
        E_EQUIPMENT_TYPE_CPAP = 2,
        /// <summary>
        /// Phoenix DEFIBRILLATOR ALIVE with automatic external defibrillator user interface (AED)
        /// </summary>
        E_EQUIPMENT_TYPE_DEA_ALIVE = 3
    }
}
