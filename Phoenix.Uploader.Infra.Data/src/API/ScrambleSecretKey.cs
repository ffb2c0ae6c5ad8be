/*
 * Scrambles the configured Phoenix secret key with a day-old epoch, then encrypts it with
 * HashCryptoKey under a fresh random IV, returning the IV as ClientId and the ciphertext as
 * SecretKey, both lowercase hex.
 */
using Phoenix.Uploader.Domain.Interfaces;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Phoenix.Uploader.Infra.Data.API
{
    internal sealed class ScrambleSecretKey
    {
        public static SecretKeyId Execute(IApiCredentials apiCredentials)
        {
            var secretKey = apiCredentials.PhoenixSecretKey;

            // A null key throws; an empty key passes and encrypts an empty string.
            if (secretKey == null)
                throw new InvalidDataException("As credenciais desta requisição estão vazias.");

            string currentEpoch;
            string[] keySplit;
            string builtKey;

            // Milliseconds 24 hours before now, normally 13 digits, keeping each Substring below
            // in range.
            currentEpoch = DateTimeOffset.UtcNow.AddHours(-24).ToUnixTimeMilliseconds().ToString();
            // Replacement order keeps substituted characters from being replaced again, and
            // original 'T' characters also split.
            keySplit = secretKey.Replace('-', 'T').Replace('3', 'B').Replace('e', '3').Replace('a', '!').Replace('4', 'a').Split('T');
            builtKey = string.Empty;

            // Only exactly five parts are scrambled; otherwise the raw key is encrypted unchanged.
            if (keySplit.Length != 5)
            {
                builtKey = secretKey;
            }
            else
            {
                // Parts go in order 1, 4, 0, 3, 2 joined by 'T', wrapped by epoch digit groups
                // 3-5, 0-2, then 9 onward and 6-8, separated by 'S'.
                builtKey = currentEpoch.Substring(3, 3) + 'S' + currentEpoch.Substring(0, 3) + 'S' + keySplit[1] + 'T' + keySplit[4]
                           + 'T' + keySplit[0] + 'T' + keySplit[3] + 'T' + keySplit[2] + 'S' + currentEpoch.Substring(9) + 'S' + currentEpoch.Substring(6, 3);
            }

            return EncryptStringData(builtKey, ref apiCredentials);
        }

        private static SecretKeyId EncryptStringData(string dataToEncrypt, ref IApiCredentials apiCredentials)
        {
            string clientId = string.Empty;
            string secretKeyId = string.Empty;

            if (dataToEncrypt == null)
                return new SecretKeyId { ClientId = clientId, SecretKey = secretKeyId };

            string key;

            key = apiCredentials.HashCryptoKey;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Mode = CipherMode.CBC;
                // A new random IV per call makes the output differ each time; its hex becomes
                // ClientId.
                aesAlg.GenerateIV();

                foreach (byte HexValue in aesAlg.IV)
                    clientId += $"{HexValue:X2}";

                clientId = clientId.ToLower();

                aesAlg.Key = Encoding.ASCII.GetBytes(key);

                var data = Encoding.ASCII.GetBytes(dataToEncrypt);
                var encryptor = new AES256CTRProvider(aesAlg.Key, aesAlg.IV, false);
                var encryptedBytes = new byte[data.Length];
                encryptor.EncryptBytes(encryptedBytes, data);

                foreach (byte HexValue in encryptedBytes)
                    secretKeyId += $"{HexValue:X2}";

                secretKeyId = secretKeyId.ToLower();

                return new SecretKeyId { ClientId = clientId, SecretKey = secretKeyId };
            }
        }
    }
}
