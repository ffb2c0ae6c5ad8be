using System;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class InfoMessagePrinterService : IInfoMessagePrinterService
    {
        /// <summary>
        /// Prints the title, then the body, on the console. The builder returns null for a type it
        /// has no text for, and then nothing is printed.
        /// </summary>
        public void Execute(IErrorMessage infoMessage)
        {
            if (infoMessage == null)
                return;

            Console.WriteLine(infoMessage.TitleErrorMessage);
            Console.WriteLine(infoMessage.BodyErrorMessage);
        }
    }
}
