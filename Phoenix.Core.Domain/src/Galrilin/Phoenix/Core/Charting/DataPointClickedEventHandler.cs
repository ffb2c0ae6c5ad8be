namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The delegate that executes when a data point is clicked.
    /// </summary>
    /// <param name="sender">The object that fires the OnDataPointClicked event.</param>
    /// <param name="e">The additional information of the selection.</param>
    public delegate void DataPointClickedEventHandler(object sender, DataPointClickedEventArgs e);
}
