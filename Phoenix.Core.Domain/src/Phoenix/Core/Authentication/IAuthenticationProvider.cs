/*
 * Exposes a read-only name and identifier string for an authentication provider.
 */
namespace Phoenix.Core.Authentication
{
	public interface IAuthenticationProvider
	{ 
		string Name { get; }
		string Identifier { get; }
	}
}
