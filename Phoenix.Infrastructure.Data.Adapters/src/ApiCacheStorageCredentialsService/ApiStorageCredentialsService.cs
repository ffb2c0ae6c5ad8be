using Newtonsoft.Json;
using Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.EncryptDecryptDataService;
using Phoenix.Core.Domain.Entities.API;
using System;

namespace Phoenix.Infrastructure.Data.Adapters.Services.ApiCacheStorageCredentialsService
{
    /// <summary>
    /// Holds the ConfigR and Core tokens. Save keeps them as encrypted JSON in the only connection
    /// string of the program's .config; the constructor recovers what an earlier run saved.
    /// </summary>
    public sealed class ApiStorageCredentialsService : IApiStorageCredentialsService
    {
        #region Properties

        /// <summary>
        /// Same connection string name as the uploader's token cache.
        /// </summary>
        private const string KEY_CONNECTION_STRING = "CmosDrakeDatabase";

        private readonly IAppSettingsStorageService AppSettingsStorageService;
        private readonly IEncryptDecryptDataService EncryptDecryptDataService;

        public ConfigRCoreCredentials ConfigRCoreAppCredentials { get; private set; } = new ConfigRCoreCredentials();

        #endregion

        #region Constructors

        public ApiStorageCredentialsService(IAppSettingsStorageService appSettingsStorageService, IEncryptDecryptDataService encryptDecryptDataService)
        {
            AppSettingsStorageService = appSettingsStorageService;
            EncryptDecryptDataService = encryptDecryptDataService;
            Recovery();
        }

        #endregion

        #region Methods

        public bool Save()
            => AppSettingsStorageService.Save(
                        KEY_CONNECTION_STRING,
                        EncryptDecryptDataService.Encrypt(JsonConvert.SerializeObject(ConfigRCoreAppCredentials)),
                        ESectionStorage.E_CONNECTION_STRINGS);

        /// <summary>
        /// False, keeping the tokens held, when nothing was saved or the saved value cannot be read.
        /// </summary>
        public bool Recovery()
        {
            try
            {
                if (!AppSettingsStorageService.IsKeyExists(KEY_CONNECTION_STRING, ESectionStorage.E_CONNECTION_STRINGS))
                    return false;

                ConfigRCoreCredentials credentials = new ConfigRCoreCredentials();
                credentials.ConvertFromJson(EncryptDecryptDataService.Decrypt(
                            AppSettingsStorageService.Recovery(KEY_CONNECTION_STRING, ESectionStorage.E_CONNECTION_STRINGS)));

                ConfigRCoreAppCredentials = credentials;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string GetConfigRToken() => ConfigRCoreAppCredentials.ConfigRToken;

        public void SetConfigRToken(string configRToken) => ConfigRCoreAppCredentials.SetConfigRToken(configRToken);

        /// <summary>
        /// Valid while a token is held and now is at or before its ValidAt.
        /// </summary>
        public bool IsValidConfigRToken()
            => !string.IsNullOrEmpty(GetConfigRToken()) && DateTime.UtcNow <= GetValidAtFromConfigRToken();

        public DateTime GetValidAtFromConfigRToken()
            => DateTimeOffset.FromUnixTimeMilliseconds(ConfigRCoreAppCredentials.ValidAt).UtcDateTime;

        public void SetValidAtFromConfigRToken(long validAt) => ConfigRCoreAppCredentials.SetValidAt(validAt);

        public string GetCoreToken() => ConfigRCoreAppCredentials.CoreToken;

        public void SetCoreToken(string coreToken) => ConfigRCoreAppCredentials.SetCoreToken(coreToken);

        #endregion
    }
}
