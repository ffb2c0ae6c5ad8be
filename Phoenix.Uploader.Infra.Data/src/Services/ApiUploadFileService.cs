/*
 * Uploads one log file as multipart form data to the core API, retrying on failure, and records
 * whether the response named a known equipment. It needs CoreToken set by the core login, and
 * OriginEquipmentSerialNumber filled in first, because that number forms the URL path.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Domain.Interfaces;
using RestSharp;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class ApiUploadFileService : IApiUploadFileService
    {
        /// <summary>
        /// Only updated after a successful upload; a failed call keeps the value from the previous
        /// call.
        /// </summary>
        public bool FoundOriginEquipmentInApi { get; private set; }

        private readonly int maxRetriesToUpload = 3;

        public bool Execute(ILogFile file, IApiCredentials credentials)
        {
            var baseUrl = (credentials.ApiCoreUrl ?? string.Empty).Replace("https://", "https://dev.");
            var resource = $"common/uploadFilePhoenix/{file.OriginEquipmentSerialNumber}";
            var client = new RestClient(baseUrl);
            var request = new RestRequest(resource, Method.Post);
            var authenticationBearer = $"Bearer {credentials.CoreToken}";

            request.AddHeader("locale", "BR");
            request.AddHeader("accept", "*/*");
            request.AddHeader("usertoken", credentials.CoreToken);
            request.AddHeader("authorization", authenticationBearer);
            request.AddHeader("application", credentials.CoreApplicationKey);

            request.AddFile("file", file.Path);

            // The same request is sent up to three times, and any success status ends the loop,
            // e.g. fail, fail, success returns true on the third try.
            for (int i = 0; i < maxRetriesToUpload; i++)
            {
                RestResponse response = client.Execute(request);

                if (response.IsSuccessStatusCode)
                {
                    FoundOriginEquipmentInApi = FoundOriginEquipmentInApiResponse(response);

                    return true;
                }
            }

            return false;
        }

        bool FoundOriginEquipmentInApiResponse(RestResponse response)
        {

            var originEquipmentInApiId =
                ((JObject)((JObject)JsonConvert.DeserializeObject(response.Content))["registers"].First)["equipmentId"].Value<string>();

            return originEquipmentInApiId != null;
        }

    }

}
