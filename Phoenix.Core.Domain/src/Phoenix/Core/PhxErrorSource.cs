/*
 * Where an error came from: the API or the app itself.
 */
namespace Phoenix.Core;

public enum PhxErrorSource
{
	API,
	APP
}
