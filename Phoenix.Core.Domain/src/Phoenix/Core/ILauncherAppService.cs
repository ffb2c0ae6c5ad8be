/*
 * Lifecycle-aware app service. It lists local apps ordered from a default order with seeds for
 * used and unused apps, checks for and processes updates, and handles resume.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface ILauncherAppService : IApplicationLifecycleCallbacks, IAppService
    {
        List<AppAsset> GetLocalApps(List<Tuple<string, Int32>> defaultOrder, Int32 orderSeedForUsed, Int32 orderSeedForUnused);
        Task ProcessUpdateStatus(Boolean mandatoryOnly);
		void CheckForUpdates(string upgradeUrl);
        Task WillResumeApplication();
    }
}
