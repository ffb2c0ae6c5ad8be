/*
 * Stored login state: current and past login flags, PIN hash and next PIN check time, login token,
 * entered and account usernames, and account id.
 */
using System;

namespace Phoenix.Core
{
    public interface ILoginSettings : ISettings
    {
        bool IsLoggedIn { get; set; }

        bool WasLoggedIn { get; set; }

        string PinHash { get; set; }

        DateTime PinCheckAvailable { get; set; }

        string LoginToken { get; set; }

        string EnteredUsername { get; set; }

        string Username { get; set; }

        string AccountId { get; set; }
    }
}
