/*
 * Represents a shortcut to a file or directory on disk, holding its path, whether it is a
 * directory and, for delimited text files, how to load it as data. LoadFile and LoadDirectory
 * build a shortcut, name it under a parent and attach an external file source that carries the
 * same path; for csv and dat files, LoadFile also turns on text loading with a delimiter picked
 * from the extension. Changes to the path, the flags or the text load properties mark the object
 * modified and its dependents out of date. The icon is looked up from the file extension on first
 * read, when a presentation service is running outside console mode.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Management;
using Galrilin.Phoenix.Core.Objects.Security;
using Galrilin.Phoenix.Core.Scripting;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut
{
	[Serializable]
	[AssignableAsSource]
	[DisplayableObject]
	[FriendlyName(typeof(ShortcutObject), "Galrilin.Phoenix.Core.Objects.Common.Messages", "shortcutobject.friendly.name")]
	public class ShortcutObject : ObjectBase
	{
		/// <summary>
		/// The load properties are created here only when not deserializing, and events are
		/// attached after them because AttachEvents subscribes to their DataChanged event.
		/// </summary>
		public ShortcutObject() : 
			this(Guid.NewGuid())
		{
			if (!this.Deserializing)
				this.asciiLoadProperties = new AsciiFileLoadProperties();

			AttachEvents();
		}

		#region Private Fields
		private string filePath = String.Empty;
		/// <summary>
		/// Not serialized, so after deserialization the icon is looked up again; -1 means it has
		/// not been looked up yet.
		/// </summary>
		[NonSerialized] private int fileImageIndex = -1;
		private bool isAsciiData;
		private AsciiFileLoadProperties asciiLoadProperties;
		private bool isDirectory;
		#endregion

		public ShortcutObject(Guid id) : base(id) { }

		#region Constructors - Serialization

		protected ShortcutObject
			(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
			AttachEvents();
		}

		#endregion

		public override int ImageIndex
		{
			get
			{
				// With no presentation service, or in console mode, the index stays -1 and is
				// looked up again on a later read.
				if ((this.fileImageIndex == -1) && (ServiceManager.IsPresentationServiceAvailable == true) &&
					(ServiceManager.PresentationService.ConsoleMode == false))
				{					
					string fileExtension = Path.GetExtension(this.filePath);
					this.fileImageIndex = ServiceManager.PresentationService.GetImageIndexForFileExtension(fileExtension);
				}
				return this.fileImageIndex;
			}
		}

		public override string ObjectType
		{
			get { return ShortcutObject.ShortcutObjectObjectType; }
		}

		public static string ShortcutObjectObjectType
		{
			get { return "ShortcutObject"; }
		}

		protected override ResourceString GetInitialObjectName()
		{
			return ResourceStringHelper.GetObjectsCommonResourceString("shortcut.object.initial.name");
		}

		protected override bool DetermineCanBeParentedTo(IObject obj)
		{
			// Allows parenting only under a FolderObject that is, or descends from, a shortcut
			// folder or a result folder, and the base rules must also agree.
			return (((obj is ShortcutFolderObject ||
					obj is ResultFolderObject ||
					(obj.IsDescendentOf(typeof(ShortcutFolderObject)) || obj.IsDescendentOf(typeof(ResultFolderObject)))) &&
					obj is FolderObject) && base.DetermineCanBeParentedTo(obj));
		}

		protected override void DetachEvents()
		{
			base.DetachEvents();
		}

		public string FilePath
		{
			get { return this.filePath; }
			set
			{
				// Setting the same path again does nothing, so no modification or dependent update
				// is raised.
				if (this.filePath != value)
				{
					this.filePath = value;
					// Keeps an attached external file source pointing at the same path.
					if (this.ExternalSource is ExternalFileSource)
					{
						((ExternalFileSource) this.ExternalSource).SourceFilePath = this.filePath;
					}
					setIsDirectoryFromPath();
					Modified = true;
					SetDependentsAsOutOfDate();
				}
			}
		}

		private void setIsDirectoryFromPath()
		{
			// Sets the flag only when the path exists as a directory; any other path leaves the
			// flag as it was.
			if (Directory.Exists(this.filePath))
			{
				this.IsDirectory = true;
			}
		}

		public bool IsAsciiData
		{
			// A directory never reports ASCII data, whatever the stored flag holds.
			get { return isAsciiData && !IsDirectory; }
			set
			{
				if (this.isAsciiData != value)
				{
					this.isAsciiData = value;
					Modified = true;
					SetDependentsAsOutOfDate();
				}
			}
		}

		public bool IsDirectory
		{
			get { return this.isDirectory; }
			set
			{
				if (this.isDirectory != value)
				{
					this.isDirectory = value;
					Modified = true;
					SetDependentsAsOutOfDate();
				}
			}
		}

		public AsciiFileLoadProperties AsciiLoadProperties
		{
			get { return asciiLoadProperties; }
		}

		protected virtual void AttachEvents()
		{
			asciiLoadProperties.DataChanged += new EventHandler(asciiLoadProperties_DataChanged);
		}

		/// <summary>
		/// Any change to the text load settings counts as a change to this shortcut and its
		/// dependents.
		/// </summary>
		private void asciiLoadProperties_DataChanged(object sender, EventArgs e)
		{
			Modified = true;
			SetDependentsAsOutOfDate();
		}

		/// <summary>
		/// Parallel to AsciiDelimiters by index, and must stay in ascending order for the
		/// Array.BinarySearch lookups below.
		/// </summary>
		public static readonly string[] AsciiExtensions = new string[] { "csv", "dat" };
		public static readonly char[]   AsciiDelimiters = new char[]   {  ',',  ' ' };

		public static ShortcutObject LoadFile(string fileName, IObject parent)
		{
			ShortcutObject shortcut = new ShortcutObject();
			shortcut.FilePath = fileName;
			ObjectUtils.SetObjectDisplayCaptionAndName(shortcut, Path.GetFileName(fileName), parent);

			ExternalFileSource source = new ShortcutFileSource(shortcut.Id);
			source.SourceFilePath = fileName;
			shortcut.ExternalSource = source;
			
			string ext = getFileExtension(fileName);

			// For example, "Run1.DAT" gives "dat" at index 1, so the delimiter is a space and
			// whitespace counts as a delimiter; "data.csv" gives index 0 and a comma; "notes.txt"
			// is not found and leaves IsAsciiData false.
			if (isAscii(ext))
			{
				shortcut.IsAsciiData = true;
				shortcut.AsciiLoadProperties.Delimiter = getDelimiter(ext);
				setWhiteSpace(shortcut);
			}

			return shortcut;
		}

		private static void setWhiteSpace(ShortcutObject shortcut)
		{
			if (shortcut.AsciiLoadProperties.Delimiter == ' ')
			{
				shortcut.AsciiLoadProperties.WhitespaceAsDelimiter = true;
			}
		}

		public static ShortcutObject LoadDirectory(string directoryName, IObject parent)
		{
			ShortcutObject directoryShortcut = new ShortcutObject();
			directoryShortcut.FilePath = directoryName;
			// The caption is the folder's own name, without its parent path.
			ObjectUtils.SetObjectDisplayCaptionAndName(directoryShortcut, Path.GetFileName(directoryName), parent);

			ExternalFileSource source = new ShortcutFileSource(directoryShortcut.Id);
			source.SourceFilePath = directoryName;
			directoryShortcut.ExternalSource = source;

			// A directory is never loaded as text data.
			directoryShortcut.IsAsciiData = false;

			return directoryShortcut;
		}

		private static bool isAscii(string ext)
		{
			bool isAsciiExt = false;
			if (Array.BinarySearch(AsciiExtensions, ext) >= 0)
			{
				isAsciiExt = true;	
			}

			return isAsciiExt;
		}

		private static char getDelimiter(string ext)
		{
			// Relies on both arrays sharing an index; an extension that is not found falls back to
			// a comma.
			int arrIdx = Array.BinarySearch(AsciiExtensions, ext);

			if (arrIdx >= 0)
			{
				return AsciiDelimiters[arrIdx];
			}
			else
				return ',';
		}

		private static string getFileExtension(string fileName)
		{
			// For "a.CSV", Path.GetExtension returns ".CSV", which becomes "csv"; a name with no
			// extension gives an empty string that matches no entry.
			return Path.GetExtension(fileName).Replace(".", string.Empty).ToLower();
		}
	}
}
