using System;
using System.Text;
using Phoenix.Infrastructure.Data.Adapters.Utils;
using Phoenix.Uploader.Application.Interfaces.Services;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class ApiTokensDecoderService : IApiTokensDecoderService
    {
        private readonly CipherAlgorithmUtils cipherAlgorithm = new CipherAlgorithmUtils();

        public string CodedCredentials { set => DecodedCredentials = Decode(value); }

        /// <summary>
        /// The decoded text, or an empty string when the code is not valid now.
        /// </summary>
        public string DecodedCredentials { get; private set; } = string.Empty;

        /// <summary>
        /// Undoes the desktop's two-factor code: decrypt, rotate back, swap back, and strip the
        /// salt of the minute the code was made in. A code is accepted in that minute and the next.
        /// </summary>
        private string Decode(string code)
        {
            try
            {
                string decrypted = cipherAlgorithm.MD5Decrypt(code);
                long currentMinute = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 60;

                for (long timestamp = currentMinute; timestamp >= currentMinute - 1; timestamp--)
                {
                    byte[] data = Encoding.ASCII.GetBytes(decrypted);
                    cipherAlgorithm.RotateCharacters(ref data, -(int)(timestamp % 25 + 1));
                    string decoded = cipherAlgorithm.SwappingCharacters(Encoding.ASCII.GetString(data));

                    string salt = GetSalt(timestamp);
                    if (decoded.EndsWith(salt, StringComparison.Ordinal))
                        return decoded.Substring(0, decoded.Length - salt.Length);
                }
            }
            catch (Exception) { }

            return string.Empty;
        }

        private static string GetSalt(long timestamp)
        {
            string salt = string.Empty;

            do
            {
                salt += Convert.ToChar(timestamp % 17 + (int)'0').ToString();
                timestamp /= 17;
            } while (timestamp != 0);

            return salt;
        }
    }
}
