/*
 * Key-value storage split into the two sections of ESectionStorage, offering save, read and
 * existence checks per key.
 */
namespace Phoenix.Application.Interfaces.Services.AppStorageService
{
    public enum ESectionStorage
    {
        E_CONNECTION_STRINGS,
        E_APP_SETTINGS
    }

    public interface IAppSettingsStorageService
    {
        bool Save(string key, string value, ESectionStorage sectionToSave);

        string Recovery(string key, ESectionStorage sectionToSave);

        bool IsKeyExists(string key, ESectionStorage section);

    }
}
