/*
 * Chooses save or delete when a user catalog asset request is built.
 */
namespace Phoenix.Core.API;

public enum UserCatalogMethodType
{
    Save,
    Delete
}
