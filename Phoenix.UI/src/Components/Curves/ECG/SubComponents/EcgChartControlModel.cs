/*
 * Builds and holds the LiveCharts setup for one ECG trace: a single stroke-only line series, an X
 * and a Y axis with grid steps derived from the constructor arguments, tooltip paints, and lists
 * of sections and visual elements that callers fill and later remove from a chart. The constructor
 * stores the sample rate and Y range first, because the axis builders read them. Axis labelers
 * return empty text; SetXAxeLabelValue and SetYAxeLabelValue are separate public formatters.
 * ClearSections and ClearVisualElements detach items from a given chart, and Dispose releases
 * paints and drops every collection reference.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiveChartsCore.Defaults;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.Input;
using LiveChartsCore;

namespace Phoenix.UI.Components.Curves.ECG.SubComponents
{
    [ObservableObject]
    public partial class EcgChartControlModel<EcgClass> : IEcgChartControlModel<EcgClass>, IDisposable where EcgClass : ECG.Interfaces.IEcgSample, new()
    {
        public List<ICartesianAxis> YAxes { get; private set; }
        public List<ICartesianAxis> XAxes { get; private set; }
        public ObservableCollection<LineSeries<EcgClass>> Series { get; private set; }
        public SolidColorPaint TooltipTextPaint { get; private set; }
        public SolidColorPaint TooltipBackgroundPaint { get; private set; }
        public List<RectangularSection> Sections { get; private set; }
        public List<ChartElement> VisualElements { get; private set; }

        private readonly SKColor GradeColor = SKColor.Parse("787885");
        private readonly SKColor StrokeColor = SKColor.Parse("0272B1");
        private readonly SKColor SectionColor = SKColor.Parse("41414b");
        private readonly SKColor TextLabelColor = SKColors.White;
        private readonly SKColor TooltipBackColor = new SKColor(65, 65, 75);
        private readonly SKColor TooltipTextColor = new SKColor(255, 255, 255);
        /// <summary>
        /// Read by GetXAxes for the grid step and by SetXAxeLabelValue as the divisor.
        /// </summary>
        private readonly int FrequencyRate;
        private readonly double MinValueYAxe;
        private readonly double MaxValueYAxe;

        public EcgChartControlModel(int frequencyRate, double minValueYAxe, double maxValueYAxe)
        {
            // These three must be assigned before GetXAxes and GetYAxes run, since both compute
            // MinStep from them.
            FrequencyRate = frequencyRate;
            MinValueYAxe = minValueYAxe;
            MaxValueYAxe = maxValueYAxe;
            XAxes = GetXAxes();
            YAxes = GetYAxes();
            Series = GetSeries();
            TooltipTextPaint = new(TooltipTextColor);
            TooltipBackgroundPaint = new(TooltipBackColor);
            Sections = [];
            VisualElements = [];
        }

        #region IDisposable

        /// <summary>
        /// Guards Dispose so a second call, or the finalizer after an explicit Dispose, does
        /// nothing.
        /// </summary>
        private bool disposedValue;
        ~EcgChartControlModel() => Dispose(false);
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The body runs the same steps whatever the value of disposing, then marks the instance
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                YAxes?.ForEach(x => x = null);
                YAxes?.Clear();
                YAxes = null;

                XAxes?.ForEach(x => x = null);
                XAxes?.Clear();
                XAxes = null;

                // Detaches the data from each series before the collection itself is emptied.
                if (Series != null)
                    foreach (LineSeries<EcgClass> s in Series)
                        s.Values = null;

                Series?.Clear();
                Series = null;

                // The tooltip paints are the only members disposed explicitly; other paints live
                // inside the axes and series.
                TooltipTextPaint?.Dispose();
                TooltipTextPaint = null;

                TooltipBackgroundPaint?.Dispose();
                TooltipBackgroundPaint = null;

                Sections?.ForEach(s => s = null);
                Series?.Clear();
                Sections = null;

                VisualElements?.ForEach(v => v = null);
                VisualElements?.Clear();
                VisualElements = null;

                disposedValue = true;
            }
        }

        #endregion

        /// <summary>
        /// Acts only on the first series, which is the single ECG series created by GetSeries.
        /// </summary>
        public void ClearSeriesValues()
        {
            Series.FirstOrDefault().Values = null;
        }

        public SKColor GetSectionSKColor()
        {
            return SectionColor;
        }

        public SKColor GetTextLabelSKColor()
        {
            return TextLabelColor;
        }

        public SKColor GetTooltipBackgroundColor()
        {
            return TooltipBackColor;
        }

        /// <summary>
        /// Removal errors are swallowed, and the finally block still empties the list, so the list
        /// ends empty even if a removal threw partway. Null entries are skipped.
        /// </summary>
        public void ClearSections(Chart coreChart)
        {
            try
            {
                Sections?.ForEach(t => t?.RemoveFromUI(coreChart));
            }
            catch (Exception) { }
            finally
            {
                Sections?.Clear();
            }
        }

        /// <summary>
        /// Same pattern as ClearSections: detach each element from the chart, ignore failures,
        /// always clear the list.
        /// </summary>
        public void ClearVisualElements(Chart coreChart)
        {
            try
            {
                VisualElements?.ForEach(e => e?.RemoveFromUI(coreChart));
            }
            catch (Exception) { }
            finally
            {
                VisualElements?.Clear();
            }
        }

        #region XAxes

        private List<ICartesianAxis> GetXAxes()
        {
            // The axis is built in an ObservableCollection and then copied into the List that is
            // returned.
            ObservableCollection<ICartesianAxis> XAxes = [new Axis()
            {
                // One grid step per tenth of FrequencyRate. For example, 250 gives a step of 25 on
                // X, and ForceStepToMin keeps the separators at that spacing.
                MinStep = FrequencyRate / 10d,

                ForceStepToMin = true,
                MinZoomDelta = 0.2,
                InLineNamePlacement = true,
                TextSize = 12,
                LabelsPaint = GetLabelPaint(),
                LabelsAlignment = Align.End,
                Labeler = value => "",
                Padding = new Padding(2, 1.5, 0, 16),

                ShowSeparatorLines = true,
                SeparatorsPaint = new SolidColorPaint(GradeColor, 1) { IsAntialias = true }
            }];

            return [.. XAxes];
        }

        /// <summary>
        /// The value is truncated to a long, and only exact multiples of FrequencyRate get a label,
        /// namely the quotient. With FrequencyRate 250: 500.9 becomes 500 and yields "2", while 510
        /// yields "".
        /// </summary>
        public string SetXAxeLabelValue(double value)
        {
            long v = (long)value;
            if (v % FrequencyRate == 0)
            {
                return $"{v / FrequencyRate}";
            }
            return "";
        }
        #endregion

        #region YAxes

        private List<ICartesianAxis> GetYAxes()
        {
            ObservableCollection<ICartesianAxis> YAxes = [new Axis
            {
                // Ten grid divisions across the configured range. For example, -2 to 2 gives a
                // step of 0.4.
                MinStep = (MaxValueYAxe - MinValueYAxe) / 10,

                ForceStepToMin = true,
                MinZoomDelta = 0.2,
                InLineNamePlacement = true,
                TextSize = 12,
                LabelsPaint = GetLabelPaint(),
                LabelsAlignment = Align.Start,
                Labeler = value => "",
                Padding = new Padding(0),

                ShowSeparatorLines = true,
                SeparatorsPaint = new SolidColorPaint()
                {
                    StrokeThickness = 1,
                    Color = GradeColor
                }
            }];

            return [.. YAxes];
        }

        /// <summary>
        /// Uses double.ToString with the current culture and no fixed precision.
        /// </summary>
        public string SetYAxeLabelValue(double value)
        {
            return value.ToString();
        }
        #endregion

        /// <summary>
        /// Each call creates a new paint, so the X and Y axes do not share a label paint instance.
        /// </summary>
        private SolidColorPaint GetLabelPaint()
        {
            return new SolidColorPaint(GradeColor)
            {
                SKTypeface = SKTypeface.FromFamilyName(
                familyName: "Segoe UI Semibold",
                weight: SKFontStyleWeight.Normal,
                width: SKFontStyleWidth.Normal,
                slant: SKFontStyleSlant.Upright)
            };
        }

        #region Series

        private ObservableCollection<LineSeries<EcgClass>> GetSeries()
        {
            return
            [
                new LineSeries<EcgClass>
                {
                    // Values starts null, so nothing is drawn until a caller assigns data.
                    Name = "ECG",
                    Values = null,
                    ZIndex = 1,
                    IsHoverable = true,

                    //a 0 valor da linha significa que será uma linha sem suavização
                    LineSmoothness = 0,

                    DataLabelsPadding = new Padding(0),
                    DataPadding = new LvcPoint(0f , 0f),

                    Fill = null,
                    Stroke = new SolidColorPaint(StrokeColor) { StrokeThickness = 2f },

                    GeometrySize = 0,
                    GeometryFill = new SolidColorPaint(SKColors.White),
                    GeometryStroke = new SolidColorPaint(StrokeColor) { StrokeThickness = 0f },

                    YToolTipLabelFormatter = point => SetTooltipLabelValue(point)
                }
            ];
        }

        private string SetTooltipLabelValue(ChartPoint point)
        {
            // The primary value is the plotted amplitude. The tertiary value is read as Unix epoch
            // milliseconds.
            double pv = point.Coordinate.PrimaryValue;
            double tv = point.Coordinate.TertiaryValue;

            // The amplitude is shown with three decimals and the time as UTC HH:mm:ss. For
            // example, a tertiary value of 3,723,000 ms shows as 01:02:03.
            return $"Valor: {pv:0.000}\r\n" +
                $"Tempo: {DateTimeOffset.FromUnixTimeMilliseconds((long)tv).UtcDateTime:HH:mm:ss}";
        }

        #endregion
    }
}
