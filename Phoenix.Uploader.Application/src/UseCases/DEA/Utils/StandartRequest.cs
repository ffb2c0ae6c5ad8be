/*
 * Validates a framed response. The first byte must be the header 0x5A and the last byte the tail
 * 0xA5. The method then extracts the payload and checks it against the checksum stored just before
 * the tail.
 */
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Uploader.Application.UseCases.DEA.Utils;

public static class StandartRequest
{
    private enum EPosEachByte
    {
        POS_HEADER_BYTE = 0,
        POS_SIZE_PAYLOAD = 1
    }
    public const byte HEADER_BYTE = 0x5A;
    public const byte TAIL_BYTE = 0xA5;

    public static bool IsValidResponse(ref byte[] response, ref List<byte> payload)
    {
        var validHeader = response[0] == HEADER_BYTE;
        var validTail = response[response.Length - 1] == TAIL_BYTE;
        if (!validHeader || !validTail) return false;
        var sizeOfPayload = response[(int)EPosEachByte.POS_SIZE_PAYLOAD];
        // With a size byte of 3, the payload is the two bytes starting at index 2. The caller's
        // payload is replaced before the checksum test, so it is set even when that test fails.
        payload = response.ToList().GetRange(2, sizeOfPayload - 1);
        // The byte before the tail is the high byte and the one before that is the low byte, which
        // matches the low-then-high order BuildLogById writes.
        var checkSum = HandleBytes.GetWord(response[response.Length - 2], response[response.Length - 3]);
        return Checksum.IsValid(payload.ToArray(), checkSum);
    }
}
