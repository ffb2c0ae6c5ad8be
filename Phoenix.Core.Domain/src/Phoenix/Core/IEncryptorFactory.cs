/*
 * Builds an IEncryptor for a given EncryptorType.
 */
using Phoenix.Core.Security;

namespace Phoenix.Core
{
    public interface IEncryptorFactory
    {
        IEncryptor CreateEncryptor(EncryptorType encryptorType);
    }
}
