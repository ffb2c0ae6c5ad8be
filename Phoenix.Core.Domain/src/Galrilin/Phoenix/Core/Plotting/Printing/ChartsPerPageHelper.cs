/*
 * Translates the ChartsPerPage layout choices to and from display text, and to and from row and
 * column counts. It also holds plot print settings that store the layout as those counts. In each
 * value the first word is the row count and the second the column count, so TwoByOne is 2 rows by
 * 1 column. PlotPrintSettings stores rows and columns directly and derives its ChartsPerPage
 * property from them on every read, so the two agree only for the five supported grids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Printing;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Types;


namespace Galrilin.Phoenix.Core.Plotting.Printing
{
    /// <summary>
    /// This class is used to get values for the <see cref="ChartsPerPage"/> enumeration
    /// </summary>
    public static class ChartsPerPageHelper
    {
        /// <summary>
        /// Converts the charts per page to text.
        /// </summary>
        /// <param name="chartsPerPage">The charts per page.</param>
        public static ResourceString ChartsPerPageToText(ChartsPerPage chartsPerPage)
        {
            // Each value maps to its own plotting resource key; a value outside the five listed
            // throws NotImplementedException.
            switch (chartsPerPage)
            {
                case ChartsPerPage.TwoByOne:
                    return ResourceStringHelper.GetPlottingResourceString("two.by.one.text");
                case ChartsPerPage.TwoByTwo:
                    return ResourceStringHelper.GetPlottingResourceString("two.by.two.text");
                case ChartsPerPage.ThreeByTwo:
                    return ResourceStringHelper.GetPlottingResourceString("three.by.two.text");
                case ChartsPerPage.SixByThree:
                    return ResourceStringHelper.GetPlottingResourceString("six.by.three.text");
                case ChartsPerPage.EightByFour:
                    return ResourceStringHelper.GetPlottingResourceString("eight.by.four.text");
                default:
                    throw new NotImplementedException("Not implmented for " + chartsPerPage.ToString());
            }
        }
        /// <summary>
        /// Texts to charts per page.
        /// </summary>
        /// <param name="resource">The resource string.</param>
        public static ChartsPerPage TextToChartsPerPage(ResourceString resource)
        {
            // Compares against each known text in turn with ResourceString's == operator,
            // rebuilding each text for its comparison; text that matches none of them throws.
            if (resource == ChartsPerPageToText(ChartsPerPage.TwoByOne))
            {
                return ChartsPerPage.TwoByOne;
            }
            if (resource == ChartsPerPageToText(ChartsPerPage.TwoByTwo))
            {
                return ChartsPerPage.TwoByTwo;
            }
            if (resource == ChartsPerPageToText(ChartsPerPage.ThreeByTwo))
            {
                return ChartsPerPage.ThreeByTwo;
            }
            if (resource == ChartsPerPageToText(ChartsPerPage.SixByThree))
            {
                return ChartsPerPage.SixByThree;
            }
            if (resource == ChartsPerPageToText(ChartsPerPage.EightByFour))
            {
                return ChartsPerPage.EightByFour;
            }
            throw new NotImplementedException("Not implmented for " + (string)resource);
        }

        /// <summary>
        /// Returns the charts per column from a <see cref="ChartsPerPage"/> value
        /// </summary>
        public static int RowsFromChartsPerPage(ChartsPerPage options)
        {
            // Rows come from the first word of the name, so EightByFour gives 8.
            switch (options)
            {
                case ChartsPerPage.TwoByOne:
                case ChartsPerPage.TwoByTwo:
                    return 2;
                case ChartsPerPage.ThreeByTwo:
                    return 3;
                case ChartsPerPage.SixByThree:
                    return 6;
                case ChartsPerPage.EightByFour:
                    return 8;
                default:
                    throw new NotImplementedException("Not implmented for " + options.ToString());
            }
        }

        /// <summary>
        /// Returns the charts per row from a <see cref="ChartsPerPage"/> value
        /// </summary>
        public static int ColumnsFromChartsPerPage(ChartsPerPage options)
        {
            // Columns come from the second word, so ThreeByTwo gives 2; with RowsFromChartsPerPage
            // that makes a 3 by 2 grid of six charts.
            switch (options)
            {
                case ChartsPerPage.TwoByOne:
                    return 1;
                case ChartsPerPage.TwoByTwo:
                case ChartsPerPage.ThreeByTwo:
                    return 2;
                case ChartsPerPage.SixByThree:
                    return 3;
                case ChartsPerPage.EightByFour:
                    return 4;
                default:
                    throw new NotImplementedException("Not implmented for " + options.ToString());
            }
        }

        /// <summary>
        /// Returns a <see cref="ChartsPerPage"/> based on the charts per column and charts per row
        /// If the combination isn't supported, <see cref="ChartsPerPage.TwoByOne"/> is returned
        /// </summary>
        internal static ChartsPerPage ChartsPerPageFromRowColumn(int rows, int columns)
        {
            // Inverse of the two functions above for the five supported pairs. Any other pair,
            // such as the 1 by 1 set by PerformInitialize, falls back to TwoByOne. Rows 2 with
            // columns 3 also ends in the fallback, because neither inner test matches.
            if (rows == 2)
            {
                if (columns == 1)
                {
                    return ChartsPerPage.TwoByOne;
                }
                if (columns == 2)
                {
                    return ChartsPerPage.TwoByTwo;
                }
            }
            else if (rows == 3 && columns == 2)
            {
                return ChartsPerPage.ThreeByTwo;
            }
            else if (rows == 6 && columns == 3)
            {
                return ChartsPerPage.SixByThree;
            }
            else if (rows == 8 && columns == 4)
            {
                return ChartsPerPage.EightByFour;
            }
            return ChartsPerPage.TwoByOne;
        }
    }

    [Serializable]
    public class PlotPrintSettings : PrintSettingsBase
    {
        [NonSerialized]
        private static readonly Guid PlotPrintOptionsId = new Guid("DDD26E27-E45A-45d6-9B8E-D04E298B09FC");
        [NonSerialized]
        private static readonly string ConfigName = "PlotPrintSettings";
        bool multipleChartsPerPage;
        int columns;
        int rows;
        ChartScalingType scalingType = ChartScalingType.BestFit;
        ChartLayoutType layoutType;
        /// <summary>
        /// Built on first request and not serialized, so it is rebuilt after deserialization.
        /// </summary>
        [NonSerialized]
        private List<Type> supportedTypes;
        public PlotPrintSettings()
        {}
        public PlotPrintSettings(bool doLoad) : base(doLoad)
        {}
        protected PlotPrintSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public bool MultipleChartsPerPage
        {
            get { return multipleChartsPerPage; }
            set { multipleChartsPerPage = value; }
        }
        public int Columns
        {
            get { return columns; }
            set { columns = value; }
        }
        public int Rows
        {
            get { return rows; }
            set { rows = value; }
        }
        public ChartsPerPage ChartsPerPage
        {
            // Recomputed from rows and columns on every read: after setting Rows to 6 and Columns
            // to 3 it returns SixByThree, while 1 by 1 reads as TwoByOne.
            get { return ChartsPerPageHelper.ChartsPerPageFromRowColumn(rows, columns); }
            set
            {
                // Sets both counts together, so right after this setter the pair always names a
                // supported grid.
                rows = ChartsPerPageHelper.RowsFromChartsPerPage(value);
                columns = ChartsPerPageHelper.ColumnsFromChartsPerPage(value);
            }
        }
        public ChartScalingType ScalingType
        {
            get { return scalingType; }
            set { scalingType = value; }
        }
        public ChartLayoutType LayoutType
        {
            get { return layoutType; }
            set { layoutType = value; }
        }
        public override Guid Id
        {
            get { return PlotPrintOptionsId; }
        }
        protected override Type[] GetSupportedTypes()
        {
            if (supportedTypes == null)
            {
                supportedTypes = new List<Type>();
                supportedTypes.Add(typeof(IPlotBase));
            }
            // Returns a new array on each call, so callers cannot change the cached list through
            // it.
            return supportedTypes.ToArray();
        }
        protected override string GetConfigName()
        {
            return ConfigName;
        }
        protected override void PerformLoadFromSettings(IPrintSettings settings)
        {
            // Expects another PlotPrintSettings; any other type leaves plotSettings null and the
            // first read throws NullReferenceException. All five values are copied, including the
            // scaling and layout types that PerformInitialize leaves alone.
            PlotPrintSettings plotSettings = settings as PlotPrintSettings;
            MultipleChartsPerPage = plotSettings.MultipleChartsPerPage;
            Rows = plotSettings.Rows;
            Columns = plotSettings.Columns;
            LayoutType = plotSettings.LayoutType;
            ScalingType = plotSettings.ScalingType;
        }
        protected override void PerformInitialize()
        {
            // Resets to a single chart per page in a 1 by 1 grid; the scaling and layout types
            // keep their current values.
            columns = 1;
            rows = 1;
            multipleChartsPerPage = false;
        }
    }
}
