/*
 * Splits ints into bytes and joins bytes back into ints, treating the first argument as the most
 * significant byte.
 */
namespace Phoenix.Application.Utils
{
    public sealed class HandleBytesUtils
    {
        public static byte GetHighByte(int value)
            => (byte)((value >> 8) & 0xFF);
        public static byte GetLowByte(int value)
            => (byte)(value & 0xFF);
        /// <summary>
        /// Example: GetWord(0x12, 0x34) returns 0x1234.
        /// </summary>
        public static int GetWord(byte b1, byte b2)
            => (b1 << 8) | b2;
        public static int GetInt(byte b1, byte b2, byte b3, byte b4)
            => (b1 << 24) | (b2 << 16) | (b3 << 8) | (b4);
    }
}
