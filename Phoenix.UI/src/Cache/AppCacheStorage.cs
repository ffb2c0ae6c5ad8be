/*
 * Tracks session health for the whole UI: an app status that raises OnAppConfigStatusChanged when
 * it changes, and two token flags that each switch a recurring renewal timer on or off. The
 * 50-minute timer renews the ConfigR data and then the Core token, and the 13-minute timer renews
 * only the Core token. A failed renewal clears the matching flags, which stops their timers, and
 * maps the returned code through SetAppConfigStatus. A later successful renewal sets the flag
 * again and restarts its timer.
 */
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetConfigDataRUseCase;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetCoreTokenUseCase;

using Phoenix.Core.Domain.Entities.AppConfig.EnumStatusCode;

using Phoenix.UI.Utils;

using System;
using System.Threading.Tasks;
using System.Timers;

namespace Phoenix.UI.Cache
{
    internal static class AppCacheStorage
    {
        #region Propriedades

        /// <summary>
        /// The sender argument carries the new status value and the event args are null.
        /// </summary>
        internal static event EventHandler OnAppConfigStatusChanged;

        /// <summary>
        /// Writing this field directly skips the change event, so go through AppConfigStatus when
        /// listeners must be told.
        /// </summary>
        internal static EnumAppConfigStatus _AppConfigStatus;

        internal static EnumAppConfigStatus AppConfigStatus
        {
            get => _AppConfigStatus;
            set
            {
                if (value != _AppConfigStatus)
                {
                    _AppConfigStatus = value;
                    OnAppConfigStatusChanged?.Invoke(value, null);
                }
            }
        }

        private static readonly Timer ConfigRTimer;
        private static readonly Timer CoreTimer;
        private static bool _CoreTokenOk;
        private static bool _ConfigRTokenOk;
        private static bool _ExtractFilesStarted;

        internal static bool CoreTokenOk
        {
            get => _CoreTokenOk;
            set
            {
                if (value != _CoreTokenOk)
                    _CoreTokenOk = value;

                // This runs even when the value is unchanged, but ShouldEnableCoreTimer only
                // writes Enabled when it differs, so a repeated true does not restart the
                // countdown.
                ShouldEnableCoreTimer(value);
            }
        }

        internal static bool ConfigRTokenOk
        {
            get => _ConfigRTokenOk;
            set
            {
                if (value != _ConfigRTokenOk)
                    _ConfigRTokenOk = value;

                ShouldEnableConfigRTimer(value);
            }
        }

        internal static bool ExtractFilesStarted
        {
            get => _ExtractFilesStarted;
            set => _ExtractFilesStarted = value;
        }

        #endregion

        #region Construtor

        static AppCacheStorage()
        {
            // These assignments run before the timers below exist, so the null checks in the
            // ShouldEnable methods return early and both timers start disabled. They start only
            // when a later assignment of true reaches those methods.
            CoreTokenOk = true;
            ConfigRTokenOk = true;
            AppConfigStatus = EnumAppConfigStatus.E_APP_STATUS_OK;

            // Cria um 'timer' para renovar os tokens do ConfigR.
            ConfigRTimer = new Timer
            {
                Enabled = false,
                AutoReset = true,
                Interval = TimeSpan.FromMinutes(50).TotalMilliseconds,
            };

            // With no SynchronizingObject, Elapsed fires on a thread-pool thread, so a status
            // change and its event raised from a refresh happen off the UI thread.
            ConfigRTimer.Elapsed += async (s, e) => { await RefreshConfigRCoreTokens(); };

            // Cria um 'timer' para renovar o token do Core.
            CoreTimer = new Timer
            {
                Enabled = false,
                AutoReset = true,
                Interval = TimeSpan.FromMinutes(13).TotalMilliseconds,
            };

            CoreTimer.Elapsed += async (s, e) => { await RefreshCoreToken(); };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connectivity comes first, so while offline the status is always WITHOUT_NETWORK. Online,
        /// only OK, BAD_REQUEST and INTERNAL_SERVER_ERROR pass through. Any other value also
        /// becomes WITHOUT_NETWORK, including an int from a use case that is cast to a code with no
        /// case here.
        /// </summary>
        internal static void SetAppConfigStatus(EnumAppConfigStatus statusCode)
        {
            // Verifica se tem acesso a internet.
            if (!CheckStatusNetworkUtils.IsConnected())
            {
                AppConfigStatus = EnumAppConfigStatus.E_APP_STATUS_WITHOUT_NETWORK;
                return;
            }

            switch (statusCode)
            {
                case EnumAppConfigStatus.E_APP_STATUS_OK:
                case EnumAppConfigStatus.E_APP_STATUS_BAD_REQUEST:
                case EnumAppConfigStatus.E_APP_STATUS_INTERNAL_SERVER_ERROR:
                    AppConfigStatus = statusCode;
                    break;

                default:
                    AppConfigStatus = EnumAppConfigStatus.E_APP_STATUS_WITHOUT_NETWORK;
                    break;
            }
        }

        internal static void ShouldEnableConfigRTimer(bool enable)
        {
            if (ConfigRTimer == null)
                return;

            if (enable != ConfigRTimer.Enabled)
                ConfigRTimer.Enabled = enable;
        }

        internal static void ShouldEnableCoreTimer(bool enable)
        {
            if (CoreTimer == null)
                return;

            if (enable != CoreTimer.Enabled)
                CoreTimer.Enabled = enable;
        }

        /// <summary>
        /// ConfigR is renewed first, and Core only after that succeeds. On either failure the
        /// method returns early and keeps the status the failing refresh already set. Only full
        /// success sets OK.
        /// </summary>
        internal static async Task RefreshConfigRCoreTokens()
        {
            // Se não for possivel obter o 'ConfigRToken' sai do método.
            if (!await RefreshConfigRToken())
                return;

            // Se não for possivel obter o 'CoreToken' sai do método.
            if (!await RefreshCoreToken())
                return;

            // Se os tokens estão renovados seta o status de 'APP' OK.
            if (ConfigRTokenOk && CoreTokenOk)
                SetAppConfigStatus(EnumAppConfigStatus.E_APP_STATUS_OK);
        }

        internal static async Task<bool> RefreshConfigRToken()
        {
            Console.WriteLine("Renovando ConfigR...");

            (bool success, int status) = await Program.GetTypeService<IGetConfigDataRUseCase>()
                                                        .ExecuteAsync();

            if (!success)
            {
                // A ConfigR failure also clears CoreTokenOk, so both timers stop until a later
                // successful refresh turns them back on.
                CoreTokenOk = false;
                ConfigRTokenOk = false;
                SetAppConfigStatus((EnumAppConfigStatus)status);
            }
            else
            {
                ConfigRTokenOk = true;
            }

            return ConfigRTokenOk;
        }

        internal static async Task<bool> RefreshCoreToken()
        {
            (bool success, int status) = await Program.GetTypeService<IGetCoreTokenUseCase>()
                                                            .ExecuteAsync();

            if (!success)
            {
                // Only the Core timer stops here, while the ConfigR timer keeps running. On its
                // next tick it renews both tokens, and that success re-enables the Core timer.
                CoreTokenOk = false;
                SetAppConfigStatus((EnumAppConfigStatus)status);
            }
            else
            {
                CoreTokenOk = true;
            }

            return CoreTokenOk;
        }

        #endregion
    }
}
