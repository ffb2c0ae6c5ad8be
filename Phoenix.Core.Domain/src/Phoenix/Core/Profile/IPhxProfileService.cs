/*
 * Profile service contract that combines application lifecycle callbacks and the
 * configurable-service and configuration-observer roles with profile access. Providers are
 * registered by type pair. Configuration appears as flags, a default id, options and UI settings,
 * and profiles are read, updated and migrated asynchronously.
 */
using Phoenix.Core;
using Phoenix.Core.Profile;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core.Profile
{
    public interface IPhxProfileService :
        IApplicationLifecycleCallbacks,
        IPhxConfigurableService,
        IPhxConfigurationObserver
    {
        /// <summary>
        /// Both type parameters must be reference types, and TConcrete must implement TInterface,
        /// so a provider can be registered under its own sub-interface of IPhxProfileProvider.
        /// </summary>
        void RegisterProvider<TInterface, TConcrete>()
            where TInterface : class, IPhxProfileProvider
            where TConcrete : class, TInterface, IPhxProfileProvider;

        bool HasConfig { get; }
        
        bool RequiredSelection { get; }

        bool AllowCreation { get; }

        bool ReportToApi { get; }

        string DefaultProfileId { get; }

        List<PhxProfileOption> ProfileOptions { get; }

        PhxProfileUI ProfileUI { get; }

        PhxProfile CurrentProfile { get; }

        Task<PhxProfile> Get(string profileId);

        Task<bool> Update(PhxProfile profile);

        Task<bool> MigrateDataIfNeeded();
    }
}
