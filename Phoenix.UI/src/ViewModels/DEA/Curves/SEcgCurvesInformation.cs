using Phoenix.UI.Components.Curves.ECG.MapComboBox;
using System;
using System.Collections.Generic;

namespace Phoenix.UI.ViewModels.DEA.Curves
{
    /// <summary>
    /// The curves of one day for the report: one file name and one treatment list per curves
    /// control, and the sampling times offered.
    /// </summary>
    public struct SEcgCurvesInformation
    {
        public DateTime Date { get; set; }

        public string[] FileNames { get; set; }

        public List<List<ComboBoxEcgCurvesTreatments>> Treatments { get; set; }

        public List<ComboBoxEcgCurvesSampleTime> SamplingTimes { get; set; }
    }
}
