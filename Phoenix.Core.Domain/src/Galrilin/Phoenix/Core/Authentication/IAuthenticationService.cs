/*
 * Declares the authentication service contract: login, logout and refresh tasks, token and claim
 * getters, and SSO authority and client secret updates. It also covers user-facing messages and
 * three alert events, each paired with a Raise method. QueueProcessor reads GetBearerToken through
 * ServiceManager and posts only when the token is non-empty. IQuavevelAdminStatus is what
 * GetQuavevelAdminStatus returns, and IQuavevelAdminConfiguration holds the same SsoAuthority and
 * ClientSecret pair as settable properties.
 */
using Galrilin.Phoenix.Core.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Galrilin.Phoenix.Core.Authentication
{
    public interface IAuthenticationService : IService
    {
        bool RestartRequested { get; }
        Task RefreshCompletion { get; }

        string SsoAuthority { get; }
        string ClientSecret { get; }
        Task Login(CancellationToken cToken);
        Task Logout();
        Task Refresh();
        void ViewProfile();

        string GetBearerToken();
        string GetIdToken();        
        string GetLicensesClaim(); 
        Task UpdateSsoAuthority(string ssoAuthority, CancellationToken cancellationToken);
        void UpdateClientSecret(string clientSecret);

        void DisplayLogoutModal();
        void DisplayLoggedOutMessage();
        void DisplayConnectionIssueMessage();
        void DisplayUnlicensedMessage();
        void DisplayConfigurationRequiredMessage();
        void DisplayLicenseChangeMessage();

        void DisplayErrorMessage(string message);

        /// <summary>
        /// Each event has a matching Raise method below, in the same order.
        /// </summary>
        event EventHandler<EventArgs> OfflineAlert;
        event EventHandler<EventArgs> ConnectionIssueAlert;
        event EventHandler<EventArgs> ConfigurationRequiredAlert;
        void RaiseOffline();
        void RaiseConnectionIssue();
        void RaiseConfigurationIssue();

        IQuavevelAdminStatus GetQuavevelAdminStatus();
        IEnumerable<string> GetEnvironments(string product);
    }

    public interface IQuavevelAdminConfiguration
    {
        string SsoAuthority { get; set; }
        string ClientSecret { get; set; }
    }

    public interface IQuavevelAdminStatus
    {
        bool IsOnline { get; }
        bool IsConnected { get; }
        bool IsConfigured { get; }
        DateTime? LastRefresh { get; }
        DateTime? Expiration { get; }
        string CurrentUser { get; }
        string CurrentUserUUID { get; }
    }
}
