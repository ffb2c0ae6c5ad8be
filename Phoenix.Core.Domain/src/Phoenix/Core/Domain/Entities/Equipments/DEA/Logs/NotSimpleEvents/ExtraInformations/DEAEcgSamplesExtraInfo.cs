using System.Collections.Generic;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// ECG samples of one log entry, as (index, raw value) pairs.
    /// </summary>
    public class DEAEcgSamplesExtraInfo : DEAExtraInfo
    {
        public List<KeyValuePair<int, ushort>> EcgSample { get; set; } = new List<KeyValuePair<int, ushort>>();
    }
}
