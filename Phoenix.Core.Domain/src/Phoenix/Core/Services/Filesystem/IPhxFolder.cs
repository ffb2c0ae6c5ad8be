/*
 * Folder contract that checks whether the folder itself or a named file exists, creates or gets
 * files, opens subfolders by name and empties its contents.
 */
using Phoenix.Core.Services.Filesystem;

namespace Phoenix.Core.Services.Filesystem
{
    public interface IPhxFolder
    {
        string FolderPath { get;  }

        bool Exist();

        bool Exist(string fileName);

        IPhxFile CreateFile(string name);

        IPhxFile GetFile(string name);

        IPhxFolder GetFolder(string name);

        void Empty();
    }
}
