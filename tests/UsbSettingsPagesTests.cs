using Guna.UI2.WinForms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Infrastructure.IoC.DependencyInjection;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetConfigDataRUseCase;
using Phoenix.Application.Interfaces.UseCases.App;
using Phoenix.Core.Domain.Entities.AppConfig;
using Phoenix.UI;
using Phoenix.UI.Components.Shared.Header;
using Phoenix.UI.Components.Shared.Modals;
using Phoenix.UI.ViewModels.DEA.Events;
using Phoenix.UI.Views.Components.Modals;
using ApiServer = PhoenixApi.ApiServer;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogId;
using static Phoenix.Tests.DesktopTests;

namespace Phoenix.Tests
{
    /// <summary>
    /// The USB transfer and settings pages of the window, driven through their own buttons against
    /// the device stand-in. The program's stored access password is redacted, so the pages get the
    /// stand-in's from this test's own provider, put in place of the program's for each test.
    /// </summary>
    [Collection("Desktop window")]
    public sealed class UsbSettingsPagesTests : IDisposable
    {
        private const string SERIAL = "USBTEST01";
        private const int API_PORT = 5181; // tests/App.config
        /// <summary>
        /// Read and written with a null target because the property is static and non-public; both
        /// the swap and the restore go through it.
        /// </summary>
        private static readonly PropertyInfo ProgramServices = typeof(Program).GetProperty("ServiceProvider", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly byte[] Log = new[]
        {
            LogsBusinessLogics.BuildLogById(E_LOG_ID_FILE_NAME, Encoding.ASCII.GetBytes("231114GH"), 1700000000000),
            LogsBusinessLogics.BuildLogById(E_LOG_ID_EQUIPMENT_SERIAL, Encoding.ASCII.GetBytes(SERIAL + "\01"), 1700000000001),
            LogsBusinessLogics.BuildLogById(E_LOG_ID_SYSTEM_ON, new byte[0], 1700000001000),
            LogsBusinessLogics.BuildLogById(E_LOG_ID_SYSTEM_OFF, new byte[0], 1700000061000),
        }.SelectMany(r => r).ToArray();

        /// <summary>
        /// Both passwords come from one public field, so a test can change the password the next
        /// connection uses without rebuilding the provider.
        /// </summary>
        private sealed class DevicePassword : IAppStorageService
        {
            public string Password = DeaStandIn.Password;
            public string GetDEAPasswordAccess() => Password;
            public string GetSupportPasswordAccess() => Password;
        }

        private readonly DesktopFixture app;
        private readonly DeaStandIn Dea = new DeaStandIn(logs => File.WriteAllBytes(Path.Combine(logs, "231114GH.log"), Log));
        private readonly DevicePassword Password = new DevicePassword();
        private readonly ServiceProvider Provider;
        /// <summary>
        /// As a field initializer this runs before the constructor body swaps in the test provider,
        /// so it holds the program's own provider for restoring.
        /// </summary>
        private readonly object ProgramProvider = ProgramServices.GetValue(null);
        private readonly Control UsbPage, SettingsPage;

        public UsbSettingsPagesTests(DesktopFixture fixture)
        {
            app = fixture;
            // The password provider is registered after the infrastructure services, so it is the
            // one resolved for IAppStorageService.
            Provider = new ServiceCollection().AddInfrastructure().AddSingleton<IAppStorageService>(Password).BuildServiceProvider();
            ProgramServices.SetValue(null, Provider);
            // Both pages are looked up once here and reused by every step of the test.
            UsbPage = Get<Control>(app.Page, "UsbDataTransferControl");
            SettingsPage = Get<Control>(app.Page, "SettingsControl");
        }

        public void Dispose()
        {
            // Leaving the pages closes their connection.
            ClickHeader(EHeaderTabType.E_BASIC_TAB_HOME);
            // The program's provider is restored only after the pages have been left, so their
            // closing runs with the test provider still set.
            ProgramServices.SetValue(null, ProgramProvider);
            Provider.Dispose();
            Dea.Dispose();
            // This serial's uploader folder exists only if the download test made it, hence the
            // check.
            string uploadFolder = Path.Combine(ApplicationConfig.StandardDirectoryPhoenixUpload, ApplicationConfig.PasteToStorageLogsToUpload, SERIAL);
            if (Directory.Exists(uploadFolder))
                Directory.Delete(uploadFolder, true);
        }

        #region helpers

        private T OnUi<T>(Func<T> func) => app.OnUi(func);

        /// <summary>
        /// Wraps the action in a function returning 0 so the same fixture call runs it.
        /// </summary>
        private void OnUi(Action action) => app.OnUi(() => { action(); return 0; });

        /// <summary>
        /// Clicks without waiting for the handler, which may hold a modal form open.
        /// </summary>
        private void Press(Control control) => app.Page.BeginInvoke(new Action(() => Click(control)));

        /// <summary>
        /// Finds the header's mapping for the tab and clicks its tab control on the UI thread.
        /// </summary>
        private void ClickHeader(EHeaderTabType tab) => OnUi(() => Click(Get<HeaderControl>(app.Page, "ControlHeader").GetTabHeaderMaperBy(tab).TabControl));

        /// <summary>
        /// Waits for the port list to show the stand-in and picks it.
        /// </summary>
        private void PickPort(ComboBox ports)
        {
            WaitUntil(() => OnUi(() => ports.Items.Contains(Dea.PortName)));
            OnUi(() => ports.SelectedItem = Dea.PortName);
        }

        private void Connect()
        {
            ClickHeader(EHeaderTabType.E_BASIC_TAB_SETTINGS);
            var tabOne = Get<Control>(SettingsPage, "TabOneControl");
            PickPort(Get<ComboBox>(tabOne, "ComboBoxSerialPort"));
            // Pressed rather than clicked, since connecting may hold a modal form open.
            Press(Get<Control>(tabOne, "BtnConnect"));
        }

        /// <summary>
        /// The message of the error component once it shows; then closes it.
        /// </summary>
        private static string ErrorShown()
        {
            WaitUntil(() => System.Windows.Forms.Application.OpenForms.OfType<ModalErrorConfigSettings>().Any());
            var modal = System.Windows.Forms.Application.OpenForms.OfType<ModalErrorConfigSettings>().First();
            // The description is read and the close button clicked on the modal's own thread in
            // one call, so the text is taken before the form goes away.
            return (string)modal.Invoke(new Func<string>(() =>
            {
                string description = modal.Description;
                Click(Get<Control>(modal, "BtnCloseWindow"));
                return description;
            }));
        }

        #endregion

        [Fact]
        public void The_usb_page_lists_the_device_downloads_its_files_keeps_them_hands_them_to_upload_and_opens_them()
        {
            // Sets the user's extract folder to the fixture's folder, where the saved log is
            // checked later.
            OnUi(() => Program.GetTypeService<IAppConfigStorageUseCase>().SaveUserDirectoryExtractFile(app.Folder));
            // The program holds an API token from the stand-in, which the uploader it starts reaches too.
            string api = Directory.CreateDirectory(Path.Combine(app.Folder, "api")).FullName;
            File.WriteAllText(Path.Combine(api, "equipments.json"), "{\"" + SERIAL + "\": {\"id\": \"9\"}}");
            UploaderTests.PointAt(Path.Combine(AppContext.BaseDirectory, "uploader", "Uploader.exe.config"), API_PORT);
            using (var server = new ApiServer(API_PORT, Path.Combine(api, "equipments.json"), Path.Combine(api, "uploads")))
            {
                server.Start();
                // The config request must succeed before extraction starts, or the test stops
                // here.
                Assert.True(Provider.GetRequiredService<IGetConfigDataRUseCase>().ExecuteAsync().Result.Item1);
                ClickHeader(EHeaderTabType.E_BASIC_TAB_USB_TRANSFER);
                PickPort(Get<ComboBox>(Get<Control>(UsbPage, "ListSerialPort"), "ComboBoxPortSerial"));

                Press(Get<Control>(UsbPage, "BtnExtractFiles"));
                // Extraction and upload can take long, so this wait and the ones after it use a
                // limit of 60.
                WaitUntil(() => OnUi(() => Get<Control>(UsbPage, "ChoiceControl").Visible), 60);

                // A compressed copy goes to the uploader's folder for that serial; the uploader zips
                // it, uploads it to the stand-in and moves it to sent.
                string sent = Path.Combine(ApplicationConfig.StandardDirectoryPhoenixUpload, ApplicationConfig.PasteToStorageLogsToUpload, SERIAL, "sent");
                // Exactly one file must reach sent; the zip's single entry is named from the log's
                // file name, the serial and a number.
                WaitUntil(() => Directory.Exists(sent) && Directory.GetFiles(sent).Length == 1, 60);
                string zip = Directory.GetFiles(sent)[0];
                Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(Path.Combine(api, "uploads", SERIAL, Path.GetFileName(zip))));
                using (var entries = new ZipFile(zip))
                    Assert.Matches($"^231114GH-{SERIAL}-\\d+\\.bz2$", Assert.Single(entries.Cast<ZipEntry>()).Name);
            }
            var choice = Get<Control>(UsbPage, "ChoiceControl");

            // Kept in the user's folder under the equipment serial, and in the history.
            string saved = Path.Combine(app.Folder, $"231114GH-{SERIAL}.log");
            // The saved file is named from the log's name and the serial, and its bytes are the
            // device log unchanged.
            Assert.Equal(Log, File.ReadAllBytes(saved));
            Assert.Contains(saved, Program.GetTypeService<IAppConfigStorageUseCase>().GetListHistoryFilesAsync().Result);

            Press(Get<Control>(choice, "BtnOpenFiles"));
            // Opening runs apart from the UI call, so the test waits until exactly one main
            // control holds the saved file.
            WaitUntil(() => DEAEventsProcessment.MVDataEvents?.MainControls?.Count == 1
                && DEAEventsProcessment.MVDataEvents.MainControls[0].GetFileName() == $"231114GH-{SERIAL}.log", 60);
            // The loading form closes, and the window moves to the opened files, after that.
            WaitUntil(() => !System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "LoadingFilesComponent"), 60);
        }

