using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Data to create DataSeries
    /// </summary>
    public class SeriesCreatorData : SeriesCreatorDataBase
    {
        /// <summary>
        /// This starts empty, not null. The setter does not turn null into empty.
        /// </summary>
        private string dataFilter= string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public SeriesCreatorData()
        {}

        /// <summary>
        /// Filter applied to the data
        /// </summary>
        public string DataFilter
        {
            get { return dataFilter; }
            set { dataFilter = value; }
        }


    }
}
