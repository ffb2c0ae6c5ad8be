/*
 * Computes and checks a 16-bit additive checksum: Compute negates the byte sum modulo 65536,
 * AppendChecksum writes that value low byte first, and IsValid accepts a payload when its byte sum
 * plus the received value wraps to zero.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Phoenix.Uploader.Application.UseCases.DEA.Utils
{
    internal static class Checksum
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int Compute(byte[] payload)
        {
            // For an empty payload the sum stays 0, and ~0 + 1 is 0, so the result is 0.
            int checksum = 0;

            // checksum accumulates every byte of the payload.
            foreach (var b in payload) checksum += b;

            // 16-bit two's complement: bytes 1,2,3 sum to 6, giving 0xFFFA.
            checksum = ((~checksum) + 1) & 0xFFFF;

            return checksum;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AppendChecksum(ref List<byte> dataToSend, byte[] payload)
        {
            // Only the two checksum bytes are added here; the payload bytes are not.
            var checksum = Compute(payload);
            dataToSend.Add(HandleBytes.GetLowByte(checksum));
            dataToSend.Add(HandleBytes.GetHighByte(checksum));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsValid(byte[] payload, int checkSumReceived)
        {
            // As a ushort, the sum wraps modulo 65536 as it grows, matching the & 0xFFFF in
            // Compute.
            ushort checksum = 0;
            foreach (var b in payload) checksum += b;

            // ushort wraps, so 6 + 0xFFFA becomes 0 when they match.
            return (ushort)(checksum + checkSumReceived) == 0;
        }
    }
}
