/*
 * Starts the desktop application: it makes the process DPI aware, sets WinForms and global
 * LiveCharts defaults, then lets only one running instance past a named mutex. The instance that
 * gets the mutex builds the dependency container and runs MainPage until it closes. Other code
 * resolves services through GetTypeService, which works only once ConfigureServices has filled
 * ServiceProvider.
 */
using LiveChartsCore;
using LiveChartsCore.SkiaSharpView;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.Infrastructure.IoC.DependencyInjection;
using Phoenix.UI.Components.Curves.ECG;
using Phoenix.UI.Views;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Phoenix.UI
{
    public static class Program
    {
        #region Mutex
        /// <summary>
        /// Every process opens the same named mutex, so a second launch finds it already held.
        /// </summary>
        private const string MUTEX_SINGLE_APP_NAME = "AllaLix.Phoenix.UI.SingleInstanceApp";
        #endregion

        #region Monitor DPI
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();
        #endregion

        #region Main Method
        [STAThread]
        private static void Main()
        {
            // SetProcessDPIAware is called only on the NT platform with major version 6 or higher,
            // and before any window exists.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
                SetProcessDPIAware();

            // Both WinForms settings must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws once one exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            LiveCharts.Configure(config =>
            {
                // Each EcgSample becomes a chart coordinate built from its X, Y and Timestamp; the
                // index argument is not used.
                config.AddSkiaSharp()
                    .AddDefaultMappers()
                    .AddLightTheme()
                    .HasMap<EcgSample>((ecgSample, index) => new LiveChartsCore.Kernel.Coordinate(ecgSample.X, ecgSample.Y, ecgSample.Timestamp));
            });

            using (var appMutex = new Mutex(false, MUTEX_SINGLE_APP_NAME))
            {
                // With a zero timeout WaitOne returns at once, and false means another process
                // owns the mutex, so this launch ends without showing anything.
                if (!appMutex.WaitOne(TimeSpan.Zero, false))
                    return;

                try
                {
                    ConfigureServices();
                    // Blocks until MainPage closes; ConfigureServices runs first so forms can
                    // resolve services while they are built.
                    System.Windows.Forms.Application.Run(new MainPage());
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    // Reached only after WaitOne succeeded, so this thread owns the mutex it
                    // releases.
                    appMutex.ReleaseMutex();
                }
            }
        }
        #endregion

        #region Services
        private static IServiceProvider ServiceProvider { get; set; }

        private static void ConfigureServices()
        {
            ServiceProvider = new ServiceCollection()
                .AddInfrastructure()
                .BuildServiceProvider();
        }

        public static T GetTypeService<T>()
        {
            // Throws if the container has no registration for T.
            return ServiceProvider.GetRequiredService<T>();
        }

        public static object GetTypeService(Type typeofService)
        {
            return ServiceProvider.GetRequiredService(typeofService);
        }
        #endregion
    }
}
