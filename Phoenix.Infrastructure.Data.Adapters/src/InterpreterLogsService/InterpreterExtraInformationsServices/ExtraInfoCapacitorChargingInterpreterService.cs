/*
 * Decodes a two-byte capacitor-charging value from a log record into DEAChargingCapacitorExtraInfo
 * on the log; a record failing the size checks changes nothing but QuantityErrors, whose new value
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Newtonsoft.Json.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoCapacitorChargingInterpreterService : IExtraInfoInterpreterService
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; private set; }

        #region Interface Implementation

        public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            // If dataLog is empty, reading index 0 throws; a length byte of 0 gives size -1, and
            // the record is then rejected.
            var size = dataLog[0] - 1;

            if (size != SIZE_STRUCT_EXPECTED || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            ushort capacitor_charging = 0;
            // ToArray copies the list, and fixed keeps that copy from moving while its bytes are
            // read.
            fixed (byte* pVar = &dataLog.ToArray()[2])
            {
                var ptr = &capacitor_charging;
                Buffer.MemoryCopy(pVar, ptr, size, size);
            }

            log.ExtraInformation =
                new DEAChargingCapacitorExtraInfo { CapacitorCharging = capacitor_charging };
            return QuantityErrors;
        }
        #endregion
    }
}
