/*
 * Plain data holders for catalog update and data source change events, plus a category navigation
 * node. None of them check their inputs. CategoryTreeNode.ToString joins four of its fields into
 * one text key.
 */
using System;

namespace Phoenix.Core.Carousels
{
    public class CatalogUpdateTriggerEventArgs
    {
        public PhxCatalogChangeReason Reason { get; set; }
        public object Context { get; set; }
    }

    public class DataSourceChangedEventArgs<T>
    {
        public T Data { get; set; }
        public int Position { get; set; }
    }

    public class CategoryTreeNode
    {
        public string RootNode { get; set; }
        public string Filter { get; set; }
        public CategorySortOrder SortOrder { get; set; }
        public bool ShowAll { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The position to navigate to
        /// Tuple consists of Column, Position
        /// </summary>
        public Tuple<int, int> SelectedPosition { get; set; }

        /// <summary>
        /// The custom action clicked on the navigation node
        /// </summary>
        public string CustomAction { get; set; }

        public string Referrer { get; set; }
        public string Breadcrumb { get; set; }

        public string Location { get; set; }

        public override string ToString()
        {
            // Null fields come out as empty text. For example, RootNode "movies", Filter null,
            // Title "Action" and CustomAction null give "movies::Action:". Referrer, Breadcrumb,
            // Location, SortOrder, ShowAll and SelectedPosition are left out, so nodes that differ
            // only in those give the same text.
            return $"{RootNode}:{Filter}:{Title}:{CustomAction}";
        }
    }
}
