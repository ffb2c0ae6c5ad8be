/*
 * Prints an error message object. The parameter name calls it an info message.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IInfoMessagePrinterService
{
    void Execute(IErrorMessage infoMessage);
}
