/*
 * Turns a message kind and a log file into a user-facing message object, with Portuguese text and
 * a caption built from the file's name and serial number. Each supported kind maps to its own
 * message class. Any other kind yields null, which callers must handle.
 */
using System;
using System.IO;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Domain.Entities;
using Phoenix.Uploader.Application.Interfaces.Services;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public class ErrorMessageBuilderService : IErrorMessageBuilderService
    {
        public IErrorMessage Execute(EInfoMessage infoMessageType, ILogFile logFile)
        {
            string fileName = Path.GetFileName(logFile.Path);
            string serialNumber = logFile.OriginEquipmentSerialNumber;
            string message = string.Empty;
            string caption = string.Empty;

            switch (infoMessageType)
            {
                // Shown when the upload retries run out; it tells the user to restart and, if the
                // problem persists, to contact technical support, and the caption names the file.
                case EInfoMessage.UploadErrorMessage:

                    message = $"O limite de tentativas para upload de arquivos foram excedidos!" +
                        $"{Environment.NewLine}" +
                        $"{Environment.NewLine}" +
                        $"Reinicie o Phoenix para tentar novamente." +
                        $"{Environment.NewLine}" +
                        $"{Environment.NewLine}" +
                        $"Caso o problema persista, entrar em contato com a assistência técnica da CMOS Drake.";
                    caption = $"Erro no upload do arquivo {fileName}!";
                    return new InfoMessageUploadError(message, caption);

                // Used after a successful upload whose response had no equipment id; it says the
                // upload worked but the device is not registered, and shows the device's serial
                // number.
                case EInfoMessage.NotFoundEquipmentIdInApiResponse:

                    message = $"O upload do arquivo {fileName} foi realizado com sucesso!" +
                        $"{Environment.NewLine}" +
                        $"{Environment.NewLine}" +
                        $"Entretanto, o equipamento que gerou este arquivo não está cadastrado em nossa base de dados online: " +
                        $"{Environment.NewLine}" +
                        $"{Environment.NewLine}" +
                        $"DEA - Numero Serial : {serialNumber}" +
                        $"{Environment.NewLine}" +
                        $"{Environment.NewLine}" +
                        $"Favor entrar em contato com a assistência técnica da CMOS Drake para cadastrar este dispositivo.";
                    caption = $"Upload de arquivo";
                    return new Phoenix.BackgroundUploader.Domain.Entities.InfoMessageEquipmentIdNotFoundInApiResponse(message, caption);

                // For an interface return type, default is null.
                default:
                    return default;

            }

        }
    }
}
