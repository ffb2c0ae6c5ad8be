/*
 * Lets handlers format a chart-area title from row data: they read copied column names and values
 * and set the title text, while color, border and gradient changes are written straight through to
 * the underlying title object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    public class ChartAreaTitleFormatEventArgs : EventArgs
    {
        private List<string> columnNames = new List<string>();
        private List<object> columnValues = new List<object>();
        private string titleText = string.Empty;
        private ITitle title;

        public ChartAreaTitleFormatEventArgs(IEnumerable<string> columnNames, IEnumerable<object> columnValues, ITitle title)
        {
            // Copies each sequence into a new list, so later changes to the caller's collections
            // don't show here; a null sequence makes the List constructor throw.
            this.columnNames = new List<string>(columnNames);
            this.columnValues = new List<object>(columnValues);
            this.title = title;
        }

        /// <summary>
        /// Returns a new array on every read, so editing it leaves the stored names untouched.
        /// </summary>
        public string[] ColumnNames
        {
            get { return columnNames.ToArray(); }
        }

        public object[] ColumnValues
        {
            get { return columnValues.ToArray(); }
        }

        /// <summary>
        /// Only stored here and starts empty; nothing in this class copies it onto the title
        /// object.
        /// </summary>
        public string Title
        {
            get { return titleText; }
            set { titleText = value; }
        }

        public Color BackgroundColor
        {
            get { return title.BackColor; }
            set { title.BackColor = value; }
        }

        public Color BorderColor
        {
            get { return title.BorderColor; }
            set { title.BorderColor = value; }
        }

        public LineStyle BorderStyle
        {
            get { return title.BorderStyle; }
            set { title.BorderStyle = value; }
        }

        public GradientType BackgroundGradient
        {
            get { return title.BackGradientType; }
            set { title.BackGradientType = value; }
        }

        public Color GradientEndColor
        {
            get { return title.BackGradientEndColor; }
            set { title.BackGradientEndColor = value; }
        }
    }
}
