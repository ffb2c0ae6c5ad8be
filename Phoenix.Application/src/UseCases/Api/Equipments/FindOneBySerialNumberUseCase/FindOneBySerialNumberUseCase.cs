/*
 * Looks up one equipment record on the Core API by serial number. ExecuteAsync sends a GET to
 * ApiCoreUrl/equipment/findOneBySerialNumber/{serial}, with the stored Core token as the usertoken
 * header and the stored ConfigR token as Bearer. It therefore relies on tokens saved by the two
 * session use cases. On HTTP 200 the first registers entry is mapped onto Equipment through
 * Json.NET and returned with the status. Other codes give null with the status, and any exception
 * gives null with 0.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Phoenix.Application.Interfaces.Services.ApiDecodeSignatureCoreService;
using Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService;
using Phoenix.Application.Interfaces.Services.NetworkService;
using Phoenix.Application.Interfaces.UseCases.Api.FindOneEquipmentBySerialNumberUseCase;
using Phoenix.Core.Domain.Entities.API;
using Phoenix.Core.Domain.Entities.API.Equipment;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Phoenix.Application.UseCases.Api.Equipments.FindOneBySerialNumberUseCase
{
    public sealed class FindOneBySerialNumberUseCase : IFindOneEquipmentBySerialNumber
    {

        
        private readonly IHttpClientService HttpClientService;
        private readonly IApiDecodeSignatureCoreService ApiDecodeSignatureCoreService;
        private readonly IApiStorageCredentialsService ApiStorageCredentialsService;


        public FindOneBySerialNumberUseCase(IHttpClientService httpClientService, IApiStorageCredentialsService apiStorageCredentialsService, IApiDecodeSignatureCoreService apiDecodeSignatureCoreService)
        {
            HttpClientService = httpClientService;
            ApiStorageCredentialsService = apiStorageCredentialsService;
            ApiDecodeSignatureCoreService = apiDecodeSignatureCoreService;
        }


        public async Task<Tuple<Equipment, int>> ExecuteAsync(string equipmentSerial)
        {
            try
            {

                // Obtém a assinatura decodificada;
                
                APISignatureCredentials SignatureDecoded = ApiDecodeSignatureCoreService.GetDecodedSignature();

                
                // Url
                
                string Path = "/equipment/findOneBySerialNumber/";
                        
                // The serial is appended to the path unchanged; an empty serial leaves the request
                // at the bare path.
                string Url = $"{SignatureDecoded.ApiCoreUrl}{Path}{equipmentSerial}";

                
                // Add Headers
                
                List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("locale", "BR"),
                    new KeyValuePair<string, string>("application", SignatureDecoded.PhoenixApplicationKey),
                    new KeyValuePair<string, string>("usertoken", ApiStorageCredentialsService.GetCoreToken())
                };
                
                // Unlike the usertoken header, which carries the Core token, the Bearer value is
                // the ConfigR token.
                KeyValuePair<string, string> Authorization = new KeyValuePair<string, string>("Bearer", ApiStorageCredentialsService.GetConfigRToken());


                
                // Get Response
                
                var Response = await HttpClientService.SendGetRequestAsync(Url, Headers, HttpStatusCode.OK, Authorization);

                // Non-200 codes return a null equipment with the status before the body is read.
                if (Response.StatusCode != HttpStatusCode.OK) return new Tuple<Equipment, int>(null, (int)Response.StatusCode);

                
                // Parse And Convert To Equipment

                var ResponseBody = await Response.Content.ReadAsStringAsync();

                
                // Takes the first element of registers. If registers is empty, the cast yields
                // null and the next line throws into the catch.
                var Register = (JObject)(((JObject) JsonConvert.DeserializeObject(ResponseBody)).GetValue("registers")).First;
                // Json.NET maps the JSON fields onto Equipment properties by name.
                var EquipmentDTO = Register.ToObject<Core.Domain.Entities.API.Equipment.Equipment>();

                

                // The status here is always 200.
                return new Tuple<Equipment, int>(EquipmentDTO, (int)Response.StatusCode); 

                
            }
            catch (Exception exception)
            {
                // A null equipment with 0 separates exceptions from HTTP errors, which keep their
                // real status.
                return new Tuple<Equipment, int>(null, 0);
            }
        } 
        
        
    }
}
