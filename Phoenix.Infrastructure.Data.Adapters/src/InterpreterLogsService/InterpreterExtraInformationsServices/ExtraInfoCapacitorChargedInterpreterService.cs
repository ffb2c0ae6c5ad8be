/*
 * Reads a two-byte capacitor-charged value from a log record and stores it on the log;
 * wrong-length or truncated records only raise QuantityErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoCapacitorChargedInterpreterService : IExtraInfoInterpreterService
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; private set; }

        #region Interface Implementation

        public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var size = dataLog[0] - 1;

            // Only a length byte of 3 passes, and the list must then hold at least 4 bytes.
            if (size != SIZE_STRUCT_EXPECTED || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            ushort capacitor_charged = 0;
            fixed (byte* pVar = &dataLog.ToArray()[2])
            {
                var ptr = &capacitor_charged;
                // The raw bytes go straight into the ushort, so byte order is the host's: on a
                // little-endian host 0x10 then 0x27 gives 10000.
                Buffer.MemoryCopy(pVar, ptr, size, size);
            }

            log.ExtraInformation = 
                    new DEACapacitorChargedExtraInfo { CapacitorCharged = capacitor_charged };
            return QuantityErrors;
        }
        #endregion
    }
}
