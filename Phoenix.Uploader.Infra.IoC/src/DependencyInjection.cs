  /*
   * Wires the uploader's application and infrastructure services into the dependency injection
   * container, mapping each interface to one concrete class so consumers can request interfaces
   * and receive those implementations.
   */
  using Microsoft.Extensions.DependencyInjection;
using Phoenix.Uploader.Application.Interfaces.Factories;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Application.Interfaces.UseCases;
using Phoenix.Uploader.Application.UseCases;
using Phoenix.Uploader.Application.UseCases.DEA;
using Phoenix.Uploader.Application.UseCases.Factories;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Infra.Data.API.Models;
using Phoenix.Uploader.Infra.Data.Services;

namespace Phoenix.Uploader.Infra.IoC
{
    public static class DependencyInjection
    {
        /// <summary>
        /// Extension method called once during startup; every registration here is transient, so
        /// each resolution builds a fresh instance and no state is shared between consumers through
        /// the container.
        /// </summary>
        public static IServiceCollection AddInfrastructure(this IServiceCollection services)
        {
            services.AddTransient<IApiCredentials, ApiCredentials>();
            services.AddTransient<ILogValidationFactory, LogValidationFactory>();
            services.AddTransient<IBzipDecompressService, BzipDecompressService>();
            services.AddTransient<IFolderZippingService, FolderZippingService>();
            services.AddTransient<IWorkDirectoriesService, WorkDirectoriesService>();
            services.AddTransient<ISetLogDataService, SetLogDataService>();
            services.AddTransient<IDefineZipEntryNameService, DefineZipEntryNameService>();
            services.AddTransient<IDefineOriginEquipmentSerialNumberService, DefineOriginEquipmentSerialNumberService>();
            services.AddTransient<IErrorMessageBuilderService, ErrorMessageBuilderService>();
            services.AddTransient<IInfoMessagePrinterService, InfoMessagePrinterService>();
            services.AddTransient<IPrintInfoMessagesUseCase, PrintInfoMessagesUseCase>();

            // If another registration for ILogValidationUseCase is added after this one, a
            // single-instance resolution returns the last one registered, so this mapping would
            // stop being used.
            services.AddTransient<ILogValidationUseCase, DEAValidateLogUseCase>();
            services.AddTransient<IWorkDirectorySetupUseCase, WorkDirectorySetupUseCase>();
            services.AddTransient<IZipEntryValidationUseCase, ZipEntryValidationUseCase>();

            // These API-related services are also transient, so any values they hold last only for
            // the object that received them.
            services.AddTransient<IApiConfigrAuthenticationService, ApiConfigrAuthenticationService>();
            services.AddTransient<IApiCoreAuthenticationService, ApiCoreAuthenticationService>();
            services.AddTransient<IApiTokensDecoderService, ApiTokensDecoderService>();
            services.AddTransient<IApiUploadFileService, ApiUploadFileService>();
            services.AddTransient<IApiCredentialsSerializerService, ApiCredentialsSerializerService>();
            services.AddTransient<IApiUseCase, ApiUseCase>();

            // Returning the same collection lets the caller chain further registrations.
            return services;
        }
    }
}
