namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums
{
    /// <summary>
    /// Valor do de contador do ID da ocorrência do evento (2 bytes sem sinal)
    /// </summary>
    public enum EnumLogId : short
    {
        /// <summary>
        /// Underlying type is signed short, so ids above 32767 from the two-byte counter would read
        /// as negative; -1 marks no id.
        /// </summary>
        E_LOG_ID_NONE = -1,
        #region >>> Event Groups <<<

        //>>>>>>>>>>>>>>>>>>>>>>>>>>>>< System general >>><<<<<<<<<<<<<<<<<<<<<<<<<<<<< 
        E_LOG_ID_FILE_NAME = 30,
        /// <summary>
        /// Numbering runs out of declaration order; values, not position, carry meaning, so never
        /// renumber existing members.
        /// </summary>
        E_LOG_ID_EQUIPMENT_SERIAL = 29,
        E_LOG_ID_SYSTEM_ON = 16,
        E_LOG_ID_SYSTEM_OFF = 17,
        E_LOG_ID_AUTOTEST = 18,
        E_LOG_ID_USB_DETECTED = 19,
        E_LOG_ID_CHARGER_DETECTED = 20,
        E_LOG_ID_POWER_SUPPLY_FAILED = 21,
        E_LOG_ID_NOT_OEM_BATTERY = 22,
        E_LOG_ID_LOW_BATTERY_SHUTDOWN = 23,
        E_LOG_ID_NOT_OEM_PADDLES = 24,
        E_LOG_ID_SPO2_CONNECTED = 25,
        E_LOG_ID_SPO2_FAILED = 26,
        E_LOG_ID_SPO2_DISCONNECTED = 27,
        E_LOG_ID_EQUIPMENT_OPENED = 28,


        //>>>>>>>>>>> ECG Analysis, device status and connection <<<<<<<<<<<<<<< 
        E_LOG_ID_PADDLES_CONNECTED = 48,
        E_LOG_ID_PADDLES_DISCONNECTED = 49,
        E_LOG_ID_PATIENT_DETECTED = 50,
        E_LOG_ID_PATIENT_DISCONNECTED = 51,
        E_LOG_ID_ANALYSIS_START = 52,
        E_LOG_ID_ANALYSIS_FAILED = 53,
        E_LOG_ID_ANALYSIS_END = 54,
        E_LOG_ID_SHOCK_ADVISED = 55,
        E_LOG_ID_SHOCK_NOT_ADVISED = 56,
        E_LOG_ID_PATIENT_IMPEDANCE = 57,

        //>>>>>>>>>>>>>>>>>>>>>> Defibrillation events <<<<<<<<<<<<<<<<<<<<<<<
        E_LOG_ID_CHARGING_CAPACITOR = 58,
        E_LOG_ID_CAPACITOR_CHARGED = 59,
        E_LOG_ID_BUTTON_NOT_PRESSED = 60,
        E_LOG_ID_BUTTON_PRESSED = 61,
        E_LOG_ID_SHOCK_FAILED = 62,
        E_LOG_ID_SHOCK_DELIVERED = 63,
        /// <summary>
        /// ECG samples share this group although they are data rather than shock events.
        /// </summary>
        E_LOG_ID_ECG_SAMPLE = 64,


        //>>> CPR assistance and FBR (feedback/report instrument) <<<
        /// Depreciated
        E_LOG_ID_CPR_2MINUTES_STARTED = 80,
        E_LOG_ID_CPR_2MINUTES_FINISHED = 81,

        /// The log data contains all the information about feedback/reports (FBR)
        E_LOG_ID_FBR_FEEDBACK_SENT = 82,
        E_LOG_ID_FBR_CONNECTED = 83,
        E_LOG_ID_FBR_FAILED = 84,
        E_LOG_ID_FBR_DISCONNECTED = 85,

        //>>>>>>>>>>>>>>>>>>>>>>>>>>>> Technical modes <<<<<<<<<<<<<<<<<<<<<<<<<<<<<
        E_LOG_ID_ENTER_TRAINER_MODE = 100,
        E_LOG_ID_LEAVE_TRAINER_MODE = 101
        #endregion >>>Event Groups<<<        
    }
}
