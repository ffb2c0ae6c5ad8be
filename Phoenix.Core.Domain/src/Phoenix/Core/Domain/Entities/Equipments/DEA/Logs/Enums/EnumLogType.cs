/*
 * Codes for the kind of payload a device log entry carries, stored as a 16-bit signed value so the
 * sentinel -1 fits alongside the real kinds.
 */
namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums
{
    public enum EnumLogType : short
    {
        /// <summary>
        /// NONE is -1, outside the 0 to 11 range of the real kinds.
        /// </summary>
        E_LOG_TYPE_NONE = -1,
        E_LOG_TYPE_SINGLE = 0,
        E_LOG_TYPE_STATUS = 1,
        E_LOG_TYPE_AUTOTEST_RUN = 2,
        E_LOG_TYPE_POWER_SUPPLY_FAILED = 3,// Array type LogTypePowerSupplyFailed
        E_LOG_TYPE_PATIENT_IMPEDANCE = 4,
        E_LOG_TYPE_CAPACITOR_CHARGING = 5,
        E_LOG_TYPE_CAPACITOR_CHARGED = 6,
        E_LOG_TYPE_BUTTON_PRESSED = 7,
        E_LOG_TYPE_SHOCK_ENERGY = 8,
        E_LOG_TYPE_ECG_SAMPLE = 9,
        E_LOG_TYPE_FILE_INFO = 10,
        E_LOG_TYPE_EQUIPMENT_INFO = 11
    }
}
