/*
 * Frames and checks log packets exchanged with the DEA device. A frame is laid out as header byte
 * 0x5A, a length byte, the type id, the data, a two-byte checksum and tail byte 0xA5. BuildLogById
 * assembles an outgoing frame and appends an 8-byte little-endian timestamp and a zero byte after
 * the payload. IsLogValid checks the header, tail and checksum of an incoming frame and returns
 * the bytes from the type id up to the checksum through its payload argument. Both methods take
 * the checksum from the type id byte onward, and EntityLogs with GetLogById maps a log id byte to
 * the kind of extra data that log carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Phoenix.Application.Utils;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogId;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogType;

namespace Phoenix.Application.BusinessLogics.LogsBusinessLogics
{
	/// <summary>
	/// Holds only constants, enums and read-only tables; its methods read the tables and never
	/// write to them.
	/// </summary>
	public static class LogsBusinessLogics
	{
		

		public static readonly byte PATIENT_TYPE_STRINGS_LENGTH = 4;

		public static readonly byte FEEDBACK_TYPE_STRINGS_LENGTH = 35;

		public static readonly byte ECG_SAMPLE_LOG_SIZE_IN_BYTES  = 250;

		/// <summary>
		/// E_NONE is 0 and the remaining kinds take 1 to 4 in declaration order.
		/// </summary>
		public enum ETypeErrors
		{
			E_NONE = 0,
			E_HEADER_BYTE_NOUT_FOUND,
			E_TAIL_BYTE_NOT_FOUND,
			E_INVALID_REQUEST_RANGE,
			E_INVALID_CHECKSUM,
		};
		
		/// <summary>
		/// BuildLogById writes these as the first and last byte of every frame, and IsLogValid
		/// returns false for any frame whose first or last byte differs.
		/// </summary>
		public enum EPacketHeader : byte
		{
			E_HEADER_BYTE = 0x5A,
			E_TAIL_BYTE = 0xA5,
		};
		
		/// <summary>
		/// IsLogValid adds 1 to E_POS_SIZE_PAYLOAD to skip the header and reach the length byte at
		/// index 1. Both methods use E_POS_START_DATA_PAYLOAD (2) as an absolute frame index, which
		/// is where the type id byte sits, so the checksum range starts at the type id.
		/// </summary>
		public enum EPosPayload
		{
			E_POS_SIZE_PAYLOAD = 0,
			E_POS_TYPE_ID_LOG,
			E_POS_START_DATA_PAYLOAD,
		};

		
		
		/// <summary>
		/// One row of EntityLogs, pairing a log id with the type of the extra data that follows it.
		/// </summary>
		public struct SLog
		{
			public EnumLogId Id;
			public EnumLogType TypeLog;
		};
		

		
		
		/// <summary>
		/// Single-byte command ids sent to the device.
		/// </summary>
		public enum ETypeIdFunctions : byte
		{
			E_RESET_BOOT = 0x4B,
			E_HANDSHAKE = 0x42,
			E_LOGS_DOWNLOAD = 0x47,
			E_SET_DATETIME = 0x43,
			E_RESET_FACTORY = 0x44,
			E_SET_PASSWORD = 0x49,
			E_MAINTENANCE_MODE = 0x48,
			E_SET_LANGUAGE = 0x45,
			E_SET_PERIPHERALS_CONFIG = 0x4A,
			E_SET_TREATMENT_PROTOCOL = 0x46,
			E_GET_STATISTICS = 0x4B
		};
		
		
		/// <summary>
		/// Byte-sized so a value fits in one frame byte; ERROR takes 3, after the three languages.
		/// </summary>
		public enum EnumLanguage : byte
			{
				E_LANGUAGE_ENGLISH       = 0, 
				E_LANGUAGE_PORTUGUESE = 1, 
				E_LANGUAGE_SPANISH   = 2,
				ERROR = 3
			};

		/// <summary>
		/// Marshals to 16 bytes: 13 one-byte results followed by the reserved array, whose size of
		/// 3 is fixed by MarshalAs. In managed code reserved stays null until it is assigned.
		/// </summary>
		public struct SAutoTest
		{
			public byte auto_test_spo2;
			public byte auto_test_fbr;
			public byte auto_test_ecg;
			public byte auto_test_defibrilation;
			public byte auto_test_powerSupply; 
			public byte auto_test_display;
			public byte auto_test_ui;
			public byte auto_test_paddles;
			public byte auto_test_battery;
			public byte auto_test_dsp;
			public byte auto_test_eeprom;
			public byte auto_test_sd; 
			public byte auto_test_peripheralData;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
			public byte[] reserved;
		};

		/// <summary>
		/// Five one-byte fields laid out in sequence, 5 bytes when marshaled.
		/// </summary>
		public struct SPowerSupply
		{
			public byte power_supply_3v3_bkp_pg;

			public byte power_supply_3v3_pg;

			public byte power_supply_4v5_pg;

			public byte power_supply_5v_pg;
			
			public byte power_supply_12v_pg;
		};

		/// <summary>
		/// Maps each log id to the type used for its extra payload. E_LOG_TYPE_SINGLE marks ids with
		/// no payload.
		/// </summary>
		public static readonly SLog[] EntityLogs = new SLog[]
		{	
			new SLog {Id = E_LOG_ID_FILE_NAME , TypeLog = E_LOG_TYPE_FILE_INFO },
			new SLog {Id = E_LOG_ID_EQUIPMENT_SERIAL , TypeLog = E_LOG_TYPE_EQUIPMENT_INFO },
			new SLog {Id = E_LOG_ID_SYSTEM_ON , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_SYSTEM_OFF , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_AUTOTEST , TypeLog = E_LOG_TYPE_AUTOTEST_RUN },
			new SLog {Id = E_LOG_ID_USB_DETECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_CHARGER_DETECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_POWER_SUPPLY_FAILED , TypeLog = E_LOG_TYPE_POWER_SUPPLY_FAILED },
			new SLog {Id = E_LOG_ID_NOT_OEM_BATTERY , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_LOW_BATTERY_SHUTDOWN , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_NOT_OEM_PADDLES , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_SPO2_CONNECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_SPO2_FAILED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_SPO2_DISCONNECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_EQUIPMENT_OPENED , TypeLog = E_LOG_TYPE_SINGLE },
		
			new SLog {Id = E_LOG_ID_PADDLES_CONNECTED , TypeLog = E_LOG_TYPE_STATUS },
			new SLog {Id = E_LOG_ID_PADDLES_DISCONNECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_PATIENT_DETECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_PATIENT_DISCONNECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_ANALYSIS_START , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_ANALYSIS_FAILED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_ANALYSIS_END , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_SHOCK_ADVISED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_SHOCK_NOT_ADVISED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_PATIENT_IMPEDANCE , TypeLog = E_LOG_TYPE_PATIENT_IMPEDANCE },
		
			new SLog {Id = E_LOG_ID_CHARGING_CAPACITOR , TypeLog = E_LOG_TYPE_CAPACITOR_CHARGING },
			new SLog {Id = E_LOG_ID_CAPACITOR_CHARGED , TypeLog = E_LOG_TYPE_CAPACITOR_CHARGED },
			new SLog {Id = E_LOG_ID_BUTTON_NOT_PRESSED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_BUTTON_PRESSED , TypeLog = E_LOG_TYPE_BUTTON_PRESSED },
			new SLog {Id = E_LOG_ID_SHOCK_FAILED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_SHOCK_DELIVERED , TypeLog = E_LOG_TYPE_SHOCK_ENERGY },
			new SLog {Id = E_LOG_ID_ECG_SAMPLE , TypeLog = E_LOG_TYPE_ECG_SAMPLE },
		
			new SLog {Id = E_LOG_ID_CPR_2MINUTES_STARTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_CPR_2MINUTES_FINISHED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_FBR_FEEDBACK_SENT , TypeLog = E_LOG_TYPE_STATUS },
			new SLog {Id = E_LOG_ID_FBR_CONNECTED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_FBR_FAILED , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_FBR_DISCONNECTED , TypeLog = E_LOG_TYPE_SINGLE },
		
			new SLog {Id = E_LOG_ID_ENTER_TRAINER_MODE , TypeLog = E_LOG_TYPE_SINGLE },
			new SLog {Id = E_LOG_ID_LEAVE_TRAINER_MODE , TypeLog = E_LOG_TYPE_SINGLE },
		};
		

		/// <summary>
		/// Does a linear search of EntityLogs, casting the raw byte to EnumLogId and returning the
		/// first matching row. An id with no row gives null rather than throwing.
		/// </summary>
		public static SLog? GetLogById(byte id)
		{
			foreach (var Log in EntityLogs)
				if (Log.Id == (EnumLogId) id) return Log;
			return null;
		}

		/// <summary>
		/// Returns false and leaves payload untouched when the first byte is not 0x5A or the last
		/// is not 0xA5. First and Last throw on an empty array.
		/// </summary>
		public static bool IsLogValid(ref byte[] response, ref List<byte> payload)
		{
			
			var FirstByte = response.First();
			var LastByte = response.Last();

			var IsHeaderValid = FirstByte == (byte)EPacketHeader.E_HEADER_BYTE;
			var IsTailValid = LastByte == (byte)EPacketHeader.E_TAIL_BYTE;

			if (!IsHeaderValid || !IsTailValid) return false; 
			
			ushort SizePayloadHex = response[(int)EPosPayload.E_POS_SIZE_PAYLOAD + 1];
			// Takes length minus 5 bytes starting at index 2, which covers the type id through the
			// byte before the checksum. For a 17-byte frame that is indices 2 to 13 (12 bytes). A
			// frame shorter than 5 bytes makes GetRange throw.
			payload = response.ToList().GetRange((int)EPosPayload.E_POS_START_DATA_PAYLOAD, (response.Length - 3) - (int)EPosPayload.E_POS_START_DATA_PAYLOAD);
			// The checksum bytes sit just before the tail. BuildLogById writes the low byte at
			// length-3 and the high byte at length-2, and GetWord is given the byte at length-2
			// first.
			ushort sumCheckSum = (ushort) HandleBytesUtils.GetWord( response[response.Length - 2], response[response.Length - 3]);
			return CheckSumUtils.IsValid(payload, sumCheckSum);
		}

		/// <summary>
		/// Builds a complete frame of payload.Length + 15 bytes: header, length, type id, payload,
		/// 8 timestamp bytes, zero byte, 2 checksum bytes and tail.
		/// </summary>
		public static byte[] BuildLogById(EnumLogId eTypeIdLog, in byte[] payload, long timestamp = 0)
		{
			// The length byte counts the payload plus the type id, but not the timestamp, the zero
			// byte or the checksum. The cast to byte wraps to 0 for a 255-byte payload.
			var payloadLenghtWithTypeId = payload.Length + 1;
			var buildLog = new List<byte>(){(byte)EPacketHeader.E_HEADER_BYTE, (byte)payloadLenghtWithTypeId, (byte)eTypeIdLog};
			foreach (var payloadByte in payload) buildLog.Add(payloadByte);
			// Zero means no timestamp was given and is replaced by the current UTC time in Unix
			// milliseconds, so an explicit epoch timestamp cannot be sent.
			if (timestamp is 0) timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			var timestampBytes = BitConverter.GetBytes(timestamp).ToList();
			// GetBytes follows the machine's byte order. Reversing on big-endian machines makes
			// the 8 timestamp bytes little-endian on every platform.
			if (!BitConverter.IsLittleEndian) timestampBytes.Reverse();
			timestampBytes.ForEach((b) =>
			{
				buildLog.Add(b);
			});
			// This zero byte lies inside the checksum range.
			buildLog.Add(0x00);
			
			// Skipping the header and length byte leaves the type id, payload, timestamp and zero
			// byte, the same span IsLogValid checks.
			List<byte> payloadtoCalcSumCheckSum = buildLog
				.Skip((int) EPosPayload.E_POS_START_DATA_PAYLOAD).ToList();
			
			var sumCheckSum = (ushort) 0;
			payloadtoCalcSumCheckSum.ForEach((b) =>
			{
				// The ushort sum wraps modulo 65536.
				sumCheckSum+=b;
			});			
			// This is the two's complement of the sum, so sum plus checksum is 0 modulo 65536. For
			// a sum of 0x0123, ~0x0123 + 1 masked to 16 bits gives 0xFEDD, and 0x0123 + 0xFEDD =
			// 0x10000.
			sumCheckSum  = (ushort)((~sumCheckSum + 1)& 0xFFFF);
			
			// Low byte first, then high byte, then the tail.
			buildLog.Add(HandleBytesUtils.GetLowByte(sumCheckSum));
			buildLog.Add(HandleBytesUtils.GetHighByte(sumCheckSum));
			buildLog.Add((byte)EPacketHeader.E_TAIL_BYTE);

			return buildLog.ToArray();

		}

	}
}
