/*
 * Player event listener that is handed a list of beacons to monitor.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxBeaconMonitor : IPhxPlayerEventListener
    {
        void Monitor(List<IPhxBeacon> beacons);
    }
}
