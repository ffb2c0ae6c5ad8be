/*
 * Contract for a single ECG chart that is also a LiveCharts cartesian chart view. It exposes axis
 * limits, frequency rate, and the offset and count of points shown. SetSeriesValuesAsync loads a
 * window of points. The chart can be suspended and resumed, shown or hidden, and rendered to an
 * image in a directory.
 */
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView.Drawing;
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using System;
using System.Threading.Tasks;

namespace Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces
{
    public interface IEcgChartControl<EcgClass, EventClass> : IDisposable, ICartesianChartView
        where EcgClass : IEcgSample, new()
        where EventClass : IEcgEvent
    {
        int GetFrequencyRate();

        double GetMinLimitYAxe();
        double GetMaxLimitYAxe();
        double GetMinTimeSeconds();
        double GetMaxTimeSeconds();

        int CountPoints { get; }
        int OffsetPoints { get; }

        bool IsNullableSeriesValues();

        void SetNullableSeriesValues();

        bool IsVisible();
        void SetVisilibity(bool visible);

        void Resume(bool resume = false);

        void Suspend();

        Chart GetCoreChart();

        Task GenerateImage(string directoryImage);

        Task SetSeriesValuesAsync(int offsetPoints, int countPoints, bool generateImageMode = false);
    }
}
