/*
 * Decodes a two-byte patient impedance reading from a raw log record and writes it as a scaled
 * decimal under the property name given at construction. Malformed records get a null there and
 * increase the error counter.
 */
using Phoenix.Uploader.Application.UseCases.DEA.Utils;
using Newtonsoft.Json.Linq;

namespace Phoenix.Uploader.Application.UseCases.DEA
{

    public class LogTypePatientImpedance : ITypeExtraInfo  
    {
        private const int SIZE_STRUCT_EXPECTED = 2;

        public int QuantityErrors { get; set; }

        private string RootPropertyName { get; set; } = string.Empty;
        public LogTypePatientImpedance(string rootPropertyName)
        { 
            RootPropertyName = rootPropertyName; 
        }

        public unsafe int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            // The payload length is the first byte minus one and must equal 2.
            var sizeExtraData = (sToDecodeExtraInfo.dataFromLog[0] - 1);
            if (sizeExtraData == SIZE_STRUCT_EXPECTED && sToDecodeExtraInfo.dataFromLog.Count >= 2 + SIZE_STRUCT_EXPECTED)
            {
                ushort patientImpedance = 0;
                fixed (byte* ptrData = &(sToDecodeExtraInfo.dataFromLog.ToArray()[2]))
                {
                    // The destination size is 2 bytes, which matches the ushort; the copy length
                    // comes from the checked payload size.
                    System.Buffer.MemoryCopy(ptrData, &patientImpedance, SIZE_STRUCT_EXPECTED, sizeExtraData);
                }

                // The raw value is divided by 100 as a double, so a raw 5025 is stored as 50.25.
                var logInfo = new JObject
                {
                    { "patient_impedance", (patientImpedance / 100D) }
                };

                defaultHeaderLogObject.Add(RootPropertyName, logInfo);
            }
            else
            {
                // A null keeps the property present on failure; adding the same name again would
                // throw.
                defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
                QuantityErrors++;
            }

            return QuantityErrors;
        }
    }
}
