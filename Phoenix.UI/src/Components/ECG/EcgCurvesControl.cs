/*
 * A WinForms control that pages through one treatment's ECG samples, either as one chart (LIST
 * mode) or as up to QUANTITY_CHARTS stacked charts (GRID mode). The constructor has the model view
 * fill both combo boxes and works out a start date. On Load it selects the first sample time and
 * the first treatment with samples, loads that treatment's data, then starts LoadEcgCurves through
 * a delegate callback to build the charts. Each navigation button moves the shared OffsetPoints
 * cursor in steps of CountPoints, checks it against ObservableEcgPoints.Count, and asks each child
 * chart to reload the window that starts at the new offset. While a handler awaits, it detaches
 * itself from its event so the same button or combo box cannot re-enter it, and reattaches in its
 * finally block.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiveChartsCore.Defaults;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.UI.Components.Curves.ECG;
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using Phoenix.UI.Components.Curves.ECG.MapComboBox;
using Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.ECG;

[ObservableObject]
public partial class EcgCurvesControl : UserControl, IEcgCurvesControl<EcgSample, EcgEvent>
{
    /// <summary>
    /// Starts in LIST mode. Because the setter returns early when the value is unchanged, this
    /// default never runs the button-styling code, so ChartToCurves_Load applies the same styling
    /// itself.
    /// </summary>
    private EGraphicsMode _graphicsMode = EGraphicsMode.LIST;
    public EGraphicsMode GraphicsMode
    {
        get => this._graphicsMode;
        set
        {
            if (value == _graphicsMode)
                return;

            this._graphicsMode = value;

            // In LIST mode the button is checked and its text reads "Lista", otherwise "Grid". The
            // disabled-state image is copied from whichever image (checked or normal) matches the
            // new state.
            this.BtnGridCurve.Checked = value == EGraphicsMode.LIST;
            this.BtnGridCurve.DisabledState.Image = this.BtnGridCurve.Checked ? this.BtnGridCurve.CheckedState.Image : this.BtnGridCurve.Image;
            this.BtnGridCurve.Text = _graphicsMode == EGraphicsMode.LIST ? "Lista" : "Grid";
        }
    }

    /// <summary>
    /// Length of one chart window. It is 5 s until Load replaces it with the first sample-time
    /// item; SetSamplingTimeNumber can change it later.
    /// </summary>
    private TimeSpan SamplingTimeSelected = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Any value of 0 or more counts as a valid treatment in IsValidTreatmentSelected. A negative
    /// value blocks every navigation button and sample-time change.
    /// </summary>
    private int IdTreatmentSelected = 0;
    /// <summary>
    /// Assigned only in the constructor and never null after it, so GetDateOnly can read .Value
    /// directly.
    /// </summary>
    private readonly DateTime? StartDateTimeComponent;

    private string FileName = string.Empty;
    private string EquipmentSerial = string.Empty;
    /// <summary>
    /// Fixed to Both; WndProc swallows mouse-wheel messages over the body only while this is not
    /// None.
    /// </summary>
    private readonly LiveChartsCore.Measure.ZoomAndPanMode ChartZoomMode = LiveChartsCore.Measure.ZoomAndPanMode.Both;

    /// <summary>
    /// Upper bound on the number of charts built in GRID mode.
    /// </summary>
    private const int QUANTITY_CHARTS = 2;
    /// <summary>
    /// Samples per second. Multiplied by the window length it gives the points per chart, e.g. 5 s
    /// × 500 = 2500.
    /// </summary>
    private readonly int FrequencyRate;
    private List<DEATreatment> ListDEATreatment;
    private IEcgCurvesModelView<EcgSample, EcgEvent> EcgCurvesModelView;
    /// <summary>
    /// Charts currently built. Index 0 is the single LIST-mode chart and also the top chart in GRID
    /// mode. Load creates the list if it does not exist yet.
    /// </summary>
    private List<IEcgChartControl<EcgSample, EcgEvent>> EcgChildChartsControl { get; set; }

    /// <summary>
    /// Only builds the designer controls. The public constructor chains to it so the combo boxes
    /// exist before the model view fills them.
    /// </summary>
    private EcgCurvesControl()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Order matters here. FrequencyRate must be set before CountPoints is computed, and both
    /// sample collections must exist before the model view is created with this control as its
    /// host.
    /// </summary>
    public EcgCurvesControl(string fileName, string equipmentSerial, List<DEATreatment> listDEATreatment, int samplesBySecond) : this()
    {
        FileName = fileName;
        EquipmentSerial = equipmentSerial;
        FrequencyRate = samplesBySecond;
        ListDEATreatment = listDEATreatment;
        // Uses the default 5 s window, since no sample time has been selected yet.
        CountPoints = GetCountPointsBySamplingTime();
        ObservableEcgPoints = new();
        ObservableEventsPoints = new();
        EcgCurvesModelView = new EcgCurvesModelView<EcgSample, EcgEvent>(this);
        EcgCurvesModelView.FillListTreatmentBox();
        EcgCurvesModelView.FillListSampleTimeBox();
        LblFileName.Text = FileName;
        LblEquipmentSerial.Text = $"Nº de série: {EquipmentSerial}";

        // Takes the timestamp of the first log event from the first treatment that has any. The
        // loop breaks after the first match.
        foreach (DEATreatment deaTreatment in ListDEATreatment)
        {
            if (deaTreatment.LogsEvents.Count > 0 && !StartDateTimeComponent.HasValue)
            {
                long? firstLogTimestamp = deaTreatment.LogsEvents.FirstOrDefault().Timestamp;
                // The timestamp is read as Unix milliseconds and converted to a UTC DateTime.
                StartDateTimeComponent = DateTimeOffset.FromUnixTimeMilliseconds(firstLogTimestamp.Value).UtcDateTime;
                break;
            }
        }

        // With no treatment logs at all, the current UTC time stands in, so StartDateTimeComponent
        // is always set once construction ends.
        if (!StartDateTimeComponent.HasValue)
        {
            StartDateTimeComponent = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// The finalizer path only runs base disposal; see Dispose(bool).
    /// </summary>
    ~EcgCurvesControl()
    {
        Dispose(false);
    }
    /// <summary>
    /// Runs the full managed cleanup, then suppresses the finalizer because that cleanup has
    /// already happened.
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    #region create chart

    public string GetFileName() => this.FileName;
    public string GetEquipmentSerial() => this.EquipmentSerial;
    /// <summary>
    /// Fixed Y-axis range of ±2.5. GetMinTimeSeconds and GetMaxTimeSeconds below fix the time range
    /// at 5 to 60.
    /// </summary>
    public double GetMaxLimitYAxe() => 2.5;
    public double GetMinLimitYAxe() => -2.5;
    public int GetFrequencyRate() => this.FrequencyRate;
    public List<DEATreatment> GetAllTreatments() => this.ListDEATreatment;
    public IEcgCurvesModelView<EcgSample, EcgEvent> GetEcgModelView() => this.EcgCurvesModelView;
    public List<IEcgChartControl<EcgSample, EcgEvent>> GetEcgChartChildControls() => this.EcgChildChartsControl;
    public double GetMinTimeSeconds() => 5.0;
    public double GetMaxTimeSeconds() => 60.0;

    #endregion

    #region EcgItems
    /// <summary>
    /// Shared with the model view through GetEvents and SetEvents.
    /// </summary>
    private ObservableCollection<EcgEvent> ObservableEventsPoints { get; set; }

    /// <summary>
    /// Every paging guard compares OffsetPoints + CountPoints against this collection's Count.
    /// Dispose empties it and sets it to null.
    /// </summary>
    private ObservableCollection<EcgSample> ObservableEcgPoints { get; set; }

    public ObservableCollection<EcgEvent> GetEvents() => this.ObservableEventsPoints;
    public ObservableCollection<EcgSample> GetSamples() => this.ObservableEcgPoints;

    /// <summary>
    /// Replaces the whole collection reference rather than its contents.
    /// </summary>
    public void SetEvents(ObservableCollection<EcgEvent> ecgEvents) => this.ObservableEventsPoints = ecgEvents;

    #endregion

    public LiveChartsCore.Measure.ZoomAndPanMode GetZoomMode() => ChartZoomMode;
    public ComboBox GetTreatmentComboBox() => this.TreatmentComboBox;
    public ComboBox GetSampleTimeComboBox() => this.SampleTimeComboBox;
    public int GetIdTreatment() => this.IdTreatmentSelected;
    public void SetIdTreatment(int i) => IdTreatmentSelected = i;
    public bool IsValidTreatmentSelected() => this.IdTreatmentSelected >= 0;
    /// <summary>
    /// Reads the treatment currently selected in the combo box. Returns -1 when that treatment has
    /// no samples, otherwise its id.
    /// </summary>
    public int GetIdTreatmentSelected()
    {
        ComboBoxEcgCurvesTreatments comboBoxEcgCurvesTreatments = this.TreatmentComboBox.SelectedItem as ComboBoxEcgCurvesTreatments;
        if (!comboBoxEcgCurvesTreatments.HasSamples)
        {
            return -1;
        }

        return comboBoxEcgCurvesTreatments.IdTreatment;
    }

    /// <summary>
    /// CountPoints is the window length in points. OffsetPoints is the start index used by the next
    /// chart reload. In GRID mode the offset advances chart by chart, so after a page is filled it
    /// usually points at a later chart's window, not the first one.
    /// </summary>
    public int CountPoints { get; set; }
    public int OffsetPoints { get; set; }

    /// <summary>
    /// Truncates to whole seconds.
    /// </summary>
    public int GetSamplingTimeNumber() => (int)SamplingTimeSelected.TotalSeconds;
    public void SetSamplingTimeNumber(int samplingTime) => this.SamplingTimeSelected = TimeSpan.FromSeconds(samplingTime);
    public int GetSamplingTimeSelected() => (this.SampleTimeComboBox.SelectedItem as ComboBoxEcgCurvesSampleTime).SampleTime;

    /// <summary>
    /// Has no upper bound. Callers check OffsetPoints + CountPoints against the sample count before
    /// advancing.
    /// </summary>
    private void IncrementOffsetPoints() => this.OffsetPoints += CountPoints;

    /// <summary>
    /// Steps back one window and clamps at 0, e.g. offset 1000 with a 2500-point window gives 0,
    /// not -1500.
    /// </summary>
    private void DecrementOffsetPoints()
    {
        this.OffsetPoints -= CountPoints;
        this.OffsetPoints = this.OffsetPoints < 0 ? 0 : this.OffsetPoints;
    }

    /// <summary>
    /// Recomputed from the current sampling time on every call. Fractional products are truncated,
    /// e.g. 2.5 × 3 = 7.5 gives 7.
    /// </summary>
    public int GetCountPointsBySamplingTime() => (int)(SamplingTimeSelected.TotalSeconds * FrequencyRate);

    public Form GetOwnerForm() => this.ParentForm;

    /// <summary>
    /// Created lazily on the first show and set back to null after closing, so each show builds new
    /// instances.
    /// </summary>
    private Views.Components.Modals.LoadingInfoComponent LoadingCurvesComponent = null;
    private Views.Components.Modals.FadeBackgroundComponent BackgroundFadeComponent = null;
    /// <summary>
    /// Set to true only by AsyncLoadChartCompleted. Until then ToogleShowChartLoading does nothing.
    /// </summary>
    private bool IsLoaded = false;

    /// <summary>
    /// true shows the fade background over the parent form with the loading component, reusing
    /// instances that already exist. false waits 100 ms, then closes, disposes and forgets both.
    /// The finally block runs on both paths, including the early return after showing, and forces a
    /// collection, waits for finalizers and collects again.
    /// </summary>
    public async Task ToogleShowChartLoading(bool visible)
    {
        if (!IsLoaded) { return; }

        try
        {
            if (visible)
            {
                this.LoadingCurvesComponent ??= new Views.Components.Modals.LoadingInfoComponent();
                this.BackgroundFadeComponent ??= new Views.Components.Modals.FadeBackgroundComponent(this.ParentForm, this.LoadingCurvesComponent);

                BackgroundFadeComponent.Show();
                return;
            }

            await Task.Delay(100);

            this.LoadingCurvesComponent?.Close();
            this.BackgroundFadeComponent?.Close();

            this.LoadingCurvesComponent?.Dispose();
            this.BackgroundFadeComponent?.Dispose();

            this.LoadingCurvesComponent = null;
            this.BackgroundFadeComponent = null;
        }
        finally
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }

    /// <summary>
    /// Calendar date of the start timestamp, with the time of day dropped.
    /// </summary>
    public DateTime GetDateOnly() => StartDateTimeComponent.Value.Date;

    /// <summary>
    /// Null charts are skipped. The window length comes from GetCountPointsBySamplingTime, not the
    /// CountPoints property, so a changed sampling time takes effect here even before CountPoints
    /// is updated.
    /// </summary>
    private async Task SetSeriesValuesAsyncBy(IEcgChartControl<EcgSample, EcgEvent> ecgChartControl)
    {
        if (ecgChartControl is null) { return; }

        await ecgChartControl.SetSeriesValuesAsync(OffsetPoints, GetCountPointsBySamplingTime(), generateImageMode: false);
    }

    #region TreatmentComboBox, TextBoxMLSSchating, TextBoxOffsetPoints, TextBoxCountPoints, SampleTimeComboBox

    /// <summary>
    /// Detaches itself while the model view handles the new treatment, so index changes made during
    /// that await do not re-enter it. The finally block then takes focus away from the combo box
    /// and reattaches the handler.
    /// </summary>
    private async void TreatmentComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            this.TreatmentComboBox.SelectedIndexChanged -= TreatmentComboBox_SelectedIndexChanged;
            await EcgCurvesModelView.OnItemSelectedInTreatmentListBox();
        }
        finally
        {
            if (this.TreatmentComboBox.ContainsFocus)
                this.Focus();

            this.TreatmentComboBox.SelectedIndexChanged += TreatmentComboBox_SelectedIndexChanged;
        }
    }

    private async void SampleTimeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // With no valid treatment, the change is undone by reselecting the item whose seconds
        // match the current sampling time. FindIndex gives -1 if none matches.
        if (!IsValidTreatmentSelected())
        {
            this.SampleTimeComboBox.SelectedIndex = this.SampleTimeComboBox.Items
                .Cast<ComboBoxEcgCurvesSampleTime>().ToList()
                .FindIndex(s => s.SampleTime == GetSamplingTimeNumber());

            return;
        }

        try
        {
            this.SampleTimeComboBox.SelectedIndexChanged -= SampleTimeComboBox_SelectedIndexChanged;

            // Any exception from the model view is swallowed. The finally block still reattaches
            // the handler.
            await EcgCurvesModelView.OnItemSelectedInSamplingTimeListBox();
        }
        catch (Exception)
        {
            return;
        }
        finally
        {
            this.SampleTimeComboBox.SelectedIndexChanged += SampleTimeComboBox_SelectedIndexChanged;
        }
    }

    #endregion

    /// <summary>
    /// Order of steps: pick the sample time, pick and load the treatment, style the grid button,
    /// make sure the chart list exists, then start chart creation. Exceptions thrown here are
    /// swallowed.
    /// </summary>
    private async void ChartToCurves_Load(object sender, EventArgs e)
    {
        try
        {
            if (this.SampleTimeComboBox.Items.Count > 0)
            {
                this.SampleTimeComboBox.SelectedIndex = 0;
                var selectedSampleTime = this.SampleTimeComboBox.SelectedItem as ComboBoxEcgCurvesSampleTime;
                this.SamplingTimeSelected = TimeSpan.FromSeconds(selectedSampleTime.SampleTime);
            }
            if (this.TreatmentComboBox.Items.Count > 0)
            {
                // Picks the first treatment that has samples. If none has any, FindIndex returns
                // -1, nothing is selected or loaded, and IdTreatmentSelected stays 0.
                int indexItem = this.TreatmentComboBox.Items.Cast<ComboBoxEcgCurvesTreatments>().ToList().FindIndex(f => f.HasSamples);
                if (indexItem >= 0)
                {
                    var first = this.TreatmentComboBox.Items[indexItem] as ComboBoxEcgCurvesTreatments;
                    this.IdTreatmentSelected = first.IdTreatment;

                    this.TreatmentComboBox.SelectedIndex = indexItem;

                    await this.EcgCurvesModelView.SetDataPointsBy(this.IdTreatmentSelected);
                }
            }

            // Repeats the GraphicsMode setter's styling, because the default LIST value never runs
            // that setter.
            this.BtnGridCurve.Checked = this.GraphicsMode == EGraphicsMode.LIST;
            this.BtnGridCurve.DisabledState.Image = this.BtnGridCurve.Checked ? this.BtnGridCurve.CheckedState.Image : this.BtnGridCurve.Image;
            this.BtnGridCurve.Text = _graphicsMode == EGraphicsMode.LIST ? "Lista" : "Grid";

            EcgChildChartsControl ??= new();

            // The delegate is passed as its own async state so AsyncLoadChartCompleted can call
            // EndInvoke on it.
            LoadEcgCurvesDelegate action = new(LoadEcgCurves);
            action.BeginInvoke(AsyncLoadChartCompleted, action);
        }
        catch (Exception)
        {

        }
    }
    private delegate void LoadEcgCurvesDelegate();
    /// <summary>
    /// EndInvoke rethrows anything LoadEcgCurves threw, and this method only writes it to the
    /// console. IsLoaded becomes true either way, which turns on the loading overlay.
    /// </summary>
    private void AsyncLoadChartCompleted(IAsyncResult ar)
    {
        try
        {
            ((LoadEcgCurvesDelegate)ar.AsyncState).EndInvoke(ar);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Error to load ECG chart: {ex.Message}");
        }
        finally
        {
            this.IsLoaded = true;
        }
    }

    /// <summary>
    /// Marshals chart creation onto the UI thread. Because the lambda is async void, Invoke returns
    /// when the lambda reaches its first incomplete await, so the completion callback can run
    /// before the charts are finished.
    /// </summary>
    private void LoadEcgCurves()
    {
        this.Invoke(new MethodInvoker(async () =>
        {
            switch (this.GraphicsMode)
            {
                case EGraphicsMode.LIST:
                    await LoadCurvesInListMode();
                    break;
                case EGraphicsMode.GRID:
                    await LoadCurveInGridViewModeAsync();
                    break;
                default:
                    break;
            }
        }));
    }

    /// <summary>
    /// Builds the single LIST chart at index 0. If its series comes back empty, the chart is
    /// disposed and nothing is added to the body or to the chart list. The finally block restores
    /// layout for this control and its parent.
    /// </summary>
    private async Task LoadCurvesInListMode()
    {
        try
        {
            this.SuspendLayout();
            this.BodyPanel.Controls.Clear();

            IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = await EcgCurvesModelView.CreateAndSetSeriesValues(0, false);

            if (ecgChartControl.IsNullableSeriesValues())
            {
                this.ResumeLayout();
                ecgChartControl?.Dispose();
                ecgChartControl = null;
                return;
            }

            this.BodyPanel.Controls.Add(ecgChartControl as UserControl);
            this.EcgChildChartsControl.Add(ecgChartControl);
        }
        finally
        {
            this.ResumeLayout();
            this.Update();
            this.Parent?.ResumeLayout(true);
            this.Parent?.Update();
        }
    }

    /// <summary>
    /// Builds up to QUANTITY_CHARTS charts, each consuming one window. Example: 6000 samples and
    /// 2500 points give chart 0 at 0 and chart 1 at 2500, leaving OffsetPoints at 5000. The loop
    /// stops at the first chart whose series is empty.
    /// </summary>
    private async Task LoadCurveInGridViewModeAsync()
    {
        this.BodyPanel.SuspendLayout();
        try
        {
            this.BodyPanel.Controls.Clear();

            for (int indexComponent = 0; indexComponent < QUANTITY_CHARTS; indexComponent++)
            {
                // Skips creating a chart once the offset has passed the last sample.
                if (OffsetPoints >= ObservableEcgPoints.Count) { continue; }

                IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = await EcgCurvesModelView.CreateAndSetSeriesValues(indexComponent, false);

                if (ecgChartControl.IsNullableSeriesValues())
                {
                    ecgChartControl?.Dispose();
                    ecgChartControl = null;
                    break;
                }

                this.EcgChildChartsControl.Add(ecgChartControl);
                IncrementOffsetPoints();
            }

            // Adding in reverse puts chart 0 last in BodyPanel.Controls, which decides the order
            // in which docked siblings are laid out.
            for (int indexComponent = EcgChildChartsControl.Count - 1; indexComponent >= 0; indexComponent--)
            {
                this.BodyPanel.Controls.Add(EcgChildChartsControl[indexComponent] as Control);

            }

            foreach (IEcgChartControl<EcgSample, EcgEvent> ecgChartControl in EcgChildChartsControl)
            {
                ecgChartControl.SetVisilibity(true);
            }
        }
        finally
        {
            this.BodyPanel.ResumeLayout();
            this.Parent.ResumeLayout(true);
            this.Parent.Invalidate();
            this.Parent.Update();
        }
    }

    #region vertical, horizontal scrollbar

    /// <summary>
    /// 0x20A is WM_MOUSEWHEEL. While zoom is enabled, wheel messages that reach this control with
    /// the cursor inside BodyPanel are dropped instead of being passed to base handling.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        if (m.Msg == 0x20A && this.ChartZoomMode != LiveChartsCore.Measure.ZoomAndPanMode.None)
        {
            if (this.BodyPanel.Bounds.Contains(this.PointToClient(Control.MousePosition)))
            {
                return;
            }
        }

        // Chama o método base para continuar o processamento padrão
        base.WndProc(ref m);
    }
    #endregion

    #region Navigate in Chart

    private async void BtnForwardCurve_Click(object sender, EventArgs e) => await this.StepForwardAsync();

    /// <summary>
    /// mustIncrement false reloads the current windows without advancing. The click handler is
    /// detached during the await so repeated clicks cannot overlap, and the finally block hides the
    /// loading overlay.
    /// </summary>
    public async Task StepForwardAsync(bool mustIncrement = true)
    {
        if (!IsValidTreatmentSelected()) { return; }

        try
        {
            this.BtnForwardCurve.Click -= BtnForwardCurve_Click;
            switch (this.GraphicsMode)
            {
                case EGraphicsMode.LIST:
                    await StepForwardInViewModeListAsync(mustIncrement);
                    break;
                case EGraphicsMode.GRID:
                    await StepForwardInGridViewModeAsync(mustIncrement);
                    break;
                default:
                    break;
            }
        }
        finally
        {
            await this.ToogleShowChartLoading(false);
            this.BtnForwardCurve.Click += BtnForwardCurve_Click;
        }
    }

    private async Task StepForwardInViewModeListAsync(bool mustIncrement = true)
    {
        // Stops at the last window: with 6000 samples, 2500 points and offset 5000, 7500 ≥ 6000 so
        // nothing happens. A reload without advancing skips this check.
        if (mustIncrement && this.OffsetPoints + this.CountPoints >= ObservableEcgPoints.Count) { return; }

        await ToogleShowChartLoading(true);
        this.SuspendLayout();
        try
        {
            if (mustIncrement)
                IncrementOffsetPoints();

            await SetSeriesValuesAsyncBy(this.EcgChildChartsControl.First());
        }
        finally
        {
            this.ResumeLayout();
        }
    }

    /// <summary>
    /// Walks the charts in order. Each chart either advances one window and loads it, or is emptied
    /// and hidden when no later window exists. Example: 6000 samples, 2500 points, offset 2500.
    /// Chart 0 moves to 5000; chart 1 would need to start at 7500 ≥ 6000, so it is cleared and
    /// hidden.
    /// </summary>
    private async Task StepForwardInGridViewModeAsync(bool mustIncrement = true)
    {
        if (mustIncrement && this.OffsetPoints + this.CountPoints >= ObservableEcgPoints.Count) { return; }

        await ToogleShowChartLoading(true);
        // Requires the parent to be a ScrollableControl; any other parent makes this cast throw.
        var TLPParent = (ScrollableControl)this.Parent;
        try
        {
            BodyPanel.SuspendLayout();
            TLPParent.SuspendLayout();
            // Auto-scroll is off during the reload. The finally block turns it back on with
            // vertical scrolling only and scrolls this control into view.
            TLPParent.AutoScroll = false;

            for (int i = 0; i < EcgChildChartsControl.Count; i++)
            {
                IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = EcgChildChartsControl[i];

                if ((mustIncrement || i != 0) && OffsetPoints + CountPoints >= ObservableEcgPoints.Count)
                {
                    ecgChartControl.SetNullableSeriesValues();
                    ecgChartControl.SetVisilibity(visible: false);
                    continue;
                }

                // When only reloading, chart 0 keeps the current offset and later charts still
                // advance.
                if (i == 0 && !mustIncrement)
                {
                    await SetSeriesValuesAsyncBy(ecgChartControl);
                }
                else
                {
                    IncrementOffsetPoints();
                    await SetSeriesValuesAsyncBy(ecgChartControl);
                }
            }
        }
        finally
        {
            TLPParent.VerticalScroll.Enabled = true;
            TLPParent.HorizontalScroll.Enabled = false;

            BodyPanel.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.AutoScroll = true;

            BodyPanel.Update();
            TLPParent.Update();
            TLPParent.SuspendLayout();
            TLPParent.ScrollControlIntoView(this);
        }
    }


    private async void BtnBackwardCurve_Click(object sender, EventArgs e)
    {
        if (!IsValidTreatmentSelected()) { return; }

        try
        {
            this.BtnBackwardCurve.Click -= BtnBackwardCurve_Click;
            switch (this.GraphicsMode)
            {
                case EGraphicsMode.LIST:
                    await this.StepBackwardInListViewModeAsync();
                    break;
                case EGraphicsMode.GRID:
                    await this.StepBackwardInGridViewModeAsync();
                    break;
                default:
                    break;
            }
        }
        finally
        {
            await ToogleShowChartLoading(false);
            this.BtnBackwardCurve.Click += BtnBackwardCurve_Click;
        }
    }

    /// <summary>
    /// Already at the first window means nothing to do. Otherwise the offset steps back one window,
    /// clamped at 0, and the single chart reloads.
    /// </summary>
    private async Task StepBackwardInListViewModeAsync()
    {
        if (this.OffsetPoints == 0) { return; }

        await ToogleShowChartLoading(true);
        this.SuspendLayout();
        try
        {
            DecrementOffsetPoints();

            await this.SetSeriesValuesAsyncBy(this.EcgChildChartsControl.First());
        }
        finally
        {
            this.ResumeLayout();
        }
    }

    /// <summary>
    /// The guard reads chart 0's own OffsetPoints, not this control's. The method rewinds the
    /// shared offset far enough that chart 0 lands on the page before the current one, then refills
    /// the charts forward from there.
    /// </summary>
    private async Task StepBackwardInGridViewModeAsync()
    {
        if (this.EcgChildChartsControl.FirstOrDefault().OffsetPoints == 0) { return; }

        await ToogleShowChartLoading(true);

        var TLPParent = (ScrollableControl)this.Parent;
        try
        {
            TLPParent.VerticalScroll.Value += 1;

            this.BodyPanel.SuspendLayout();
            TLPParent.SuspendLayout();
            TLPParent.AutoScroll = false;

            int index = 0;

            // When the last chart is hidden, it rewinds Count + visible - 1 windows. Example:
            // chart 0 at 5000 with chart 1 hidden gives 2 + 1 - 1 = 2 steps, 5000 → 0.
            if (!this.EcgChildChartsControl.Last().IsVisible() && this.EcgChildChartsControl.Count > 1)
            {
                int componentsVisible = this.EcgChildChartsControl.Sum(ecgChartControl => ecgChartControl.IsVisible() ? 1 : 0);
                index = this.EcgChildChartsControl.Count + componentsVisible - 1;
            }
            else
            {
                // When all charts are visible, it rewinds 2·Count - 1 windows. Example: two charts
                // at 5000 and 7500 with offset 7500 gives 3 steps, 7500 → 0, after which the
                // charts load 0 and 2500.
                index = 2 * EcgChildChartsControl.Count - 1;
            }

            for (int i = 0; i < index; i++)
                DecrementOffsetPoints();

            await SetSeriesValuesAsyncBy(this.EcgChildChartsControl.FirstOrDefault());

            for (int i = 1; i < EcgChildChartsControl.Count; i++)
            {
                IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = EcgChildChartsControl[i];

                // Any chart with no further window is emptied and hidden instead of loaded.
                if (this.OffsetPoints + this.CountPoints >= ObservableEcgPoints.Count)
                {
                    ecgChartControl.SetNullableSeriesValues();
                    ecgChartControl.SetVisilibity(visible: false);
                    continue;
                }

                IncrementOffsetPoints();

                await SetSeriesValuesAsyncBy(ecgChartControl);
            }
        }
        finally
        {
            TLPParent.VerticalScroll.Enabled = true;
            TLPParent.HorizontalScroll.Enabled = false;

            BodyPanel.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.AutoScroll = true;

            BodyPanel.Update();
            TLPParent.Update();

            TLPParent.SuspendLayout();
            TLPParent.ScrollControlIntoView(this);
        }
    }

    /// <summary>
    /// Shows the loading overlay, then toggles between LIST and GRID. The handler stays detached
    /// until the overlay is hidden in the finally block.
    /// </summary>
    private async void BtnGridCurve_Click(object sender, EventArgs e)
    {
        if (!IsValidTreatmentSelected()) { return; }

        try
        {
            this.BtnGridCurve.Click -= BtnGridCurve_Click;
            await this.ToogleShowChartLoading(true);

            switch (this.GraphicsMode)
            {
                case EGraphicsMode.LIST:
                    await this.ChangeViewModeToGridAsync();
                    break;
                case EGraphicsMode.GRID:
                    await this.ChangeViewModeToListAsync();
                    break;
                default:
                    break;
            }
        }
        finally
        {
            await ToogleShowChartLoading(false);
            this.BtnGridCurve.Click += BtnGridCurve_Click;
        }
    }

    /// <summary>
    /// With a single chart, or only one visible, only the mode flag changes. Otherwise every chart
    /// after index 0 is removed from the body and disposed, and the offset moves back visible - 1
    /// windows, e.g. 2500 → 0, so chart 0 reloads the first window of the page that was shown.
    /// </summary>
    private async Task ChangeViewModeToListAsync()
    {
        int componentsVisible = this.EcgChildChartsControl.Sum(c => c.IsVisible() ? 1 : 0);
        if (this.EcgChildChartsControl.Count == 1 || componentsVisible == 1)
        {
            this.GraphicsMode = EGraphicsMode.LIST;
            return;
        }

        var TLPParent = (ScrollableControl)this.Parent;
        try
        {
            TLPParent.VerticalScroll.Value += 1;

            BodyPanel.SuspendLayout();
            TLPParent.SuspendLayout();
            TLPParent.AutoScroll = false;

            for (int i = 0; i < EcgChildChartsControl.Count; i++)
            {
                if (i == 0) { continue; }

                Control control = EcgChildChartsControl[i] as Control;
                if (BodyPanel.Controls.Contains(control))
                {
                    BodyPanel.Controls.Remove(control);
                    control?.Dispose();
                }
            }

            for (int i = 0; i < componentsVisible - 1; i++)
            {
                // Stops early at 0 so the rewind never relies on clamping.
                if (OffsetPoints == 0) { break; }
                DecrementOffsetPoints();
            }

            // Only chart 0 remains in the list after this.
            if (EcgChildChartsControl.Count > 1)
                EcgChildChartsControl.RemoveRange(1, EcgChildChartsControl.Count - 1);

            await SetSeriesValuesAsyncBy(EcgChildChartsControl.FirstOrDefault());

            this.GraphicsMode = EGraphicsMode.LIST;
        }
        finally
        {
            TLPParent.VerticalScroll.Enabled = true;
            TLPParent.HorizontalScroll.Enabled = false;

            BodyPanel.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.AutoScroll = true;

            BodyPanel.Update();
            TLPParent.Update();

            TLPParent.SuspendLayout();
            TLPParent.ScrollControlIntoView(this);
        }
    }

    /// <summary>
    /// Keeps chart 0, disposes the rest, reloads chart 0 at the current offset, and creates the
    /// remaining charts through the model view. Each chart starts hidden and is revealed in the
    /// finally block.
    /// </summary>
    private async Task ChangeViewModeToGridAsync()
    {
        var TLPParent = (ScrollableControl)this.Parent;

        try
        {
            TLPParent.VerticalScroll.Value += 1;

            BodyPanel.SuspendLayout();
            TLPParent.SuspendLayout();
            TLPParent.AutoScroll = false;

            for (int i = 0; i < EcgChildChartsControl.Count; i++)
            {
                Control control = EcgChildChartsControl[i] as Control;
                if (BodyPanel.Controls.Contains(control))
                {
                    BodyPanel.Controls.Remove(control);
                    // Chart 0 is only detached from the body, not disposed, because it is reused
                    // as the top grid chart.
                    if (i != 0) { control?.Dispose(); }
                }
            }

            if (EcgChildChartsControl.Count >= QUANTITY_CHARTS)
                EcgChildChartsControl.RemoveRange(1, EcgChildChartsControl.Count - 1);

            bool nulifySeriesValues = false;

            for (int i = 0; i < QUANTITY_CHARTS; i++)
            {
                if (i == 0)
                {
                    IEcgChartControl<EcgSample, EcgEvent> firstEcgChartControl = EcgChildChartsControl.First();
                    await SetSeriesValuesAsyncBy(firstEcgChartControl);
                    firstEcgChartControl.SetVisilibity(visible: false);

                    // Advances only when a further window exists. Otherwise every later chart is
                    // marked to be emptied. Example: 6000 samples, 2500 points, offset 5000 gives
                    // 7500 ≥ 6000, so chart 1 is created empty.
                    if (OffsetPoints + CountPoints < ObservableEcgPoints.Count)
                        IncrementOffsetPoints();
                    else
                        nulifySeriesValues = true;
                }
                else
                {
                    IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = await EcgCurvesModelView.CreateAndSetSeriesValues(i, false);
                    ecgChartControl.SetVisilibity(false);

                    if (nulifySeriesValues)
                    {
                        ecgChartControl.SetNullableSeriesValues();
                    }
                    else
                    {
                        // The last chart never advances, so OffsetPoints ends on the last filled
                        // window.
                        if (i + 1 < QUANTITY_CHARTS)
                        {
                            if (OffsetPoints + CountPoints < ObservableEcgPoints.Count)
                                IncrementOffsetPoints();
                            else
                                nulifySeriesValues = true;
                        }
                    }

                    EcgChildChartsControl.Add(ecgChartControl);
                }
            }

            for (int indexComponent = EcgChildChartsControl.Count - 1; indexComponent >= 0; indexComponent--)
            {
                this.BodyPanel.Controls.Add(EcgChildChartsControl[indexComponent] as Control);
            }

            this.GraphicsMode = EGraphicsMode.GRID;
        }
        finally
        {
            TLPParent.VerticalScroll.Enabled = true;
            TLPParent.HorizontalScroll.Enabled = false;

            BodyPanel.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.AutoScroll = true;

            TLPParent.ScrollControlIntoView(this);

            // Reveals the non-empty charts one at a time, from the last to the first, with a 50 ms
            // pause and a repaint of the body and the parent after each.
            for (int indexComponent = EcgChildChartsControl.Count - 1; indexComponent >= 0; indexComponent--)
            {
                IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = EcgChildChartsControl[indexComponent];
                ecgChartControl.SetVisilibity(visible: !ecgChartControl.IsNullableSeriesValues());

                await Task.Delay(50);

                BodyPanel.Invalidate();
                BodyPanel.Update();
                TLPParent.Invalidate();
                TLPParent.Update();
            }

            BodyPanel.Update();
            TLPParent.Update();
            TLPParent.SuspendLayout();
        }
    }

    /// <summary>
    /// Every mode other than LIST takes the grid path.
    /// </summary>
    private async void BtnForwardAllCurve_Click(object sender, EventArgs e)
    {
        if (!IsValidTreatmentSelected()) { return; }

        try
        {
            this.BtnForwardAllCurve.Click -= BtnForwardAllCurve_Click;
            switch (this.GraphicsMode)
            {
                case EGraphicsMode.LIST:
                    await this.ForwardAllInListViewModeAsync();
                    break;
                default:
                    await this.ForwardAllInGridViewModeAsync();
                    break;
            }
        }
        finally
        {
            await ToogleShowChartLoading(false);
            this.BtnForwardAllCurve.Click += BtnForwardAllCurve_Click;
        }
    }

    /// <summary>
    /// Jumps to the last window: offset = floor(count / window) · window. Example: 6000 samples
    /// with 2500 points gives 5000. With exactly 5000 samples it gives 5000, which equals the
    /// count, so it steps back one window to 2500.
    /// </summary>
    private async Task ForwardAllInListViewModeAsync()
    {
        if (this.OffsetPoints + CountPoints >= ObservableEcgPoints.Count) { return; }

        try
        {
            await ToogleShowChartLoading(true);

            this.OffsetPoints = this.ObservableEcgPoints.Count / this.GetCountPointsBySamplingTime();
            this.OffsetPoints = this.OffsetPoints * this.GetCountPointsBySamplingTime();

            if (this.ObservableEcgPoints.Count == this.OffsetPoints)
                this.OffsetPoints -= this.GetCountPointsBySamplingTime();

            this.CountPoints = this.GetCountPointsBySamplingTime();

            this.BodyPanel.SuspendLayout();

            await SetSeriesValuesAsyncBy(this.EcgChildChartsControl.First());
        }
        finally
        {
            this.BodyPanel.ResumeLayout();
        }
    }

    /// <summary>
    /// Jumps to the last page of charts. If the count divides evenly, the page ends exactly at the
    /// count, e.g. 5000 samples and two 2500-point charts give offset 0. Otherwise it rounds down
    /// to a multiple of charts × window, e.g. 6000 / 5000 → 5000, which leaves chart 1 empty.
    /// </summary>
    private async Task ForwardAllInGridViewModeAsync()
    {
        if (this.OffsetPoints + CountPoints >= ObservableEcgPoints.Count) { return; }

        await ToogleShowChartLoading(true);

        int countPointsBySamplingTime = this.GetCountPointsBySamplingTime();
        if (ObservableEcgPoints.Count % countPointsBySamplingTime == 0)
        {
            this.OffsetPoints = this.ObservableEcgPoints.Count - (countPointsBySamplingTime * this.EcgChildChartsControl.Count);
        }
        else
        {
            int countPoints = this.EcgChildChartsControl.Count * countPointsBySamplingTime;
            this.OffsetPoints = this.ObservableEcgPoints.Count / countPoints;
            this.OffsetPoints = this.OffsetPoints * countPoints;
        }

        this.CountPoints = this.GetCountPointsBySamplingTime();

        var TLPParent = (ScrollableControl)this.Parent;
        try
        {
            TLPParent.VerticalScroll.Value += 1;

            this.BodyPanel.SuspendLayout();

            TLPParent.SuspendLayout();
            TLPParent.AutoScroll = false;

            bool nulifySeriesValues = false;
            // Loads charts in order and advances between them until no further window exists. From
            // then on, every remaining chart is emptied and hidden.
            for (int i = 0; i < this.EcgChildChartsControl.Count; i++)
            {
                IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = EcgChildChartsControl[i];
                if (nulifySeriesValues)
                {
                    ecgChartControl.SetNullableSeriesValues();
                    ecgChartControl.SetVisilibity(visible: false);
                }
                else
                {
                    await SetSeriesValuesAsyncBy(ecgChartControl);

                    if (OffsetPoints + CountPoints < ObservableEcgPoints.Count)
                        IncrementOffsetPoints();
                    else
                        nulifySeriesValues = true;
                }
            }
        }
        finally
        {
            TLPParent.VerticalScroll.Enabled = true;
            TLPParent.HorizontalScroll.Enabled = false;

            BodyPanel.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.AutoScroll = true;

            // Scrolls to the header rather than the whole control.
            TLPParent.ScrollControlIntoView(this.HeaderPanel);

            BodyPanel.Update();
            TLPParent.Update();

            TLPParent.SuspendLayout();
        }
    }

    private async void BtnBackwardAllCurve_Click(object sender, EventArgs e)
    {
        if (!IsValidTreatmentSelected()) { return; }

        try
        {
            this.BtnBackwardAllCurve.Click -= BtnBackwardAllCurve_Click;
            switch (this.GraphicsMode)
            {
                case EGraphicsMode.LIST:
                    await this.BackwardAllInListViewModeAsync();
                    break;
                default:
                    await this.BackwardAllInGridViewModeAync();
                    break;
            }
        }
        finally
        {
            await ToogleShowChartLoading(false);
            this.BtnBackwardAllCurve.Click += BtnBackwardAllCurve_Click;
        }
    }

    /// <summary>
    /// Already at 0 means nothing to do. Otherwise the offset resets to the first window and the
    /// single chart reloads.
    /// </summary>
    private async Task BackwardAllInListViewModeAsync()
    {
        if (this.OffsetPoints == 0) { return; }

        try
        {
            await ToogleShowChartLoading(true);

            this.OffsetPoints = 0;
            this.CountPoints = this.GetCountPointsBySamplingTime();

            this.BodyPanel.SuspendLayout();

            await SetSeriesValuesAsyncBy(this.EcgChildChartsControl.First());
        }
        finally
        {
            this.BodyPanel.ResumeLayout();
        }
    }

    /// <summary>
    /// The guard reads chart 0's own OffsetPoints. The method resets the shared offset to 0 and
    /// refills each chart in order.
    /// </summary>
    private async Task BackwardAllInGridViewModeAync()
    {
        if (this.EcgChildChartsControl.First().OffsetPoints == 0) { return; }

        await ToogleShowChartLoading(true);

        var TLPParent = (ScrollableControl)this.Parent;
        try
        {
            TLPParent.VerticalScroll.Value += 1;

            BodyPanel.SuspendLayout();
            TLPParent.SuspendLayout();
            TLPParent.AutoScroll = false;

            this.OffsetPoints = 0;
            this.CountPoints = this.GetCountPointsBySamplingTime();

            bool nulifySeriesValues = false;
            for (int i = 0; i < EcgChildChartsControl.Count; i++)
            {
                IEcgChartControl<EcgSample, EcgEvent> ecgChartControl = EcgChildChartsControl[i];
                if (nulifySeriesValues)
                {
                    ecgChartControl.SetNullableSeriesValues();
                    ecgChartControl.SetVisilibity(visible: false);
                    continue;
                }

                await SetSeriesValuesAsyncBy(ecgChartControl);

                // Advances before each following chart only if another window exists. The flag is
                // set after the last chart, which ends the loop.
                if (i + 1 < EcgChildChartsControl.Count)
                {
                    if (OffsetPoints + CountPoints < ObservableEcgPoints.Count)
                        IncrementOffsetPoints();
                }
                else
                {
                    nulifySeriesValues = true;
                }
            }
        }
        finally
        {
            TLPParent.VerticalScroll.Enabled = true;
            TLPParent.HorizontalScroll.Enabled = false;

            BodyPanel.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.ResumeLayout(true);
            TLPParent.AutoScroll = true;

            TLPParent.ScrollControlIntoView(this.HeaderPanel);

            BodyPanel.Update();
            TLPParent.Update();
            TLPParent.SuspendLayout();
        }
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Ensures the managed cleanup below runs only once.
    /// </summary>
    private bool _disposedValue;

    /// <summary>
    /// components is disposed on every managed call, before the once-only guard. After the guard, a
    /// finalizer call goes straight to base disposal. A managed call tears down the charts, combo
    /// box items, model view, samples and events, then detaches every event handler the designer
    /// and this class attached.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        if (_disposedValue) { return; }

        _disposedValue = true;

        // From the finalizer, managed controls are left alone.
        if (!disposing)
        {
            base.Dispose(disposing);
            return;
        }

        // Charts are detached from the body before being disposed.
        if (this.BodyPanel.Controls.Count > 0)
            this.BodyPanel.Controls.Clear();

        EcgChildChartsControl?.ForEach(v => v?.Dispose());
        EcgChildChartsControl?.Clear();

        if (this.SampleTimeComboBox.Items.Count > 0)
        {
            // Dispose can run off the UI thread, so item removal is marshalled when needed.
            if (this.SampleTimeComboBox.InvokeRequired)
            {
                // Dispose can run off the UI thread, so combo box item removal is marshalled to
                // the thread that owns the control when needed.
                this.SampleTimeComboBox.Invoke(new MethodInvoker(() => ClearComboBox(this.SampleTimeComboBox)));
            }
            else
            {
                ClearComboBox(this.SampleTimeComboBox);
            }
        }

        if (this.TreatmentComboBox.Items.Count > 0)
        {
            if (this.TreatmentComboBox.InvokeRequired)
            {
                this.TreatmentComboBox.Invoke(new MethodInvoker(() => ClearComboBox(this.TreatmentComboBox)));
            }
            else
            {
                this.ClearComboBox(this.TreatmentComboBox);
            }
        }

        this.EcgCurvesModelView?.Dispose();

        // ToList takes a snapshot, so disposing each item does not run over the live collection
        // before it is cleared.
        ObservableEcgPoints?.ToList()?.ForEach(e => e?.Dispose());
        ObservableEcgPoints?.Clear();

        ObservableEventsPoints?.ToList()?.ForEach(e => e?.Dispose());
        ObservableEventsPoints?.Clear();

        // Clearing these references makes later getters return null rather than disposed objects.
        this.FileName = null;
        this.ListDEATreatment = null;
        this.EcgChildChartsControl = null;
        this.EcgCurvesModelView = null;
        this.ObservableEcgPoints = null;
        this.ObservableEventsPoints = null;

        this.SampleTimeComboBox.SelectedIndexChanged -= SampleTimeComboBox_SelectedIndexChanged;
        this.TreatmentComboBox.SelectedIndexChanged -= TreatmentComboBox_SelectedIndexChanged;

        this.BtnBackwardAllCurve.Click -= BtnBackwardAllCurve_Click;
        this.BtnForwardAllCurve.Click -= BtnForwardAllCurve_Click;
        this.BtnGridCurve.Click -= BtnGridCurve_Click;
        this.BtnForwardCurve.Click -= BtnForwardCurve_Click;
        this.BtnBackwardCurve.Click -= BtnBackwardCurve_Click;

        this.Load -= ChartToCurves_Load;

        base.Dispose(disposing);
    }

    /// <summary>
    /// Removes items one at a time from the last index down, so each remaining index stays valid
    /// while the loop runs.
    /// </summary>
    private void ClearComboBox(Guna.UI2.WinForms.Guna2ComboBox comboBox)
    {
        if (comboBox.Items.Count > 0)
        {
            for (int i = comboBox.Items.Count - 1; i >= 0; i--)
            {
                comboBox.Items.RemoveAt(i);
            }
        }
    }

    #endregion

}
