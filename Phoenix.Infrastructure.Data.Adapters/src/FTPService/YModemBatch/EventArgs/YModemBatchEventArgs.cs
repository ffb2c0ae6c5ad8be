using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs.EnumStatus;

namespace Phoenix.Infrastructure.Data.Adapters.Services.FTPService.YModemBatch.EventArgs
{
    /// <summary>
    /// Progresso do arquivo em recebimento pelo YModem.
    /// </summary>
    public sealed class YModemBatchEventArgs : IYModemBatchEventArgs
    {
        public string FileName { get; set; }
        public double ProgressFile { get; set; }
        /// <summary>
        /// Defaults to E_STATUS_NONE, so a new instance reports no status until one is set.
        /// </summary>
        public EnumYModemStatus EYModemStatus { get; set; } = EnumYModemStatus.E_STATUS_NONE;
    }
}
