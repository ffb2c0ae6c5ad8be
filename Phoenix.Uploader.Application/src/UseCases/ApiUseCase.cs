/*
 * Drives API access by decoding coded credentials into a credentials object, running two
 * authentication services that update that object through a ref argument, and uploading a log file
 * with it. The apiCredentials field is shared state that each step reads and may replace, so every
 * step works with whatever the earlier steps left behind.
 */
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Application.Interfaces.UseCases;
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.UseCases
{
    public class ApiUseCase : IApiUseCase
    {
        /// <summary>
        /// Not readonly because DecodeCredentials replaces it and both authentication services
        /// receive it by ref and may assign a new object.
        /// </summary>
        IApiCredentials apiCredentials;
        readonly IApiConfigrAuthenticationService configrAuthenticate;
        readonly IApiCoreAuthenticationService coreAuthenticate;
        readonly IApiCredentialsSerializerService apiCredentialsSerializer;
        readonly IApiUploadFileService uploadFile;
        readonly IApiTokensDecoderService credentialsDecoder;

        public ApiUseCase(IApiConfigrAuthenticationService configrAuthenticate, IApiCoreAuthenticationService coreAuthenticate, IApiCredentials apiCredentials, IApiCredentialsSerializerService apiCredentialsSerializer, IApiUploadFileService uploadFile, IApiTokensDecoderService credentialsDecoder)
        {
            this.configrAuthenticate = configrAuthenticate;
            this.coreAuthenticate = coreAuthenticate;
            this.apiCredentials = apiCredentials;
            this.apiCredentialsSerializer = apiCredentialsSerializer;
            this.uploadFile = uploadFile;
            this.credentialsDecoder = credentialsDecoder;
        }

        public bool DecodeCredentials(string codedCredentials)
        {
            // The decoder works by setting CodedCredentials and then reading DecodedCredentials;
            // an empty decoded string returns false and leaves the current credentials untouched.
            credentialsDecoder.CodedCredentials = codedCredentials;
            string decodedCredentials = credentialsDecoder.DecodedCredentials;
            if (decodedCredentials != string.Empty)
            {
                apiCredentials = apiCredentialsSerializer.Deserialize(decodedCredentials);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ConfigrAuthenticate()
        {
            // Success is judged only by the credentials ValidAt value being positive after the
            // service ran, so a zero or negative value counts as failure.
            configrAuthenticate.Execute(ref apiCredentials);         
            return apiCredentials.ValidAt > 0;
        }

        public bool CoreAuthenticate()
        {
            coreAuthenticate.Execute(ref apiCredentials);
            // Both a null and an empty core token count as failure.
            return apiCredentials.CoreToken != null && apiCredentials.CoreToken != string.Empty;
        }

        public bool UploadFile(ILogFile log)
        {
            // Uploads with the credentials as left by the most recent decode or authentication
            // call.
            return uploadFile.Execute(log, apiCredentials);
        }

        /// <summary>
        /// Reflects the upload service's state, so it is meaningful after UploadFile has run.
        /// </summary>
        public bool FoundEquipmentIdInApiResponse => uploadFile.FoundOriginEquipmentInApi;
    }

}
