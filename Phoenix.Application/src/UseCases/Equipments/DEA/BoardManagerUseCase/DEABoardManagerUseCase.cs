/*
 * Fronts a board reached over a serial port. It opens, closes and renames the port, passes
 * configuration and status requests to the board requests use case, and downloads register files
 * through a YModem batch service. That service is resolved from the service provider only after
 * the port opens, and it is cleared on close, so the download, abort and cancel members need a
 * successful OpenConnection first. A download asks the board for permission, prepares the default
 * directory and runs the transfer. It then sends a cancel command and a reset, and the caller's
 * progress handler stays attached only for that call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs;
using Phoenix.Application.Interfaces.Services.PortSerialService;
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.DEABoardManagerUseCase;
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.RequestsUseCase;
using Phoenix.Application.Interfaces.UseCases.Logs.UploadLogUseCase;
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using Phoenix.Core.Domain.Validation;

namespace Phoenix.Application.UseCases.Equipments.DEA.BoardManagerUseCase
{
    public sealed class DEABoardManagerUseCase : IDEABoardManagerUseCase
    {
        #region Construtor

        /// <summary>
        /// Only the injected collaborators are stored here; the YModem service is left null until
        /// OpenConnection resolves it.
        /// </summary>
        public DEABoardManagerUseCase(
            IUploadLogUseCase uploadUseCase,
            IServiceProvider serviceProvider,
            IPortSerialConnection serialConnection,
            IDEABoardRequestsUseCase deaBoardRequestsUseCase
            )
        {
            _UploadUseCase = uploadUseCase;
            ServicesProvider = serviceProvider;
            _SerialConnection = serialConnection;
            _DEABoardRequestsUseCase = deaBoardRequestsUseCase;
        }

        #endregion Construtor

        #region Propriedades

        /// <summary>
        /// Set after the first disposal, so later calls to Dispose do nothing further.
        /// </summary>
        bool disposedValue;
        private IServiceProvider ServicesProvider;
        private IUploadLogUseCase _UploadUseCase;
        /// <summary>
        /// Null before a successful OpenConnection and again after CloseConnection; members that
        /// use it either check for null or fail on it.
        /// </summary>
        private IYModemBatchService _FTPYModemBatch;
        private IPortSerialConnection _SerialConnection;
        private IDEABoardRequestsUseCase _DEABoardRequestsUseCase;

        #endregion

        #region Finalizer

        ~DEABoardManagerUseCase()
        {
            Dispose(false);
        }

        #endregion Finalizer

        #region Métodos

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The port is closed on both paths, including from the finalizer, but the connection
        /// object is disposed only on an explicit Dispose call.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (_SerialConnection != null)
                    _SerialConnection.Close();

                if (disposing)
                {
                    if(_SerialConnection != null)
                        _SerialConnection.Dispose();
                }
                disposedValue = true;
            }
        }

        #endregion Métodos

        #region Implementações de métodos da interface

        public bool OpenConnection()
        {
            try
            {
                // A false result returns without resolving the YModem service and without
                // throwing.
                bool status = _SerialConnection.Open();
                if (status)
                    _FTPYModemBatch = ServicesProvider.GetRequiredService<IYModemBatchService>();

                return status;
            }
            catch
            {
                // Any failure, from opening or from resolving the service, clears the service and
                // closes the port before rethrowing as AppException, which carries the port name
                // but not the original exception.
                CloseConnection();
                throw new AppException($"Não foi possível conectar-se na porta serial {GetPortName()}");
            }
        }

        public void CloseConnection()
        {
            _FTPYModemBatch = null;
            _SerialConnection?.Close();
        }

        public string GetPortName()
        {
            return _SerialConnection.GetPortName();
        }

        public void SetPortName(string portName)
        {
            // An open port is closed first, so after renaming the caller has to call
            // OpenConnection again.
            if (IsConnectionOpened())
                CloseConnection();

            _SerialConnection.SetPortName(portName);
        }

        public bool IsConnectionOpened()
        {
            return _SerialConnection.IsConnectionOpened();
        }

        public List<string> GetPortNamesAvailableToConnect()
        {
            return _SerialConnection.GetSerialPortsPluggedOrderByName();
        }

        /// <summary>
        /// Like the setters and the statistics getter below, this forwards to the board requests
        /// use case; nothing here checks that the port is open.
        /// </summary>
        public async Task<bool> ResetAsync()
        {
            return await _DEABoardRequestsUseCase.ResetRequestAsync();
        }

        public async Task<bool> SetHandshakeAsync(string password)
        {
            return await _DEABoardRequestsUseCase.HandshakeRequestAsync(password);
        }

        public async Task<bool> DownloadRegistersAsync(string defaultDirectory, EventHandler<IYModemBatchEventArgs> onFileProgressChanged)
        {
            // The board must accept the download request before any transfer. A false reply
            // returns false without touching the directory or the handler.
            if (!await _DEABoardRequestsUseCase.DownloadRequestAsync())
                return false;
            try
            {
                // If the port was never opened, the service is null and this throws; the outer
                // catch then returns false.
                _FTPYModemBatch.FileProgressChanged += onFileProgressChanged;

                // A missing default directory is created hidden, and an existing one is checked
                // and made hidden.
                if (!_UploadUseCase.ExistsDefaultDirectory())
                    _UploadUseCase.CreateHiddenDefaultDirectory();
                else
                    _UploadUseCase.CheckAndTurnHiddenDefaultDirectory();

                bool statusYModem = await _FTPYModemBatch?.ExecuteAsync(defaultDirectory);

                // After the transfer, a cancel command and a board reset are sent with 100 ms
                // pauses. Errors here are swallowed, so the transfer status is still returned.
                try
                {
                    await Task.Delay(100);
                    await SendCommandCancelAsync();
                    await Task.Delay(100);
                    await ResetAsync();
                }
                catch (Exception) { /*Ignore*/ }

                return statusYModem;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Detaching the handler keeps later downloads on the same service from stacking
                // subscriptions that would call the handler more than once per event.
                if (_FTPYModemBatch != null)
                    _FTPYModemBatch.FileProgressChanged -= onFileProgressChanged;
            }
        }

        public void AbortDownloadRegisters()
        {
            // Does nothing while no connection has been opened.
            _FTPYModemBatch?.AbortProcess();
        }

        public async Task SendCommandCancelAsync()
        {
            if(_FTPYModemBatch != null)
                await _FTPYModemBatch?.SendCommandCancelAsync();
        }

        public async Task<bool> SetDateTimeAsync(DateTime dateTime)
        {
            return await _DEABoardRequestsUseCase.ConfigDateTimeAsync(dateTime);
        }

        public async Task<bool> SetFactoryModeResetAsync()
        {
            return await _DEABoardRequestsUseCase.SetFactoryModeResetAsync();
        }

        public async Task<bool> SetPasswordAsync(string newPassword)
        {
            return await _DEABoardRequestsUseCase.ChangePasswordAsync(newPassword);
        }

        public async Task<bool> SetMaintenanceModeAsync(bool activeMode)
        {
            return await _DEABoardRequestsUseCase.SetMaintenceModeAsync(activeMode);
        }
        public async Task<bool> SetEquipmentLanguageAsync(LogsBusinessLogics.EnumLanguage eLanguage)
        {
            return await _DEABoardRequestsUseCase.SetLanguageAsync(eLanguage);
        }

        public async Task<bool> SetTreatmentProtocolPatientsAsync(PatientsLevelsShock patientsLevelsShock)
        {
            return await _DEABoardRequestsUseCase.SetTreatmentProtocolPatientsAsync(patientsLevelsShock);
        }
        public async Task<bool> SetConfigPeripheralsAsync(SConfigPeripherals sConfigPeripherals)
        {
            return await _DEABoardRequestsUseCase.SetConfigPeripheralsAsync(sConfigPeripherals);
        }

        public async Task<SEquipmentStatistics> GetStatisticsAsync()
        {
            return await _DEABoardRequestsUseCase.GetStatisticsAsync();
        }

        #endregion Implementações de métodos da interface

    }
}
