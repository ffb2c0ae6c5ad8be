using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs.EnumStatus;
using Phoenix.Application.Interfaces.UseCases.App;
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.DEABoardManagerUseCase;
using Phoenix.Application.Interfaces.UseCases.Logs.DecodeRegistersUseCase;
using Phoenix.Application.Interfaces.UseCases.Logs.UploadLogUseCase;
using Phoenix.Core.Domain.Entities.AppConfig;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Phoenix.Core.Domain.Validation;
using Phoenix.UI.Cache;
using Phoenix.UI.Components.Shared.Modals;
using Phoenix.UI.Components.Shared.SubComponents.Notifications.Enums;
using Phoenix.UI.Components.Shared.SubComponents.Notifications.EventsArgs;
using Phoenix.UI.Views.Components.Modals;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Shared
{
    /// <summary>
    /// The USB data transfer page: lists the serial ports, connects to the device, downloads its
    /// logs, keeps them in the user's folder and in the history, hands them to upload and offers
    /// to open them (DataTransferChoiceChildControl).
    /// </summary>
    public partial class UsbDataTransferControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised with the paths of downloaded log files to open.
        /// </summary>
        public event EventHandler<List<string>> OnRequiredProcessFiles;
        public event EventHandler OnCloseUsbDataTransfer;
        /// <summary>
        /// Raised when files were added to the history, so the home page can offer them.
        /// </summary>
        public event EventHandler OnShowHistoryFiles;

        #endregion

        #region Properties

        private const string MESSAGE_ERROR_EXTRACT = "Não foi possível extrair os arquivos do equipamento.";
        private Task TaskExtractFiles;
        private bool ExtractAborted;
        private List<string> ExtractedFiles = new List<string>();

        /// <summary>
        /// Resolved on each use: the board manager is one per service provider.
        /// </summary>
        private IDEABoardManagerUseCase DEABoardManagerUseCase => Program.GetTypeService<IDEABoardManagerUseCase>();

        #endregion

        #region Constructors

        public UsbDataTransferControl()
        {
            InitializeComponent();
            ShowStep(FLPExtractFiles);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stops a download still running, waits for it to end and closes the connection, as when
        /// the window or the page closes.
        /// </summary>
        public async Task ForceCloseConnectionAsync()
        {
            if (TaskExtractFiles != null && !TaskExtractFiles.IsCompleted)
            {
                ExtractAborted = true;
                DEABoardManagerUseCase.AbortDownloadRegisters();
                // Its failure is the page's to handle (BtnExtractFiles_Click).
                try { await TaskExtractFiles; }
                catch (Exception) { }
            }
            DEABoardManagerUseCase.CloseConnection();
        }

        private void ShowStep(Control step)
        {
            FLPExtractFiles.Visible = step == FLPExtractFiles;
            FLPProgress.Visible = step == FLPProgress;
            ChoiceControl.Visible = step == ChoiceControl;
        }

        private async Task ExtractFilesAsync(string portName)
        {
            var uploadLogUseCase = Program.GetTypeService<IUploadLogUseCase>();
            // The device's files land in the upload folder, where the upload takes them from.
            string downloadDirectory = uploadLogUseCase.GetDefaultDirectory();
            var filesReceived = new List<string>();
            try
            {
                DEABoardManagerUseCase.SetPortName(portName);
                if (!DEABoardManagerUseCase.OpenConnection())
                    throw new AppException($"Não foi possível conectar-se na porta serial {portName}");
                if (!await DEABoardManagerUseCase.SetHandshakeAsync(Program.GetTypeService<IAppStorageService>().GetDEAPasswordAccess()))
                    throw new AppException("Acesso negado.");

                bool downloaded = await DEABoardManagerUseCase.DownloadRegistersAsync(downloadDirectory, (s, e) =>
                {
                    if (e.EYModemStatus == EnumYModemStatus.E_STATUS_END_OF_FILE)
                        filesReceived.Add(e.FileName);
                    BeginInvoke(new Action(() => UpdateProgress(e)));
                });
                if (!downloaded)
                    throw new AppException(MESSAGE_ERROR_EXTRACT);
            }
            finally
            {
                DEABoardManagerUseCase.CloseConnection();
            }
            if (filesReceived.Count == 0)
                throw new AppException("Nenhum arquivo foi encontrado no equipamento.");

            ExtractedFiles = await SaveExtractedFilesAsync(uploadLogUseCase, downloadDirectory, filesReceived);
        }

        /// <summary>
        /// Moves the downloaded files to the user's folder through the upload (which keeps a
        /// compressed copy per equipment serial and starts the uploader) and records them in the
        /// history.
        /// </summary>
        private async Task<List<string>> SaveExtractedFilesAsync(IUploadLogUseCase uploadLogUseCase, string downloadDirectory, List<string> filesReceived)
        {
            var appConfigStorageUseCase = Program.GetTypeService<IAppConfigStorageUseCase>();
            string userDirectory = appConfigStorageUseCase.RecoveryDirectoryExtractFile();
            if (string.IsNullOrEmpty(userDirectory))
                userDirectory = ApplicationConfig.DefaultUserDirectorySaveExtractFiles;
            Directory.CreateDirectory(userDirectory);
            appConfigStorageUseCase.SaveUserDirectoryExtractFile(userDirectory);

            long timestampFiles = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var savedFiles = new List<string>();
            foreach (string fileName in filesReceived)
            {
                string serial = await Task.Run(() => GetEquipmentSerial(Path.Combine(downloadDirectory, fileName)));
                // A file with no serial is not uploaded; ScanPendingFilesAsync moves it to the
                // user's folder.
                if (string.IsNullOrEmpty(serial))
                {
                    savedFiles.Add(Path.Combine(userDirectory, fileName));
                    continue;
                }

                string savedFile = uploadLogUseCase.ExecuteAsync(fileName, serial, userDirectory, timestampFiles);
                // The renamed file is compressed and moved by another thread; it must be gone from
                // the upload folder before the scan below moves what is left there.
                string renamedFile = Path.Combine(downloadDirectory, Path.GetFileName(savedFile));
                for (int i = 0; i < 100 && File.Exists(renamedFile); i++)
                    await Task.Delay(100);
                savedFiles.Add(savedFile);
            }
            await uploadLogUseCase.ScanPendingFilesAsync();

            if (await appConfigStorageUseCase.SaveHistoryFilesAsync(savedFiles))
                OnShowHistoryFiles?.Invoke(this, EventArgs.Empty);
            return savedFiles;
        }

        private static string GetEquipmentSerial(string filePath)
        {
            try
            {
                var logs = Program.GetTypeService<IDEADecoderLogsUseCase>().ExecuteAsync(filePath);
                var equipmentLog = logs?.FirstOrDefault(l => l.Type == EnumLogType.E_LOG_TYPE_EQUIPMENT_INFO);
                return (equipmentLog?.ExtraInformation as DEAEquipmentExtraInfo)?.EquipmentSerial;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void UpdateProgress(IYModemBatchEventArgs e)
        {
            ProgressBarExtract.Value = (int)e.ProgressFile;
            if (!string.IsNullOrEmpty(e.FileName))
                LblFileName.Text = e.FileName;
        }

        private void ShowError(Exception exception)
        {
            using (ModalErrorConfigSettings modalError = new ModalErrorConfigSettings())
            {
                // Only the program's own messages are shown as they are.
                modalError.Description = exception is AppException ? exception.Message : MESSAGE_ERROR_EXTRACT;
                using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(FindForm(), modalError))
                {
                    try { fadeForm.ShowDialog(); }
                    finally { modalError.Close(); fadeForm.Close(); }
                }
            }
        }

        #endregion

        #region Events

        private async void BtnExtractFiles_Click(object sender, EventArgs e)
        {
            string portName = ListSerialPort.SerialPortName;
            if (portName == null || TaskExtractFiles?.IsCompleted == false)
                return;

            ExtractAborted = false;
            ProgressBarExtract.Value = 0;
            LblFileName.Text = string.Empty;
            ShowStep(FLPProgress);
            AppCacheStorage.ExtractFilesStarted = true;
            try
            {
                TaskExtractFiles = ExtractFilesAsync(portName);
                await TaskExtractFiles;
                ShowStep(ChoiceControl);
            }
            catch (Exception exception)
            {
                ShowStep(FLPExtractFiles);
                // A download stopped by the user or by closing shows no error.
                if (!ExtractAborted)
                    ShowError(exception);
            }
            finally
            {
                AppCacheStorage.ExtractFilesStarted = false;
            }
        }

        private void BtnCancelExtract_Click(object sender, EventArgs e)
        {
            ExtractAborted = true;
            DEABoardManagerUseCase.AbortDownloadRegisters();
        }

        private void ListSerialPort_SelectedIndexChanged(object sender, EventArgs e)
            => BtnExtractFiles.Enabled = ListSerialPort.SelectedIndex >= 0;

        private void ListSerialPort_OnStatusSerialPortChanged(object sender, StatusSerialPortEventArgs e)
        {
            switch (e.Status)
            {
                case EnumStatusSerialPort.E_SERIAL_PORT_DETECTED:
                case EnumStatusSerialPort.E_SERIAL_PORT_NEW_DETECTED:
                    LblSerialPortStatus.Text = $"Porta serial {e.Name} detectada.";
                    break;
                case EnumStatusSerialPort.E_SERIAL_PORT_UNPLUGGED_IN:
                    LblSerialPortStatus.Text = $"Porta serial {e.Name} desconectada.";
                    break;
                case EnumStatusSerialPort.E_SERIAL_PORT_CONNECTION_SHUTDOWN:
                    LblSerialPortStatus.Text = $"A conexão com a porta serial {e.Name} foi interrompida.";
                    break;
                default:
                    LblSerialPortStatus.Text = "Nenhuma porta serial encontrada.";
                    break;
            }
        }

        private void UsbDataTransferControl_VisibleChanged(object sender, EventArgs e)
        {
            // Leaving the page closes it: a download still running is stopped.
            if (!Visible && TaskExtractFiles?.IsCompleted == false)
                _ = ForceCloseConnectionAsync();
        }

        private void ChoiceControl_OnOpenFilesClick(object sender, EventArgs e)
        {
            ShowStep(FLPExtractFiles);
            // The receiver empties the list it is given, so it gets a copy.
            OnRequiredProcessFiles?.Invoke(this, new List<string>(ExtractedFiles));
        }

        private void ChoiceControl_OnGoBackToDataTransferClick(object sender, EventArgs e)
            => ShowStep(FLPExtractFiles);

        private void ChoiceControl_OnGoBackToHomePageClick(object sender, EventArgs e)
        {
            ShowStep(FLPExtractFiles);
            OnCloseUsbDataTransfer?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
