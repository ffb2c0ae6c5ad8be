using Phoenix.Application.Interfaces.Services.MapperLogService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents;
using Phoenix.Core.Domain.Validation;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;

namespace Phoenix.Infrastructure.Data.Adapters.Services.MapperLogService
{
    /// <summary>
    /// Responsável por criar o log do domínio que corresponde ao id de cada registro.
    /// </summary>
    public sealed class MapperLogService : IMapperLogService
    {
        #region Methods

        /// <summary>
        /// Returns a new, empty log model chosen by the record's id only. The record's data is not
        /// copied into it here. Each call gives a fresh instance, so no model is shared between
        /// records.
        /// </summary>
        public DEALog GetLogTypeInstance(SLog sLog)
        {
            switch (sLog.Id)
            {
                case EnumLogId.E_LOG_ID_FILE_NAME:
                    return new DEAFileName();
                case EnumLogId.E_LOG_ID_EQUIPMENT_SERIAL:
                    return new DEAEquipmentSerial();
                case EnumLogId.E_LOG_ID_SYSTEM_ON:
                    return new DEASystemOn();
                case EnumLogId.E_LOG_ID_SYSTEM_OFF:
                    return new DEASystemOff();
                case EnumLogId.E_LOG_ID_AUTOTEST:
                    return new DEAAutoTest();
                case EnumLogId.E_LOG_ID_USB_DETECTED:
                    return new DEAUsbDetected();
                case EnumLogId.E_LOG_ID_CHARGER_DETECTED:
                    return new DEAChargerDetected();
                case EnumLogId.E_LOG_ID_POWER_SUPPLY_FAILED:
                    return new DEAPowerSupplyFailed();
                case EnumLogId.E_LOG_ID_NOT_OEM_BATTERY:
                    return new DEANotOEMBattery();
                case EnumLogId.E_LOG_ID_LOW_BATTERY_SHUTDOWN:
                    return new DEALowBatteryShutdown();
                case EnumLogId.E_LOG_ID_NOT_OEM_PADDLES:
                    return new DEANotOEMPaddles();
                case EnumLogId.E_LOG_ID_SPO2_CONNECTED:
                    return new DEASpo2Connected();
                case EnumLogId.E_LOG_ID_SPO2_FAILED:
                    return new DEASpo2Failed();
                case EnumLogId.E_LOG_ID_SPO2_DISCONNECTED:
                    return new DEASpo2Disconnected();
                case EnumLogId.E_LOG_ID_EQUIPMENT_OPENED:
                    return new DEAEquipmentOpened();
                case EnumLogId.E_LOG_ID_PADDLES_CONNECTED:
                    return new DEAPaddlesConnected();
                case EnumLogId.E_LOG_ID_PADDLES_DISCONNECTED:
                    return new DEAPaddlesDisconnected();
                case EnumLogId.E_LOG_ID_PATIENT_DETECTED:
                    return new DEAPatientDetected();
                case EnumLogId.E_LOG_ID_PATIENT_DISCONNECTED:
                    return new DEAPatientDisconnected();
                case EnumLogId.E_LOG_ID_ANALYSIS_START:
                    return new DEAAnalysisStart();
                case EnumLogId.E_LOG_ID_ANALYSIS_FAILED:
                    return new DEAAnalysisFailed();
                case EnumLogId.E_LOG_ID_ANALYSIS_END:
                    return new DEAAnalysisEnd();
                case EnumLogId.E_LOG_ID_SHOCK_ADVISED:
                    return new DEAShockAdvised();
                case EnumLogId.E_LOG_ID_SHOCK_NOT_ADVISED:
                    return new DEAShockNotAdvised();
                case EnumLogId.E_LOG_ID_PATIENT_IMPEDANCE:
                    return new DEAPatientImpedance();
                case EnumLogId.E_LOG_ID_CHARGING_CAPACITOR:
                    return new DEAChargingCapacitor();
                case EnumLogId.E_LOG_ID_CAPACITOR_CHARGED:
                    return new DEACapacitorCharged();
                case EnumLogId.E_LOG_ID_BUTTON_NOT_PRESSED:
                    return new DEAButtonNotPressed();
                case EnumLogId.E_LOG_ID_BUTTON_PRESSED:
                    return new DEAButtonPressed();
                case EnumLogId.E_LOG_ID_SHOCK_FAILED:
                    return new DEAShockFailed();
                case EnumLogId.E_LOG_ID_SHOCK_DELIVERED:
                    return new DEAShockDelivered();
                // This id maps to the plural DEAEcgSamples model.
                case EnumLogId.E_LOG_ID_ECG_SAMPLE:
                    return new DEAEcgSamples();
                case EnumLogId.E_LOG_ID_CPR_2MINUTES_STARTED:
                    return new DEACPR2MinutesStarted();
                case EnumLogId.E_LOG_ID_CPR_2MINUTES_FINISHED:
                    return new DEACPR2MinutesFinished();
                case EnumLogId.E_LOG_ID_FBR_FEEDBACK_SENT:
                    return new DEAFBRFeedbackSent();
                case EnumLogId.E_LOG_ID_FBR_CONNECTED:
                    return new DEAFBRConnected();
                case EnumLogId.E_LOG_ID_FBR_FAILED:
                    return new DEAFBRFailed();
                case EnumLogId.E_LOG_ID_FBR_DISCONNECTED:
                    return new DEAFBRDisconnected();
                case EnumLogId.E_LOG_ID_ENTER_TRAINER_MODE:
                    return new DEAEnterTrainerMode();
                case EnumLogId.E_LOG_ID_LEAVE_TRAINER_MODE:
                    return new DEALeaveTrainerMode();
                // An id with no case here stops the mapping with AppException. A value added to
                // EnumLogId needs its own case and model class, or any log holding it fails to
                // read. The message asks for a new build because the models are classes, not data.
                default:
                    throw new AppException($"O log de id \"{sLog.Id}\" não possui modelo. " +
                                           $"Por favor, implemente o modelo e compile uma nova versão para a aplicação.");
            }
        }

        #endregion
    }
}
