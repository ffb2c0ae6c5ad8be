/*
 * Shows one numbered ECG chart as a WinForms LiveCharts Cartesian chart. It passes axis-limit,
 * frequency-rate and time-range queries on to the owning curves control, and hands series building
 * and image export to its view model. SetSeriesValuesAsync unloads the core chart and stores the
 * offset and count of points. It then has the view model rebuild the series from the curves
 * control's samples and events, reloads the chart, and waits until the chart reports its update
 * finished or a timeout passes. Dispose releases the view model and drops the curves control
 * reference.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel.Events;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.WinForms;
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using Phoenix.UI.Components.Curves.ECG.SubComponents;
using Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces;
using Phoenix.UI.Utils;
using SkiaSharp;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Padding = System.Windows.Forms.Padding;

namespace Phoenix.UI.Views.Components.UserControls.ECGCurve
{
    [ObservableObject]
    public partial class EcgChartControl<EcgClass, EventClass> : CartesianChart, IEcgChartControl<EcgClass, EventClass>
        where EcgClass : IEcgSample, new()
        where EventClass : IEcgEvent
    {
        /// <summary>
        /// Set by CoreChart_UpdateFinished and polled by the wait loop in SetSeriesValuesAsync,
        /// which sets it again before each reload.
        /// </summary>
        private bool ChartUpdateFinished = false;
        private IEcgCurvesControl<EcgClass, EventClass> CurvesControl;
        private IEcgChartControlViewModel<EcgClass, EventClass> ECGChartViewModel;

        private int ChartNumber = 0;

        /// <summary>
        /// Times the wait after a reload and is stopped by the update-finished handler.
        /// </summary>
        private readonly Stopwatch Watch = new();

        /// <summary>
        /// CountPoints and OffsetPoints are set only in SetSeriesValuesAsync, before the view model
        /// rebuilds the series.
        /// </summary>
        public int CountPoints { get; private set; }
        public int OffsetPoints { get; private set; }
        private ZoomAndPanMode ZoomPanMode { get; set; }

        /// <summary>
        /// CurvesControl must be assigned before SetPropertiesToInitialize, which reads the zoom
        /// mode from it, and the view model is created last so it receives a configured control.
        /// </summary>
        public EcgChartControl(IEcgCurvesControl<EcgClass, EventClass> curvesControl, int chartNumber) {
            InitializeComponent();
            CurvesControl = curvesControl;
            ChartNumber = chartNumber;
            SetPropertiesToInitialize(ChartNumber);

            //Initialize ViewModel of UserControl
            ECGChartViewModel = new EcgChartControlViewModel<EcgClass, EventClass>(this);
        }

        ~EcgChartControl() {
            Dispose(false);
        }

        private void SetPropertiesToInitialize(int chartNumber) {
            // These scaled sizes become MinimumSize, replacing the 900x300 minimum set by
            // InitializeComponent.
            int widthChart = (int)ComputeResolutionUtils.ComputeWidth(1299);
            int heightChart = (int)ComputeResolutionUtils.ComputeHeight(300);

            //Tag/name of the chart sentence for serie
            Tag = chartNumber;
            // nameof drops the type arguments, so chart number 3 gets the name
            // "EcgChartControl_3".
            Name = $"{nameof(EcgChartControl<EcgClass, EventClass>)}_{chartNumber}";
            TabStop = false;

            // Set the initial size to a minimum
            AutoSize = true;
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MinimumSize = new Size(widthChart, heightChart);
            Dock = DockStyle.Top;

            //Zoom options
            ZoomingSpeed = 0.2;
            ZoomMode = CurvesControl.GetZoomMode();

            AnimationsSpeed = TimeSpan.FromMilliseconds(250);
            // Easing starts off and is switched to the elastic curve at the end of the first
            // SetSeriesValuesAsync call.
            EasingFunction = null;

            DrawMarginFrame = new DrawMarginFrame()
            {
                Fill = null,
                Stroke = new SolidColorPaint(SKColors.Black, 1),
            };

            TooltipTextSize = 14;
            TooltipPosition = TooltipPosition.Bottom;
            TooltipFindingStrategy = TooltipFindingStrategy.CompareOnlyX;
            BackColor = Color.White;
            ImeMode = ImeMode.NoControl;
            Margin = new Padding(0, 0, 0, 0);
            Padding = new Padding(0, 0, 0, 0);
        }

        public int GetFrequencyRate() {
            return CurvesControl.GetFrequencyRate();
        }

        public double GetMinLimitYAxe() {
            return CurvesControl.GetMinLimitYAxe();
        }

        public double GetMaxLimitYAxe() {
            return CurvesControl.GetMaxLimitYAxe();
        }

        public double GetMinTimeSeconds() {
            return CurvesControl.GetMinTimeSeconds();
        }

        public double GetMaxTimeSeconds() {
            return CurvesControl.GetMaxTimeSeconds();
        }

        public Chart GetCoreChart() {
            return CoreChart;
        }

        private void EnableAnimationFunction(bool enable) {
            EasingFunction = enable ? EasingFunctions.BuildCustomElasticOut.Invoke(0.8f, 1.1f) : null;
        }

        public async Task SetSeriesValuesAsync(int offsetPoints, int countPoints, bool generateImageMode = false) {
            var coreChart = GetCoreChart();
            try {
                EnableAnimationFunction(false);
                // Read before Unload, so a chart that was never loaded counts as finished and the
                // wait loop ends at once instead of waiting for an event.
                this.ChartUpdateFinished = !coreChart.IsLoaded;
                SuspendLayout();
                coreChart.Unload();

                this.OffsetPoints = offsetPoints;
                this.CountPoints = countPoints;

                if (!generateImageMode) {
                    // The handler is attached only when the method will wait for it, and the
                    // finally block detaches it.
                    coreChart.UpdateFinished += CoreChart_UpdateFinished;
                }

                await ECGChartViewModel.SetEcgChartProperties(CurvesControl.GetSamples(), CurvesControl.GetEvents());
                // The chart is hidden when the view model reports null series values.
                this.Visible = !IsNullableSeriesValues();

                coreChart.Load();

                if (!generateImageMode) {
                    Watch.Restart();
                    // The division is integer, so 2500 points at 250 Hz gives 10 s. If that equals
                    // the maximum time, the timeout is 2 × 250 = 500 ms, otherwise 250 ms.
                    var timeOut = (CountPoints / GetFrequencyRate()) == GetMaxTimeSeconds()
                        ? 2 * AnimationsSpeed.TotalMilliseconds
                        : AnimationsSpeed.TotalMilliseconds;

                    // A thread-pool task spins until the update flag is set or the timeout passes,
                    // and the caller awaits it.
                    await Task.Factory.StartNew(() => {
                        do { } while (!ChartUpdateFinished && Watch.ElapsedMilliseconds < timeOut) ;
                    });
                }
            } catch (Exception exception) {
                // Errors are only traced, and the finally block still restores animations and
                // layout.
                Trace.WriteLine(exception.Message);
            } finally {
                if (!generateImageMode) {
                    coreChart.UpdateFinished -= CoreChart_UpdateFinished;
                }

                EnableAnimationFunction(true);

                ResumeLayout();
                //Save memory with GC
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        private void CoreChart_UpdateFinished(IChartView chart) {
            ChartUpdateFinished = true;
            Watch.Stop();
        }

        public bool IsNullableSeriesValues() {
            return ECGChartViewModel.IsNullableSeriesValues();
        }

        public void SetNullableSeriesValues() {
            // Only the first series is cleared.
            Series.FirstOrDefault().Values = null;
        }

        public bool IsVisible() {
            return Visible;
        }

        public void SetVisilibity(bool visible) {
            Visible = visible;
        }

        /// <summary>
        /// Pairs with Suspend so callers can batch layout changes, and passing true performs the
        /// pending layout at once.
        /// </summary>
        public void Resume(bool resume = false) {
            ResumeLayout(resume);
        }

        public void Suspend() {
            SuspendLayout();
        }

        public async Task GenerateImage(string directoryImage) {
            await ECGChartViewModel.GenerateImage(directoryImage);
        }

        /// <summary>
        /// components is disposed on every explicit call, but the rest runs only once because
        /// _disposedValue guards it. The finalizer passes false, so components is skipped there.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            if (_disposedValue) {
                return;
            }

            _disposedValue = true;
            ECGChartViewModel?.Dispose();
            ECGChartViewModel = null;
            CurvesControl = null;

            base.Dispose(disposing);
        }

        private IContainer components;
        private bool _disposedValue;

        /// <summary>
        /// Sets designer defaults, several of which SetPropertiesToInitialize overrides right after
        /// it in the constructor.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            // 
            // motionCanvas
            // 
            motionCanvas.Size = new Size(900, 300);
            // 
            // EcgChartControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.White;
            Margin = new Padding(0);
            MinimumSize = new Size(900, 300);
            Name = "EcgChartControl";
            Size = new Size(900, 300);
            ResumeLayout(false);
        }
    }
}
