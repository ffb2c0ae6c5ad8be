/*
 * Carries a file name, an untyped object and a cancel flag through file handling. The settings
 * subclass reads that same object as object settings and exposes its name, type, caption and
 * executable through it.
 */
using Galrilin.Phoenix.Core.Objects.Executable;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// A general file handling class, used to open, save, or otherwise process files that needs
	/// a platform-specific file handler.
	/// </summary>
	public class FileObjectPair
	{
		public FileObjectPair() { }
		public FileObjectPair(string fileName, object obj, bool cancelled)
		{
			this.FileName = fileName;
			this.Obj = obj;
			this.Cancelled = cancelled;
		}

		/// <summary>
		/// Starts as empty rather than null when the parameterless constructor is used.
		/// </summary>
		public string FileName { get; set; } = string.Empty;
		public object Obj { get; set; }
		public bool Cancelled { get; set; }
	}

	public class FileObjectSettingsPair : FileObjectPair, IObjectSettings
	{
		public FileObjectSettingsPair() { }
		public FileObjectSettingsPair(string fileName, IObjectSettings objectSettings, bool cancelled) : base(fileName, objectSettings, cancelled)
		{
		}
		public FileObjectSettingsPair(FileObjectPair fileObjectPair) : base(fileObjectPair.FileName, fileObjectPair.Obj, fileObjectPair.Cancelled)
		{
		}
		public IObjectSettings ObjectSettings
		{
			// Returns null when the stored object is not object settings, and the null-conditional
			// getters below then return null too. Name's setter and Executable need a settings
			// object to be present.
			get { return this.Obj as IObjectSettings; }
			set { this.Obj = value; }
		}
		public string Name { get { return this.ObjectSettings?.Name; } set { this.ObjectSettings.Name = value; } }
		public string ObjectType { get { return this.ObjectSettings?.ObjectType; } }
		public string DisplayCaption { get { return this.ObjectSettings?.DisplayCaption; } }
		
		public IExecutable Executable => ObjectSettings.Executable;
	}
}
