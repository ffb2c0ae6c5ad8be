/*
 * Contract of five parameterless string getters, declared as methods rather than properties.
 */
namespace Phoenix.Core.API.Search;

public interface IPhxContentDiscoveryDataService
{
	string HWID();

	string FXID();

	string AID();

	string LID();

	string IDM();
}
