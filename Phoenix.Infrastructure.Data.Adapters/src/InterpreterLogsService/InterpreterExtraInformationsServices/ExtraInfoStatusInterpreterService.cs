using System.Collections.Generic;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    /// <summary>
    /// Reads the one-byte status: the patient type when the paddles connect, or the index of the
    /// feedback sent to the FBR.
    /// </summary>
    public sealed class ExtraInfoStatusInterpreterService : IExtraInfoInterpreterService
    {
        private const int SIZE_STRUCT_EXPECTED = 1;

        public int QuantityErrors { get; private set; }

        #region Interface Implementation

        public int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var size = dataLog[0] - 1;

            if (size != SIZE_STRUCT_EXPECTED || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            // [0]-Size, [1]-TypeLog, [2]-StatusRegister. A value past its table is kept as it is,
            // flagged and counted as an error.
            var status = dataLog[2];
            var unableToParse = log.Name == EnumLogId.E_LOG_ID_PADDLES_CONNECTED ? status >= PATIENT_TYPE_STRINGS_LENGTH
                              : log.Name == EnumLogId.E_LOG_ID_FBR_FEEDBACK_SENT && status >= FEEDBACK_TYPE_STRINGS_LENGTH;

            if (unableToParse)
            {
                QuantityErrors += 1;
            }

            log.ExtraInformation = new DEAStatusExtraInfo { Status = status, UnableToParse = unableToParse };
            return QuantityErrors;
        }
        #endregion
    }
}
