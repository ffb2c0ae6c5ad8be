namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    /// Where point labels are placed.
    /// </summary>
    public enum LabelPosition
    {
    }
}
