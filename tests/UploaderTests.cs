using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Zip;
using PhoenixApi;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace Phoenix.Tests
{
    // Runs Uploader.exe under mono against the API stand-in. Its work root is fixed at
    // <CommonApplicationData>\Phoenix\Logs (/usr/share on Mono): each test makes one work folder
    // there and removes what it made. Tests that write there share one collection, so they do not run
    // at the same time.
    [Collection("Phoenix work folders")]
    public class UploaderTests : IDisposable
    {
        const string Serial = "UPLTEST01";
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string PhoenixRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Phoenix");
        static readonly string WorkDir = Path.Combine(PhoenixRoot, "Logs", Serial);
        // SYSTEM_ON, one whole device frame.
        static readonly byte[] Frame = { 0x5A, 0x01, 0x10, 0x00, 0x68, 0xE5, 0xCF, 0x8B, 0x01, 0x00, 0x00, 0x00, 0x48, 0xFD, 0xA5 };

        /// <summary>
        /// Set when the instance is built, before the constructor creates the work folder, so
        /// Dispose knows whether it may remove the Phoenix root and its Logs folder.
        /// </summary>
        readonly bool rootExisted = Directory.Exists(PhoenixRoot);
        readonly string temp = Path.Combine(Path.GetTempPath(), "upl-" + Guid.NewGuid().ToString("N"));
        readonly int port;

        public UploaderTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The config is rewritten in place under the test binaries, so every later uploader
            // run uses this port until it is rewritten again.
            PointAt(Path.Combine(Bin, "Uploader.exe.config"), port);

            Directory.CreateDirectory(WorkDir);
            Directory.CreateDirectory(temp);
            File.WriteAllText(Path.Combine(temp, "equipments.json"), "{\"" + Serial + "\": {\"id\": \"7\"}}");
        }

        /// <summary>
        /// Points an uploader's base URLs at a test's stand-in.
        /// </summary>
        internal static void PointAt(string config, int port)
        {
            XDocument settings = XDocument.Load(config);
            foreach (XElement add in settings.Root.Element("appSettings").Elements("add"))
                add.SetAttributeValue("value", Regex.Replace(add.Attribute("value").Value, @"^(http://127\.0\.0\.1):\d+", "$1:" + port));
            settings.Save(config);
        }

        public void Dispose()
        {
            Directory.Delete(WorkDir, true);
            // Logs is checked before the root, since the root cannot be empty while Logs is still
            // in it; neither is removed if the root existed before.
            foreach (string folder in new[] { Path.Combine(PhoenixRoot, "Logs"), PhoenixRoot })
                if (!rootExisted && !Directory.EnumerateFileSystemEntries(folder).Any())
                    Directory.Delete(folder);
            Directory.Delete(temp, true);
        }

        [Fact]
        public void An_inbox_is_checked_zipped_uploaded_and_moved_to_sent()
        {
            Log("LOG00001-" + Serial + "-1.bz2", Frame);
            Log("LOG00002-" + Serial + "-2.bz2", Encoding.ASCII.GetBytes("not a device log"));

            string output;
            using (StartApi())
                Assert.Equal(0, Run("code", out output));

            string sent = Path.Combine(WorkDir, "sent", "logs-" + Serial + "-1.zip");
            Assert.True(File.Exists(sent), output);
            Assert.Equal(File.ReadAllBytes(sent), File.ReadAllBytes(Path.Combine(temp, "uploads", Serial, Path.GetFileName(sent))));
            using (var zip = new ZipFile(sent))
                Assert.Equal(new[] { "LOG00001-" + Serial + "-1.bz2" }, zip.Cast<ZipEntry>().Select(e => e.Name));
            // The text log fails the log check and goes to junkbox instead of into the zip;
            // nothing is left loose in the work folder or in sendbox.
            Assert.True(File.Exists(Path.Combine(WorkDir, "junkbox", "LOG00002-" + Serial + "-2.bz2")));
            Assert.Empty(Directory.GetFiles(WorkDir));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(WorkDir, "sendbox")));
        }

        [Fact]
        public void Without_a_code_it_stops_with_minus_one()
        {
            foreach (string arguments in new[] { "", "\"\"" })
            {
                // -1 is 255 as a Linux exit status.
                Assert.Equal(-1, (sbyte)Run(arguments, out string output));
                Assert.Contains("Inicializa", output);
            }
        }

        [Fact]
        public void A_failed_upload_is_tried_three_times_reported_and_left_in_sendbox()
        {
            Log("LOG00001-" + Serial + "-1.bz2", Frame);
            int tries = 0;
            string output;

            using (StartApi())
            using (var refuser = new HttpListener())
            {
                // Takes the upload route from the stand-in and refuses every upload.
                refuser.Prefixes.Add($"http://127.0.0.1:{port}/core/common/");
                refuser.Start();
                // The loop runs until the listener is disposed at the end of the using block, when
                // GetContext throws and the catch ends the task.
                Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext context = refuser.GetContext();
                            tries++;
                            context.Response.StatusCode = 503;
                            context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                });

                Assert.Equal(0, Run("code", out output));
            }

            // The uploader has exited before the listener is disposed, so every attempt it made is
            // counted here.
            Assert.Equal(3, tries);
            Assert.Contains("O limite de tentativas", output);
            Assert.True(File.Exists(Path.Combine(WorkDir, "sendbox", "logs-" + Serial + "-1.zip")), output);
            // GetFiles needs sent to exist, so the uploader must have made it while leaving it
            // empty.
            Assert.Empty(Directory.GetFiles(Path.Combine(WorkDir, "sent")));
        }

        /// <summary>
        /// The true flag lets BZip2 close both streams, so the file is complete on disk before the
        /// uploader runs; 9 is the strongest level.
        /// </summary>
        static void Log(string name, byte[] data)
            => BZip2.Compress(new MemoryStream(data), File.Create(Path.Combine(WorkDir, name)), true, 9);

        ApiServer StartApi()
        {
            var api = new ApiServer(port, Path.Combine(temp, "equipments.json"), Path.Combine(temp, "uploads"));
            api.Start();
            return api;
        }

        static int Run(string arguments, out string output)
        {
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(Bin, "Uploader.exe")}\" {arguments}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process uploader = Process.Start(start))
            {
                // Standard output is read to its end before waiting for exit, so a full output
                // pipe cannot stall the child.
                output = uploader.StandardOutput.ReadToEnd();
                uploader.WaitForExit();
                return uploader.ExitCode;
            }
        }
    }
}
