/*
 * Keeps the page in one of two states, tracked by IsConnected. Until a connect and a password
 * handshake succeed, only the port picker shows, and a timer keeps it in step with the available
 * ports while the page is visible. After that, the settings tabs show. Both save buttons hand
 * their device calls to SaveSettingsAsync, which shows a short confirmation on success and an
 * error modal otherwise. Hiding the page stops the polling and runs ResetAllProperties, which
 * closes the connection and clears every tab.
 */
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.DEABoardManagerUseCase;
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using Phoenix.Core.Domain.Validation;
using Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents;
using Phoenix.UI.Components.Shared.Modals;
using Phoenix.UI.Views.Components.Modals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Settings
{
    /// <summary>
    /// The device settings page: connects to the device on the chosen serial port (TabOne), then
    /// sets its language and date/time (TabTwo), its peripherals and its treatment protocol per
    /// patient type (TabThree).
    /// </summary>
    public partial class MainSettingsControl : UserControl
    {
        #region Events

        /// <summary>
        /// The page does nothing else on close; its reset happens only when it becomes invisible.
        /// </summary>
        public event EventHandler CloseSettings;

        #endregion

        #region Properties

        /// <summary>
        /// Shown when a save call returns false, and in place of the message of any exception that
        /// is not an AppException.
        /// </summary>
        private const string MESSAGE_ERROR_SETTINGS = "Não foi possível configurar o equipamento.";
        /// <summary>
        /// True from a successful OpenConnection until the connection is closed, so
        /// ResetAllProperties closes only a connection this page opened.
        /// </summary>
        private bool IsConnected;
        /// <summary>
        /// Holds each panel whose last OnValidFields report was invalid, at most once; Save on Tab
        /// Three is enabled only while this list is empty.
        /// </summary>
        private readonly List<PanelConfigPatientProtocols> PanelsWithInvalidFields = new List<PanelConfigPatientProtocols>();

        /// <summary>
        /// Resolved on each use: the board manager is one per service provider.
        /// </summary>
        private IDEABoardManagerUseCase DEABoardManagerUseCase => Program.GetTypeService<IDEABoardManagerUseCase>();

        #endregion

        #region Constructors

        public MainSettingsControl()
        {
            InitializeComponent();
            // IsConnected is still false here, so this only clears the tabs and leaves the port
            // picker showing.
            ResetAllProperties();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns every setting on the page to its initial state, as when the page is closed, and
        /// closes the connection it opened.
        /// </summary>
        public void ResetAllProperties()
        {
            if (IsConnected)
                DEABoardManagerUseCase.CloseConnection();
            IsConnected = false;

            TabTwoControl.ResetProperties();
            CardPeripherals.ResetProperties();
            PanelNewBorn.ResetProperties();
            PanelChild.ResetProperties();
            PanelAdult.ResetProperties();
            ShowSettingsTabs(false);
        }

        private void ShowSettingsTabs(bool connected)
        {
            TabOneControl.Visible = !connected;
            TabTwoControl.Visible = connected;
            TLPTabThree.Visible = connected;
        }

        /// <summary>
        /// Removes names no longer reported, adds new ones, and selects the first entry when
        /// nothing is selected. Example: a combo holding COM1 and COM3, with COM3 and COM4
        /// available, ends up holding COM3 and COM4.
        /// </summary>
        private void SearchSerialPorts()
        {
            List<string> portNames = DEABoardManagerUseCase.GetPortNamesAvailableToConnect();
            // ToList runs the Except in full before any item is removed.
            TabOneControl.GetAllValuesComboBox().Except(portNames).ToList().ForEach(TabOneControl.RemoveItemFromComboBox);

            var newPortNames = portNames.Where(p => !TabOneControl.ContainsComboBox(p)).ToList();
            if (newPortNames.Count > 0)
            {
                TabOneControl.SortedComboBox(true);
                TabOneControl.AddRangeToComboBox(newPortNames);
            }
            // Selects only when nothing is selected, so the user's choice survives each timer
            // tick.
            if (TabOneControl.GetPortNameSelected() == null && TabOneControl.SerialPortsCounts() > 0)
                TabOneControl.SelectIndexToComboBox(0);
        }

        /// <summary>
        /// A false result is raised as an AppException with the generic message, so it reaches the
        /// same catch as a thrown error. Every failure ends in ShowError, with no confirmation.
        /// </summary>
        private async Task SaveSettingsAsync(Func<Task<bool>> saveSettings)
        {
            try
            {
                if (!await saveSettings())
                    throw new AppException(MESSAGE_ERROR_SETTINGS);

                using (SettingsSavedComponent settingsSaved = new SettingsSavedComponent())
                using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(FindForm(), settingsSaved))
                {
                    try
                    {
                        // The finally closes both forms even if the wait throws; that exception
                        // then goes on to ShowError.
                        fadeForm.Show();
                        await settingsSaved.WaitSecondsAsync(2000);
                    }
                    finally { settingsSaved.Close(); fadeForm.Close(); }
                }
            }
            catch (Exception exception)
            {
                ShowError(exception);
            }
        }

        private void ShowError(Exception exception)
        {
            using (ModalErrorConfigSettings modalError = new ModalErrorConfigSettings())
            {
                // Only the program's own messages are shown as they are.
                modalError.Description = exception is AppException ? exception.Message : MESSAGE_ERROR_SETTINGS;
                using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(FindForm(), modalError))
                {
                    try { fadeForm.ShowDialog(); }
                    finally { modalError.Close(); fadeForm.Close(); }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Sets the port, opens it, then handshakes with the password from IAppStorageService. A
        /// failure at any step closes the connection and shows the error; the tabs show only after
        /// every step succeeds.
        /// </summary>
        private async void TabOneControl_OnConnect(object sender, EventArgs e)
        {
            string portName = TabOneControl.GetPortNameSelected();
            if (portName == null)
                return;

            TabOneControl.EnableButton(false);
            try
            {
                DEABoardManagerUseCase.SetPortName(portName);
                if (!DEABoardManagerUseCase.OpenConnection())
                    throw new AppException($"Não foi possível conectar-se na porta serial {portName}");
                // Set before the handshake is awaited, so hiding the page during the wait lets
                // ResetAllProperties close this connection.
                IsConnected = true;
                if (!await DEABoardManagerUseCase.SetHandshakeAsync(Program.GetTypeService<IAppStorageService>().GetDEAPasswordAccess()))
                    throw new AppException("Acesso negado.");
                ShowSettingsTabs(true);
            }
            catch (Exception exception)
            {
                DEABoardManagerUseCase.CloseConnection();
                IsConnected = false;
                ShowError(exception);
            }
            finally
            {
                // Re-enabled only if a port is still selected, which a timer tick during the await
                // may have changed.
                TabOneControl.EnableButton(TabOneControl.GetPortNameSelected() != null);
            }
        }

        /// <summary>
        /// Only the parts marked as set are sent. Because &amp;= evaluates each await, the date and
        /// time are still sent after a failed language call, and the result is then false. With
        /// neither part set, nothing is sent and the confirmation still shows.
        /// </summary>
        private async void TabTwoControl_OnClickSave(object sender, EventArgs e)
        {
            await SaveSettingsAsync(async () =>
            {
                bool saved = true;
                if (TabTwoControl.LangagueSet)
                    saved &= await DEABoardManagerUseCase.SetEquipmentLanguageAsync(TabTwoControl.GetLanguageFromComboBox());
                if (TabTwoControl.DateTimeSet)
                    saved &= await DEABoardManagerUseCase.SetDateTimeAsync(TabTwoControl.GetDateTimeFromTextBox());
                return saved;
            });
        }

        private async void BtnSaveTabThree_Click(object sender, EventArgs e)
        {
            // && stops at a failed peripherals call, so the protocol is then not sent.
            await SaveSettingsAsync(async () =>
                await DEABoardManagerUseCase.SetConfigPeripheralsAsync(CardPeripherals.PheripheralsConfig)
                && await DEABoardManagerUseCase.SetTreatmentProtocolPatientsAsync(new PatientsLevelsShock(
                    PanelNewBorn.ShocksValues.ShocksConfiguration,
                    PanelChild.ShocksValues.ShocksConfiguration,
                    PanelAdult.ShocksValues.ShocksConfiguration)));
        }

        /// <summary>
        /// Removing before the conditional Add keeps one entry per panel. Example: newborn and
        /// child invalid gives a count of 2; newborn then turning valid leaves 1, so Save stays
        /// disabled.
        /// </summary>
        private void PanelPatientProtocols_OnValidFields(object sender, bool valid)
        {
            var panel = (PanelConfigPatientProtocols)sender;
            PanelsWithInvalidFields.Remove(panel);
            if (!valid)
                PanelsWithInvalidFields.Add(panel);
            BtnSaveTabThree.Enabled = PanelsWithInvalidFields.Count == 0;
        }

        private void BtnCloseSettings_Click(object sender, EventArgs e)
            => CloseSettings?.Invoke(this, EventArgs.Empty);

        private void TimerSearchSerialPorts_Tick(object sender, EventArgs e)
            => SearchSerialPorts();

        private void MainSettingsControl_VisibleChanged(object sender, EventArgs e)
        {
            // The ports are looked for while the page shows; leaving the page closes it.
            TimerSearchSerialPorts.Enabled = Visible;
            if (!Visible)
                ResetAllProperties();
        }

        #endregion
    }
}
