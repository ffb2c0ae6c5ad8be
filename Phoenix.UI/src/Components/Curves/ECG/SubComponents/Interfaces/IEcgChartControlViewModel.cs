/*
 * Contract for the view model of one ECG chart. It takes the sample and event collections to plot,
 * answers IsNullableSeriesValues, resets the axes and exports an image to a directory.
 */
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces
{
    public interface IEcgChartControlViewModel<EcgClass, EventClass> : IDisposable
        where EcgClass : IEcgSample, new()
        where EventClass : IEcgEvent
    {
        Task SetEcgChartProperties(ObservableCollection<EcgClass> ecgPoints, ObservableCollection<EventClass> eventsPoints);

        bool IsNullableSeriesValues();

        Task GenerateImage(string directoryImage);

        void ResetAxesValues();
    }
}
