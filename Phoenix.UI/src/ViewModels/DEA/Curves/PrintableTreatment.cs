using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.UI.Components.ECG;
using System.Collections.Generic;

namespace Phoenix.UI.ViewModels.DEA.Curves
{
    /// <summary>
    /// One treatment ready for the report: its events and, when it has samples, a curves control
    /// of its own (null otherwise).
    /// </summary>
    public class PrintableTreatment
    {
        public List<DEALog> EventsLogs { get; set; }

        public EcgCurvesControl CurvesControl { get; set; }
    }
}
