/*
 * Prints an info message of the given type for a log file.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.UseCases;

public interface IPrintInfoMessagesUseCase
{
    void Execute(EInfoMessage infoMessageType, ILogFile logFile);
}
