/*
 * Assigns 1-based positions to category names for a cross graph, either in first-seen order or
 * following a custom order list, and reports the categories known so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrilin.Phoenix.Core.Plotting;

namespace Galrilin.Phoenix.Core.Charting
{
	/// <summary>
	///  Contains information on how to display the content of the cross graph series based on user-selected settings.
	/// </summary>
	public class CrossGraphInfo
	{
		private readonly Dictionary<string, int> _categoryIndexMapping;
		private readonly Dictionary<string, int> _customOrderDictionary;
		private readonly SortOrderType _sortOrder;
		public CrossGraphInfo(SortOrderType sortOrder = SortOrderType.SourceData, IList<string> customOrderList = null)
		{
			_categoryIndexMapping = new Dictionary<string, int>();
            Categorical = false;
			_sortOrder = sortOrder;
			// For any order other than SourceData, positions come from the list, e.g. ["B","A"]
			// gives B=1 and A=2; a null list gives an empty map, and duplicate entries make
			// ToDictionary throw.
			if (sortOrder != SortOrderType.SourceData)
			{
				var i = 1;
				_customOrderDictionary = customOrderList?.ToDictionary(s => s, s => i++) ?? new Dictionary<string, int>();
			}
		}

		public int getIndexForCategory(string category)
		{
			if (_sortOrder == SortOrderType.SourceData)
			{
				if (_categoryIndexMapping.ContainsKey(category))
					return _categoryIndexMapping[category];

				int newIndex = _categoryIndexMapping.Count + 1;

				_categoryIndexMapping[category] = newIndex;

				return newIndex;
			}
			
			if (_customOrderDictionary.ContainsKey(category))
				return _customOrderDictionary[category];

			// An unseen category is appended after the current count, e.g. "C" becomes 3 after B
			// and A, and the map keeps it for later calls.
			int index = _customOrderDictionary.Count + 1;

			_customOrderDictionary[category] = index;

			return index;

		}

	    public List<string> CategoriesKeys {
		    get
		    {
			    if (_sortOrder != SortOrderType.SourceData)
				    return _customOrderDictionary.Keys.ToList();
                else return _categoryIndexMapping.Keys.ToList();
            }
	    }

        public Boolean Categorical { get; set; }
    }
}
