/*
 * Fills and maintains an ECG chart control through a model object that owns the axes, series,
 * sections and visual elements. The constructor reads the sample rate, the fixed Y limits and the
 * time bounds from the control, builds the model, points the control's chart properties at the
 * model's, and subscribes to axis PropertyChanged events according to the control's zoom mode.
 * SetEcgChartProperties then, on a background task, cuts a window of samples, clears the chart,
 * fills the series, adds one thin section per second, snaps events to samples and draws a marker,
 * connector and label for each, and finally applies the axis limits. The axis handlers keep zoom
 * and pan inside the stored limits. GenerateImage scales strokes and text by FACTOR_RESIZE_IMAGE
 * and renders the same objects to a PNG. Dispose unsubscribes the handlers and disposes the model.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.SKCharts;
using LiveChartsCore.SkiaSharpView.VisualElements;
using LiveChartsCore.VisualElements;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces;
using Phoenix.UI.Configs.Colors.DEA;
using Phoenix.UI.Utils;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Padding = LiveChartsCore.Drawing.Padding;

namespace Phoenix.UI.Components.Curves.ECG.SubComponents
{
	[ObservableObject]
	public sealed partial class EcgChartControlViewModel<EcgClass, EventClass> : IEcgChartControlViewModel<EcgClass, EventClass>, IDisposable where EcgClass : ECG.Interfaces.IEcgSample, new() where EventClass : ECG.Interfaces.IEcgEvent
	{
		/* Vars and const */

		private IEcgChartControl<EcgClass, EventClass> ECGChartControl;
		/// <summary>
		/// Source of the axes, series, sections and visual elements shown by the control; created
		/// in the constructor and set to null in Dispose.
		/// </summary>
		private IEcgChartControlModel<EcgClass> ECGChartModel;
		/// <summary>
		/// Scale applied to text, strokes and padding when exporting; GenerateImage also multiplies
		/// the control size by it.
		/// </summary>
		private const float FACTOR_RESIZE_IMAGE = 2.5f;
		/// <summary>
		/// Samples per second as the code uses it: one second of signal spans FrequencyRate units
		/// on the X axis, and 1000 / FrequencyRate is the sample period in milliseconds.
		/// </summary>
		private readonly int FrequencyRate;
		/// <summary>
		/// Divisor in the label position, height-reset and font-size formulas.
		/// </summary>
		private readonly double MinTimeSeconds;
		private readonly double MaxTimeSeconds;
		/// <summary>
		/// Fixed Y range read once from the control; sections span it and the Y handler clamps zoom
		/// and pan to it.
		/// </summary>
		private readonly double MinLimitYAxe;
		private readonly double MaxLimitYAxe;
		/// <summary>
		/// X window computed by SetSeriesValues as first sample X up to that X plus CountPoints;
		/// stays 0 until data has been set.
		/// </summary>
		private double? MinLimitXAxe = 0.0;
		private double? MaxLimitXAxe = 0.0;
		/// <summary>
		/// Reference Y span compared against each new span in YAxe_PropertyChanged; set to null
		/// when the chart is emptied.
		/// </summary>
		private double? RangeYAxe = 0.0;
		private double? RangeXAxe = 0.0;
		/// <summary>
		/// Y limits last accepted by the Y handler, restored or enlarged when a zoom step is
		/// rejected.
		/// </summary>
		private double? LastMinYAxeZoomAndPanMode = 0.0;
		private double? LastMaxYAxeZoomAndPanMode = 0.0;
		/// <summary>
		/// Reentrancy guards: the handlers write axis limits, which raises PropertyChanged on the
		/// same axis again.
		/// </summary>
		private bool EnableRenderXAxe;
		private bool EnableRenderYAxe;
		private bool disposedValue;

		/* Struct used to assist informations in set configs on visual elements of controls (Labels and circles)*/
		private struct SControlVisualElements
		{
			/// <summary>
			/// X of the previous event; SetFinalHeight measures the gap from it to decide whether
			/// to restart the label height cycle.
			/// </summary>
			public double LastPosX { get; set; }
			/// <summary>
			/// Y of the previous label; its absolute value selects the next height level in
			/// SetFinalHeight.
			/// </summary>
			public double LastPosY { get; set; }
			/// <summary>
			/// Flipped after every event so consecutive labels go to opposite sides of the
			/// baseline.
			/// </summary>
			public bool ComuteElement { get; set; }
			/// <summary>
			/// Label anchor in chart values, computed by SetFinalWidth and SetFinalHeight and also
			/// used as the connector's end point.
			/// </summary>
			public double PosX { get; set; }
			public double PosY { get; set; }
			public IPalletColors PalletColors { get; set; }
			public Align VerticalAlignment { get; set; }
			public Align HorizontalAlignment { get; set; }
		}

		/* Constructors and destructor */
		public EcgChartControlViewModel(IEcgChartControl<EcgClass, EventClass> ecgChartControl)
		{
			// Limits are read before the model is built because the model receives them; the
			// control binding and handler registration both need the model to exist.
			ECGChartControl = ecgChartControl;
			FrequencyRate = ECGChartControl.GetFrequencyRate();
			MinLimitYAxe = ECGChartControl.GetMinLimitYAxe();
			MaxLimitYAxe = ECGChartControl.GetMaxLimitYAxe();
			MinTimeSeconds = ECGChartControl.GetMinTimeSeconds();
			MaxTimeSeconds = ECGChartControl.GetMaxTimeSeconds();
			ECGChartModel = new EcgChartControlModel<EcgClass>(FrequencyRate, MinLimitYAxe, MaxLimitYAxe);
			SetEcgChartInitilizeProperties();
			AxesPropertyChanged(register: true);
		}
		/// <summary>
		/// The finalizer runs the same cleanup path with disposing set to false.
		/// </summary>
		~EcgChartControlViewModel()
		{
			Dispose(disposing: false);
		}

		/* Main methods */
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				// Handlers are only removed while both objects are alive; AxesPropertyChanged also
				// returns early otherwise.
				if ((ECGChartModel != null) && (ECGChartControl != null))
				{
					AxesPropertyChanged(register: false);
				}
				ECGChartModel?.Dispose();
				ECGChartModel = null;
				ECGChartControl = null;
				// Once set, further Dispose calls do nothing.
				disposedValue = true;
			}
		}

		/// <summary>
		/// The whole rebuild runs on a thread-pool task; the caller awaits completion before using
		/// the chart.
		/// </summary>
		public async Task SetEcgChartProperties(ObservableCollection<EcgClass> ecgPoints, ObservableCollection<EventClass> eventsPoints)
		{
			try
			{
				await Task.Factory.StartNew(() =>
				{
					// Visible window of samples, e.g. OffsetPoints 500 and CountPoints 1250 keep
					// samples 500 to 1749; fewer remain if the collection is shorter.
					List<EcgClass> filterEcgPoints = ecgPoints.Skip(ECGChartControl.OffsetPoints).Take(ECGChartControl.CountPoints).ToList();
					ClearAll();
					// With no samples, both axes get null limits and no series, sections or events
					// are set.
					if (filterEcgPoints.Count == 0)
					{
						SetLimitsXAxe(nullLimits: true);
						SetLimitsYAxe(nullLimits: true);
						return;
					}
					// Order matters: SetSeriesValues computes MinLimitXAxe and MaxLimitXAxe, which
					// SetSections, SetVisualElements and SetLimitsXAxe all read.
					SetSeriesValues(filterEcgPoints);
					SetSections();
					SetVisualElements(filterEcgPoints, ref eventsPoints);
					SetLimitsXAxe();
					SetLimitsYAxe();
				});
			}
			finally
			{
				// Runs even when the task throws, forcing a full collection after each rebuild.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}

		/// <summary>
		/// True when there is no control, no series, or the first series has no values.
		/// </summary>
		public bool IsNullableSeriesValues()
		{
			return ECGChartControl?.Series?.FirstOrDefault()?.Values == null;
		}

		/// <summary>
		/// Y returns to the fixed limits and X to the window from the last SetSeriesValues call;
		/// before any data, X goes to 0 to 0.
		/// </summary>
		public void ResetAxesValues()
		{
			ICartesianAxis iCartesianAxisY = this.ECGChartControl.YAxes.FirstOrDefault();
			ICartesianAxis iCartesianAxisX = this.ECGChartControl.XAxes.FirstOrDefault();
			if(iCartesianAxisY != null)
			{
				iCartesianAxisY.MinLimit = MinLimitYAxe;
				iCartesianAxisY.MaxLimit = MaxLimitYAxe;
			}
			if(iCartesianAxisX != null)
			{
				iCartesianAxisX.MinLimit = MinLimitXAxe;
				iCartesianAxisX.MaxLimit = MaxLimitXAxe;
			}
		}

		public async Task GenerateImage(string directoryImage)
		{
			await Task.Factory.StartNew(() =>
			{
				// Nothing is rendered for an empty chart.
				if (ECGChartControl.IsNullableSeriesValues())
				{
					return;
				}
				// These multiply the current sizes of the objects the control returns, so each
				// call scales them again, e.g. a 2 px stroke becomes 5 px and then 12.5 px on a
				// second call.
				SetLabelAndResizeXAxes(FACTOR_RESIZE_IMAGE);
				ResizeVisualElements(FACTOR_RESIZE_IMAGE);
				ResizeSections(FACTOR_RESIZE_IMAGE);
				ResizeDrawMarginFrame(FACTOR_RESIZE_IMAGE);
				ResizeSeries(FACTOR_RESIZE_IMAGE);
				// Offscreen chart sized at FACTOR_RESIZE_IMAGE times the control's minimum size,
				// e.g. 400 by 300 gives 1000 by 750, drawing the control's own axes, series,
				// sections and visual elements.
				SKCartesianChart sK = new(ECGChartControl)
				{
					Width = (int)(((Control)ECGChartControl).MinimumSize.Width * FACTOR_RESIZE_IMAGE),
					Height = (int)(((Control)ECGChartControl).MinimumSize.Height * FACTOR_RESIZE_IMAGE),
					XAxes = ECGChartControl.XAxes,
					YAxes = ECGChartControl.YAxes,
					Series = ECGChartControl.Series,
					Sections = ECGChartControl.Sections,
					VisualElements = ECGChartControl.VisualElements,
					DrawMargin = new Margin(75f, 25f, 50f, 75f)
				};
				if (!System.IO.Directory.Exists(directoryImage))
				{
					System.IO.Directory.CreateDirectory(directoryImage);
				}
				// The file name comes from the control's Tag padded to four digits, e.g. Tag 7
				// gives grafico_0007.png; Tag must hold a boxed int for the unboxing cast to
				// succeed.
				sK.SaveImage($"{directoryImage}\\grafico_{(int)((Control)ECGChartControl).Tag:0000}.png", SKEncodedImageFormat.Png, 100);
			});
		}

		/* Set methods for chart's properties*/

		private void ResizeVisualElements(float factorToApply)
		{
			// Types are matched exactly, so subclasses and the circle GeometryVisual markers keep
			// their size.
			IChartView chartView = ECGChartControl;
			List<ChartElement> visualElements = chartView.VisualElements.ToList();
			visualElements.ForEach(delegate (ChartElement e)
			{
				if (e.GetType() == typeof(LabelVisual))
				{
					LabelVisual labelVisual = (LabelVisual)e;
					ResizeLabelVisualElement(ref labelVisual, factorToApply);
				}
				else if (e.GetType() == typeof(LineVisual<LineGeometry>))
				{
					LineVisual<LineGeometry> lineVisual = (LineVisual<LineGeometry>)e;
					ResizeLineVisualElement(ref lineVisual, factorToApply);
				}
			});
		}

		private void ResizeLabelVisualElement(ref LabelVisual labelVisual, float factorToApply)
		{
			labelVisual.TextSize *= factorToApply;
			// Each side of the padding is scaled by the same factor.
			labelVisual.Padding = new Padding(labelVisual.Padding.Left * factorToApply, labelVisual.Padding.Top * factorToApply, labelVisual.Padding.Right * factorToApply, labelVisual.Padding.Bottom * factorToApply);
		}

		private void ResizeLineVisualElement(ref LineVisual<LineGeometry> lineVisual, float factorToApply)
		{
			lineVisual.Stroke.StrokeThickness *= factorToApply;
		}

		private void ResizeSections(float factorToApply)
		{
			foreach (CoreSection section in ECGChartControl.Sections)
			{
				section.Stroke.StrokeThickness *= factorToApply;
			}
		}

		private void SetLabelAndResizeXAxes(float factorToApply)
		{
			// Assumes the first X and Y axes exist and are Axis instances. Each axis has its text
			// and separator stroke scaled, gets the model's label formatter, and gets 5 times the
			// factor of padding on its outer side, e.g. 12.5 at factor 2.5.
			Axis iCartesianAxisX = (Axis)System.Linq.Enumerable.FirstOrDefault(ECGChartControl.XAxes);
			iCartesianAxisX.TextSize = iCartesianAxisX.TextSize * factorToApply;
			iCartesianAxisX.SeparatorsPaint.StrokeThickness *= factorToApply;
			iCartesianAxisX.Labeler = (double value) => ECGChartModel.SetXAxeLabelValue(value);
			iCartesianAxisX.Padding = new Padding(0.0, 0.0, 0.0, factorToApply * 5f);
			Axis iCartesianAxisY = (Axis)System.Linq.Enumerable.FirstOrDefault(ECGChartControl.YAxes);
			iCartesianAxisY.TextSize = iCartesianAxisY.TextSize * factorToApply;
			iCartesianAxisY.SeparatorsPaint.StrokeThickness *= factorToApply;
			iCartesianAxisY.Labeler = (double value) => ECGChartModel.SetYAxeLabelValue(value);
			iCartesianAxisY.Padding = new Padding(factorToApply * 5f, 0.0, 0.0, 0.0);
		}

		/// <summary>
		/// Assumes the first series is a LineSeries of the sample type.
		/// </summary>
		private void ResizeSeries(float factorToApply)
		{
			((LineSeries<EcgClass>)System.Linq.Enumerable.FirstOrDefault(ECGChartControl.Series)).Stroke.StrokeThickness *= factorToApply;
		}

		private void ResizeDrawMarginFrame(float factorToApply)
		{
			ECGChartControl.DrawMarginFrame.Stroke.StrokeThickness *= factorToApply;
		}

		/// <summary>
		/// After this the control's chart properties hold what the model's properties returned, and
		/// the tooltip paints also come from the model.
		/// </summary>
		private void SetEcgChartInitilizeProperties()
		{
			ECGChartControl.YAxes = null;
			ECGChartControl.XAxes = null;
			ECGChartControl.Series = null;
			ECGChartControl.Sections = null;
			ECGChartControl.VisualElements = null;
			ECGChartControl.YAxes = ECGChartModel.YAxes;
			ECGChartControl.XAxes = ECGChartModel.XAxes;
			ECGChartControl.Series = ECGChartModel.Series;
			ECGChartControl.Sections = ECGChartModel.Sections;
			ECGChartControl.VisualElements = ECGChartModel.VisualElements;
			ECGChartControl.TooltipTextPaint = ECGChartModel.TooltipTextPaint;
			ECGChartControl.TooltipBackgroundPaint = ECGChartModel.TooltipBackgroundPaint;
		}

		/* Set methods for chart's axes*/

		private void AxesPropertyChanged(bool register)
		{
			// Registration needs both the model's axes and the control's zoom mode.
			if ((ECGChartModel == null) || (ECGChartControl == null))
			{
				return;
			}
			ICartesianAxis iCartesianAxisX = ECGChartModel.XAxes?.FirstOrDefault();
			ICartesianAxis iCartesianAxisY = ECGChartModel.YAxes?.FirstOrDefault();
			if ((iCartesianAxisX == null) && (iCartesianAxisY == null))
			{
				return;
			}
			// None attaches nothing, Both attaches both handlers, X attaches only the X handler,
			// and every other mode attaches only the Y handler. Unregistering must see the same
			// ZoomMode as registering, or it targets different axes.
			if (ECGChartControl.ZoomMode == ZoomAndPanMode.None)
			{
				return;
			}
			if (ECGChartControl.ZoomMode == ZoomAndPanMode.Both)
			{
				if (register)
				{
					if (iCartesianAxisX != null)
					{
						((INotifyPropertyChanged)iCartesianAxisX).PropertyChanged += XAxe_PropertyChanged;
					}
					if (iCartesianAxisY != null)
					{
						((INotifyPropertyChanged)iCartesianAxisY).PropertyChanged += YAxe_PropertyChanged;
					}
				}
				else
				{
					if (iCartesianAxisX != null)
					{
						((INotifyPropertyChanged)iCartesianAxisX).PropertyChanged -= XAxe_PropertyChanged;
					}
					if (iCartesianAxisY != null)
					{
						((INotifyPropertyChanged)iCartesianAxisY).PropertyChanged -= YAxe_PropertyChanged;
					}
				}
				return;
			}
			if (ECGChartControl.ZoomMode == ZoomAndPanMode.X)
			{
				if (iCartesianAxisX != null)
				{
					if (register)
					{
						((INotifyPropertyChanged)iCartesianAxisX).PropertyChanged += XAxe_PropertyChanged;
					}
					else
					{
						((INotifyPropertyChanged)iCartesianAxisX).PropertyChanged -= XAxe_PropertyChanged;
					}
				}
			}
			else
			{
				if (iCartesianAxisY == null)
				{
					return;
				}
				if (register)
				{
					((INotifyPropertyChanged)iCartesianAxisY).PropertyChanged += YAxe_PropertyChanged;
				}
				else
				{
					((INotifyPropertyChanged)iCartesianAxisY).PropertyChanged -= YAxe_PropertyChanged;
				}
			}
		}

		/* Clear and set methods for the chart's content*/

		private void ClearAll()
		{
			// Series values, sections and visual elements are all cleared; the last two also
			// receive the control's core chart.
			ECGChartModel.ClearSeriesValues();
			Chart chartView = ECGChartControl.GetCoreChart();
			ECGChartModel.ClearSections(chartView);
			ECGChartModel.ClearVisualElements(chartView);
		}
		
		/**
		 * Method to set x and y values of the series points
		 */
		private void SetSeriesValues(in List<EcgClass> filterEcgPoints)
		{
			// The window starts at the first sample's X and always spans CountPoints units, even
			// when fewer samples were taken.
			EcgClass first = filterEcgPoints.First();
			EcgClass last = filterEcgPoints.Last();
			MinLimitXAxe = first.X;
			MaxLimitXAxe = MinLimitXAxe + ECGChartControl.CountPoints;
			// A tenth of a second in X units. Example at 250 Hz: 5 s gives MinStep 25, 10 s gives
			// 50, 20 s gives 125 and 30 s gives 500; counts such as 7 or 15 seconds leave MinStep
			// unchanged.
			double minStep = FrequencyRate / 10.0;
			int countSeconds = (int)((double)ECGChartControl.CountPoints / FrequencyRate);
			ICartesianAxis iCartesianAxisX = System.Linq.Enumerable.First(ECGChartModel.XAxes.ToList());
			if (countSeconds == 5)
			{
				iCartesianAxisX.MinStep = minStep;
			}
			else if (countSeconds == 10)
			{
				iCartesianAxisX.MinStep = minStep * 2.0;
			}
			else if (countSeconds == 20)
			{
				iCartesianAxisX.MinStep = minStep * 5.0;
			}
			else if (countSeconds > 20)
			{
				iCartesianAxisX.MinStep = minStep * 20.0;
			}
			// For a short window, two zero samples are appended: one right after the last sample
			// and one at MaxLimitXAxe, so the line drops to zero and reaches the end of the axis.
			// At 250 Hz the step t is 4 ms, computed with integer division.
			if (filterEcgPoints.Count < ECGChartControl.CountPoints)
			{
				int t = 1000 / FrequencyRate;
				EcgClass p = new()
				{
					Timestamp = last.Timestamp + t,
					Y = 0.0,
					X = last.X + 1
				};
				EcgClass edgePoint = new()
				{
					Timestamp = p.Timestamp + t,
					Y = 0.0,
					X = (long)MaxLimitXAxe
				};
				filterEcgPoints.Add(p);
				filterEcgPoints.Add(edgePoint);
			}
			((LineSeries<EcgClass>)System.Linq.Enumerable.First(ECGChartModel.Series)).Values = new ObservableCollection<EcgClass>(filterEcgPoints);
		}

		/**
		 * Method to set all the sections that will be painted on the chart
		 */
		private void SetSections()
		{
			// Each section is 0.01 × 0.1 = 0.001 X units wide on each side of its mark, a thin
			// vertical line.
			double sectionSizeDefaultFactor = 0.01;
			double sectionSizeXFactor = 0.1;
			SKColor sectionColorPalette = ECGChartModel.GetSectionSKColor();
			// One mark per second, e.g. window 0 to 2500 at 250 Hz gives marks at 0, 250, …, 2500.
			// The first mark extends only to the right and the last only to the left; if the span
			// is not a whole number of seconds, the final mark falls short of MaxLimitXAxe and
			// extends both ways.
			for (double currIndex = MinLimitXAxe.Value; currIndex <= MaxLimitXAxe.Value; currIndex += FrequencyRate)
			{
				double coordStartX;
				double coordEndX;
				if (currIndex == MinLimitXAxe.Value)
				{
					coordStartX = currIndex;
					coordEndX = currIndex + sectionSizeDefaultFactor * sectionSizeXFactor;
				}
				else if (currIndex == MaxLimitXAxe.Value)
				{
					coordStartX = currIndex - sectionSizeDefaultFactor * sectionSizeXFactor;
					coordEndX = currIndex;
				}
				else
				{
					coordStartX = currIndex - sectionSizeDefaultFactor * sectionSizeXFactor;
					coordEndX = currIndex + sectionSizeDefaultFactor * sectionSizeXFactor;
				}
				// Sections are only added when the model provides a list; ZIndex -1 places them
				// behind the trace.
				List<RectangularSection> sections = ECGChartModel.Sections;
				if (sections != null)
				{
					RectangularSection section = new RectangularSection
					{
						Xi = coordStartX,
						Xj = coordEndX,
						Yi = MinLimitYAxe,
						Yj = MaxLimitYAxe,
						IsVisible = true,
						Stroke = new SolidColorPaint(sectionColorPalette)
						{
							StrokeThickness = 2f
						},
						Fill = new SolidColorPaint(sectionColorPalette),
						ZIndex = -1
					};
					sections.Add(section);
				}
			}
		}

		/**
		 * Method to get the filter events points that  will be used on the chart
		 */
		private void SetVisualElements(in List<EcgClass> filterEcgPoints, ref ObservableCollection<EventClass> eventsPoints)
		{
			if(filterEcgPoints.Count == 0)
			{
				return;
			}
			List<EventClass> filterEventsPoints = GetFilterEventsPoints(in filterEcgPoints, ref eventsPoints);
			// The lambda below captures this local, so the state it writes carries over from one
			// event to the next.
			SControlVisualElements sControlVisual = default;
            if (filterEventsPoints == null)
            {
				return;
            }
            filterEventsPoints.ForEach(delegate (EventClass e)
			{
				// Alignment must be computed before SetFinalWidth, which reads
				// HorizontalAlignment, and both positions before building the line and label,
				// which use them.
				sControlVisual.PalletColors = e.GetPalletColors();
				SetAlignments(in e, ref sControlVisual);
				SetFinalHeight(in e, ref sControlVisual);
				SetFinalWidth(in e, ref sControlVisual);
				GeometryVisual<CircleGeometry> circleVisualElement = GetCircleVisualElement(in e, in sControlVisual);
				LineVisual<LineGeometry> lineVisualElement = GetLineVisualElement(in e, in sControlVisual);
				LabelVisual labelVisualElement = GetLabelVisualElement(in e, in sControlVisual);
				ECGChartModel.VisualElements.Add(circleVisualElement);
				ECGChartModel.VisualElements.Add(lineVisualElement);
				ECGChartModel.VisualElements.Add(labelVisualElement);
				// Toggling here makes the next label take the opposite sign and the other
				// connector ZIndex.
				sControlVisual.ComuteElement = !sControlVisual.ComuteElement;
				sControlVisual.LastPosX = e.X;
				sControlVisual.LastPosY = sControlVisual.PosY;
			});
		}
		private List<EventClass> GetFilterEventsPoints(in List<EcgClass> filterEcgPoints, ref ObservableCollection<EventClass> eventsPoints)
		{
			// The scan resumes at the last matched sample, so events are expected in timestamp
			// order; an event older than a previous match cannot match earlier samples.
			int indexEcgStartedComparate = 0;
			// Tolerance is one sample period minus 1 ms, e.g. 3 ms at 250 Hz.
			int tolerenceCoords = 1000 / FrequencyRate - 1;
			List<EventClass> filterEventsPoints = new();
			foreach (EventClass eventClass in eventsPoints)
			{
				for (int j = indexEcgStartedComparate; j < filterEcgPoints.Count; j++)
				{
					EcgClass ecgPoint = filterEcgPoints[j];
					long diffTimestampMs = Math.Abs(ecgPoint.Timestamp - eventClass.Timestamp);
					if (diffTimestampMs <= tolerenceCoords && diffTimestampMs >= 0)
					{
						// The caller's event object is modified: its timestamp and coordinates are
						// snapped to the matched sample.
						eventClass.Timestamp = ecgPoint.Timestamp;
						eventClass.SetCoordinate(ecgPoint.X, ecgPoint.Y);
						// An event already in the list, as decided by Contains, is not added
						// twice.
						if (filterEventsPoints.Contains(eventClass))
						{
							break;
						}
						indexEcgStartedComparate = j;
						filterEventsPoints.Add(eventClass);
						break;
					}
				}
			}
			return filterEventsPoints;
		}
		private GeometryVisual<CircleGeometry> GetCircleVisualElement(in EventClass e, in SControlVisualElements sControlVisual)
		{
			// Marker diameter is 5% of the fixed Y span, e.g. -2 to 2 gives 0.2. The stretch
			// factor is the X span over the Y span, e.g. 2500 / 4 = 625, so posX moves 0.05 × 625
			// / 2 ≈ 15.6 units left and posY moves 0.1 up.
			double coordDiffFactor = 0.05;
			int countSeconds = (int)((double)ECGChartControl.CountPoints / FrequencyRate);
			double final_heightY = coordDiffFactor * (MaxLimitYAxe - MinLimitYAxe);
			double final_stretchFactorX = (double)countSeconds * FrequencyRate / (MaxLimitYAxe - MinLimitYAxe);
			double posX = e.X - coordDiffFactor * final_stretchFactorX / 2.0;
			double posY = e.Y + final_heightY / 2.0;
			IPalletColors palletColors = sControlVisual.PalletColors;
			return new GeometryVisual<CircleGeometry>
			{
				X = posX,
				Y = posY,
				LocationUnit = MeasureUnit.ChartValues,
				Width = final_heightY,
				Height = final_heightY,
				SizeUnit = MeasureUnit.ChartValues,
				Fill = new SolidColorPaint
				{
					ZIndex = 12.0,
					StrokeThickness = 1f,
					Color = SKColors.White
				},
				Stroke = new SolidColorPaint
				{
					ZIndex = 12.0,
					StrokeThickness = 3f,
					Color = new SKColor(palletColors.ForeColor.R, palletColors.ForeColor.G, palletColors.ForeColor.B)
				}
			};
		}
		private void SetAlignments(in EventClass e, ref SControlVisualElements sControlVisual)
		{
			// Vertical alignment is End in every branch; only the horizontal alignment changes.
			// Near the left 30% of the window it is Start, near the right 30% it is Middle,
			// otherwise End. Example for a 0 to 2500 window at 10 s and 250 Hz, limit 750: X 600
			// is Start, X 2000 is Middle, X 1200 is End.
			Align verticalAlign = Align.End;
			Align horizontalAlign = Align.End;
			int countSeconds = (int)((double)ECGChartControl.CountPoints / FrequencyRate);
			double? diffLeft = e.X - MinLimitXAxe;
			double limitToContainsLeft = 0.3 * countSeconds * FrequencyRate;
			if (diffLeft <= limitToContainsLeft)
			{
				horizontalAlign = Align.Start;
			}
			else
			{
				double? diffRight = MaxLimitXAxe - e.X;
				double limitToContainsRight = 0.3 * countSeconds * FrequencyRate;
				if (diffRight <= limitToContainsRight)
				{
					horizontalAlign = Align.Middle;
				}
				else
				{
					verticalAlign = Align.End;
				}
			}
			sControlVisual.VerticalAlignment = verticalAlign;
			sControlVisual.HorizontalAlignment = horizontalAlign;
		}

		private void SetFinalHeight(in EventClass e, ref SControlVisualElements sControlVisual)
		{
			// The unit is 1% of half the Y span, e.g. a span of 4 gives 0.02, so level 50 is 1.0.
			// Heights cycle 50, 60, 70, 80, 90, 40, 30, 20, 10 and back to 50, with the sign taken
			// from ComuteElement.
			double posY = 0.0;
			double lastYAbsValue = Math.Abs(sControlVisual.LastPosY);
			bool comuteElement = sControlVisual.ComuteElement;
			double coordDis = (MaxLimitYAxe - MinLimitYAxe) / 2.0 / 100.0;
			int countSeconds = (int)((double)ECGChartControl.CountPoints / FrequencyRate);
			// The cycle restarts at 50 for the first event, when the previous Y is 0, or when the
			// gap is at least (countSeconds / MinTimeSeconds + 1) seconds, e.g. 10 / 5 + 1 = 3 s =
			// 750 units at 250 Hz. A previous value matching no level leaves posY at 0.
			if (e.X - sControlVisual.LastPosX >= (countSeconds / MinTimeSeconds + 1.0) * FrequencyRate || lastYAbsValue == 0.0)
			{
				posY = (comuteElement ? (-coordDis * 50.0) : (coordDis * 50.0));
			}
			else if (lastYAbsValue == coordDis * 50.0)
			{
				posY = (comuteElement ? (-coordDis * 60.0) : (coordDis * 60.0));
			}
			else if (lastYAbsValue == coordDis * 60.0)
			{
				posY = (comuteElement ? (-coordDis * 70.0) : (coordDis * 70.0));
			}
			else if (lastYAbsValue == coordDis * 70.0)
			{
				posY = (comuteElement ? (-coordDis * 80.0) : (coordDis * 80.0));
			}
			else if (lastYAbsValue == coordDis * 80.0)
			{
				posY = (comuteElement ? (-coordDis * 90.0) : (coordDis * 90.0));
			}
			else if (lastYAbsValue == coordDis * 90.0)
			{
				posY = (comuteElement ? (-coordDis * 40.0) : (coordDis * 40.0));
			}
			else if (lastYAbsValue == coordDis * 40.0)
			{
				posY = (comuteElement ? (-coordDis * 30.0) : (coordDis * 30.0));
			}
			else if (lastYAbsValue == coordDis * 30.0)
			{
				posY = (comuteElement ? (-coordDis * 20.0) : (coordDis * 20.0));
			}
			else if (lastYAbsValue == coordDis * 20.0)
			{
				posY = (comuteElement ? (-coordDis * 10.0) : (coordDis * 10.0));
			}
			else if (lastYAbsValue == coordDis * 10.0)
			{
				posY = (comuteElement ? (-coordDis * 50.0) : (coordDis * 50.0));
			}
			sControlVisual.PosY = posY;
			sControlVisual.LastPosX = e.X;
		}
		private void SetFinalWidth(in EventClass e, ref SControlVisualElements sControlVisual)
		{
			// Horizontal offsets scale with the window, e.g. 10 s, 250 Hz and MinTimeSeconds 5
			// give posXFactor 125 and posXFactorInv 100. Start places the label at X + 125, End at
			// X - 100, Middle at X - 125.
			double posX = 0.0;
			long finalPosX = e.X;
			Align alignmentType = sControlVisual.HorizontalAlignment;
			int countSeconds = (int)((double)ECGChartControl.CountPoints / FrequencyRate);
			double posXFactor = countSeconds * (FrequencyRate * 0.25) / MinTimeSeconds;
			double posXFactorInv = countSeconds * (FrequencyRate * 0.2) / MinTimeSeconds;
			if (alignmentType == Align.Start)
			{
				posX = finalPosX + posXFactor;
			}
			else if (alignmentType == Align.End)
			{
				posX = finalPosX - posXFactorInv;
			}
			else if (alignmentType == Align.Middle)
			{
				posX = finalPosX - posXFactor;
			}
			sControlVisual.PosX = posX;
		}

		private LabelVisual GetLabelVisualElement(in EventClass e, in SControlVisualElements sControlVisual)
		{
			int countSeconds = (int)((double)ECGChartControl.CountPoints / FrequencyRate);
			// The size shrinks for longer windows, e.g. 10 s with MinTimeSeconds 5 gives 14 - 5 /
			// 15 ≈ 13.67 before ComputeWidth, and it is never set below 4.
			double fontSize = ComputeResolutionUtils.ComputeWidth(14.0 - (countSeconds - MinTimeSeconds) / (3.0 * MinTimeSeconds));
			// Text is drawn with the model's label colour on a box filled with the event's fore
			// colour.
			SKColor skBackground = ECGChartModel.GetTextLabelSKColor();
			IPalletColors palletColors = sControlVisual.PalletColors;
			SKColor skForeground = new(palletColors.ForeColor.R, palletColors.ForeColor.G, palletColors.ForeColor.B, palletColors.ForeColor.A);
			SolidColorPaint skPaint = new SolidColorPaint(skBackground)
			{
				ZIndex = 15.0,
				IsStroke = false,
				IsAntialias = true,
				StrokeCap = SKStrokeCap.Round,
				StrokeJoin = SKStrokeJoin.Round,
				SKTypeface = SKTypeface.FromFamilyName("Segoe UI Semibold", SKFontStyleWeight.SemiBold, SKFontStyleWidth.Expanded, SKFontStyleSlant.Upright)
			};
			LabelVisual labelVisualElement = new LabelVisual
			{
				Text = e.Name,
				LineHeight = 1.8f,
				TextSize = ((fontSize < 4.0) ? 4.0 : fontSize),
				X = sControlVisual.PosX,
				Y = sControlVisual.PosY,
				LocationUnit = MeasureUnit.ChartValues,
				VerticalAlignment = sControlVisual.VerticalAlignment,
				HorizontalAlignment = sControlVisual.HorizontalAlignment,
				Translate = new LvcPoint(0f, 0f),
				Padding = new Padding(ComputeResolutionUtils.ComputeWidth(12.0), ComputeResolutionUtils.ComputeWidth(4.0)),
				Paint = skPaint
			};
			labelVisualElement.BackgroundColor = LiveChartsSkiaSharp.AsLvcColor(skForeground);
			return labelVisualElement;
		}

		private LineVisual<LineGeometry> GetLineVisualElement(in EventClass e, in SControlVisualElements sControlVisual)
		{
			IPalletColors palletColors = sControlVisual.PalletColors;
			// Only opaque white matches, because ToArgb includes alpha.
			SKColor skForeground = new(palletColors.ForeColor.R, palletColors.ForeColor.G, palletColors.ForeColor.B, palletColors.ForeColor.A);
			// White events use the tooltip background colour for the connector instead.
			if (palletColors.ForeColor.ToArgb() == System.Drawing.Color.White.ToArgb())
			{
				skForeground = ECGChartModel.GetTooltipBackgroundColor();
			}

			// The connector runs from the event's sample to the label anchor, with width and
			// height as signed differences in chart values; its fill ZIndex alternates between 10
			// and 11 with ComuteElement.
			return new LineVisual<LineGeometry>
			{
				X = e.X,
				Y = e.Y,
				Width = sControlVisual.PosX - e.X,
				Height = sControlVisual.PosY - e.Y,
				SizeUnit = MeasureUnit.ChartValues,
				LocationUnit = MeasureUnit.ChartValues,
				Fill = new SolidColorPaint(skForeground, 1f)
				{
					IsAntialias = true,
					ZIndex = sControlVisual.ComuteElement ? 10 : 11
				},
				Stroke = new SolidColorPaint(skForeground)
				{
					ZIndex = 10.0,
					StrokeThickness = 2f
				}
			};
		}


		/* Methods to set axes limits*/
		private void SetLimitsXAxe(bool nullLimits = false)
		{
			// Nothing happens without an X axis; limits are written only when both window values
			// exist, and nullLimits clears them.
			ICartesianAxis iCartesianAxisX = System.Linq.Enumerable.FirstOrDefault(ECGChartModel.XAxes);
			if (iCartesianAxisX != null)
			{
				if (!nullLimits)
				{
					if (MinLimitXAxe.HasValue && MaxLimitXAxe.HasValue)
					{
						iCartesianAxisX.MinLimit = MinLimitXAxe;
						iCartesianAxisX.MaxLimit = MaxLimitXAxe;
						RangeXAxe = MaxLimitXAxe - MinLimitXAxe;
					}
					return;
				}
				iCartesianAxisX.MinLimit = null;
				iCartesianAxisX.MaxLimit = null;
			}
		}

		private void SetLimitsYAxe(bool nullLimits = false)
		{
			// First throws when the model has no Y axis. Setting the fixed limits also resets the
			// baseline that the Y handler uses for zoom steps.
			ICartesianAxis iCartesianAxisY = System.Linq.Enumerable.First(ECGChartModel.YAxes);
			if (iCartesianAxisY != null)
			{
				if (!nullLimits)
				{
					iCartesianAxisY.MaxLimit = MaxLimitYAxe;
					iCartesianAxisY.MinLimit = MinLimitYAxe;
					RangeYAxe = MaxLimitYAxe - MinLimitYAxe;
					LastMinYAxeZoomAndPanMode = MinLimitYAxe;
					LastMaxYAxeZoomAndPanMode = MaxLimitYAxe;
					return;
				}
				iCartesianAxisY.MinLimit = null;
				iCartesianAxisY.MaxLimit = null;
				// With RangeYAxe null, the .Value read in the Y handler throws and its catch ends
				// the call.
				RangeYAxe = null;
			}
		}

		/// <summary>
		/// Pan and zoom on X stay inside the data window, e.g. with window 0 to 2500, a minimum of
		/// -100 is set back to 0. Comparisons involving null are false, and any exception ends the
		/// handler silently.
		/// </summary>
		public void XAxe_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.EnableRenderXAxe) {
				return;
			}
			this.EnableRenderXAxe = true;
			try
			{
				if (sender is ICartesianAxis iCartesianAxisX)
				{
					double? minLimitXAxe = iCartesianAxisX.MinLimit;
					double? maxLimitXAxe = iCartesianAxisX.MaxLimit;
					if (e.PropertyName == "MinLimit" && minLimitXAxe < MinLimitXAxe && minLimitXAxe.HasValue && MinLimitXAxe.HasValue)
					{
						iCartesianAxisX.MinLimit = MinLimitXAxe;
					}
					if (e.PropertyName == "MaxLimit" && MaxLimitXAxe < maxLimitXAxe && MaxLimitXAxe.HasValue && maxLimitXAxe.HasValue)
					{
						iCartesianAxisX.MaxLimit = MaxLimitXAxe;
					}
				}
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				this.EnableRenderXAxe = false;
			}
		}

		public void YAxe_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.EnableRenderYAxe)
			{
				return;
			}
			this.EnableRenderYAxe = true;
			try
			{
				if (sender is ICartesianAxis iCartesianAxisY)
				{
					double? maxLimitYAxe = iCartesianAxisY.MaxLimit;
					double? minLimitYAxe = iCartesianAxisY.MinLimit;
					double? rangeYAxeZoomAndPanMode = maxLimitYAxe - minLimitYAxe;
					if (e.PropertyName == "MinLimit")
					{
						// Ratio of the previous span to the new one, e.g. previous 4 and new 2
						// gives 2.0.
						double diffScales = Math.Round(RangeYAxe.Value / rangeYAxeZoomAndPanMode.Value, 2);
						if (diffScales != 1.25 || diffScales == 1.0)
						{
							double relevanceMin = 100.0 * (Math.Abs(LastMinYAxeZoomAndPanMode.Value - iCartesianAxisY.MinLimit.Value) / diffScales);
							double relevanceMax = 100.0 * (Math.Abs(LastMaxYAxeZoomAndPanMode.Value - iCartesianAxisY.MaxLimit.Value) / diffScales);
							// Because && binds tighter than ||, a ratio above 1.25 always takes
							// this branch. Example with baseline -2 to 2: max becomes 2 + 0.4136 =
							// 2.4136 and min becomes 2.4136 - 5 = -2.5864, a span of 1.25 times
							// the baseline.
							if (relevanceMin != 0.0 && relevanceMax != 0.0 && relevanceMin <= 15.0 && relevanceMax <= 15.0 && diffScales != 1.0 && diffScales < 1.25 || diffScales > 1.25)
							{
								iCartesianAxisY.MinLimit = LastMinYAxeZoomAndPanMode;
								iCartesianAxisY.MaxLimit = LastMaxYAxeZoomAndPanMode;
								iCartesianAxisY.MaxLimit += (LastMaxYAxeZoomAndPanMode - LastMinYAxeZoomAndPanMode) * 0.1034;
								iCartesianAxisY.MinLimit = iCartesianAxisY.MaxLimit - 1.25 * (LastMaxYAxeZoomAndPanMode - LastMinYAxeZoomAndPanMode);
								rangeYAxeZoomAndPanMode = iCartesianAxisY.MaxLimit - iCartesianAxisY.MinLimit;
							}
						}
						// The minimum is held at the fixed floor; when the recorded span exceeds
						// the fixed span, e.g. 5 against 4, both limits snap back to the fixed
						// range.
						if (iCartesianAxisY.MinLimit < MinLimitYAxe)
						{
							iCartesianAxisY.MinLimit = MinLimitYAxe;
						}
						LastMinYAxeZoomAndPanMode = iCartesianAxisY.MinLimit;
						LastMaxYAxeZoomAndPanMode = iCartesianAxisY.MaxLimit;
						RangeYAxe = rangeYAxeZoomAndPanMode;
						if (RangeYAxe > MaxLimitYAxe - MinLimitYAxe)
						{
							iCartesianAxisY.MaxLimit = MaxLimitYAxe;
							iCartesianAxisY.MinLimit = MinLimitYAxe;
							this.RangeYAxe = iCartesianAxisY.MaxLimit - iCartesianAxisY.MinLimit;
						}
					}
					// MaxLimit changes are only clamped to the fixed maximum.
					if (e.PropertyName == "MaxLimit" && maxLimitYAxe > MaxLimitYAxe)
					{
						iCartesianAxisY.MaxLimit = MaxLimitYAxe;
						LastMaxYAxeZoomAndPanMode = iCartesianAxisY.MaxLimit;
					}
					// When X shows the full window, Y is always forced back to the full fixed
					// range.
					ICartesianAxis iCartesianAxisX = ECGChartModel.XAxes.First();
					if ((iCartesianAxisX.MinLimit == this.MinLimitXAxe) && (iCartesianAxisX.MaxLimit == this.MaxLimitXAxe))
					{
						iCartesianAxisY.MaxLimit = this.MaxLimitYAxe;
						iCartesianAxisY.MinLimit = this.MinLimitYAxe;
						this.RangeYAxe = iCartesianAxisY.MaxLimit - iCartesianAxisY.MinLimit;
					}
				}
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				this.EnableRenderYAxe = false;
			}
		}
	}
}
