/*
 * Adds the rule's order index before and after a reordering to the rule and mode carried by
 * SearchCriteriaRuleEventArgs. Both indexes are stored as given, without range checks.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Data
{
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
	public class SearchCriteriaOrderChangedEventArgs : SearchCriteriaRuleEventArgs
	{
		#region Fields

		private int oldRuleOrderIndex;
		private int newRuleOrderIndex;

		#endregion

		#region Constructors

		[SuppressMessage("Microsoft.Usage", "CA2235:MarkAllNonSerializableFields")]
		public SearchCriteriaOrderChangedEventArgs(ISearchCriteriaRule searchCriteriaRule, string operationalObjectMode, int oldRuleOrderIndex, int newRuleOrderIndex) :
			base(searchCriteriaRule, operationalObjectMode)
		{
			// Old and new indexes are kept separately so handlers can tell which direction the
			// rule moved.
			this.oldRuleOrderIndex = oldRuleOrderIndex;
			this.newRuleOrderIndex = newRuleOrderIndex;
		}

		#endregion

		#region Properties

		public int OldRuleOrderIndex => oldRuleOrderIndex;

		public int NewRuleOrderIndex => newRuleOrderIndex;

		#endregion
	}
}
