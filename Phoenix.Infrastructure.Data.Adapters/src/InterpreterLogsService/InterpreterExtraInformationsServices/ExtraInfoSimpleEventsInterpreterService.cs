/*
 * Handles records that carry no extra information: AppendExtraInfo reads nothing, leaves the log
 * as it is, and returns QuantityErrors, which nothing in this class ever changes, so it stays 0.
 */
using System.Collections.Generic;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoSimpleEventsInterpreterService : IExtraInfoInterpreterService
    {
        public int QuantityErrors { get; private set; }

        #region Interface Implementation
        public int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            return QuantityErrors;
        }
        #endregion
    }
}
