/*
 * Reads a two-byte capacitor-charged value from a raw log record and stores it in the record's
 * JSON under the property name given at construction. A record that fails the length checks gets a
 * null at that name and increments the error counter.
 */
using Phoenix.Uploader.Application.UseCases.DEA.Utils;
using Newtonsoft.Json.Linq;

namespace Phoenix.Uploader.Application.UseCases.DEA
{

    public class LogTypeCapacitorCharged : ITypeExtraInfo  
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; set; }

        private string RootPropertyName { get; set; } = string.Empty;
        public LogTypeCapacitorCharged(string rootPropertyName)
        { 
            RootPropertyName = rootPropertyName; 
        }

        public unsafe int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            // The first byte minus one is the declared payload length; only exactly 2 is accepted.
            var sizeExtraData = (sToDecodeExtraInfo.dataFromLog[0] - 1);
            // The count check keeps the read of indices 2 and 3 within the record.
            if (sizeExtraData == SIZE_STRUCT_EXPECTED && sToDecodeExtraInfo.dataFromLog.Count >= 2 + SIZE_STRUCT_EXPECTED)
            {
                ushort capacitorCharged = 0;
                // The bytes are copied into the ushort in host byte order, starting after the
                // first two bytes of the record.
                fixed (byte* ptrData = &(sToDecodeExtraInfo.dataFromLog.ToArray()[2]))
                {
                    System.Buffer.MemoryCopy(ptrData, &capacitorCharged, sizeExtraData, sizeExtraData);
                }

                var logInfo = new JObject
                {
                    { "capacitor_charged", (capacitorCharged) }
                };

                defaultHeaderLogObject.Add(RootPropertyName, logInfo);
            }
            else
            {
                // A null is still written, so the property is present even on failure; a second
                // Add with the same name throws.
                defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
                QuantityErrors++;
            }

            // This count accumulates across calls, so callers reusing one instance see the total.
            return QuantityErrors;
        }
    }
}
