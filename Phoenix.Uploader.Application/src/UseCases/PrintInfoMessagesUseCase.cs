/*
 * Turns an info message type and an optional log file into a message object through the builder
 * service, then hands that object to the printer service.
 */
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Application.Interfaces.UseCases;
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.UseCases
{
    public class PrintInfoMessagesUseCase : IPrintInfoMessagesUseCase
    {
        readonly IErrorMessageBuilderService _infoMessageBuilder;
        readonly IInfoMessagePrinterService _infoMessagePrinter;

        public PrintInfoMessagesUseCase(IErrorMessageBuilderService infoMessageBuilder, IInfoMessagePrinterService infoMessagePrinter)
        {
            _infoMessageBuilder = infoMessageBuilder;
            _infoMessagePrinter = infoMessagePrinter;
        }

        /// <summary>
        /// When no log file applies, null is passed to the builder unchanged.
        /// </summary>
        public void Execute(EInfoMessage infoMessageType, ILogFile logFile = null)
        {                        
            IErrorMessage errorMessage = _infoMessageBuilder.Execute(infoMessageType, logFile);
            _infoMessagePrinter.Execute(errorMessage);
        }

    }
}
