using System.Xml.Serialization;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// This holds a chart's grid position and print page.
    /// </summary>
    public class ChartTag
    {
        public int RowIndex;
        public int ColumnIndex;

        // used for chart layout & printing : initially all charts created on TopPage (which is 1)
        public int DisplayPageNumber = 1;
    }

}
