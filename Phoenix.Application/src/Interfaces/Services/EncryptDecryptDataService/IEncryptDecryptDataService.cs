/*
 * Converts strings to and from an encrypted string form.
 */
namespace Phoenix.Application.Interfaces.Services.EncryptDecryptDataService
{
    public interface IEncryptDecryptDataService
    {
        string Encrypt(string value);
        
        string Decrypt(string value);
        
    }
}
