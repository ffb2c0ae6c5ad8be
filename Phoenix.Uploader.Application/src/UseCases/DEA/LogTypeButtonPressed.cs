/*
 * Decodes a two-byte button value from a raw log record and attaches it to the record's JSON under
 * the property name given at construction. If the record is malformed, that property is set to
 * null and an error counter grows instead.
 */
using Phoenix.Uploader.Application.UseCases.DEA.Utils;
using Newtonsoft.Json.Linq;

namespace Phoenix.Uploader.Application.UseCases.DEA
{
    public class LogTypeButtonPressed : ITypeExtraInfo  
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; set; }

        private string RootPropertyName { get; set; } = string.Empty;
        public LogTypeButtonPressed(string rootPropertyName)
        { 
            RootPropertyName = rootPropertyName; 
        }

        public unsafe int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            // The first byte holds the payload length plus one, so a record starting with 3
            // announces a 2-byte payload; the payload itself starts at index 2.
            var sizeExtraData = (sToDecodeExtraInfo.dataFromLog[0] - 1);
            if (sizeExtraData == SIZE_STRUCT_EXPECTED && sToDecodeExtraInfo.dataFromLog.Count >= 2 + SIZE_STRUCT_EXPECTED)
            {
                ushort buttonPressed = 0;
                // The copy follows host byte order: on a little-endian machine, 0x34 at index 2
                // and 0x12 at index 3 give 4660.
                fixed (byte* ptrData = &(sToDecodeExtraInfo.dataFromLog.ToArray()[2]))
                {
                    System.Buffer.MemoryCopy(ptrData, &buttonPressed, sizeExtraData, sizeExtraData);
                }

                var logInfo = new JObject
                {
                    { "button_pressed", (buttonPressed) }
                };

                // JObject.Add throws if the property name already exists, so each header object
                // can be passed here only once.
                defaultHeaderLogObject.Add(RootPropertyName, logInfo);
            }
            else
            {
                defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
                QuantityErrors++;
            }

            // This is the running total of failures over every call on this instance, not just
            // this record.
            return QuantityErrors;
        }
    }
}
