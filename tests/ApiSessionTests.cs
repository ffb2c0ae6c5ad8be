using ICSharpCode.SharpZipLib.BZip2;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.Interfaces.Services.ApiDecodeSignatureCoreService;
using Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.EncryptDecryptDataService;
using Phoenix.Application.Interfaces.Services.NetworkService;
using Phoenix.Application.Interfaces.Services.TwoFactorAuthenticationService;
using Phoenix.Application.Interfaces.UseCases.Api.FindOneEquipmentBySerialNumberUseCase;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetConfigDataRUseCase;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetCoreTokenUseCase;
using Phoenix.Application.Interfaces.UseCases.Logs.UploadLogUseCase;
using Phoenix.Application.UseCases.Api.AppSessions.GetConfigDataRUseCase;
using Phoenix.Application.UseCases.Api.AppSessions.GetCoreTokenUseCase;
using Phoenix.Application.UseCases.Api.Equipments.FindOneBySerialNumberUseCase;
using Phoenix.Application.UseCases.Logs.UploadLogUseCase;
using Phoenix.Infrastructure.Data.Adapters.Services.ApiCacheStorageCredentialsService;
using Phoenix.Infrastructure.Data.Adapters.Services.ApiDecodeSignatureCoreService;
using Phoenix.Infrastructure.Data.Adapters.Services.AppSettingsStorageService;
using Phoenix.Infrastructure.Data.Adapters.Services.EncryptDecryptDataService;
using Phoenix.Infrastructure.Data.Adapters.Services.NetworkService;
using Phoenix.Infrastructure.Data.Adapters.Services.TwoFactorAuthenticationService;
using PhoenixApi;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The API session and the upload hand-off, through the use cases, against the stand-in server
    /// (stubs/PhoenixApi) on the port that tests/App.config points the base URLs at. The upload test
    /// writes in the uploader's work root, so it shares the uploader tests' collection.
    /// </summary>
    [Collection("Phoenix work folders")]
    public class ApiSessionTests : IDisposable
    {
        private const int PORT = 5181;
        private const string SERIAL = "DEA0001";
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "phoenix-api-" + Guid.NewGuid().ToString("N"));

        public ApiSessionTests()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "equipments.json"), "{\"DEA0001\": {\"id\": \"7\", \"title\": \"DEA 0001\"}}");
        }

        public void Dispose() => Directory.Delete(Folder, true);

        private ApiServer StartServer()
        {
            var server = new ApiServer(PORT, Path.Combine(Folder, "equipments.json"), Path.Combine(Folder, "uploads"));
            server.Start();
            return server;
        }

        // The registrations these use cases need, with 001's lifetimes.
        // Lead: switch to new ServiceCollection().AddInfrastructure() once 001 compiles.
        private static ServiceProvider Services() => new ServiceCollection()
            .AddSingleton<IAppSettingsStorageService, AppSettingsStorageService>()
            .AddTransient<IHttpClientService, HttpClientService>()
            .AddTransient<IApiDecodeSignatureCoreService, ApiDecodeSignatureCoreService>()
            .AddTransient<ITwoFactorAuthenticationService, TwoFactorAuthenticationService>()
            .AddTransient<IEncryptDecryptDataService, EncryptDecryptDataService>()
            .AddTransient<IGetConfigDataRUseCase, GetConfigDataRUseCase>()
            .AddTransient<IGetCoreTokenUseCase, GetCoreTokenUseCase>()
            .AddTransient<IFindOneEquipmentBySerialNumber, FindOneBySerialNumberUseCase>()
            .AddScoped<IApiStorageCredentialsService, ApiStorageCredentialsService>()
            .AddScoped<IUploadLogUseCase, UploadLogUseCase>()
            .BuildServiceProvider();

        private static async Task SignIn(IServiceProvider services)
        {
            Assert.Equal(Tuple.Create(true, 200), await services.GetRequiredService<IGetConfigDataRUseCase>().ExecuteAsync());
            Assert.Equal(Tuple.Create(true, 200), await services.GetRequiredService<IGetCoreTokenUseCase>().ExecuteAsync());
        }

        [Fact]
        public async Task Token_chain_stores_both_tokens_and_a_new_session_recovers_them()
        {
            using (StartServer())
            using (var services = Services())
            {
                await SignIn(services);
                var stored = services.GetRequiredService<IApiStorageCredentialsService>();
                Assert.True(stored.IsValidConfigRToken());

                using (var next = Services())
                {
                    var recovered = next.GetRequiredService<IApiStorageCredentialsService>();
                    Assert.Equal(stored.GetConfigRToken(), recovered.GetConfigRToken());
                    Assert.Equal(stored.GetCoreToken(), recovered.GetCoreToken());
                    Assert.Equal(200, (await next.GetRequiredService<IFindOneEquipmentBySerialNumber>().ExecuteAsync(SERIAL)).Item2);
                }
            }
        }

        [Fact]
        public async Task Find_by_serial_gives_the_equipment_and_none_for_an_unknown_serial()
        {
            using (StartServer())
            using (var services = Services())
            {
                await SignIn(services);
                var find = services.GetRequiredService<IFindOneEquipmentBySerialNumber>();

                Assert.Null((await find.ExecuteAsync("UNKNOWN")).Item1);

                // The same instance again: its headers must not pile up.
                var (equipment, status) = await find.ExecuteAsync(SERIAL);
                Assert.Equal(200, status);
                Assert.Equal("7", equipment.Id);
                Assert.Equal("DEA 0001", equipment.Title);
            }
        }

        [Fact]
        public async Task Server_down_gives_status_0_and_a_refused_token_its_4xx_status()
        {
            using (var services = Services())
            {
                Assert.Equal(Tuple.Create(false, 0), await services.GetRequiredService<IGetConfigDataRUseCase>().ExecuteAsync());

                using (StartServer())
                {
                    services.GetRequiredService<IApiStorageCredentialsService>().SetConfigRToken("never-issued");
                    Assert.Equal(Tuple.Create(false, 401), await services.GetRequiredService<IGetCoreTokenUseCase>().ExecuteAsync());
                }
            }
        }

        [Fact]
        public void UploadLog_puts_the_compressed_log_in_the_serial_folder_the_uploader_reads()
        {
            const string serial = "APITEST01";
            byte[] log = { 0x5A, 0x01, 0x10, 0x00, 0x68, 0xE5, 0xCF, 0x8B, 0x01, 0x00, 0x00, 0x00, 0x48, 0xFD, 0xA5 };
            // The uploader's work folder for a serial: <CommonApplicationData>\Phoenix\Logs\<serial>.
            string workFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Phoenix\Logs", serial);
            try
            {
                using (var services = Services())
                {
                    var upload = services.GetRequiredService<IUploadLogUseCase>();
                    File.WriteAllBytes(Path.Combine(upload.GetDefaultDirectory(), "LOG00001.log"), log);

                    string moved = upload.ExecuteAsync("LOG00001.log", serial, Folder, 42);
                    for (int i = 0; i < 50 && !File.Exists(moved); i++)
                        Thread.Sleep(100);

                    Assert.Equal(log, File.ReadAllBytes(moved));
                    using (var output = new MemoryStream())
                    {
                        BZip2.Decompress(File.OpenRead(Path.Combine(workFolder, $"LOG00001-{serial}-42.bz2")), output, true);
                        Assert.Equal(log, output.ToArray());
                    }
                }
            }
            finally
            {
                if (Directory.Exists(workFolder))
                    Directory.Delete(workFolder, true);
            }
        }
    }
}
