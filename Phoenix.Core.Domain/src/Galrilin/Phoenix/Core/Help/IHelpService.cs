/*
 * A service that shows general help, help for a numeric id, or help for an object providing help
 * information.
 */
#region Namespaces
using Galrilin.Phoenix.Core.Services;
#endregion

namespace Galrilin.Phoenix.Core.Help
{
	public interface IHelpService : IService
	{
		void ShowHelp();
		void ShowHelp(int helpId);
		void ShowHelpForObject(IHelpInfoProvider helpInfoProvider);
	}
}
