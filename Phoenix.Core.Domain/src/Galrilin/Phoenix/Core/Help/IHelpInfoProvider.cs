/*
 * Exposes a help topic id and a help file name for an object.
 */
#region Namespaces
#endregion
namespace Galrilin.Phoenix.Core.Help
{
	public interface IHelpInfoProvider
	{
		#region Public properties
		long HelpTopicId { get; }
		string HelpFileName { get; }
		#endregion
	}
}
