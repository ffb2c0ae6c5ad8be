/*
 * Splits a 16-bit value into its high and low bytes, and joins two bytes back with the first byte
 * as high. For example, GetWord(0x12, 0x34) is 0x1234.
 */
namespace Phoenix.Uploader.Application.UseCases.DEA.Utils;

internal static class HandleBytes
{
    public static byte GetHighByte(int value)
    {
        return (byte)((value >> 8) & 0xFF);
    }
    public static byte GetLowByte(int value)
    {
        return (byte)(value & 0xFF);
    }
    public static int GetWord(byte b1, byte b2)
    {
        return b1 << 8 | b2;
    }
}
