/*
 * Declares the data carried with each transfer event: a file name, a numeric progress value and an
 * EnumYModemStatus, all of them settable.
 */
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs.EnumStatus;

namespace Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs
{
    public interface IYModemBatchEventArgs
    {
        string FileName { get; set; }
        double ProgressFile { get; set; }
        EnumYModemStatus EYModemStatus { get; set; }
    }
}
