/*
 * Sets a log file's equipment serial number to the second dash-separated part of its file name,
 * e.g. A-B-C.log gives B; a name with no dash gives an empty string.
 */
using System.IO;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public class DefineOriginEquipmentSerialNumberService : IDefineOriginEquipmentSerialNumberService
    {
        public void Execute(ILogFile logFile)
        {
            /* File Names Pattern */
            /* FileName: EquipmentLOG-ABC123456789.log */

            string[] nameParts = Path.GetFileNameWithoutExtension(logFile.Path).Split('-');

            if (nameParts.Length > 1)
                logFile.OriginEquipmentSerialNumber = nameParts[1];
            else
                logFile.OriginEquipmentSerialNumber = string.Empty;
        }
    }
}
