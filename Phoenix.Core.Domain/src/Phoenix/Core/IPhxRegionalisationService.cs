/*
 * Configuration-observing service that formats dates as localised strings by an explicit format or
 * a copy key.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxRegionalisationService : IPhxConfigurableService, IPhxConfigurationObserver
    {
		string LocalisedDateTimeWithFormat(DateTime date, string format);
		string LocalisedDateTimeForCopyKey(DateTime date, Client.PhxCopyKey copyKey);
    }
}
