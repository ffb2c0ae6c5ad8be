/*
 * Holds charts as children of its base object and may be parented only under a project root or
 * result folder. The indexer casts a child to IChart and throws for any other type; AsEnumerable
 * and SplitByPage go through it, while GetSortedList filters instead. It also gives its type name,
 * a lazily cached icon index, a localized initial name and a reason text shown only while empty.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Charting
{
    [Serializable]
    [DisplayableObject]
    public class ChartCollection : ObjectBase
    {
        [NonSerialized]
        private string noChartsReason;  // this is never persisted, so safe in terms of db upgrades

        public ChartCollection(Guid id) : base(id)
        {
        }

        protected ChartCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IChart this[int index]
        {
            get
            {
                // A child that is not IChart raises an ApplicationException whose localized
                // message includes the index and the child's full type name.
                if (Children[index] is IChart)
                    return (IChart) Children[index];

                throw new ApplicationException((string)ResourceStringHelper.GetChartingResourceString("chart.collection.has.child.of.wrong.type",index, Children[index].GetType().FullName));
            }
        }

        #region Object implementation

        [NonSerialized]
        private static int chartCollectionImageId = -1;

        public static string ChartCollectionObjectType
        {
            get { return "ChartCollection"; }
        }

        public static int ChartCollectionImageId
        {
            get
            {
                // -1 marks the image as not yet loaded; the first read loads it from the embedded
                // resource, and later reads reuse the cached index for every instance.
                if (chartCollectionImageId == -1)
                {
                    chartCollectionImageId = ResourceUtils.GetImageFromResource(typeof(ChartCollection),
                      "Galrilin.Phoenix.Core.Images.chartCollection.png");
                }
                return chartCollectionImageId;
            }
        }

        #endregion

        /// <summary>
        /// Builds a new list of only the IChart children, skipping others instead of throwing, and
        /// sorts it by DisplayCaption without reordering Children.
        /// </summary>
        public IList<IChart> GetSortedList()
        {
            List<IChart> ret = new List<IChart>();

            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i] is IChart)
                    ret.Add(Children[i] as IChart);
            }

            ret.Sort(new ChartNameSorter());
            return ret;
        }

        /// <summary>
        /// Returns the number of Charts in the collection
        /// </summary>
        public int Count
        {
            // Counts every child, including any that are not IChart, so Count can exceed the
            // length of GetSortedList.
            get { return Children.Count; }
        }


        #region ObjectBase/IObject
        public override string ObjectType
        {
            get { return ChartCollectionObjectType; }
        }

        public override int ImageIndex
        {
            get { return ChartCollectionImageId; }
        }

        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            return obj is ProjectRootObject || obj is ResultFolderObject;
        }

        #endregion

        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetChartingResourceString("initial.chart.collection.name");
        }

        /// <summary>
        /// NoChartsReason is used when there are no charts in the collection
        /// </summary>
        public string NoChartsReason
        {
            // Gives the stored reason only while the collection is empty and an empty string
            // otherwise; if never set, or after deserialization because the field isn't
            // serialized, the empty case returns null.
            get { 
                return (Count == 0) ? noChartsReason : String.Empty; 
            }
            set
            {
                noChartsReason = value ?? String.Empty;
            }
        }

        #region Helper functions for RTFRA print layout
        /// <summary>
        /// Groups charts by Tag.DisplayPageNumber, keeping child order within each page; a
        /// non-chart child throws through the indexer, and an empty collection gives an empty
        /// dictionary.
        /// </summary>
        public Dictionary<int, List<IChart>> SplitByPage()
        {
            Dictionary<int, List<IChart>> retVal = new Dictionary<int, List<IChart>>();
            for (int i = 0; i < Count; i++)
            {
                IChart chart = this[i];
                if (!retVal.ContainsKey(chart.Tag.DisplayPageNumber))
                    retVal.Add(chart.Tag.DisplayPageNumber, new List<IChart>());

                retVal[chart.Tag.DisplayPageNumber].Add(chart);
            }
            return retVal;
        }
        #endregion
        /// <summary>
        /// Lazily yields each child through the indexer, so a non-chart child throws only when
        /// enumeration reaches it.
        /// </summary>
        public IEnumerable<IChart> AsEnumerable()
        {
            for (var i = 0; i < Children.Count; i++)
            {
                yield return this[i];
            }
        }

    }

    class ChartNameSorter: IComparer<IChart>
    {
        public int Compare(IChart x, IChart y)
        {
            // string.CompareTo compares by the current culture; a null DisplayCaption on x throws.
            return x.DisplayCaption.CompareTo(y.DisplayCaption);
        }
    }
}
