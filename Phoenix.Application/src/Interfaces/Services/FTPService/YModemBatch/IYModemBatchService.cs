/*
 * Declares a service that runs against a directory path and reports per-file progress through
 * FileProgressChanged. It also has separate calls to abort and to send a cancel command.
 */
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs;
using System;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.Services.FTPService.YModemBatch
{
    public interface IYModemBatchService
    {
        event EventHandler<IYModemBatchEventArgs> FileProgressChanged;

        void AbortProcess();
        Task SendCommandCancelAsync();
        Task<bool> ExecuteAsync(string standardDirectory);
    }
}
