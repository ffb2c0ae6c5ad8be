using Phoenix.Application.Infrastructure.IoC.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs;
using Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs.EnumStatus;
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.DEABoardManagerUseCase;
using Phoenix.Core.Domain.Entities.AppConfig;
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using Phoenix.Core.Domain.Validation;
using Xunit;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;

namespace Phoenix.Tests
{
    /// <summary>
    /// The device stand-in (stubs/DeaDevice) on a socat pty pair whose /dev/ttyUSB* end is the
    /// program's port, serving the log files a test writes in Logs.
    /// </summary>
    public sealed class DeaStandIn : IDisposable
    {
        public const string Password = "1234";
        /// <summary>
        /// CodeBase is a URI, and LocalPath turns it into a file path; both helper processes run
        /// from this directory and load the preload library from it.
        /// </summary>
        private static readonly string OutputDirectory = Path.GetDirectoryName(new Uri(typeof(DeaStandIn).Assembly.CodeBase).LocalPath);
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dea-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Range(40, 60) yields 40 through 99, so this takes the first /dev/ttyUSB40..99 name not
        /// already present, and the link never replaces an existing device file; First throws if
        /// all 60 exist.
        /// </summary>
        public readonly string PortName = Enumerable.Range(40, 60).Select(n => $"/dev/ttyUSB{n}").Except(Directory.GetFiles("/dev", "ttyUSB*")).First();
        public string Logs => Path.Combine(Folder, "logs");
        /// <summary>
        /// Filled on the process output event thread and drained by Expect on the test thread.
        /// </summary>
        private readonly BlockingCollection<string> DeviceLines = new BlockingCollection<string>();
        private readonly Process Socat;
        public readonly Process Device;

        public DeaStandIn(Action<string> writeLogs)
        {
            Directory.CreateDirectory(Logs);
            writeLogs(Logs);
            Socat = Start("socat", $"pty,raw,echo=0,link={PortName} pty,raw,echo=0,link={Folder}/dea");
            // Polls up to 50 times at 100 ms, about 5 s, for both socat links; if they never
            // appear the loop just ends, and the failure shows up in the device start or the
            // listening wait.
            for (int i = 0; i < 50 && !(File.Exists(PortName) && File.Exists($"{Folder}/dea")); i++)
                Thread.Sleep(100);
            // These five statistics values are the ones the settings test reads back from the
            // device.
            Device = Start("mono", $"DeaDevice.exe --port {Folder}/dea --password {Password} --logs {Logs} --statistics 7,9,1500,300,3600");
            // The handler is attached before BeginOutputReadLine so no early line is lost; a null
            // Data marks end of stream and is skipped.
            Device.OutputDataReceived += (_, e) => { if (e.Data != null) DeviceLines.Add(e.Data); };
            Device.BeginOutputReadLine();
            // A constructor that throws leaves no object for the caller to dispose, so the
            // processes and folder are cleaned up here before rethrowing.
            try
            {
                Expect("listening");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public string Expect(string prefix)
        {
            // Waits up to 10 s for each line and drops lines without the prefix, so later calls
            // see only lines after the match; with "reset" then "statistics 7" queued,
            // Expect("statistics") discards "reset".
            while (DeviceLines.TryTake(out string line, 10000))
                if (line.StartsWith(prefix))
                    return line;
            throw new TimeoutException($"The device stand-in printed no '{prefix}' line.");
        }

        private static Process Start(string fileName, string arguments)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = OutputDirectory };
            startInfo.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(OutputDirectory, "libptyioctl.so");
            return Process.Start(startInfo);
        }

