using Galrilin.Phoenix.Core.Help;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// The full, or a reduced format, of XML Schema the chart supports for export.
    /// </summary>
    public enum ChartXmlSchema
    {
        /// <summary>
        /// The full, native XML Schema that the chart uses. Almost all chart settings are stored in this format.
        /// </summary>
        Full,

        /// <summary>
        /// A subset of XML Schema that the chart can use.
        /// </summary>
        ValSuite,
    }
}
