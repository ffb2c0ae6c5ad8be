/*
 * Where user activity is provided from: local, remote or system.
 */
namespace Phoenix.Core;

public enum UserActivityProviderLocation
{
	Local,
	Remote,
	System
}
