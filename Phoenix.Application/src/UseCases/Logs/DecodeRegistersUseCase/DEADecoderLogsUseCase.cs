/*
 * Reads a DEA log file into a byte list held in a field, hands it to the interpreter service to
 * decode into DEALog entries, and then releases the buffer. ReadFileContent must run first,
 * because it fills ContentFileBytes, which the interpreter call then reads. The finally block
 * empties that field whether decoding succeeds, returns early or throws.
 */
using Phoenix.Application.Interfaces.Services.FileService;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Application.Interfaces.UseCases.Logs.DecodeRegistersUseCase;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Validation;
using System;
using System.Collections.Generic;
using System.IO;

namespace Phoenix.Application.UseCases.Logs.DecodeRegistersUseCase
{
    public sealed class DEADecoderLogsUseCase
       : IDEADecoderLogsUseCase
    {
        private List<byte> ContentFileBytes;
        private IFileService fileService;
        private IInterpreterLogsService interpreterLogsService;

        public DEADecoderLogsUseCase(
            IFileService fileService,
            IInterpreterLogsService interpreterLogsService
        )
        {
            this.fileService = fileService;
            this.interpreterLogsService = interpreterLogsService;
        }

        ~DEADecoderLogsUseCase()
        {
            fileService = null;
            interpreterLogsService = null;
        }

        public List<DEALog> ExecuteAsync(string filePath)
        {
            try
            {
                // Returns null when the file reads as zero bytes, while a missing path throws
                // AppException from ReadFileContent instead. The interpreter's second output is
                // discarded.
                if (!ReadFileContent(in filePath))
                    return null;

                return interpreterLogsService
                        .Execute(
                            in ContentFileBytes,
                            out _
                );
            }
            finally
            {
                // Clearing and nulling the shared buffer, then forcing two collections around
                // pending finalizers, lets the file's bytes be reclaimed before the method
                // returns.
                ContentFileBytes?.Clear();
                ContentFileBytes = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        private bool ReadFileContent(in string filePath)
        {
            if (!File.Exists(filePath))
                throw new AppException($"O caminho \"{filePath}\" do presente arquivo não existe.");

            ContentFileBytes = fileService.GetAllContent(in filePath);

            if (ContentFileBytes.Count > 0)
                return true;

            return false;
        }
    }
}
