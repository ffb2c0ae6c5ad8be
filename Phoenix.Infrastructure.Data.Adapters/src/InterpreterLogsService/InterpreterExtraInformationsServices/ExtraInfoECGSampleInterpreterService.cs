/*
 * Decodes a fixed-size block of ECG samples from a log record into an indexed list on the log. The
 * length byte must match ECG_SAMPLE_LOG_SIZE_IN_BYTES exactly and the list must hold that many
 * payload bytes; the bytes are then copied as 16-bit samples, and each sample is stored with its
 * position.
 */
using System.Collections.Generic;
using System.Linq;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Phoenix.Application.BusinessLogics.LogsBusinessLogics;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService.InterpreterExtraInformationsServices
{
    public sealed class ExtraInfoECGSampleInterpreterService : IExtraInfoInterpreterService
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        /// <summary>
        /// The setter is public, so code outside the class can also change this count.
        /// </summary>
        public int QuantityErrors { get; set; }

        #region Interface Implementation
        public unsafe int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog)
        {
            var size = dataLog[0] - 1;

            if (size != LogsBusinessLogics.ECG_SAMPLE_LOG_SIZE_IN_BYTES || dataLog.Count < size + 2)
            {
                return ++QuantityErrors;
            }

            // Each sample takes two bytes, so the array holds half as many entries as the payload
            // has bytes.
            var ecgSamples = new ushort[LogsBusinessLogics.ECG_SAMPLE_LOG_SIZE_IN_BYTES / 2];
            fixed (byte* pVar = &dataLog.ToArray()[2])
            {
                fixed (ushort* pVarSample = &ecgSamples[0])
                {
                    System.Buffer.MemoryCopy(pVar, pVarSample, LogsBusinessLogics.ECG_SAMPLE_LOG_SIZE_IN_BYTES, LogsBusinessLogics.ECG_SAMPLE_LOG_SIZE_IN_BYTES);
                }
            }

            var item = new DEAEcgSamplesExtraInfo();

            for (var i = 0; i < ecgSamples.Count(); i++)
            {
                // The key is the sample's position in the block, starting at 0.
                var pair = new KeyValuePair<int, ushort>(i, ecgSamples[i]);
                item.EcgSample.Add(pair);
            }

            log.ExtraInformation = item;
            return QuantityErrors;
        }

        #endregion
    }
}
