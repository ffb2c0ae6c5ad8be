/*
 * Provides three transforms used to scramble text. The first pair is a reversible symmetric
 * cipher: an MD5 hash of a fixed byte array becomes a Triple DES key, and the result is carried as
 * Base64 text. The second is a substitution over printable ASCII '!'..'~' that shifts each
 * character 47 places in a 94-character cycle, so applying it twice restores the input. The third
 * rotates a byte array in place. MD5Decrypt undoes MD5Encrypt as long as both use the same key
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Phoenix.Infrastructure.Data.Adapters.Utils
{
    internal sealed class CipherAlgorithmUtils
    {
        /// <summary>
        /// Key material for both cipher methods. They hash it with MD5 to get 16 bytes, which
        /// Triple DES accepts as a two-key key. Changing this value makes every string encrypted
        /// earlier undecryptable.
        /// </summary>
        private readonly byte[] Hash = Encoding.UTF8.GetBytes("HASH_KEY_PLACEHOLDER");

        /// <summary>
        /// MD5 only derives the key here; the text itself is UTF-8 encoded and encrypted with
        /// Triple DES. PKCS7 always adds padding, so 5 input bytes become 8 cipher bytes (12 Base64
        /// characters) and 8 input bytes become 16 (24 characters).
        /// </summary>
        internal string MD5Encrypt(string textToEncrypt)
        {
            byte[] byteArrayTextToEncrypt = Encoding.UTF8.GetBytes(textToEncrypt);

            using (var cryptoServiceProvider = new MD5CryptoServiceProvider())
            {
                byte[] byteArrayGeneratedHash = cryptoServiceProvider.ComputeHash(Hash);

                using (TripleDESCryptoServiceProvider tripleDesProvider = new TripleDESCryptoServiceProvider())
                {
                    tripleDesProvider.Key = byteArrayGeneratedHash;
                    // There is no IV in ECB mode, so the same text always gives the same output;
                    // mode and padding must match MD5Decrypt.
                    tripleDesProvider.Mode = CipherMode.ECB;
                    tripleDesProvider.Padding = PaddingMode.PKCS7;

                    ICryptoTransform cryptoTransform = tripleDesProvider.CreateEncryptor();
                    byte[] byteArrayResult = cryptoTransform.TransformFinalBlock(
                        byteArrayTextToEncrypt, 0, byteArrayTextToEncrypt.Length);

                    return Convert.ToBase64String(byteArrayResult, 0, byteArrayResult.Length);
                }
            }
        }

        /// <summary>
        /// Input that is not valid Base64 throws FormatException; a ciphertext made with another
        /// key usually fails the PKCS7 padding check and throws CryptographicException.
        /// </summary>
        internal string MD5Decrypt(string textoDecrypt)
        {
            byte[] byteArrayTextDecrypt = Convert.FromBase64String(textoDecrypt);

            using (var cryptoServiceProvider = new MD5CryptoServiceProvider())
            {
                byte[] byteArrayGeneratedHash = cryptoServiceProvider.ComputeHash(Hash);

                using (TripleDESCryptoServiceProvider tripleDesProvider = new TripleDESCryptoServiceProvider())
                {
                    tripleDesProvider.Key = byteArrayGeneratedHash;
                    tripleDesProvider.Mode = CipherMode.ECB;
                    tripleDesProvider.Padding = PaddingMode.PKCS7;

                    ICryptoTransform cryptoTransform = tripleDesProvider.CreateDecryptor();
                    byte[] byteArrayResult = cryptoTransform.TransformFinalBlock(
                        byteArrayTextDecrypt, 0, byteArrayTextDecrypt.Length);

                    return Encoding.UTF8.GetString(byteArrayResult);
                }
            }
        }

        /// <summary>
        /// Yields both ends inclusive; the call below gets the 94 bytes 33..126.
        /// </summary>
        private IEnumerable<byte> ByteSequence(byte min, byte max)
        {
            while (min <= max)
                yield return min++;
        }

        internal string SwappingCharacters(string data)
        {
            // Index 0 holds '!' (33) and index 93 holds '~' (126).
            byte[] byteArrayAscii = ByteSequence((byte)'!', (byte)'~').ToArray();
            // Encoding.ASCII turns any non-ASCII character into '?', which is then shifted like
            // any other printable character.
            byte[] byteArrayTextEncrypt = Encoding.ASCII.GetBytes(data);
            List<byte> byteArraySwappedCharacters = new List<byte>();

            foreach (var _byte in byteArrayTextEncrypt)
            {
                // Space, control characters and bytes above '~' pass through unchanged.
                if (_byte < '!' || _byte > '~')
                {
                    byteArraySwappedCharacters.Add(_byte);
                    continue;
                }

                // This gives (index + 47) mod 94. For example, 'A' (65) has index 32, which
                // becomes 79 and maps to 'p' (112). 'p' has index 79, which becomes 126, drops to
                // 32 and maps back to 'A'.
                int calculate = (_byte - '!') + 47;

                if (calculate > 94)
                    calculate -= 94;
                // Only index 47 ('P') reaches exactly 94, and it wraps to index 0, '!'.
                if (calculate == 94)
                    calculate = 0;

                byteArraySwappedCharacters.Add(byteArrayAscii[Convert.ToByte(calculate)]);
            }

            return Encoding.ASCII.GetString(byteArraySwappedCharacters.ToArray());
        }

        /// <summary>
        /// Rotaciona os caracteres de um vetor de Bytes.
        /// </summary>
        /// <param name="array">
        /// Vetor de bytes com os caracteres.
        /// </param>
        /// <param name="count">
        /// O número de caracteres a serem rotacionados (positivo = direita, negativo = esquerda).
        /// </param>
        internal void RotateCharacters(ref byte[] array, int count)
        {
            // Null, empty and one-element arrays have nothing to rotate.
            if (array == null || array.Length < 2)
                return;

            // C#'s % keeps the sign of the dividend. With length 5, 7 becomes 2 and -7 becomes -2.
            count %= array.Length;

            if (count == 0)
                return;

            // A positive count always makes left greater than right, and a negative count makes
            // right greater. So a positive count takes the right branch with count steps, and a
            // negative one takes the left branch with |count| steps.
            int left = count < 0 ? -count : array.Length + count;
            int right = count > 0 ? count : array.Length - count;

            if (left <= right)
            {
                // Each pass moves the first byte to the end, so the cost is length times steps.
                for (int i = 0; i < left; i++)
                {
                    byte tmp = array[0];
                    Array.Copy(array, 1, array, 0, array.Length - 1);
                    array[array.Length - 1] = tmp;
                }
            }
            else
            {
                // Each pass moves the last byte to the front. With [1,2,3,4,5] and count 7, two
                // passes give [4,5,1,2,3].
                for (int i = 0; i < right; i++)
                {
                    byte tmp = array[array.Length - 1];
                    Array.Copy(array, 0, array, 1, array.Length - 1);
                    array[0] = tmp;
                }
            }
        }
    }
}
