using System.Configuration;
using System.Text;
using Phoenix.Infrastructure.Data.Adapters.Utils;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Infra.Data.API.Models;

namespace Phoenix.Uploader.Infra.Data.API
{
    internal static class ApiConfig
    {
        /// <summary>
        /// Same rotation and pepper as the desktop's EncryptDecryptDataService.
        /// </summary>
        private const int ROTATION_NUMBER = 5;
        private const string Pepper = @"YOUR_PEPPER_VALUE";

        private static readonly CipherAlgorithmUtils cipherAlgorithm = new CipherAlgorithmUtils();

        /// <summary>
        /// Base URLs and keys from the appSettings of Uploader.exe.config, one key per property;
        /// a missing key leaves its property null.
        /// </summary>
        public static IApiCredentials GetCredentials()
        {
            var settings = ConfigurationManager.AppSettings;

            return new ApiCredentials
            {
                ApiConfigRUrl = settings[nameof(IApiCredentials.ApiConfigRUrl)],
                ApiCoreUrl = settings[nameof(IApiCredentials.ApiCoreUrl)],
                CoreApplicationKey = settings[nameof(IApiCredentials.CoreApplicationKey)],
                PhoenixClientId = settings[nameof(IApiCredentials.PhoenixClientId)],
                PhoenixSecretKey = settings[nameof(IApiCredentials.PhoenixSecretKey)],
                PhoenixApplicationKey = settings[nameof(IApiCredentials.PhoenixApplicationKey)],
                HashCryptoAlgorithm = settings[nameof(IApiCredentials.HashCryptoAlgorithm)],
                HashCryptoKey = settings[nameof(IApiCredentials.HashCryptoKey)]
            };
        }

        /// <summary>
        /// Rotate, swap, encrypt, wrap in the pepper halves, swap and encrypt again.
        /// </summary>
        public static string Encrypt(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            byte[] valueInAscii = Encoding.ASCII.GetBytes(value);
            cipherAlgorithm.RotateCharacters(ref valueInAscii, -ROTATION_NUMBER);
            string valueTwicedSwapping = cipherAlgorithm.SwappingCharacters(Encoding.ASCII.GetString(valueInAscii));

            string valueEncryptedAndModified = cipherAlgorithm.MD5Encrypt(valueTwicedSwapping).Insert(0, GetHalfSalt()) + GetHalfSalt(false);

            return cipherAlgorithm.MD5Encrypt(cipherAlgorithm.SwappingCharacters(valueEncryptedAndModified));
        }

        /// <summary>
        /// Undoes Encrypt; an empty string when a pepper half is missing.
        /// </summary>
        public static string Decrypt(string value)
        {
            string swappedCharacters = cipherAlgorithm.SwappingCharacters(cipherAlgorithm.MD5Decrypt(value));

            if (!swappedCharacters.Contains(GetHalfSalt()) || !swappedCharacters.Contains(GetHalfSalt(false)))
                return string.Empty;

            string valueToDecrypt = swappedCharacters.Replace(GetHalfSalt(), "").Replace(GetHalfSalt(false), "");

            byte[] valueInAscii = Encoding.ASCII.GetBytes(cipherAlgorithm.SwappingCharacters(cipherAlgorithm.MD5Decrypt(valueToDecrypt)));
            cipherAlgorithm.RotateCharacters(ref valueInAscii, ROTATION_NUMBER);
            return Encoding.ASCII.GetString(valueInAscii);
        }

        private static string GetHalfSalt(bool getBeginHalf = true)
        {
            if (getBeginHalf)
                return Pepper.Substring(0, Pepper.Length / 2);

            return Pepper.Substring(Pepper.Length / 2, Pepper.Length - Pepper.Length / 2);
        }
    }
}
