/*
 * Reads a two-byte patient impedance from a log record and stores it on the log scaled down by
 * 100; a record with the wrong length byte or too few bytes is only counted in QuantityErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoPatientImpedanceInterpreterService : IExtraInfoInterpreterService
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; private set; }

        #region Interface Implementation

        public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var size = dataLog[0] - 1;

            if (size != SIZE_STRUCT_EXPECTED || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            ushort patientImpedance = 0;
            fixed (byte* pVar = &dataLog.ToArray()[2])
            {
                var ptr = &patientImpedance;
                // Both size arguments are 2 here, so exactly the two payload bytes fill the
                // ushort, in host byte order.
                Buffer.MemoryCopy(pVar, ptr, SIZE_STRUCT_EXPECTED, size);
            }

            // Dividing by 100.0 keeps two decimal places: a raw value of 12345 becomes 123.45.
            log.ExtraInformation = new DEAPatientImpedanceExtraInfo { PatientImpedance = patientImpedance / 100.0 };
            return QuantityErrors;
        }
        #endregion
    }
}
