/*
 * Builds an error message object from an info message type and a log file.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IErrorMessageBuilderService
{
    IErrorMessage Execute(EInfoMessage infoMessageType, ILogFile logFile);
}
