/*
 * Registers the application's infrastructure adapters and use cases with the Microsoft dependency
 * injection container through one extension method on IServiceCollection. Three services get one
 * shared instance for the process: app settings storage, the serial port connection and the
 * equipment print settings mapping. Most of the rest are transient, so every resolution builds a
 * new object. Credentials storage, the DEA board manager, board requests and log upload are scoped
 * instead. The method only records registrations and resolves nothing itself, so call order
 * matters only where one interface is registered twice.
 */
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.Interfaces.Services.ApiDecodeSignatureCoreService;
using Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.EncryptDecryptDataService;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Interfaces.Services.FileService;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs;
using Phoenix.Application.Interfaces.Services.InterpreterLogsService;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Application.Interfaces.Services.MapperLogService;
using Phoenix.Application.Interfaces.Services.NetworkService;
using Phoenix.Application.Interfaces.Services.PortSerialService;
using Phoenix.Application.Interfaces.Services.PrinterServices;
using Phoenix.Application.Interfaces.Services.PrinterServices.DEA;
using Phoenix.Application.Interfaces.Services.TwoFactorAuthenticationService;
using Phoenix.Application.Interfaces.UseCases.Api.FindOneEquipmentBySerialNumberUseCase;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetConfigDataRUseCase;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetCoreTokenUseCase;
using Phoenix.Application.Interfaces.UseCases.App;
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.DEABoardManagerUseCase;
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.RequestsUseCase;
using Phoenix.Application.Interfaces.UseCases.Logs.DecodeRegistersUseCase;
using Phoenix.Application.Interfaces.UseCases.Logs.UploadLogUseCase;
using Phoenix.Application.Interfaces.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase;
using Phoenix.Application.UseCases.Api.AppSessions.GetConfigDataRUseCase;
using Phoenix.Application.UseCases.Api.AppSessions.GetCoreTokenUseCase;
using Phoenix.Application.UseCases.Api.Equipments.FindOneBySerialNumberUseCase;
using Phoenix.Application.UseCases.App;
using Phoenix.Application.UseCases.Equipments.DEA.BoardManagerUseCase;
using Phoenix.Application.UseCases.Equipments.DEA.RequestsUseCase;
using Phoenix.Application.UseCases.Logs.DecodeRegistersUseCase;
using Phoenix.Application.UseCases.Logs.UploadLogUseCase;
using Phoenix.Application.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase;
using Phoenix.Infrastructure.Data.Adapters.Services.ApiCacheStorageCredentialsService;
using Phoenix.Infrastructure.Data.Adapters.Services.ApiDecodeSignatureCoreService;
using Phoenix.Infrastructure.Data.Adapters.Services.AppSettingsStorageService;
using Phoenix.Infrastructure.Data.Adapters.Services.AppStorageService;
using Phoenix.Infrastructure.Data.Adapters.Services.EncryptDecryptDataService;
using Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Infrastructure.Data.Adapters.Services.FileService;
using Phoenix.Infrastructure.Data.Adapters.Services.FTPService.YModemBatch;
using Phoenix.Infrastructure.Data.Adapters.Services.FTPService.YModemBatch.EventArgs;
using Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService;
using Phoenix.Infrastructure.Data.Adapters.Services.MapperLogService;
using Phoenix.Infrastructure.Data.Adapters.Services.NetworkService;
using Phoenix.Infrastructure.Data.Adapters.Services.PortSerialService;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Landscape;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Portrait;
using Phoenix.Infrastructure.Data.Adapters.Services.TwoFactorAuthenticationService;

