/*
 * Base event data for search-criteria rule events. It carries the rule involved and a mode string.
 * The order-changed and rule-changed event classes extend it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Data
{
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
	public class SearchCriteriaRuleEventArgs : EventArgs
	{
		#region Fields

		private ISearchCriteriaRule searchCriteriaRule;
		private string operationalObjectMode;

		#endregion

		#region Constructors
		[SuppressMessage("Microsoft.Usage", "CA2235:MarkAllNonSerializableFields")]
		public SearchCriteriaRuleEventArgs(ISearchCriteriaRule searchCriteriaRule, string operationalObjectMode)
		{
			// Both values are stored as given and are read-only afterwards.
			this.searchCriteriaRule = searchCriteriaRule;
			this.operationalObjectMode = operationalObjectMode;
		}

		#endregion

		#region Properties

		public ISearchCriteriaRule SearchCriteriaRule => searchCriteriaRule;

		public string OperationalObjectMode => operationalObjectMode;

		#endregion
	}
}
