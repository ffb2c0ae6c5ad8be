// Stand-in for the WinForms view of LiveCharts (LiveChartsCore.SkiaSharpView.WinForms), which no
// registry serves. CartesianChart is a UserControl that implements the served LiveChartsCore
// 2.0.0-rc5.4 chart view contract (ICartesianChartView) and lets the served engine
// (CartesianChartEngine) measure and animate the chart; MotionCanvas draws each frame of the
// engine's canvas with SkiaSharp into a bitmap and paints it. Only what the desktop program uses
// and the contract needs is here.
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Events;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.Motion;
using LiveChartsCore.Painting;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.VisualElements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LiveChartsCore.SkiaSharpView.WinForms
{
    public class CartesianChart : UserControl, ICartesianChartView
    {
        /// <summary>
        /// The child control the engine draws on; it fills the chart.
        /// </summary>
        protected MotionCanvas motionCanvas;
        private readonly CartesianChartEngine core;
        private IEnumerable<ICartesianAxis> xAxes = new List<ICartesianAxis> { new Axis() };
        private IEnumerable<ICartesianAxis> yAxes = new List<ICartesianAxis> { new Axis() };
        private IEnumerable<ISeries> series = new List<ISeries>();
        private IEnumerable<CoreSection> sections = new List<CoreSection>();
        private IEnumerable<ChartElement> visualElements = new List<ChartElement>();
        private CoreDrawMarginFrame drawMarginFrame;

        public CartesianChart()
        {
            motionCanvas = new MotionCanvas { Dock = DockStyle.Fill };
            Controls.Add(motionCanvas);

            var settings = LiveCharts.DefaultSettings;
            AnimationsSpeed = settings.AnimationsSpeed;
            EasingFunction = settings.EasingFunction;
            ZoomMode = settings.ZoomMode;
            ZoomingSpeed = settings.ZoomSpeed;
            TooltipPosition = settings.TooltipPosition;
            TooltipTextSize = settings.TooltipTextSize;
            LegendPosition = settings.LegendPosition;
            LegendTextSize = settings.LegendTextSize;
            FindingStrategy = settings.FindingStrategy;
            UpdaterThrottler = settings.UpdateThrottlingTimeout;

            core = new CartesianChartEngine(this, config => config.UseDefaults(), motionCanvas.CanvasCore);
            core.Measuring += chart => Measuring?.Invoke(this);
            core.UpdateStarted += chart => UpdateStarted?.Invoke(this);
            core.UpdateFinished += chart => UpdateFinished?.Invoke(this);

            motionCanvas.Resize += (s, e) => core.Update();
            // The engine's own pointer entry points are internal to it, so hover and drag go
            // through its public members: hovered points are shown in its tooltip, a drag pans.
            motionCanvas.MouseMove += (s, e) => OnPointerMove(new LvcPoint(e.X, e.Y), e.Button != MouseButtons.None);
            motionCanvas.MouseDown += (s, e) => lastPointer = new LvcPoint(e.X, e.Y);
            motionCanvas.MouseLeave += (s, e) => Tooltip?.Hide(core);
            motionCanvas.MouseWheel += (s, e) => core.Zoom(new LvcPoint(e.X, e.Y), e.Delta > 0 ? ZoomDirection.ZoomIn : ZoomDirection.ZoomOut, null, false);
        }

        private LvcPoint lastPointer;

        private void OnPointerMove(LvcPoint pointer, bool isDragging)
        {
            if (isDragging && ZoomMode != ZoomAndPanMode.None)
            {
                core.Pan(new LvcPoint(pointer.X - lastPointer.X, pointer.Y - lastPointer.Y), true);
                lastPointer = pointer;
                return;
            }
            if (Tooltip == null || !core.IsLoaded) return;
            var points = GetPointsAt(new LvcPointD(pointer.X, pointer.Y)).ToList();
            if (points.Count > 0) Tooltip.Show(points, core);
            else Tooltip.Hide(core);
            CoreCanvas.Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            core.Load();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            core.Unload();
            base.OnHandleDestroyed(e);
        }

        #region ICartesianChartView

        public CartesianChartEngine Core => core;
        public Chart CoreChart => core;
        public CoreMotionCanvas CoreCanvas => motionCanvas.CanvasCore;
        /// <summary>
        /// The engine's canvas keeps its own lock object, which cannot be replaced from outside.
        /// </summary>
        public object SyncContext { get => CoreCanvas.Sync; set { } }
        /// <summary>
        /// Always false in this stub; LiveCharts' own WinForms chart reports true while the
        /// WinForms designer hosts it.
        /// </summary>
        public bool DesignerMode => false;

        LvcColor IChartView.BackColor
        {
            get => new LvcColor(BackColor.R, BackColor.G, BackColor.B, BackColor.A);
            set => BackColor = System.Drawing.Color.FromArgb(value.A, value.R, value.G, value.B);
        }

        public LvcSize ControlSize => new LvcSize(motionCanvas.Width, motionCanvas.Height);

        public IEnumerable<ICartesianAxis> XAxes { get => xAxes; set { xAxes = value; core.Update(); } }
        public IEnumerable<ICartesianAxis> YAxes { get => yAxes; set { yAxes = value; core.Update(); } }
        /// <summary>
        /// Only assigning a new sequence updates the chart in this stub; LiveCharts' own chart also
        /// updates when items are added to or removed from an observable series collection.
        /// </summary>
        public IEnumerable<ISeries> Series { get => series; set { series = value; core.Update(); } }
        public IEnumerable<CoreSection> Sections { get => sections; set { sections = value; core.Update(); } }
        public IEnumerable<ChartElement> VisualElements { get => visualElements; set { visualElements = value; core.Update(); } }
        public CoreDrawMarginFrame DrawMarginFrame { get => drawMarginFrame; set { drawMarginFrame = value; core.Update(); } }

        public Margin DrawMargin { get; set; }
        public ZoomAndPanMode ZoomMode { get; set; }
        public double ZoomingSpeed { get; set; }
        public FindingStrategy FindingStrategy { get; set; }
        /// <summary>
        /// The older name of FindingStrategy; both name the same strategy.
        /// </summary>
        public TooltipFindingStrategy TooltipFindingStrategy
        {
            get => (TooltipFindingStrategy)FindingStrategy;
            set => FindingStrategy = (FindingStrategy)value;
        }
        public bool MatchAxesScreenDataRatio { get; set; }
        public TimeSpan AnimationsSpeed { get; set; }
        public Func<float, float> EasingFunction { get; set; }
        public TimeSpan UpdaterThrottler { get; set; }
        public bool AutoUpdateEnabled { get; set; } = true;
        public LegendPosition LegendPosition { get; set; }
        public TooltipPosition TooltipPosition { get; set; }
        public Paint LegendTextPaint { get; set; }
        public Paint LegendBackgroundPaint { get; set; }
        public double LegendTextSize { get; set; }
        public Paint TooltipTextPaint { get; set; }
        public Paint TooltipBackgroundPaint { get; set; }
        public double TooltipTextSize { get; set; }
        public VisualElement Title { get; set; }
        /// <summary>
        /// Legend and Tooltip start null in this stub, where LiveCharts' own chart starts with
        /// default ones; with no tooltip set, OnPointerMove returns before it looks for hovered
        /// points.
        /// </summary>
        public IChartLegend Legend { get; set; }
        public IChartTooltip Tooltip { get; set; }

        public event ChartEventHandler Measuring;
        public event ChartEventHandler UpdateStarted;
        public event ChartEventHandler UpdateFinished;
        /// <summary>
        /// A mouse press here only records the pointer for panning and is not handed to the engine,
        /// so clicks raise none of DataPointerDown, ChartPointPointerDown or
        /// VisualElementsPointerDown, unlike LiveCharts' own chart; they fire only through the On
        /// methods below.
        /// </summary>
        public event ChartPointsHandler DataPointerDown;
        public event ChartPointHoverHandler HoveredPointsChanged;
        public event ChartPointHandler ChartPointPointerDown;
        public event VisualElementsHandler VisualElementsPointerDown;

        public LvcPointD ScalePixelsToData(LvcPointD point, int xAxisIndex = 0, int yAxisIndex = 0)
        {
            var xScaler = new Scaler(core.DrawMarginLocation, core.DrawMarginSize, core.XAxes[xAxisIndex]);
            var yScaler = new Scaler(core.DrawMarginLocation, core.DrawMarginSize, core.YAxes[yAxisIndex]);
            return new LvcPointD(xScaler.ToChartValues(point.X), yScaler.ToChartValues(point.Y));
        }

        public LvcPointD ScaleDataToPixels(LvcPointD point, int xAxisIndex = 0, int yAxisIndex = 0)
        {
            var xScaler = new Scaler(core.DrawMarginLocation, core.DrawMarginSize, core.XAxes[xAxisIndex]);
            var yScaler = new Scaler(core.DrawMarginLocation, core.DrawMarginSize, core.YAxes[yAxisIndex]);
            return new LvcPointD(xScaler.ToPixels(point.X), yScaler.ToPixels(point.Y));
        }

        public IEnumerable<ChartPoint> GetPointsAt(LvcPointD point, FindingStrategy strategy = FindingStrategy.Automatic, FindPointFor findPointFor = FindPointFor.HoverEvent)
        {
            if (strategy == FindingStrategy.Automatic) strategy = core.Series.GetFindingStrategy();
            return core.VisibleSeries.SelectMany(s => s.FindHitPoints(core, new LvcPoint(point.X, point.Y), strategy, findPointFor));
        }

        public IEnumerable<IChartElement> GetVisualsAt(LvcPointD point)
        {
            return core.VisualElements.OfType<IInteractable>()
                .Where(v =>
                {
                    var box = v.GetHitBox();
                    return point.X >= box.X && point.X <= box.X + box.Width && point.Y >= box.Y && point.Y <= box.Y + box.Height;
                })
                .Cast<IChartElement>();
        }

        public void OnDataPointerDown(IEnumerable<ChartPoint> points, LvcPoint pointer)
        {
            DataPointerDown?.Invoke(this, points);
            var closest = points.FindClosestTo(pointer);
            if (closest != null) ChartPointPointerDown?.Invoke(this, closest);
        }

        public void OnHoveredPointsChanged(IEnumerable<ChartPoint> newItems, IEnumerable<ChartPoint> oldItems)
            => HoveredPointsChanged?.Invoke(this, newItems, oldItems);

        public void OnVisualElementPointerDown(IEnumerable<IInteractable> visualElements, LvcPoint pointer)
            => VisualElementsPointerDown?.Invoke(this, new VisualElementsEventArgs(core, visualElements, pointer));

        /// <summary>
        /// A chart without a handle is not shown (the report draws its images from such charts in
        /// memory, on another thread): the engine's work for it is dropped, not run off the UI
        /// thread.
        /// </summary>
        public void InvokeOnUIThread(Action action)
        {
            if (!IsHandleCreated) return;
            if (InvokeRequired) BeginInvoke(action);
            else action();
        }

        void IChartView.Invalidate() => CoreCanvas.Invalidate();

        #endregion
    }
}
