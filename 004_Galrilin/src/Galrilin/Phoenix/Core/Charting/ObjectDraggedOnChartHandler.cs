namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Called when an object is dragged onto a chart.
    /// </summary>
    public delegate void ObjectDraggedOnChartHandler(object sender, ObjectDraggedOnChartEventArgs e);
}
