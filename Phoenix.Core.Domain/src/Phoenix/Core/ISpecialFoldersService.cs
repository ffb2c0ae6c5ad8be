/*
 * Returns a special folder's path, creating the folder if needed, and can exclude a path from
 * backup.
 */
namespace Phoenix.Core
{
  public enum SpecialFolderType
  {
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no named member.
    /// </summary>
    SettingsFolder = 1,
    BundleFolder,
    DBFolder,
    ErrorLogFolder,
    ImageFolder,
    LogFolder,
    StringsFolder,
    XMLFolder,
  }

  public interface ISpecialFoldersService
  {
    string GetOrCreateSpecialFolderPath(SpecialFolderType folderType);
    bool PreventFileBackup(string path);
  }
}
