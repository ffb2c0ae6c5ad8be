/*
 * Computes and checks 16-bit two's-complement checksums over byte payloads: the byte sum wraps
 * modulo 65536 and is negated, so payload sum plus checksum is zero. AppendChecksum writes the
 * value low byte first, and IsValid checks a received value with that same zero test.
 */
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Application.Utils
{
    public static class CheckSumUtils
    {
        /// <summary>
        /// Example: bytes 0x01 and 0x02 sum to 3, and (~3 + 1) &amp; 0xFFFF gives 0xFFFD. An empty
        /// payload gives 0.
        /// </summary>
        public static int Compute(byte[] payload)
        {
            ushort checksum = 0;

            payload.ToList().ForEach(b => checksum += b);

            checksum = (ushort)((~checksum + 1) & 0xFFFF);

            return checksum;
        }

        public static ushort Compute(List<byte> payload)
        {
            ushort checksum = 0;

            payload.ForEach(b => checksum += b);

            checksum = (ushort)((~checksum + 1) & 0xFFFF);

            return checksum;
        }

        public static void AppendChecksum(
                    ref List<byte> dataToSend,
                    byte[] payload
        )
        {
            int checksum = Compute(payload);
            dataToSend.Add(HandleBytesUtils.GetLowByte(checksum));
            dataToSend.Add(HandleBytesUtils.GetHighByte(checksum));
        }

        public static bool IsValid(byte[] payload, int checkSumReceived)
        {
            ushort checksum = 0;
            foreach (var b in payload) checksum += b;

            // With that example, 3 + 0xFFFD is 0x10000, which truncates to 0 and passes.
            return (ushort)(checksum + checkSumReceived) == 0;
        }

        public static bool IsValid(List<byte> payload, int checkSumReceived)
        {
            ushort checksum = 0;
            payload.ForEach(b => checksum += b);
            return (ushort)(checksum + checkSumReceived) == 0;
        }
    }
}
