/*
 * Decodes the payload of a self-test log record into per-subsystem pass flags on the log. The
 * public AppendExtraInfo checks the record's length byte against the marshalled size of SAutoTest,
 * marshals the payload bytes into that struct, and hands it to the private overload, which turns
 * each byte into a bool through IsAssert. The service is nested inside
 * InterpreterExtraInfoService, so callers reach it through that outer class.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    /// <summary>
    ///     Classe desenvolvida para interpretar o byte que veio do equipamento
    ///     de acordo com a descrição do log no documento PDF da arquitetura
    /// </summary>
    public sealed class InterpreterExtraInfoService
    {
        public sealed class ExtraInfoAutoTestInterpreterService : IExtraInfoInterpreterService
        {
            public int QuantityErrors { get; private set; }

            #region Interface Implementation

            public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
            {
                var autoTest = new SAutoTest {reserved = new byte[3]};
                // The first byte holds the payload length plus one, and the payload starts at
                // index 2; for instance dataLog[0] = 17 gives size 16 and payload indices 2 to 17.
                var size = dataLog[0] - 1;

                var sizeStructProtocol = Marshal.SizeOf(typeof(SAutoTest));

                // A record shorter than size + 2 bytes is rejected here, before the pointer read
                // could go beyond the end of the array.
                if (sizeStructProtocol != size || dataLog.Count < size + 2)
                {
                    // A rejected self-test record leaves the log with no extra information, and
                    // the raised error count is returned.
                    log.ExtraInformation = null;
                    return ++QuantityErrors;
                }

                // ToArray copies the list into a new array and fixed pins it, so the address
                // passed to the marshaller stays valid during the read.
                fixed (byte*
                    pVar = &dataLog.ToArray()[2])
                {
                    // The bytes are marshalled into the struct in its declared field order, so the
                    // struct's fields must lie in the same order as the bytes in the payload.
                    autoTest = Marshal.PtrToStructure<SAutoTest>((System.IntPtr)pVar);
                }

                AppendExtraInfo(ref log, autoTest);

                return QuantityErrors;
            }
            #endregion

            private void AppendExtraInfo(ref DEALog log, SAutoTest sAutoTest)
            {
                log.ExtraInformation = new DEAAutoTestExtraInfo
                {
                    Battery = IsAssert(sAutoTest.auto_test_battery),
                    Defibrillation = IsAssert(sAutoTest.auto_test_defibrilation),
                    Display = IsAssert(sAutoTest.auto_test_display),
                    Dsp = IsAssert(sAutoTest.auto_test_dsp),
                    Ecg = IsAssert(sAutoTest.auto_test_ecg),
                    Eeprom = IsAssert(sAutoTest.auto_test_eeprom),
                    Fbr = IsAssert(sAutoTest.auto_test_fbr),
                    Paddles = IsAssert(sAutoTest.auto_test_paddles),
                    PheripheralData = IsAssert(sAutoTest.auto_test_peripheralData),
                    PowerSupply = IsAssert(sAutoTest.auto_test_powerSupply),
                    SdCard = IsAssert(sAutoTest.auto_test_sd),
                    Spo2 = IsAssert(sAutoTest.auto_test_spo2),
                    UserInterface = IsAssert(sAutoTest.auto_test_ui)
                };
            }

            /// <summary>
            /// Only 0 reads as false; any other byte value counts as set.
            /// </summary>
            private bool IsAssert(byte value)
            {
                return value > 0;
            }
        }
    }
}
