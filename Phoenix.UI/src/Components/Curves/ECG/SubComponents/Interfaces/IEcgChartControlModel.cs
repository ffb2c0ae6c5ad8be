/*
 * Contract for the data a single ECG chart binds to: the X and Y axes, line series of samples,
 * tooltip paints, rectangular sections and extra visual elements. The clear methods empty the
 * series, or remove sections and visual elements from a given core chart. The colour getters and
 * the two label methods turn axis values into display text.
 */
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.VisualElements;
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces
{
    public interface IEcgChartControlModel<EcgClass> : IDisposable
        where EcgClass : IEcgSample
    {
        List<ICartesianAxis> YAxes { get; }
        List<ICartesianAxis> XAxes { get; }
        ObservableCollection<LineSeries<EcgClass>> Series { get; }

        SolidColorPaint TooltipTextPaint { get; }
        SolidColorPaint TooltipBackgroundPaint { get; }

        List<RectangularSection> Sections { get; }
        List<ChartElement> VisualElements { get; }

        void ClearSeriesValues();

        void ClearSections(LiveChartsCore.Chart coreChart);

        void ClearVisualElements(LiveChartsCore.Chart coreChart);

        SKColor GetSectionSKColor();

        SKColor GetTextLabelSKColor();

        SKColor GetTooltipBackgroundColor();

        string SetXAxeLabelValue(double value);

        string SetYAxeLabelValue(double value);
    }
}