        [Fact]
        public void The_settings_pages_connect_and_each_save_changes_the_device()
        {
            Connect();
            Assert.Equal("handshake accepted", Dea.Expect("handshake"));
            var tabTwo = Get<Control>(SettingsPage, "TabTwoControl");
            // The second settings tab is waited for before its controls are set.
            WaitUntil(() => OnUi(() => tabTwo.Visible));

            OnUi(() =>
            {
                Get<ComboBox>(tabTwo, "ComboBoxLanguage").SelectedIndex = 2;
                var dateTime = Get<Guna2DateTimePicker>(tabTwo, "TextBoxDateTime");
                dateTime.Value = new DateTime(2024, 5, 6, 7, 8, 9);
                dateTime.Checked = true;
            });
            Press(Get<Control>(tabTwo, "BtnSaveOne"));
            Assert.Equal("language 2", Dea.Expect("language"));
            Assert.Equal("datetime 2024-05-06 07:08:09", Dea.Expect("datetime"));
            // The saved notice is waited for to appear and then to close, so the next save is not
            // pressed while it is open.
            WaitUntil(() => System.Windows.Forms.Application.OpenForms.OfType<SettingsSavedComponent>().Any());
            WaitUntil(() => !System.Windows.Forms.Application.OpenForms.OfType<SettingsSavedComponent>().Any());

            // Peripherals, and the adult protocol (typed energies above 360 J are cut to 360).
            var card = Get<Control>(SettingsPage, "CardPeripherals");
            var adult = Get<Control>(SettingsPage, "PanelAdult");
            var save = Get<Control>(SettingsPage, "BtnSaveTabThree");
            OnUi(() =>
            {
                Get<Guna2ToggleSwitch>(card, "ToggleSwitchEDHInstalled").Checked = true;
                Get<Guna2ToggleSwitch>(card, "ToggleSwitchSPO2Installed").Checked = true;
                Get<CheckBox>(adult, "CheckBoxNewBorn").Checked = true;
            });
            // With the newborn box checked and no energies typed, save stays disabled; unchecking
            // enables it, and checking again disables it until the three energies are typed.
            Assert.False(OnUi(() => save.Enabled));
            OnUi(() => Get<CheckBox>(adult, "CheckBoxNewBorn").Checked = false);
            Assert.True(OnUi(() => save.Enabled));
            OnUi(() => Get<CheckBox>(adult, "CheckBoxNewBorn").Checked = true);
            Assert.False(OnUi(() => save.Enabled));
            OnUi(() =>
            {
                Get<Control>(adult, "TextFirstShock").Text = "150";
                Get<Control>(adult, "TextSecondShock").Text = "200";
                Get<Control>(adult, "TextThirdShock").Text = "400";
            });
            Assert.True(OnUi(() => save.Enabled));
            Press(save);
            // Only the two peripherals switched on are reported as 1.
            Assert.Equal("peripherals EDH=1 EDL=0 SPO2=1 ECG=0 FBR=0", Dea.Expect("peripherals"));
            Assert.Equal("protocol 50,50,50 50,50,50 150,200,360 configure 0,0,1", Dea.Expect("protocol"));
        }

