/*
 * Adds the rule that was replaced to the new rule and mode carried by SearchCriteriaRuleEventArgs.
 * This lets handlers compare the two versions of a changed rule.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Data
{
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
	public class SearchCriteriaRuleChangedEventArgs : SearchCriteriaRuleEventArgs
	{
		#region Fields

		private ISearchCriteriaRule oldSearchCriteriaRule;

		#endregion

		#region Constructors

		public SearchCriteriaRuleChangedEventArgs(ISearchCriteriaRule searchCriteriaRule, string operationalObjectMode, ISearchCriteriaRule oldSearchCriteriaRule) :
			base(searchCriteriaRule, operationalObjectMode)
		{
			// Stored as passed, with no null check.
			this.oldSearchCriteriaRule = oldSearchCriteriaRule;
		}

		#endregion

		#region Properties

		public ISearchCriteriaRule OldSearchCriteriaRule => oldSearchCriteriaRule;

		#endregion
	}
}
