using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.UseCases.Equipments.DEA.DEABoardManagerUseCase
{
    /// <summary>
    /// Facade the UI uses for the serial connection and every board command.
    /// </summary>
    public interface IDEABoardManagerUseCase
    {
        #region Connection methods

        bool OpenConnection();
        void CloseConnection();
        bool IsConnectionOpened();
        string GetPortName();
        void SetPortName(string portName);
        /// <summary>
        /// Lists the serial ports a connection may be opened on.
        /// </summary>
        List<string> GetPortNamesAvailableToConnect();

        #endregion

        #region Commands

        /// <summary>
        /// Reiniciar a placa conectada ao computador.
        /// </summary>
        Task<bool> ResetAsync();

        /// <summary>
        /// Solicitar o acesso a placa conectada ao computador.
        /// </summary>
        Task<bool> SetHandshakeAsync(string password);

        /// <summary>
        /// Download de arquivos da placa conectada ao computador.
        /// </summary>
        Task<bool> DownloadRegistersAsync(string directory, EventHandler<IYModemBatchEventArgs> onFileProgressChanged);        
        /// <summary>
        /// Asks the board to stop a download that is still running.
        /// </summary>
        Task SendCommandCancelAsync();
        /// <summary>
        /// Stops the local download without telling the board.
        /// </summary>
        void AbortDownloadRegisters();

        /// <summary>
        /// Definir data e hora da placa conectada ao computador.
        /// </summary>
        Task<bool> SetDateTimeAsync(DateTime dateTime);

        /// <summary>
        /// Define placa para os valores de fábrica.
        /// </summary>
        Task<bool> SetFactoryModeResetAsync();

        /// <summary>
        /// Alterar senha de acesso da placa conectada ao computador.
        /// </summary>
        Task<bool> SetPasswordAsync(string newPassword);

        /// <summary>
        /// Habilita ou desabilita modo manutenção da placa conectada ao computador.
        /// </summary>
        Task<bool> SetMaintenanceModeAsync(bool activeMode);

        /// <summary>
        /// Configurar idioma da placa conectada ao computador.
        /// </summary>
        Task<bool> SetEquipmentLanguageAsync(EnumLanguage eLanguage);

        /// <summary>
        /// Configurar periféricos da placa.
        /// </summary>
        Task<bool> SetConfigPeripheralsAsync(SConfigPeripherals sConfigPeripherals);

        /// <summary>
        /// Configurar protocolo de tratamento da placa.
        /// </summary>
        Task<bool> SetTreatmentProtocolPatientsAsync(PatientsLevelsShock patientsLevelsShock);

        /// <summary>
        /// Obter as estatísticas da placa.
        /// </summary>
        Task<SEquipmentStatistics> GetStatisticsAsync();
        #endregion
    }

    /// <summary>
    /// Matches the handler signature used for download progress events.
    /// </summary>
    public delegate void OnFileProgressChanged(object sender, IYModemBatchEventArgs e);
}