        [Fact]
        public void A_refused_or_silent_device_or_the_redacted_password_shows_the_error_component()
        {
            // The program's own stored password is redacted: nothing reaches the device.
            ProgramServices.SetValue(null, ProgramProvider);
            // Connecting with the program's own provider shows the error that the equipment could
            // not be configured.
            Connect();
            Assert.Equal("Não foi possível configurar o equipamento.", ErrorShown());
            // The test provider is put back before the next step; Dispose restores the program's
            // at the end.
            ProgramServices.SetValue(null, Provider);

            Password.Password = "9999";
            ClickHeader(EHeaderTabType.E_BASIC_TAB_USB_TRANSFER);
            PickPort(Get<ComboBox>(Get<Control>(UsbPage, "ListSerialPort"), "ComboBoxPortSerial"));
            Press(Get<Control>(UsbPage, "BtnExtractFiles"));
            Assert.Equal("Acesso negado.", ErrorShown());
            Assert.Equal("handshake refused", Dea.Expect("handshake"));
            Assert.True(OnUi(() => Get<Control>(UsbPage, "FLPExtractFiles").Visible));

            Password.Password = DeaStandIn.Password;
            Connect();
            Dea.Expect("handshake accepted");
            Dea.Device.Kill();
            Dea.Device.WaitForExit();
            var tabTwo = Get<Control>(SettingsPage, "TabTwoControl");
            OnUi(() =>
            {
                Get<ComboBox>(tabTwo, "ComboBoxLanguage").SelectedIndex = 1;
            });
            Press(Get<Control>(tabTwo, "BtnSaveOne"));
            Assert.Contains("Não houve resposta do equipamento", ErrorShown());
        }
    }
}
