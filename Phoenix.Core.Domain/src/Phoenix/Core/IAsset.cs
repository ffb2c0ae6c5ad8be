/*
 * Minimal asset contract: anything identified by a settable string Id.
 */
namespace Phoenix.Core
{
	public interface IAsset
	{
		string Id { get; set; }
	}


}
