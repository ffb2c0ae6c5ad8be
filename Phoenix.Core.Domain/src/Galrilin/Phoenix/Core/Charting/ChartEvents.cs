/*
 * Three EventArgs types carry chart data to event handlers. The first reports the legend group
 * whose name changed. The second reports a legend item together with its group and legend. The
 * third holds the drag-and-drop data of an object dragged onto the chart. The first two are fixed
 * at construction and expose read-only properties. The drag arguments are mutable, so a handler
 * can write Data and Effect back into the shared instance.
 */
using System;
using System.Windows.Forms;
namespace Galrilin.Phoenix.Core.Charting
{
    public class LegendGroupNameChangedEventArgs : EventArgs
    {
        #region Fields

        private readonly ILegendItemGroup group;

        #endregion

        #region Constructors

        public LegendGroupNameChangedEventArgs(ILegendItemGroup group)
        {
            this.group = group;
        }

        #endregion

        #region Properties

        public ILegendItemGroup Group
        {
            get { return group; }
        }

        #endregion
    }

    public class LegendItemEventArgs : EventArgs
    {
        #region Fields

        private ILegend legend;
        private ILegendItemGroup group;
        private ILegendItem item;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the three references exactly as given; none of them is checked for null.
        /// </summary>
        public LegendItemEventArgs(ILegend legend, ILegendItemGroup group, ILegendItem item)
        {
            this.legend = legend;
            this.group = group;
            this.item = item;
        }

        #endregion

        #region Properties

        public ILegend Legend
        {
            get { return legend; }
        }

        public ILegendItemGroup Group
        {
            get { return group; }
        }

        public ILegendItem Item
        {
            get { return item; }
        }

        #endregion
    }

    public class ObjectDraggedOnChartEventArgs : EventArgs
    {
        #region Properties

        public IDataObject Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Nullable and not set by the constructor, so it stays null until some handler assigns a
        /// drag-drop effect.
        /// </summary>
        public DragDropEffects? Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        #endregion

        #region Constructors

        public ObjectDraggedOnChartEventArgs(IDataObject data)
        {
            this.data = data;
        }

        #endregion

        #region Fields

        private IDataObject data;
        private DragDropEffects? effect;

        #endregion
    }
}
