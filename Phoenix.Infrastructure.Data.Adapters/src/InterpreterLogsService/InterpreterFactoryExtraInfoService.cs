/*
 * Chooses the interpreter for the extra information of a log record from the record's log type.
 * Each supported type maps to its own interpreter, returned through the
 * IExtraInfoInterpreterService interface so callers handle every type the same way. A type with no
 * case here raises an AppException instead of falling back to a general interpreter.
 */
using Phoenix.Application.Interfaces.Services.InterpreterLogsService;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Validation;
using Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices;
using static Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices.InterpreterExtraInfoService;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService
{
    public sealed class InterpreterFactoryExtraInfoService : IInterpreterFactoryExtraInfoService
    {
        #region [Public Methods]
        /// <summary>
        /// Each call builds a new interpreter instance, so callers never share interpreter state
        /// through this factory. Adding a value to EnumLogType needs a matching case here, or
        /// requests for that type fail at run time.
        /// </summary>
        public IExtraInfoInterpreterService GetInterpreterFactoryExtraInfo(EnumLogType eLogType)
        {
            switch (eLogType)
            {
                // Equipment information and file information are separate types with their own
                // interpreters.
                case EnumLogType.E_LOG_TYPE_EQUIPMENT_INFO:
                    return new ExtraInfoEquipmentInfoInterpreterService();
                case EnumLogType.E_LOG_TYPE_FILE_INFO:
                    return new ExtraInfoDataFileInterpreterService();
                // The single log type is read by the simple events interpreter.
                case EnumLogType.E_LOG_TYPE_SINGLE:
                    return new ExtraInfoSimpleEventsInterpreterService();
                case EnumLogType.E_LOG_TYPE_STATUS:
                    return new ExtraInfoStatusInterpreterService();
                case EnumLogType.E_LOG_TYPE_AUTOTEST_RUN:
                    return new ExtraInfoAutoTestInterpreterService();
                case EnumLogType.E_LOG_TYPE_POWER_SUPPLY_FAILED:
                    return new ExtraInfoPowerSupplyFailedInterpreterService();
                case EnumLogType.E_LOG_TYPE_PATIENT_IMPEDANCE:
                    return new ExtraInfoPatientImpedanceInterpreterService();
                // Charging and charged are two different types, each with its own interpreter.
                case EnumLogType.E_LOG_TYPE_CAPACITOR_CHARGING:
                    return new ExtraInfoCapacitorChargingInterpreterService();
                case EnumLogType.E_LOG_TYPE_CAPACITOR_CHARGED:
                    return new ExtraInfoCapacitorChargedInterpreterService();
                case EnumLogType.E_LOG_TYPE_BUTTON_PRESSED:
                    return new ExtraInfoButtonPressedInterpreterService();
                // This type maps to the shock energy interpreter, not the button pressed one.
                case EnumLogType.E_LOG_TYPE_SHOCK_ENERGY:
                    return new ExtraInfoShockEnergyInterpreterService();
                // ECG_SAMPLE is a separate type from FILE_INFO, which maps to the data file
                // interpreter.
                case EnumLogType.E_LOG_TYPE_ECG_SAMPLE:
                    return new ExtraInfoECGSampleInterpreterService();
                // Any type without a case, including values added to the enum later, ends here.
                default:
                    // The message puts the requested type in by its enum name, so the failing type
                    // can be read from the exception.
                    throw new AppException($"O tipo de interpretator de informações extras de log solicitado não existe. " +
                                           $"Por favor, implemente o modelo \"{eLogType}\" e compile " +
                                           $"uma nova versão para a aplicação.");
            }
        }
        #endregion
    }
}
