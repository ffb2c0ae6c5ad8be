using Phoenix.Application.Interfaces.Services.InterpreterLogsService;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Validation;
using Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices;
using static Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices.InterpreterExtraInfoService;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService
{
    /// <summary>
    /// Maps each log type to the interpreter for its extra information, returning a new instance on
    /// every call.
    /// </summary>
    public sealed class InterpreterFactoryExtraInfoService : IInterpreterFactoryExtraInfoService
    {
        #region [Public Methods]
        /// <summary>
        /// Log types with no case here throw AppException, so each new log type needs its own case
        /// before its logs can be read.
        /// </summary>
        public IExtraInfoInterpreterService GetInterpreterFactoryExtraInfo(EnumLogType eLogType)
        {
            switch (eLogType)
            {
                case EnumLogType.CanOnControlCommand:
                    return new ExtraInfoEquipmentInfoInterpreterService();
                case EnumLogType.ECGSamples:
                    return new ExtraInfoDataFileInterpreterService();
                case EnumLogType.Events:
                    return new ExtraInfoSimpleEventsInterpreterService();
                case EnumLogType.Status:
                    return new ExtraInfoStatusInterpreterService();
                case EnumLogType.EquipmentAutoTest:
                    return new ExtraInfoAutoTestInterpreterService();
                case EnumLogType.PowerSupplyFailed:
                    return new ExtraInfoPowerSupplyFailedInterpreterService();
                case EnumLogType.PatientImpedance:
                    return new ExtraInfoPatientImpedanceInterpreterService();
                case EnumLogType.ECGCapacitorCharging:
                    return new ExtraInfoCapacitorChargingInterpreterService();
                case EnumLogType.ECGCapacitorFullyCharged:
                    return new ExtraInfoCapacitorChargedInterpreterService();
                case EnumLogType.DefibrillatorAids1Pressed:
                    return new ExtraInfoButtonPressedInterpreterService();
                // This type maps to the shock energy interpreter, not the button pressed one used
                // for the first aids button.
                case EnumLogType.DefibrillatorAids2Pressed:
                    return new ExtraInfoShockEnergyInterpreterService();
                // ECGSample is a separate type from ECGSamples, which maps to the data file
                // interpreter.
                case EnumLogType.ECGSample:
                    return new ExtraInfoECGSampleInterpreterService();
                default:
                    throw new AppException($"O tipo de interpretator de informações extras de log solicitado não existe. " +
                                           $"Por favor, implemente o modelo \"{eLogType}\" e compile " +
                                           $"uma nova versão para a aplicação.");
            }
        }
        #endregion
    }
}
