/*
 * Pulls a two-byte shock energy value out of a raw log record and adds it to the record's JSON
 * under the property name given at construction. Records whose declared size or actual length is
 * wrong get a null there and increase the error counter.
 */
using Phoenix.Uploader.Application.UseCases.DEA.Utils;
using Newtonsoft.Json.Linq;
namespace Phoenix.Uploader.Application.UseCases.DEA
{
    public class LogTypeShockEnergy : ITypeExtraInfo  
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; set; }

        private string RootPropertyName { get; set; } = string.Empty;
        public LogTypeShockEnergy(string rootPropertyName)
        { 
            RootPropertyName = rootPropertyName; 
        }

        public unsafe int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            // The payload length is the first byte minus one; only 2 passes.
            var sizeExtraData = (sToDecodeExtraInfo.dataFromLog[0] - 1);
            if (sizeExtraData == SIZE_STRUCT_EXPECTED && sToDecodeExtraInfo.dataFromLog.Count >= 2 + SIZE_STRUCT_EXPECTED)
            {
                ushort shockEnergy = 0;
                // The bytes at indices 2 and 3 become the ushort in host byte order, with no
                // scaling applied.
                fixed (byte* ptrData = &(sToDecodeExtraInfo.dataFromLog.ToArray()[2]))
                {
                    System.Buffer.MemoryCopy(ptrData, &shockEnergy, sizeExtraData, sizeExtraData);
                }

                var logInfo = new JObject
                {
                    { "shock_energy", (shockEnergy) }
                };

                // Add throws on a duplicate name, so each header takes this entry once.
                defaultHeaderLogObject.Add(RootPropertyName, logInfo);
            }
            else
            {
                defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
                QuantityErrors++;
            }

            // The error count is cumulative for this instance.
            return QuantityErrors;
        }
    }
}
