/*
 * Unpacks a block of 16-bit ECG samples from a raw log record into JSON. The payload is copied
 * into a ushort array sized from the shared byte-size constant, then written as one object whose
 * keys are the sample indices, wrapped in a single-element array under `ecg_sample`. A record with
 * the wrong declared length, or one that is too short, gets a null entry and raises the error
 * count.
 */
using Phoenix.Uploader.Application.UseCases.DEA.Utils;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Phoenix.Uploader.Application.UseCases.DEA
{

    public class LogTypeECGSample : ITypeExtraInfo  
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; set; }

        private string RootPropertyName { get; set; } = string.Empty;
        public LogTypeECGSample(string rootPropertyName)
        { 
            RootPropertyName = rootPropertyName; 
        }

        public unsafe int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {

            // The leading byte minus one is the payload length; it must equal the constant
            // exactly.
            int size = (sToDecodeExtraInfo.dataFromLog[0] - 1);
            // The record needs 2 header bytes plus the payload, so with a 4-byte payload it must
            // hold at least 6 bytes.
            if (size == DEADecodeRegisters.ECG_SAMPLE_LOG_SIZE_IN_BYTES && sToDecodeExtraInfo.dataFromLog.Count >= size + 2)
            {
                JArray ecgArrayInfo = new JArray();

                // There is one ushort per two payload bytes; if the constant were 8, this array
                // would hold four samples.
                ushort[] arrayECGInfo = new ushort[(DEADecodeRegisters.ECG_SAMPLE_LOG_SIZE_IN_BYTES / 2)];
                fixed (byte* ptrData = &(sToDecodeExtraInfo.dataFromLog.ToArray()[2]))
                {
                    fixed (ushort* ptr = &(arrayECGInfo[0]))
                    {
                        // The whole block is copied in host byte order, with the constant serving
                        // as both the destination size and the copy length.
                        System.Buffer.MemoryCopy(ptrData, ptr, DEADecodeRegisters.ECG_SAMPLE_LOG_SIZE_IN_BYTES, DEADecodeRegisters.ECG_SAMPLE_LOG_SIZE_IN_BYTES);
                    }
                }

                var element = new JObject();
                _ = defaultHeaderLogObject.Value<ulong>("timestamp");

                // The keys are decimal indices, so four samples give "0", "1", "2" and "3".
                for (int i = 0; i < arrayECGInfo.Count(); i++)
                {
                    element.Add($"{i}", arrayECGInfo[i]);
                }
                // The array only ever holds this one object.
                ecgArrayInfo.Add(element);

                var logInfo = new JObject
                {
                    { "ecg_sample", ecgArrayInfo }
                };

                defaultHeaderLogObject.Add(RootPropertyName, logInfo);
            }
            else
            {
                defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
                QuantityErrors++;
            }

            return QuantityErrors;
        }
    }
}
