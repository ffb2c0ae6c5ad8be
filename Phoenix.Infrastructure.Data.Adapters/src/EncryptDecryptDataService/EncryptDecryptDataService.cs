using Phoenix.Application.Interfaces.Services.EncryptDecryptDataService;
using Phoenix.Infrastructure.Data.Adapters.Utils;
using System;
using System.Text;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EncryptDecryptDataService
{
    /// <summary>
    /// Responsável por descriptografar e criptografar dados sensíveis na memória de trabalho.
    /// </summary>
    public sealed class EncryptDecryptDataService : IEncryptDecryptDataService
    {
        #region Properties

        /// <summary>
        /// Número utilizado para rotacionar código ascii para a esquerda ou direita.
        /// </summary>
        private const int ROTATION_NUMBER = 5;

        /// <summary>
        /// Valor utilizado para inserir valores arbitrários no valor criptografado.
        /// </summary>
        private const string Pepper = @"YOUR_PEPPER_VALUE";

        /// <summary>
        /// A single helper instance is shared by Encrypt and Decrypt for this object's lifetime.
        /// </summary>
        private readonly CipherAlgorithmUtils cipherAlgorithm;

        #endregion

        #region Constructors

        public EncryptDecryptDataService() => cipherAlgorithm = new CipherAlgorithmUtils();

        #endregion

        #region Methods

        /// <summary>
        /// Responsável por desencriptografar valores recebidos.
        /// </summary>
        /// <param name="value">Valor criptografado.</param>
        /// <returns>Valor descriptografado.</returns>
        public string Decrypt(string value)
        {
            // Decrypt undoes Encrypt in reverse order: outer MD5Decrypt, swap, strip the salt
            // halves, inner MD5Decrypt, swap, then rotate by +5 to cancel the −5 applied in
            // Encrypt.
            string md5DecryptedValue = cipherAlgorithm.MD5Decrypt(value);
            string swappedCharacters = cipherAlgorithm.SwappingCharacters(md5DecryptedValue);

            string halfSalt = GetHalfSalt();
            // If either salt half is missing, the result is an empty string rather than an
            // exception, so callers must treat an empty result as failure.
            if (!swappedCharacters.Contains(halfSalt))
                return string.Empty;

            // Replace removes every occurrence of the half, not just the prefix. A value that
            // happens to contain the half elsewhere loses those characters too.
            string frontHalfValue = swappedCharacters.Replace(halfSalt, "");

            halfSalt = GetHalfSalt(false);
            if (!frontHalfValue.Contains(halfSalt))
                return string.Empty;

            string valueToDecrypt = frontHalfValue.Replace(halfSalt, "");

            string firstMD5Decrypted = cipherAlgorithm.MD5Decrypt(valueToDecrypt);
            string secondSwappedCharacters = cipherAlgorithm.SwappingCharacters(firstMD5Decrypted);

            // A cifra dispensa a string como tabela ascii, aqui fazemos a conversão do valor para que seja desencriptado de fato.
            byte[] secondSwappedCharactersInAscii = Encoding.ASCII.GetBytes(secondSwappedCharacters);

            // Aqui é feito uma rotação +5 no padrão ascii, para que obtemos o valor descriptografado.
            cipherAlgorithm.RotateCharacters(ref secondSwappedCharactersInAscii, ROTATION_NUMBER);
            return Encoding.ASCII.GetString(secondSwappedCharactersInAscii);
        }

        /// <summary>
        /// Responsável por encriptografar valores recebidos.
        /// </summary>
        /// <param name="value">Valor à ser encritografado.</param>
        /// <returns>Valor encriptografado.</returns>
        public string Encrypt(string value)
        {
            // Null and empty input both give an empty string, which matches the empty result that
            // Decrypt returns on failure.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            // Primeiro converte-se o valor obtido em até aqui em formato de string para ascii.
            byte[] valueInAscii = Encoding.ASCII.GetBytes(value);

            // Aqui é feito uma rotação -5 no padrão ascii, para que obtemos o valor criptografado.
            cipherAlgorithm.RotateCharacters(ref valueInAscii, -ROTATION_NUMBER);
            string valueAsciiRotated = Encoding.ASCII.GetString(valueInAscii);

            // Troca os caracteres do valor, movendo os pares para a posições impares e vice-versa.
            string valueTwicedSwapping = cipherAlgorithm.SwappingCharacters(valueAsciiRotated);

            // Faz a criptografia do valor atual, e insere as metades do sal nele.
            string valueEncryptedAndModified = cipherAlgorithm.MD5Encrypt(valueTwicedSwapping).Insert(0, GetHalfSalt()) + GetHalfSalt(false);

            // Faz uma troca de caracteres.
            string swappedCharacters = cipherAlgorithm.SwappingCharacters(valueEncryptedAndModified);
            return cipherAlgorithm.MD5Encrypt(swappedCharacters);
        }

        /// <summary>
        /// Responsável por retornar a parte metade do sal. 
        /// </summary>
        /// <param name="getBeginHalf">Id - Que informa qual parte metade do sal que deseja retorno.</param>
        /// <returns>Metade do valor do sal.</returns>
        private static string GetHalfSalt(bool getBeginHalf = true)
        {
            // For an odd length, the second half gets the extra character. For example, a length
            // of 17 splits into 8 and 9 characters.
            if (getBeginHalf)
                return Pepper.Substring(0, Pepper.Length / 2);

            return Pepper.Substring(Pepper.Length / 2, Pepper.Length - Pepper.Length / 2);
        }

        #endregion
    }
}
