/*
 * Turns a log record's payload into a file name: the payload bytes are read as ASCII, NUL padding
 * is trimmed from both ends, and an empty result is flagged on the log and counted in
 * QuantityErrors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoDataFileInterpreterService : IExtraInfoInterpreterService
    {
        public int QuantityErrors { get; private set; }

        #region Interface Implementation
        public int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var size = dataLog[0]-1;
            // No length check is done here; if dataLog[0] is 0, size is -1, Take yields nothing,
            // and the name comes out empty.
            var bytes = dataLog.Skip(2).Take(size).ToArray();
            var name = Encoding.ASCII.GetString(bytes).Trim('\0');

            if (string.IsNullOrEmpty(name))
            {
                QuantityErrors += 1;
            }

            log.ExtraInformation = new DEAFileExtraInfo
            {
                FileName = name,
                UnableToParse = string.IsNullOrEmpty(name)
            };

            return QuantityErrors;
        }
        #endregion
    }
}
