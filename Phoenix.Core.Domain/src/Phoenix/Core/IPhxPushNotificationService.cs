/*
 * Lifecycle-aware push service with an enable switch and an initialised flag. It initialises
 * asynchronously from a string bundle, finalises, and reports registration status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxPushNotificationService : IApplicationLifecycleCallbacks
    {
        bool Enabled { get; set; }
        bool Initialized { get; }

        Task Initialize(Dictionary<string, string> bundle);

        Task Finalize();

        Task<PushNotificationRegistrationStatus> PushNotificationRegistrationStatusAsync();
    }
}