namespace Phoenix.Application.Infrastructure.IoC.DependencyInjection
{
    /// <summary>
    /// Extension methods must live in a static, non-generic, top-level class. That is why this
    /// container is static and holds no state of its own.
    /// </summary>
    public static class DependencyInjection
    {
        /// <summary>
        /// Adds each mapping to the caller's collection and returns that same collection. Lifetimes
        /// decide how instances are shared. A singleton such as the serial port connection is built
        /// once and reused everywhere, so anything it holds persists across callers. A scoped
        /// service lives as long as the scope it is resolved from; resolved from the root provider
        /// it lives as long as the root. Keep singletons from taking scoped services in their
        /// constructors, because that pins the scoped instance for the process lifetime.
        /// IDEAReportBuilderService is registered twice, portrait first and then landscape. Asking
        /// for a single instance yields the landscape builder, since the last registration wins.
        /// Asking for IEnumerable of the interface yields both, portrait then landscape.
        /// </summary>
        public static IServiceCollection AddInfrastructure(this IServiceCollection services)
        {
            /// TIPO DE REPORTE
            services.AddSingleton<IAppSettingsStorageService, AppSettingsStorageService>();

            /// PUERTO SERIAL
            services.AddSingleton<IPortSerialConnection, PortSerialConnection>();

            /// IMPRESORA EQUIPO
            services.AddSingleton<IPrintSettingsMappingEquipmentService, PrintSettingsMappingEquipmentService>();

            /// CLIENTE HTTP
            services.AddTransient<IHttpClientService, HttpClientService>();

            //// BUILDERS REQUEST
            /// ApiBuildHandshakeRequestService
            services.AddTransient<IDEABuildHandshakeRequestService, DEABuildHandshakeRequestService>();

            /// ApiBuildDownloadRequestService
            services.AddTransient<IDEABuildDownloadRequestService, DEABuildDownloadRequestService>();

            /// ApiRebootDEARequestService
            services.AddTransient<IDEABuildResetRequestService, DEABuildResetRequestService>();

            /// ApiBuildConfigDateTimeRequestService
            services.AddTransient<IDEABuildConfigDateTimeRequestService, DEABuildConfigDateTimeRequestService>();

            /// ApiFactoryResetDEARequestService
            services.AddTransient<IDEABuildFactoryResetRequestService, DEABuildFactoryResetRequestService>();

            /// ApiResetPasswordPeripheralRequestService
            services.AddTransient<IDEABuildChangePasswordRequestService, DEABuildChangePasswordRequestService>();

            /// ApiBuildConfigMaintenanceModeRequestService
            services.AddTransient<IDEABuildMaintenanceModeRequestService, DEABuildMaintenanceModeRequestService>();

            /// ApiBuildConfigLanguageRequestService
            services.AddTransient<IDEABuildConfigLanguageRequestService, DEABuildConfigLanguageRequestService>();

            /// ApiBuildConfigProtocolTreatmentRequestService
            services.AddTransient<IDEABuildTreatmentProtocolRequestService, DEABuildTreatmentProtocolRequestService>();

            /// ApiBuildConfigStatisticsRequestService
            services.AddTransient<IDEABuildGetStatisticsRequestService, DEABuildGetStatisticsRequestService>();

            /// ApiBuildConfigPeripheralsRequestService
            services.AddTransient<IDEABuildConfigPeripheralsRequestService, DEABuildConfigPeripheralsRequestService>();
            ///// FIN BUILDERS REQUEST



            /// SERVICIO ARCHIVOS
            services.AddTransient<IFileService, FileService>();

            /// CASO DE USO CONFIGURACIÓN DE LA APP
            services.AddTransient<IAppConfigStorageUseCase, AppConfigStorageUseCase>();
            /// FIN CASO DE USO CONFIGURACIÓN DE LA APP
            ///  ---->  FIN <----   \\\


            ///  ---->  RESTFUL API METHODS <----   \\\
            /// APIDecodeSignatureService
            services.AddTransient<IApiDecodeSignatureCoreService, ApiDecodeSignatureCoreService>();
            ///  ---->  FIN <----   \\\

            /// YModemService
            services.AddTransient<IAppStorageService, AppStorageService>();
            // Transient, so each consumer that asks for the batch service gets its own instance.
            // Any transfer state it keeps is therefore not shared between consumers or between
            // separate resolutions.
            services.AddTransient<IYModemBatchService, YModemBatchService>();
            // The event-args type is registered as a service itself, with transient lifetime. Each
            // constructor that requests it receives a fresh object rather than one shared
            // instance.
            services.AddTransient<IYModemBatchEventArgs, YModemBatchEventArgs>();

            /// InterpreterLogsService
            services.AddTransient<IInterpreterLogsService, InterpreterLogsService>();
            // Registered next to the logs interpreter, also as transient. A class that depends on
            // both receives new instances of each whenever it is constructed.
            services.AddTransient<IInterpreterFactoryExtraInfoService, InterpreterFactoryExtraInfoService>();

            // MapperService
            services.AddTransient<IMapperLogService, MapperLogService>();

            /// TwoFactorAuthenticationService
            services.AddTransient<ITwoFactorAuthenticationService, TwoFactorAuthenticationService>();

            /// EncryptDecryptDataCryptoService
            services.AddTransient<IEncryptDecryptDataService, EncryptDecryptDataService>();



            /// LAST APP VERSION
            services.AddTransient<IGetConfigDataRUseCase, GetConfigDataRUseCase>();

            /// GET CORE TOKEN CORE
            services.AddTransient<IGetCoreTokenUseCase, GetCoreTokenUseCase>();

            // Find one equipment by serial number
            services.AddTransient<IFindOneEquipmentBySerialNumber, FindOneBySerialNumberUseCase>();

            // OblarelDEAReportPeripheral
            ///// Manager
            /// A4 Portrait 
            services.AddTransient<IDEAReportBuilderService, DEAReportBuilderA4PortraitService>();

            /// A4 Landscape
            services.AddTransient<IDEAReportBuilderService, DEAReportBuilderA4LandscapeService>();

            /// DEARReportGenerateTypeUseCase
            services.AddTransient<IDEAReportGenerateTypeUseCase, DEAReportGenerateTypeUseCase>();

            // APIStorageCredentialsService
            services.AddScoped<IApiStorageCredentialsService, ApiStorageCredentialsService>();

            // OblarelDEABoardManager
            services.AddScoped<IDEABoardManagerUseCase, DEABoardManagerUseCase>();

            // OblarelDEAMethodHandshake
            services.AddScoped<IDEABoardRequestsUseCase, DEABoardRequestsUseCase>();

            // DecoderRegisterLogsUseCase
            /// REGISTERS
            services.AddTransient<IDEADecoderLogsUseCase, DEADecoderLogsUseCase>();

            /// UploadLogUseCase
            services.AddScoped<IUploadLogUseCase, UploadLogUseCase>();


            // Returning the collection lets the caller chain further registrations in the same
            // expression. Adding the same registrations twice appends duplicates rather than
            // replacing them, which changes which implementation a single-instance request
            // resolves.
            return services;

        }

    }
}
