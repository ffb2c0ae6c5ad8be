using LiveChartsCore.Measure;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Curves.ECG.Interfaces
{
    /// <summary>
    /// The control that hosts the ECG charts of one recording. It owns the treatment and
    /// sample-time combo boxes and the point window.
    /// </summary>
    public interface IEcgCurvesControl<EcgClass, EventClass> : IDisposable
        where EcgClass : IEcgSample
        where EventClass : IEcgEvent
    {
        void SetEvents(ObservableCollection<EventClass> ecgEvents);
        string GetFileName();
        string GetEquipmentSerial();
        int GetFrequencyRate();

        double GetMinLimitYAxe();
        double GetMaxLimitYAxe();
        double GetMinTimeSeconds();
        double GetMaxTimeSeconds();

        DateTime GetDateOnly();

        ZoomAndPanMode GetZoomMode();

        ObservableCollection<EcgClass> GetSamples();

        ObservableCollection<EventClass> GetEvents();

        int GetCountPointsBySamplingTime();

        ComboBox GetTreatmentComboBox();

        ComboBox GetSampleTimeComboBox();

        List<Core.Domain.Entities.Equipments.DEA.Treatments.DEATreatment> GetAllTreatments();

        EGraphicsMode GraphicsMode { get; set; }

        /// <summary>
        /// Fixed to the concrete EcgSample and EcgEvent, not to the EcgClass and EventClass type
        /// parameters.
        /// </summary>
        List<SubComponents.Interfaces.IEcgChartControl<EcgSample, EcgEvent>> GetEcgChartChildControls();

        /// <summary>
        /// Also fixed to EcgSample and EcgEvent, whatever type arguments the control uses.
        /// </summary>
        IEcgCurvesModelView<EcgSample, EcgEvent> GetEcgModelView();

        int GetIdTreatment();

        void SetIdTreatment(int i);

        int GetIdTreatmentSelected();

        bool IsValidTreatmentSelected();

        int GetSamplingTimeNumber();

        void SetSamplingTimeNumber(int samplingTime);

        int GetSamplingTimeSelected();

        /// <summary>
        /// Avança três segundos.
        /// </summary>
        Task StepForwardAsync(bool mustIncrement = true);

        Form GetOwnerForm();

        /// <summary>
        /// Gets or sets the number of points to skip. If 0, then Actual Index = 0. If 100, then 100 points will be skipped.
        /// </summary>
        int OffsetPoints { get; set; }

        /// <summary>
        /// Gets or sets the number of points to fetch. If set to 100. Then 100 points will be fetched. If 10 then 10 points will be fetched.
        /// </summary>
        int CountPoints { get; set; }

        Task ToogleShowChartLoading(bool visible);
    }
}
