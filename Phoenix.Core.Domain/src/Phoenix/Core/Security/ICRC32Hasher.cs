/*
 * Hashing contract that turns a string into either a hex string or raw bytes.
 */
namespace Phoenix.Core.Security
{
    public interface ICRC32Hasher
    {
        string ToHashedHexString(string source);

        byte[] ToHashedBytes(string source);
    }
}
