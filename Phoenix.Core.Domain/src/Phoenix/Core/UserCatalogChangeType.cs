/*
 * User catalog change kinds: save, remove or update; SAVE is the default.
 */
namespace Phoenix.Core;

public enum UserCatalogChangeType
{
	SAVE,
	REMOVE,
	UPDATE
}
