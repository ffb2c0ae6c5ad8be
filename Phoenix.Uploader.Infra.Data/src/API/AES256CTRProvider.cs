using System.Security.Cryptography;

namespace Phoenix.Uploader.Infra.Data.API
{
    /// <summary>
    /// AES in counter mode: the key stream is the AES encryption of successive counter blocks,
    /// starting at the IV, and it is XORed with the data, so encrypting and decrypting are the
    /// same call.
    /// </summary>
    internal sealed class AES256CTRProvider
    {
        private readonly ICryptoTransform blockEncryptor;
        private readonly byte[] counter;
        private readonly byte[] keyStream = new byte[16];
        private readonly bool littleEndianCounter;
        private int keyStreamUsed = 16;

        /// <param name="littleEndianCounter">False counts the IV up from its last byte (big-endian), true from its first.</param>
        public AES256CTRProvider(byte[] key, byte[] iv, bool littleEndianCounter)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = key;
            blockEncryptor = aes.CreateEncryptor();
            counter = (byte[])iv.Clone();
            this.littleEndianCounter = littleEndianCounter;
        }

        /// <summary>
        /// output must be at least as long as input.
        /// </summary>
        public void EncryptBytes(byte[] output, byte[] input)
        {
            for (int i = 0; i < input.Length; i++)
            {
                if (keyStreamUsed == keyStream.Length)
                {
                    blockEncryptor.TransformBlock(counter, 0, counter.Length, keyStream, 0);
                    IncrementCounter();
                    keyStreamUsed = 0;
                }

                output[i] = (byte)(input[i] ^ keyStream[keyStreamUsed++]);
            }
        }

        private void IncrementCounter()
        {
            if (littleEndianCounter)
                for (int i = 0; i < counter.Length && ++counter[i] == 0; i++) ;
            else
                for (int i = counter.Length - 1; i >= 0 && ++counter[i] == 0; i--) ;
        }
    }
}
