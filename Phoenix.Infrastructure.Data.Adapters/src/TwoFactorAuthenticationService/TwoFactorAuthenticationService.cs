/*
 * Builds a minute-dependent code from a string. It reads the current UTC minute count and appends
 * it as base-17 style digits. It then applies CipherAlgorithmUtils' character swap, rotates the
 * text right by 1 to 25 places based on that minute, and Triple DES encrypts the result to Base64.
 * Every step is deterministic for a given minute, so the same input within one UTC minute gives
 * the same code.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Phoenix.Application.Interfaces.Services.TwoFactorAuthenticationService;
using Phoenix.Infrastructure.Data.Adapters.Utils;

namespace Phoenix.Infrastructure.Data.Adapters.Services.TwoFactorAuthenticationService
{
    public sealed class TwoFactorAuthenticationService : ITwoFactorAuthenticationService
    {
        private readonly CipherAlgorithmUtils cipherAlgorithm;

        public TwoFactorAuthenticationService()
        {
            this.cipherAlgorithm = new CipherAlgorithmUtils();
        }

        /// <summary>
        /// The salt is appended before the swap, so it is swapped too; the rotation then works on
        /// the swapped text.
        /// </summary>
        public async Task<string> GenerateCodeAsync(string dataToEncode)
        {
            long timestampGenerated = await GetTimestampInMinutesAsync();

            GetSaltByTimestampGenerated(timestampGenerated, ref dataToEncode);
            SwappingCharacters(ref dataToEncode);
            RotateCharactersByTimestamp(timestampGenerated, ref dataToEncode);

            return cipherAlgorithm.MD5Encrypt(dataToEncode);
        }

        private async Task<long> GetTimestampInMinutesAsync()
        {
            // Polls every 100 ms while the clock is in second 59, so the minute is never read in a
            // minute's final second; the wait is about one second at most.
            while (DateTimeOffset.UtcNow.Second == 59)
                await Task.Delay(100);

            // Whole minutes since the Unix epoch.
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 60;
        }

        private void GetSaltByTimestampGenerated(long timestampGenerated, ref string dataToEncode)
        {
            string salt = string.Empty;

            do
            {
                // Emits the digits least significant first, and values 10..16 become ':' through
                // '@'. For example, 35 gives '1' and then '2', producing "12". The do-while still
                // emits "0" for a zero minute.
                salt += Convert.ToChar(timestampGenerated % 17 + (int)'0').ToString();
                timestampGenerated /= 17;
            } while (timestampGenerated != 0);

            dataToEncode += salt;
        }

        private void SwappingCharacters(ref string dataToEncode)
        {
            dataToEncode = cipherAlgorithm.SwappingCharacters(dataToEncode);
        }

        private void RotateCharactersByTimestamp(long timestampGenerated, ref string dataToEncode)
        {
            // This gives a rotation of 1..25, always positive and so always rightward. For
            // example, minute 60 gives 10 + 1 = 11. RotateCharacters then reduces the count modulo
            // the text length, so a multiple of the length leaves the text unchanged.
            timestampGenerated %= 25;
            timestampGenerated++;

            int rotationsNumber = (int)timestampGenerated;
            byte[] byteArrayDataToEncode = Encoding.ASCII.GetBytes(dataToEncode);

            cipherAlgorithm.RotateCharacters(ref byteArrayDataToEncode, rotationsNumber);
            dataToEncode = Encoding.ASCII.GetString(byteArrayDataToEncode);
        }
    }
}
