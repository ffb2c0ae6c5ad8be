/*
 * Reads a two-byte shock energy value from a log record and stores it on the log as
 * shock-delivered extra information; records failing the length checks are counted in
 * QuantityErrors and leave the log untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoShockEnergyInterpreterService : IExtraInfoInterpreterService
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; private set; }

        #region Interface Implementation

        public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var size = dataLog[0] - 1;

            // Both checks are needed: the length byte must say 2, and the list must really hold
            // indices 2 and 3 before the pointer read.
            if (size != SIZE_STRUCT_EXPECTED || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            ushort shock_energy = 0;
            fixed (byte* pVar = &dataLog.ToArray()[2])
            {
                var ptr = &shock_energy;
                Buffer.MemoryCopy(pVar, ptr, size, size);
            }

            log.ExtraInformation = new DEAShockDeliveredExtraInfo { ShockEnergy = shock_energy };
            return QuantityErrors;
        }

        #endregion
    }
}
