using Phoenix.Application.Interfaces.Services.ApiDecodeSignatureCoreService;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Core.Domain.Entities.API;
using Phoenix.Uploader.Infra.Data.API;
using Phoenix.Uploader.Infra.Data.API.Models;
using System;

namespace Phoenix.Infrastructure.Data.Adapters.Services.ApiDecodeSignatureCoreService
{
    /// <summary>
    /// Gives the API base URLs and application keys, read from the program's appSettings, where
    /// each key is named as the APISignatureCredentials property it fills.
    /// </summary>
    public sealed class ApiDecodeSignatureCoreService : IApiDecodeSignatureCoreService
    {
        #region Properties

        private readonly IAppSettingsStorageService AppSettingsStorageService;

        #endregion

        #region Constructors

        public ApiDecodeSignatureCoreService(IAppSettingsStorageService appSettingsStorageService)
            => AppSettingsStorageService = appSettingsStorageService;

        #endregion

        #region Methods

        /// <summary>
        /// Throws AppException when a key is missing from the settings.
        /// </summary>
        public APISignatureCredentials GetDecodedSignature() => new APISignatureCredentials
        {
            ApiConfigRUrl = Read(nameof(APISignatureCredentials.ApiConfigRUrl)),
            ApiCoreUrl = Read(nameof(APISignatureCredentials.ApiCoreUrl)),
            CoreApplicationKey = Read(nameof(APISignatureCredentials.CoreApplicationKey)),
            PhoenixClientId = Read(nameof(APISignatureCredentials.PhoenixClientId)),
            PhoenixSecretKey = Read(nameof(APISignatureCredentials.PhoenixSecretKey)),
            PhoenixApplicationKey = Read(nameof(APISignatureCredentials.PhoenixApplicationKey)),
            HashCryptoAlgorithm = Read(nameof(APISignatureCredentials.HashCryptoAlgorithm)),
            HashCryptoKey = Read(nameof(APISignatureCredentials.HashCryptoKey))
        };

        /// <summary>
        /// The key id and secret are built as the uploader builds them (ScrambleSecretKey): a fresh
        /// IV as the key id and the scrambled secret key, encrypted with HashCryptoKey.
        /// </summary>
        public Tuple<string, string> GetSecretKeyId()
        {
            APISignatureCredentials signature = GetDecodedSignature();
            SecretKeyId secretKeyId = ScrambleSecretKey.Execute(new ApiCredentials
            {
                PhoenixSecretKey = signature.PhoenixSecretKey,
                HashCryptoKey = signature.HashCryptoKey
            });

            return new Tuple<string, string>(secretKeyId.ClientId, secretKeyId.SecretKey);
        }

        private string Read(string key) => AppSettingsStorageService.Recovery(key, ESectionStorage.E_APP_SETTINGS);

        #endregion
    }
}
