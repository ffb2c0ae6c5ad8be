using System.IO;
using System.Threading.Tasks;

namespace Phoenix.Core.Services.Filesystem
{
	/// <summary>
	/// Represents a file within a PhxFolder
	/// </summary>
	public class PhxFile : IPhxFile
	{
		public string Name { get; private set; }
		public string FilePath { get; private set; }

		public PhxFile(string name, string path)
		{
			Name = name;
			FilePath = path;
		}

		/// <summary>
		/// Gets the file stream.
		/// </summary>
		/// <returns>The file stream.</returns>
		/// <param name="access">Type of access to use for the stream.</param>
		public Stream GetFileStream(FileAccess access = FileAccess.Read)
		{
			// A missing file is created empty even for read access. The caller owns and must
			// dispose the stream.
			return File.Open(FilePath, FileMode.OpenOrCreate, access);
		}

		/// <summary>
		/// Any failure is logged and returns an empty string, the same result as an empty file.
		/// </summary>
		public async Task<string> ReadStringAsync()
		{
			string content = string.Empty;
			
			try
			{
				using (StreamReader sourceReader = File.OpenText(FilePath))
				{
					content = await sourceReader.ReadToEndAsync();
				}
			}
			catch (System.Exception ex)
			{
				Phx.TaggedError("PhxFile", "ReadFileAsync Failed \n -- {0} -- \n {1} \n Exception : {2}", Name, FilePath, ex.Message);
			}
			
			return content;
		}

		/// <summary>
		/// CreateText replaces any existing content. Failures are logged and return false.
		/// </summary>
		public async Task<bool> WriteFileAsync(string content)
		{
			try
			{
				using (StreamWriter writer = File.CreateText(FilePath))
				{
					await writer.WriteAsync(content);
				}
					
				return true;
			}
			catch (System.Exception ex)
			{
				Phx.TaggedError("PhxFile", "WriteFileAsync Failed \n -- {0} -- \n {1} \n Exception : {2}", Name, FilePath, ex.Message);
				return false;
			}
		}

		public void Delete()
		{
			File.Delete(FilePath);
		}
	}

	/// <summary>
	/// The registry will use the PhxFolder as a way to provide an abstraction from the actual file system.
	/// </summary>
	public class PhxFolder : IPhxFolder
	{
		private readonly DirectoryInfo _info;

		public string Name { get; private set; }
		public string FolderPath { get; private set; }

		public PhxFolder(string path)
		{
			FolderPath = path;
			// Creates the folder and any missing parents, so a new instance always points at an
			// existing directory.
			_info = Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Creates the file.
		/// </summary>
		/// <returns>The file.</returns>
		/// <param name="name">Name.</param>
		public IPhxFile CreateFile(string name)
		{
			// Nothing is written to disk here. The file appears on the first write or stream open.
			string fullPath = Path.Combine(FolderPath, name);
			return new PhxFile(name, fullPath);
		}

		public IPhxFile GetFile(string name)
		{
			string filePath = Path.Combine(FolderPath, name);
			if (File.Exists(filePath))
			{
				return new PhxFile(name, filePath);
			}

			// Returns null when the file does not exist, unlike CreateFile.
			return null;
		}

		public bool Exist()
		{
			return _info.Exists;
		}

		// This will purge the folders contents but not the folder itself.
		// Subfolders will be removed.
		public void Empty()
		{
			if (_info != null && _info.Exists)
			{
				foreach (FileInfo file in _info.EnumerateFiles()) { file.Delete(); }
				// Deletes each subfolder together with everything inside it.
				foreach (DirectoryInfo dir in _info.EnumerateDirectories()) { dir.Delete(true); }
			}
		}

		public bool Exist(string fileName)
		{
			return File.Exists(Path.Combine(FolderPath, fileName));
		}

		public IPhxFolder GetFolder(string name)
		{
			// Like the constructor, this creates the subfolder on disk if it is missing.
			return new PhxFolder(Path.Combine(FolderPath, name));
		}
	}
}
