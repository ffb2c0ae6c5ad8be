/*
 * A factory creates hashers by HasherType, and hashers return hex text or bytes. String encryptors
 * and decryptors take a key and an IV on each call.
 */
namespace Phoenix.Core.Security
{
  /// <summary>
  /// Numbered from 1, so a zero HasherType matches no member.
  /// </summary>
  public enum HasherType : int
  {
    SHA1 = 1,
    MD5
  }

  public interface IHasher
  {
    string ToHashedHexString(string source);
    byte[] ToHashedBytes(string source);
  }

  public interface IHasherFactory
  {
    IHasher CreateHasher(HasherType hasherType);
  }

  public interface IEncryptor
  {
    byte[] EncryptString(string source, byte[] key, byte[] IV);
    string EncryptStringAsHexString(string source, byte[] key, byte[] IV);
  }

  public interface IDecryptor
  {
    string DecryptStringFromBytes(byte[] source, byte[] key, byte[] IV);
    string DecryptHexStringAsString(string source, byte[] key, byte[] IV);
  }
}
