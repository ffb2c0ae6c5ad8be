/*
 * Reads a two-byte button code from a log record's payload and stores it on the log; a record with
 * a wrong length byte or too few bytes is only counted in QuantityErrors, and the log is left
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoButtonPressedInterpreterService : IExtraInfoInterpreterService
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; private set; }

        #region Interface Implementation

        public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            // The length byte counts one more than the payload, so dataLog[0] = 3 gives size 2,
            // with the payload at indices 2 and 3.
            var size = dataLog[0] - 1;

            if (size != SIZE_STRUCT_EXPECTED || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            ushort button_pressed = 0;
            fixed (byte* pVar = &dataLog.ToArray()[2])
            {
                var ptr = &button_pressed;
                Buffer.MemoryCopy(pVar, ptr, size, size);
            }

            log.ExtraInformation = new DEAButtonPressedExtraInfo
            {
                ButtonPressed = button_pressed
            };

            return QuantityErrors;
        }
        #endregion
    }
}
