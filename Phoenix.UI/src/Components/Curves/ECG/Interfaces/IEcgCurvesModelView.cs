/*
 * Contract for the view model behind the ECG curves control. It fills the treatment and
 * sampling-time combo boxes, reacts to their selections, and loads points for a treatment number.
 * It also builds a chart control for a given chart number, optionally in image-generation mode.
 */
using Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces;

using SkiaSharp;

using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Curves.ECG.Interfaces
{
    public interface IEcgCurvesModelView<EcgClass, EventClass> : IDisposable
                                                    where EcgClass : IEcgSample, new()
                                                    where EventClass : IEcgEvent, new()
    {
        void FillListTreatmentBox();

        void FillListSampleTimeBox();

        Task SetDataPointsBy(int treatmentNumber);

        Task OnItemSelectedInTreatmentListBox();

        Task OnItemSelectedInSamplingTimeListBox();

        Task<IEcgChartControl<EcgClass, EventClass>> CreateAndSetSeriesValues(int ecgChartNumber, bool generateImageMode = false);
    }
}
