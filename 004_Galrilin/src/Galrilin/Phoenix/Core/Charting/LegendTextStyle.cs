namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// What a legend entry shows.
    /// </summary>
    public enum LegendTextStyle
    {
        NameValuePair,
        Value
    }
}
