/*
 * Builds the "extra_info" part of a decoded device log record as JSON. The decoder's
 * GetTypeStatusLog picks a decoder object for the record's log type. That object's AppendExtraInfo
 * reads the raw record bytes from dataFromLog and adds one property to the header JObject passed
 * in by the caller. The bytes are laid out with the size at byte 0, the type at byte 1 and the
 * payload from byte 2. Each decoder counts failed decodes in QuantityErrors and returns that
 * running total, so the caller must read the count from the returned value.
 */
using Newtonsoft.Json.Linq;
using Phoenix.Uploader.Application.UseCases.DEA.Utils;
using System;
using System.Linq;
using System.Text;

namespace Phoenix.Uploader.Application.UseCases.DEA
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of records.
    /// </summary>
    public class DEAExtraInfoDecoder : IDEAExtraInfoDecoder
    {
        /// <summary>
        /// Every decoder gets this same key, so each record carries its extra data under one
        /// property name whatever its type.
        /// </summary>
        const string PROPERTY_NAME_TO_INFO_EXTRA = "extra_info";
        public DEAExtraInfoDecoder() { }

        /// <summary>
        /// Unknown types throw rather than returning null, so callers must handle the exception.
        /// </summary>
        public ITypeExtraInfo GetTypeStatusLog(DEADecodeRegisters.ELogType eLogType)
        {
            // Each case builds a new object, so the error count starts at zero for every call
            // here.
            switch (eLogType)
            {
                case DEADecodeRegisters.ELogType.LOG_TYPE_FILE_INFO:
                    return new LogTypeFileInfo(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_SINGLE:
                    return new LogTypeSingle(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_STATUS:
                    return new LogTypeStatus(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_AUTOTEST_RUN:
                    return new LogTypeAutoTestRun(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_POWER_SUPPLY_FAILED:
                    return new LogTypeFailedPowerSupply(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_PATIENT_IMPEDANCE:
                    return new LogTypePatientImpedance(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_CAPACITOR_CHARGING:
                    return new LogTypeCapacitorCharging(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_CAPACITOR_CHARGED:
                    return new LogTypeCapacitorCharged(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_BUTTON_PRESSED:
                    return new LogTypeButtonPressed(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_SHOCK_ENERGY:
                    return new LogTypeShockEnergy(PROPERTY_NAME_TO_INFO_EXTRA);
                case DEADecodeRegisters.ELogType.LOG_TYPE_ECG_SAMPLE:
                    return new LogTypeECGSample(PROPERTY_NAME_TO_INFO_EXTRA);
                default:
                    throw new Exception("This type extra info don't exists.");
            }
        }
    }
    public class LogTypeSingle : ITypeExtraInfo
    {
        /// <summary>
        /// Counts failures on this instance only and is never reset, so reusing one instance for
        /// several records makes the returned value cumulative.
        /// </summary>
        public int QuantityErrors { get; set; } = 0;
        string RootPropertyName { get; set; } = string.Empty;

        public LogTypeSingle(string rootPropertyName)
        {
            RootPropertyName = rootPropertyName;
        }

        /// <summary>
        /// These records carry no extra data, so the property is written as an explicit JSON null.
        /// </summary>
        public int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            // JObject.Add throws if the header already holds this key, so a header can take extra
            // info only once.
            defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
            return QuantityErrors;
        }
    }

    /// <summary>
    /// Decodes the one status byte at offset 2. The log id chooses whether it is looked up in the
    /// patient-type table, in the feedback-type table, or kept as a plain number.
    /// </summary>
    public class LogTypeStatus : ITypeExtraInfo
    {
        public int QuantityErrors { get; set; } = 0;
        string RootPropertyName { get; set; } = string.Empty;
        public LogTypeStatus(string rootPropertyName)
        {
            RootPropertyName = rootPropertyName;
        }

        public int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            JObject extraInfoStatus = new JObject();
            // Stays false unless a table lookup fails, and is always written, so readers can rely
            // on the key being present.
            bool unableToParse = false;

            #region //[0]-Size, [1]-TypeLog /*Ignored in Json file*/ , [2]-StatusResgister
            // Byte 2 indexes a name table. Out-of-range values are still written as their raw
            // number, with an error flag set.
            if (sToDecodeExtraInfo.sLog.Value.Id == DEADecodeRegisters.ETypeIdToLog.PADDLES_CONNECTED)
            {
                byte data = sToDecodeExtraInfo.dataFromLog[2];
                // The bound check runs before indexing. A byte equal to the length constant is the
                // first value that falls to the else branch and counts one error.
                if (data < DEADecodeRegisters.PATIENT_TYPE_STRINGS_LENGTH)
                {
                    string textPacientType = DEADecodeRegisters.TypePacientName[data];
                    extraInfoStatus.Add("pacient_type", textPacientType);
                }
                else
                {
                    QuantityErrors++;
                    unableToParse = true;
                    // The raw byte is stored as decimal text, so 0xFF appears as "255" rather than
                    // a name.
                    extraInfoStatus.Add("pacient_type", data.ToString());
                }
            }
            else if (sToDecodeExtraInfo.sLog.Value.Id == DEADecodeRegisters.ETypeIdToLog.FBR_FEEDBACK_SENT)
            {
                byte data = sToDecodeExtraInfo.dataFromLog[2];
                if (data < DEADecodeRegisters.FEEDBACK_TYPE_STRINGS_LENGTH)
                {
                    string textTypeFeedbackType = DEADecodeRegisters.FeedbackTypeName[data];
                    extraInfoStatus.Add("fbr_feedback", textTypeFeedbackType);
                }
                else
                {
                    QuantityErrors++;
                    unableToParse = true;
                    extraInfoStatus.Add("fbr_feedback", data.ToString());
                }
            }
            else
            {
                // Other ids have no lookup table, so this branch never raises the error count.
                byte data = sToDecodeExtraInfo.dataFromLog[2];
                extraInfoStatus.Add("data_aux", data.ToString());
            }

            // The flag is added after the decoded field, so the object's key order is the field
            // first and then unable_to_parse.
            extraInfoStatus.Add("unable_to_parse", unableToParse);
            defaultHeaderLogObject.Add(RootPropertyName, extraInfoStatus);
            #endregion

            return QuantityErrors;
        }
    }
    /// <summary>
    /// Turns the payload bytes into an ASCII file name.
    /// </summary>
    public class LogTypeFileInfo : ITypeExtraInfo
    {
        public int QuantityErrors { get; set; } = 0;
        string RootPropertyName { get; set; } = string.Empty;
        public LogTypeFileInfo(string rootPropertyName)
        {
            RootPropertyName = rootPropertyName;
        }

        public int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            // Unlike the single-record decoder, this always writes an object, never null.
            JObject extraInfoFileInfo = new JObject();
            #region //[0]-Size, [1]-TypeLog /*Ignored in Json file*/ , [2]-StatusResgister

            // Byte 0 counts the type byte too, so the text spans size-1 bytes from offset 2.
            // Example: a size of 9 gives 8 text bytes.
            int length = sToDecodeExtraInfo.dataFromLog[0] - 1;

            // Take stops at the end of the list, so a size byte larger than the buffer yields a
            // shorter name instead of an exception. A size byte of 0 gives length -1, Take returns
            // nothing, and the empty name counts as a parse error.
            byte[] bytesTextLog = sToDecodeExtraInfo.dataFromLog.Skip(2).Take(length).ToArray();
            // Trailing NULs are trimmed, so an all-zero name becomes empty and counts as a parse
            // error.
            string textLog = Encoding.ASCII.GetString(bytesTextLog).Trim('\0');
            // The name is stored even when empty, so the file_name key is always present.
            extraInfoFileInfo.Add("file_name", textLog);

            // Only NULs are trimmed, so a name made only of spaces passes as valid.
            if (!string.IsNullOrEmpty(textLog))
            {
                extraInfoFileInfo.Add("unable_to_parse", false);
            }
            else
            {
                QuantityErrors++;
                extraInfoFileInfo.Add("unable_to_parse", true);
            }
            defaultHeaderLogObject.Add(RootPropertyName, extraInfoFileInfo);
            #endregion

            return QuantityErrors;
        }
    }

    /// <summary>
    /// Copies a fixed-layout self-test block from the payload into a struct and writes its fields
    /// as JSON.
    /// </summary>
    public class LogTypeAutoTestRun : ITypeExtraInfo
    {
        public int QuantityErrors { get; set; } = 0;
        string RootPropertyName { get; set; } = string.Empty;
        public LogTypeAutoTestRun(string rootPropertyName)
        {
            RootPropertyName = rootPropertyName;
        }

        /// <summary>
        /// The payload is copied raw into the struct only when its length equals the struct's
        /// marshalled size. Any other length yields null plus one error.
        /// </summary>
        public unsafe int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
        {
            DEADecodeRegisters.SAutoTest autoTestAux = new DEADecodeRegisters.SAutoTest
            {
                reserved = new byte[3]
            };

            // Uses the same size-minus-one rule as the file-name decoder, giving the count of
            // payload bytes after the type byte.
            int length = sToDecodeExtraInfo.dataFromLog[0] - 1;

            // Marshal.SizeOf gives the unmanaged layout size, which is the size the raw copy
            // fills.
            int sizeOfEventStatus = System.Runtime.InteropServices.Marshal.SizeOf(typeof(DEADecodeRegisters.SAutoTest));

            // The second test stops a size byte that promises more than the buffer holds. A
            // marshalled size of s needs a size byte of s+1 and at least s+2 bytes in the list.
            if (sizeOfEventStatus == length && sToDecodeExtraInfo.dataFromLog.Count >= 2 + length)
            {
                // The list is copied to an array because fixed can pin an array element but not a
                // List<byte> slot.
                byte[] byteArray = sToDecodeExtraInfo.dataFromLog.ToArray();
                // The copy starts at offset 2, past the size and type bytes, and fills the struct
                // from its first field auto_test_battery onward.
                fixed (byte* p = &byteArray[2])
                {
                    // The destination capacity and the copy count are both the marshalled size,
                    // which the length check has already matched to the payload.
                    System.Buffer.MemoryCopy(p, &autoTestAux.auto_test_battery, sizeOfEventStatus, sizeOfEventStatus);
                }

                // The struct argument selects the private overload below, not a recursive call to
                // this method.
                AppendExtraInfo(autoTestAux, out JObject autoTestObject);
                // Uses the literal key rather than RootPropertyName. Both are "extra_info" as
                // constructed by the decoder.
                defaultHeaderLogObject.Add("extra_info", autoTestObject);
            }
            else
            {
                defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
                // Only this path adds to the count, at one error per rejected record.
                QuantityErrors++;
            }

            return QuantityErrors;
        }

        /// <summary>
        /// Maps each self-test field to a JSON key with the raw field value. This overload is
        /// private and separate from the interface method.
        /// </summary>
        private void AppendExtraInfo(DEADecodeRegisters.SAutoTest sAutoTest, out JObject autoTestObject)
        {
            // Each key is a short lowercase form of the struct field name, and the value's JSON
            // type follows the field's C# type.
            JObject autoTestStatusInfo = new JObject();

            autoTestStatusInfo.Add("battery", sAutoTest.auto_test_battery);
            autoTestStatusInfo.Add("defibrillation", sAutoTest.auto_test_defibrilation);
            autoTestStatusInfo.Add("display", sAutoTest.auto_test_display);
            autoTestStatusInfo.Add("dsp", sAutoTest.auto_test_dsp);
            autoTestStatusInfo.Add("ecg", sAutoTest.auto_test_ecg);
            autoTestStatusInfo.Add("eeprom", sAutoTest.auto_test_eeprom);
            autoTestStatusInfo.Add("fbr", sAutoTest.auto_test_fbr);
            autoTestStatusInfo.Add("peripheral_data", sAutoTest.auto_test_peripheralData);
            autoTestStatusInfo.Add("power_supply", sAutoTest.auto_test_powerSupply);
            autoTestStatusInfo.Add("sd_card", sAutoTest.auto_test_sd);
            autoTestStatusInfo.Add("spo2", sAutoTest.auto_test_spo2);
            autoTestStatusInfo.Add("user_interface", sAutoTest.auto_test_ui);
            // The out parameter is assigned only after every field is added, so callers receive a
            // complete object.
            autoTestObject = autoTestStatusInfo;
        }
    }
}
