using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.EncryptDecryptDataService;
using System.Text;

namespace Phoenix.Infrastructure.Data.Adapters.Services.AppStorageService
{
    public sealed class AppStorageService : IAppStorageService
    {
        #region Properties

        /// <summary>
        /// The stored passwords are held in encrypted form, and only Decrypt turns them into usable
        /// text.
        /// </summary>
        private readonly byte[] DEAAccessPassword = Encoding.ASCII.GetBytes("YOUR_ENCRYPTED_DEA_ACCESS_PASSWORD");
        private readonly byte[] PasswordSupport = Encoding.ASCII.GetBytes("YOUR_ENCRYPTED_SUPPORT_PASSWORD");
        private readonly IEncryptDecryptDataService EncryptDecryptDataService;

        #endregion

        #region Constructors

        /// <summary>
        /// Cria a instância da classe de storage de dados da aplicação.
        /// </summary>
        public AppStorageService(IEncryptDecryptDataService encryptDecryptDataService) 
        {
            this.EncryptDecryptDataService = encryptDecryptDataService; 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Responsável por obter a senha de acesso para o DEA.
        /// </summary>
        /// <returns>Senha de acesso ao DEA.</returns>
        public string GetDEAPasswordAccess()
        {
            // A senha do Setup é decriptografada em obtida
            string password = Encoding.ASCII.GetString(DEAAccessPassword);
            // The password is decrypted again on every call and is never cached. An empty result
            // means the salt check in Decrypt failed.
            return EncryptDecryptDataService.Decrypt(password);
        }

        /// <summary>
        /// Responsável por obter a senha de suporte.
        /// </summary>
        /// <returns>A senha de acesso ao suporte técnico.</returns>
        public string GetSupportPasswordAccess()
        {
            // A senha do Setup é decriptografada em obtida
            string password = Encoding.ASCII.GetString(PasswordSupport);
            // As with the device password, an empty string signals that decryption failed.
            return EncryptDecryptDataService.Decrypt(password);
        }

        #endregion
    }
}
