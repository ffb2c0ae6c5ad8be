/*
 * Splits a log record's ASCII payload into an equipment serial and a numeric equipment type and
 * stores both on the log. The payload must contain exactly one NUL separator; any other shape is
 * counted in QuantityErrors and leaves the log as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoEquipmentInfoInterpreterService : IExtraInfoInterpreterService
    {
        public int QuantityErrors { get; private set; }

        #region Interface Implementation
        public int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var size = dataLog[0] - 1;
            var bytes = dataLog.Skip(2).Take(size).ToArray();

            // A payload of "AB12", a NUL, then "3" splits into "AB12" and "3"; a trailing NUL
            // would add a third, empty part and be rejected.
            var arrayStrings = Encoding.ASCII.GetString(bytes).Split('\0');

            if (arrayStrings.Length != 2)
            {
                QuantityErrors += 1;
            }
            else
            {
                var dEAEquipmentExtraInfo = new DEAEquipmentExtraInfo
                {
                    EquipmentSerial = arrayStrings[0],
                    UnableToParse = string.IsNullOrEmpty(arrayStrings[0])
                };

                // Non-numeric type text leaves EquipmentType at its default without counting an
                // error.
                if (int.TryParse(arrayStrings[1], out var equipmentType))
                    dEAEquipmentExtraInfo.EquipmentType = (EnumEquipmentTypes)equipmentType;

                log.ExtraInformation = dEAEquipmentExtraInfo;
            }

            return QuantityErrors;
        }
        #endregion
    }
}
