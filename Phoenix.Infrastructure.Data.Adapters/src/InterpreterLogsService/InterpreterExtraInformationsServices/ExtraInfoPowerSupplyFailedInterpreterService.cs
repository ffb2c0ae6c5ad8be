/*
 * Decodes a power-supply failure record into five flags on the log. The public AppendExtraInfo
 * requires the length byte to match the marshalled size of SPowerSupply and the list to hold that
 * many payload bytes, copies the payload into the struct, and passes it to the private overload,
 * which turns each byte into a bool; rejected records only raise QuantityErrors.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoPowerSupplyFailedInterpreterService : IExtraInfoInterpreterService
    {
        public int QuantityErrors { get; private set; }

        #region Interface Implementation

        public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var sPowerSupply = new SPowerSupply();
            var size = dataLog[0] - 1;

            var sizeStructProtocol = Marshal.SizeOf(typeof(SPowerSupply));

            if (sizeStructProtocol != size || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            fixed (byte* pVar = &dataLog.ToArray()[2])
            {
                // The copy starts at the address of power_supply_3v3_bkp_pg and runs for the whole
                // struct size, so that field must be the struct's first and the others must follow
                // it in payload order.
                var ptr = &sPowerSupply.power_supply_3v3_bkp_pg;
                System.Buffer.MemoryCopy(pVar, ptr, sizeStructProtocol, sizeStructProtocol);
            }

            AppendExtraInfo(ref log, sPowerSupply);

            return QuantityErrors;
        }

        #endregion
       
        private void AppendExtraInfo(ref DEALog log, SPowerSupply sPowerSupply)
        {
            log.ExtraInformation = new DEAPowerSupplyFailedExtraInfo            
            {               
                Ps_3V3BkpPg = IsAssert(sPowerSupply.power_supply_3v3_bkp_pg),
                Ps_3V3Pg = IsAssert(sPowerSupply.power_supply_3v3_pg),
                Ps_4V5Pg = IsAssert(sPowerSupply.power_supply_4v5_pg),
                Ps_5VPg = IsAssert(sPowerSupply.power_supply_5v_pg),
                Ps_12VPg = IsAssert(sPowerSupply.power_supply_12v_pg)
            };
        }

        /// <summary>
        /// Nonzero means set: 0 gives false, and every other byte value gives true.
        /// </summary>
        private bool IsAssert(byte value)
        {
            return value  > 0;
        }
    }
}
