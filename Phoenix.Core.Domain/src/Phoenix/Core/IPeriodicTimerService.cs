/*
 * Lifecycle-aware timer service whose active periods are set as PeriodFlags.
 */
namespace Phoenix.Core
{
    public interface IPeriodicTimerService : IApplicationLifecycleCallbacks
    {
        void SetPeriods(PeriodFlags periods);
    }
}