        public void Dispose()
        {
            // The device goes first and socat second; either can be null when the constructor
            // failed before starting it.
            foreach (var process in new[] { Device, Socat })
            {
                if (process == null)
                    continue;
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit();
            }
            // socat leaves its links when killed.
            File.Delete(PortName);
            // The recursive delete also removes the logs and any files a test downloaded into the
            // folder.
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The device jobs through IDEABoardManagerUseCase, against the device stand-in.
    /// </summary>
    public sealed class DeviceTests : IDisposable
    {
        private const string Password = DeaStandIn.Password;
        private readonly DeaStandIn Dea = new DeaStandIn(logs =>
        {
            File.WriteAllBytes(Path.Combine(logs, "240101.log"), Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray());
            File.WriteAllBytes(Path.Combine(logs, "240102.log"), Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
        });
        private string Folder => Dea.Folder;
        private string PortName => Dea.PortName;
        private Process Device => Dea.Device;
        private readonly ServiceProvider Provider;
        private readonly IDEABoardManagerUseCase Manager;

        public DeviceTests()
        {
            try
            {
                Provider = Services().BuildServiceProvider();
                // UploadLogUseCase hides this folder with an ACL call that Mono does not support when it creates it.
                Directory.CreateDirectory(ApplicationConfig.StandardDirectoryPhoenixUpload);
                Manager = Provider.GetRequiredService<IDEABoardManagerUseCase>();
                Manager.SetPortName(PortName);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        // The device chain as the program joins it.
        private static IServiceCollection Services() => new ServiceCollection().AddInfrastructure();

        [Fact]
        public async Task Connects_and_the_device_accepts_only_its_password()
        {
            Assert.Contains(PortName, Manager.GetPortNamesAvailableToConnect());
            Assert.True(Manager.OpenConnection());

            // A wrong password surfaces as an AppException with the device's refusal text, and the
            // device logs the refusal.
            var refused = await Assert.ThrowsAsync<AppException>(() => Manager.SetHandshakeAsync("9999"));
            Assert.Equal("Acesso negado.", refused.Message);
            Assert.Equal("handshake refused", Expect("handshake"));

            Assert.True(await Manager.SetHandshakeAsync(Password));
            Assert.Equal("handshake accepted", Expect("handshake"));
        }

        [Fact]
        public async Task Downloads_the_device_files_with_their_progress()
        {
            var events = new List<IYModemBatchEventArgs>();
            string target = Path.Combine(Folder, "received");
            Directory.CreateDirectory(target);
            Assert.True(Manager.OpenConnection());
            Assert.True(await Manager.SetHandshakeAsync(Password));

            Assert.True(await Manager.DownloadRegistersAsync(target, (_, e) => events.Add(e)));

            foreach (string name in new[] { "240101.log", "240102.log" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(Folder, "logs", name)), File.ReadAllBytes(Path.Combine(target, name)));
            // The progress steps match 1024-byte blocks of the 2500-byte file: 1024/2500 = 40.96
            // %, 2048/2500 = 81.92 %, then the remainder gives 100.
            Assert.Equal(new[] { 40.96, 81.92, 100 }, events.Where(e => e.FileName == "240101.log" && e.EYModemStatus == EnumYModemStatus.E_STATUS_EXTRACTING_FILE).Select(e => e.ProgressFile));
            Assert.Equal(new[] { "240101.log", "240102.log" }, events.Where(e => e.EYModemStatus == EnumYModemStatus.E_STATUS_END_OF_FILE).Select(e => e.FileName));
            Assert.Equal(EnumYModemStatus.E_STATUS_END_OF_TRANSMISSION, events.Last().EYModemStatus);
        }

        [Fact]
        public async Task Each_setting_changes_the_device_and_statistics_are_read_back()
        {
            Assert.True(Manager.OpenConnection());
            Assert.True(await Manager.SetHandshakeAsync(Password));
            // Reset shares 'K' with statistics: the device's answer stays unread and must not be
            // taken for the next command's reply.
            Assert.True(await Manager.ResetAsync());
            Expect("statistics");
            await Task.Delay(100);

            Assert.True(await Manager.SetEquipmentLanguageAsync(EnumLanguage.E_LANGUAGE_SPANISH));
            Assert.Equal("language 2", Expect("language"));
            Assert.True(await Manager.SetDateTimeAsync(new DateTime(2024, 5, 6, 7, 8, 9)));
            Assert.Equal("datetime 2024-05-06 07:08:09", Expect("datetime"));
            Assert.True(await Manager.SetConfigPeripheralsAsync(new SConfigPeripherals(true, false, true, true, false)));
            Assert.Equal("peripherals EDH=1 EDL=0 SPO2=1 ECG=1 FBR=0", Expect("peripherals"));
            Assert.True(await Manager.SetTreatmentProtocolPatientsAsync(new PatientsLevelsShock(
                new LevelsShock(50, 70, 85, true), new LevelsShock(60, 80, 90, false), new LevelsShock(150, 200, 360, true))));
            Assert.Equal("protocol 50,70,85 60,80,90 150,200,360 configure 1,0,1", Expect("protocol"));
            Assert.True(await Manager.SetMaintenanceModeAsync(true));
            Assert.Equal("maintenance on", Expect("maintenance"));
            Assert.True(await Manager.SetPasswordAsync("5678"));
            Assert.Equal("password 5678", Expect("password"));
            // After the change only the new password opens the session.
            Assert.True(await Manager.SetHandshakeAsync("5678"));

            Assert.True(await Manager.SetFactoryModeResetAsync());
            Expect("factory reset");
            Assert.True(await Manager.SetHandshakeAsync(Password));

            var statistics = await Manager.GetStatisticsAsync();
            Assert.Equal((7, 9u, 1500u, 300u, 3600u), (statistics.TotalShocks, statistics.TotalCharges,
                statistics.TotalEnergyDelivered, statistics.TotalEnergyInternallyDischarged, statistics.TotalUsageTime));
        }

        [Fact]
        public async Task A_refusing_or_silent_device_and_a_missing_port_are_reported()
        {
            Assert.True(Manager.OpenConnection());
            // No handshake was made, so the device refuses the setting.
            var refused = await Assert.ThrowsAsync<AppException>(() => Manager.SetMaintenanceModeAsync(true));
            Assert.StartsWith("Não foi possível configurar o modo de manutenção.", refused.Message);

            // Killing only the device keeps socat up: the port still opens, but nothing answers.
            Device.Kill();
            Device.WaitForExit();
            var silent = await Assert.ThrowsAsync<AppException>(() => Manager.GetStatisticsAsync());
            Assert.Contains("Não houve resposta do equipamento", silent.Message);

            // A name that does not exist is absent from the port list, and opening it throws with
            // the name in the message.
            Manager.SetPortName(PortName + "-missing");
            Assert.DoesNotContain(PortName + "-missing", Manager.GetPortNamesAvailableToConnect());
            var missing = Assert.Throws<AppException>(() => Manager.OpenConnection());
            Assert.Equal($"Não foi possível conectar-se na porta serial {PortName}-missing", missing.Message);
        }

        private string Expect(string prefix) => Dea.Expect(prefix);

        public void Dispose()
        {
            Provider?.Dispose();
            Dea.Dispose();
        }
    }
}
