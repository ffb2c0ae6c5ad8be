/*
 * Entry point of a console uploader that builds a dependency-injection container, resolves four
 * use cases into static fields and then runs the steps in a fixed order. First it checks the
 * internet connection, a semaphore and the first argument, and authenticates against two API
 * endpoints. Next it groups log files into zip entries, then validates, compresses and uploads
 * each entry, moving successful uploads to a sent folder. The shutdown step runs on both the
 * success and failure paths, and the exit code is 0 or -1.
 */
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Uploader.Application.Interfaces.UseCases;
using System;
using System.Linq;
using System.Threading.Tasks;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Infra.Data;
using Phoenix.Uploader.Infra.IoC;
using Phoenix.Uploader.Infra.Data.Tools;

namespace Phoenix.Uploader.ConsoleUI
{
    internal class Program
    {
        /// <summary>
        /// These are filled by InitializeUseCases and stay null if ConfigureServices or any
        /// resolution throws first.
        /// </summary>
        private static IApiUseCase apiUseCase;
        private static IPrintInfoMessagesUseCase printInfoMessages;
        private static IWorkDirectorySetupUseCase workDirectorySetup;
        private static IZipEntryValidationUseCase zipEntryValidation;
        /// <summary>
        /// Set in ValidateExecutionFeatures; shutdown releases the semaphore only when this is
        /// true, so a run that never got it does not release it.
        /// </summary>
        private static Boolean semaphoreWasCreated;

        /// <summary>
        /// Any exception from any step lands in the catch, which writes only the message to the
        /// console before shutting down and returning -1.
        /// </summary>
        private static async Task<Int32> Main(string[] args)
        {
            try
            {
                ConfigureServices();
                InitializeUseCases();
                ValidateExecutionFeatures(args);
                HandleInbox();
                HandleSendbox();

                SetEnvironmentToShutdown();

                return 0;
            }
            catch (Exception ex)
            {
                await Console.Out.WriteLineAsync(ex.Message);
                SetEnvironmentToShutdown();

                return -1;
            }
        }

        /// <summary>
        /// Assigned once in ConfigureServices; GetTypeService depends on it, so ConfigureServices
        /// must run first.
        /// </summary>
        private static IServiceProvider ServiceProvider { get; set; }

        private static void ConfigureServices()
        {
            var serviceCollection = new ServiceCollection()
                .AddInfrastructure();
            ServiceProvider = serviceCollection.BuildServiceProvider();
        }
        private static void InitializeUseCases()
        {
            apiUseCase = GetTypeService<IApiUseCase>();
            printInfoMessages = GetTypeService<IPrintInfoMessagesUseCase>();
            workDirectorySetup = GetTypeService<IWorkDirectorySetupUseCase>();
            zipEntryValidation = GetTypeService<IZipEntryValidationUseCase>();
        }

        private static T GetTypeService<T>()
        {
            // GetRequiredService throws when T is not registered, which sends control to Main's
            // catch.
            return ServiceProvider.GetRequiredService<T>();
        }

        private static void ValidateExecutionFeatures(string[] args)
        {
            // All three checks run before the combined test, so the semaphore is attempted even
            // when there is no connection; any false result throws.
            var isConncted = InternetConnectionStatusTool.IsConnected();
            semaphoreWasCreated = SemaphoreTool.CreateSemaphore();
            var argumentsIsValid = ValidateArguments(args);

            if (!isConncted || semaphoreWasCreated == false || argumentsIsValid == false) 
            {
                throw new InvalidProgramException("Inicialização do programa não foi bem-sucedida!.");
            }

            // Both authentication calls run even if the first one fails; either false aborts
            // startup.
            var configrAuthenticateResponseIsSuccessStatusCode =  apiUseCase.ConfigrAuthenticate();
            var coreAuthenticateResponseIsSuccessStatusCode = apiUseCase.CoreAuthenticate();

            if (!configrAuthenticateResponseIsSuccessStatusCode || !coreAuthenticateResponseIsSuccessStatusCode)
            {
                throw new InvalidProgramException("Não consegui autenticar na API!.");
            }
        }

        private static void HandleInbox()
        {
            var logFilesList = workDirectorySetup.GetLogFiles();
            if (logFilesList.Count() > 0)
            {
                var groupedLogEntriesList = workDirectorySetup.ClassificateLogEntriesToZip(logFilesList);
                if (groupedLogEntriesList.Count() > 0) 
                {
                    zipEntryValidation.Execute(groupedLogEntriesList);
                    var zipEntryValidationResult = zipEntryValidation.ValidEntries;
                    // Entries with an empty LogFilesList are skipped, and the value returned by
                    // Compress is not used here.
                    zipEntryValidationResult.ForEach(x => { if (x.LogFilesList.Count > 0) workDirectorySetup.Compress(x); });
                }
            }
        }

        private static void HandleSendbox()
        {
            var zipEntries = workDirectorySetup.ZipEntries;
            if (zipEntries.Count() > 0)
            {
                // ValidEntries is read right after Execute, so it holds the result of this call
                // and not the one from HandleInbox.
                zipEntryValidation.Execute(zipEntries);
                var zipEntryValidationResult = zipEntryValidation.ValidEntries;
                foreach (var zippedLogEntry in zipEntryValidationResult)
                {
                    if (zippedLogEntry.LogFilesList.Count > 0)
                    {
                        var compressedFile = workDirectorySetup.Compress(zippedLogEntry);
                        // On success the compressed file is moved to the sent folder; on failure
                        // an upload error message is printed and the loop goes on with the next
                        // entry.
                        var responseIsSuccessStatusCode = apiUseCase.UploadFile(compressedFile);

                        if (responseIsSuccessStatusCode)
                        {
                            if (!apiUseCase.FoundEquipmentIdInApiResponse)
                            {
                            }
                            workDirectorySetup.MoveFileToSentFolder(compressedFile);
                        }
                        else
                        {
                            printInfoMessages.Execute(EInfoMessage.UploadErrorMessage, compressedFile);
                        }
                    }
                }
            }
        }

        private static void SetEnvironmentToShutdown()
        {
            // The null-conditional covers a failure before InitializeUseCases set the field.
            workDirectorySetup?.CompressAllEntries();
            if (semaphoreWasCreated && SemaphoreTool.Semaphore != null) SemaphoreTool.ReleaseSemaphore();
        }

        private static Boolean ValidateArguments(String[] arguments)
        {
            // Only the first argument is checked and extra ones are ignored; with no arguments
            // this returns false and startup throws.
            if (arguments.Length == 0)
            {
                return false;
            }

            var codedCredential = arguments[0];

            return ValidateArgString(codedCredential);
        }

        private static Boolean ValidateArgString(String codedCredential)
        {
            // Only null or empty is rejected, so a whitespace-only value such as " " passes.
            if (String.IsNullOrEmpty(codedCredential))
            {
                return false;
            }

            return true;
        }
    }
}
