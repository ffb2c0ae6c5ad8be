/*
 * Turns a raw log record into a `capacitor_charging` JSON entry holding one unsigned 16-bit value,
 * nested under the property name set at construction. A bad declared length or a short record
 * gives a null entry and adds one to the error count.
 */
using Phoenix.Uploader.Application.UseCases.DEA.Utils;
using Newtonsoft.Json.Linq;

namespace Phoenix.Uploader.Application.UseCases.DEA
{
    public class LogTypeCapacitorCharging : ITypeExtraInfo  
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; set; }

        private string RootPropertyName { get; set; } = string.Empty;
        public LogTypeCapacitorCharging(string rootPropertyName)
        { 
            RootPropertyName = rootPropertyName; 
        }

        public unsafe int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            // A leading byte of 3 means a 2-byte payload; any other value takes the error branch.
            var sizeExtraData = (sToDecodeExtraInfo.dataFromLog[0] - 1);
            if (sizeExtraData == SIZE_STRUCT_EXPECTED && sToDecodeExtraInfo.dataFromLog.Count >= 2 + SIZE_STRUCT_EXPECTED)
            {
                ushort capacitorCharging = 0;
                // ToArray makes a copy to pin; the two payload bytes at indices 2 and 3 become the
                // ushort in host byte order.
                fixed (byte* ptrData = &(sToDecodeExtraInfo.dataFromLog.ToArray()[2]))
                {
                    System.Buffer.MemoryCopy(ptrData, &capacitorCharging, sizeExtraData, sizeExtraData);
                }

                var logInfo = new JObject
                {
                    { "capacitor_charging", (capacitorCharging) }
                };

                // Adding a name the header already holds throws, so each header gets one entry per
                // decoder.
                defaultHeaderLogObject.Add(RootPropertyName, logInfo);
            }
            else
            {
                defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
                QuantityErrors++;
            }

            // This returns the cumulative error count for this instance.
            return QuantityErrors;
        }
    }
}
