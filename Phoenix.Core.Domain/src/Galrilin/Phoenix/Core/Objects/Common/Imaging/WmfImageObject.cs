#region using statements

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using System.Runtime.Serialization;
using System.Security.Permissions;

using Galrilin.Phoenix.Core.Types;

#endregion

// ReSharper disable once CheckNamespace
namespace Galrilin.Phoenix.Core.Objects.Common.Imaging
{
	/// <summary>
	/// A dynamic image object.
	/// </summary>
	[Serializable]
	[DisplayProperties]
	[AssignableAsSource]
	[DisplayableObject]
	public class WmfImageObject : ObjectBase, IDiagrammableObject, IImageObject
	{
		#region Static members

		/// <summary>
		/// Built on first read of ValidExportFormats and then shared by every instance, so a caller
		/// that edits the returned list changes it for all of them.
		/// </summary>
		private static List<ImageFormat> validExportFormats = null;
		private static List<ImageFormat> validImportFormats = null;
		
		#endregion

		#region Private fields

		/// <summary>
		/// The decoded image is never serialized. After deserialization it is rebuilt from
		/// imageData the first time Image is read.
		/// </summary>
		[NonSerialized]
		private Image image;

		/// <summary>
		/// False means image must be rebuilt from imageData before use. DisposeImage always clears
		/// it.
		/// </summary>
		[NonSerialized]
		private bool imageLoaded;

		/// <summary>
		/// Handlers are not serialized, so a deserialized object starts with no subscribers.
		/// </summary>
		[field: NonSerialized]
		private event EventHandler imageChanged;

		/// <summary>
		/// The raw file bytes are the only serialized copy of the picture. They start empty and are
		/// set to null by Dispose.
		/// </summary>
		private byte[] imageData = new byte[0];
		
		#endregion

		#region Constructors and finalizers

		/// <summary>
		/// Creates a new instance of <see cref="WmfImageObject"/>.
		/// </summary>
		public WmfImageObject()
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="WmfImageObject"/>.
		/// </summary>
		/// <param name="id">The guid of the <see cref="WmfImageObject"/>.</param>
		public WmfImageObject(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="WmfImageObject"/>.
		/// </summary>
		/// <param name="stream">The data stream containing the image.</param>
		public WmfImageObject(Stream stream)
			: this()
		{
			// The bytes are stored before decoding, so a stream in an unsupported format throws
			// from setImageFromBlob with imageData already filled.
			setBlob(stream);
			setImageFromBlob();
		}

		/// <summary>
		/// Creates a new instance of <see cref="WmfImageObject"/>.
		/// </summary>
		/// <param name="id">The guid of the <see cref="WmfImageObject"/>.</param>
		/// <param name="stream">The data stream containing the image.</param>
		public WmfImageObject(Guid id, Stream stream)
			: this(id)
		{
			setBlob(stream);
			setImageFromBlob();
		}

		/// <summary>
		/// Creates a new instance of <see cref="WmfImageObject"/>.
		/// </summary>
		/// <param name="filename">The filename of the image.</param>
		public WmfImageObject(string filename)
			: this()
		{
			setBlob(filename);
			setImageFromBlob();
		}

		/// <summary>
		/// Creates a new instance of <see cref="WmfImageObject"/>.
		/// </summary>
		/// <param name="id">The guid of the <see cref="WmfImageObject"/>.</param>
		/// <param name="filename">The filename of the image.</param>
		public WmfImageObject(Guid id, string filename)
			: this(id)
		{
			setBlob(filename);
			setImageFromBlob();
		}

		/// <summary>
		/// Checks whether the image format is supported for loading onto this <see cref="WmfImageObject"/>
		/// </summary>
		/// <param name="format">The format</param>
		/// <returns>true if loading is supported, false otherwise</returns>
		public bool ValidInputFormat(ImageFormat format)
		{
			// Formats are compared by Guid because ImageFormat instances from different sources
			// are separate objects.
			return (format.Guid == ImageFormat.Wmf.Guid);
		}

		/// <summary>
		/// Checks whether the image format is supported for saving from this <see cref="WmfImageObject"/>
		/// </summary>
		/// <param name="format">The format</param>
		/// <returns>true if saving is supported, false otherwise</returns>
		public bool ValidExportFormat(ImageFormat format)
		{
			return (format.Guid == ImageFormat.Wmf.Guid);
		}

		/// <summary>
		/// Returns a list of valid file formats for saving from this <see cref="WmfImageObject"/>
		/// </summary>
		public List<ImageFormat> ValidExportFormats
		{
			get
			{
				if (validExportFormats == null)
				{
					validExportFormats = new List<ImageFormat> { ImageFormat.Wmf };
				}
				return validExportFormats;
			}
		}

		/// <summary>
		/// Checks whether the image format is supported for loading onto this <see cref="WmfImageObject"/>
		/// </summary>
		/// <param name="format">The format</param>
		/// <returns>true if loading is supported, false otherwise</returns>
		public bool ValidImportFormat(ImageFormat format)
		{
			if (format.Guid == ImageFormat.Wmf.Guid)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns a list of valid file formats for loading onto this <see cref="WmfImageObject"/>
		/// </summary>
		public List<ImageFormat> ValidImportFormats
		{
			get
			{
				if (validImportFormats == null)
				{
					validImportFormats = new List<ImageFormat> { ImageFormat.Wmf };
				}
				return validImportFormats;
			}
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" />.</param>
		/// <param name="context">The <see cref="StreamingContext" />.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected WmfImageObject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Finalizer.
		/// </summary>
		~WmfImageObject()
		{
			// The finalizer releases only the GDI+ image and leaves imageData and the handlers
			// alone.
			DisposeImage();
		}

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		/// <param name="disposing"><code>True</code> if the object is disposing.</param>
		protected override void Dispose(bool disposing)
		{
			// The image is released before imageData is cleared. Any later read of Image then
			// finds no data and throws.
			DisposeImage();
			imageData = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Detaches event handlers.
		/// </summary>
		protected override void DetachEvents()
		{
			imageChanged = null;
			base.DetachEvents();
		}		

		#endregion

		#region Public methods and properties

		/// <summary>
		/// The image to save to the object.
		/// </summary>
		public Image Image
		{
			get { return getImage(); }
		}

		/// <summary>
		/// Loads the image of from the specified file.
		/// </summary>
		/// <param name="fileName">The name of the file containing the image to be loaded.</param>
		public void LoadImage(string fileName)
		{
			// The old image is released first, so if the load fails the object is left with no
			// decoded image.
			DisposeImage();
			byte[] previousData = imageData;
			try
			{
				setBlob(fileName);
				setImageFromBlob();
			}
			catch
			{
				imageData = previousData;
				throw;
			}
			// Dependents are marked out of date and subscribers notified only after decoding
			// succeeds. A failed load throws before either happens.
			SetDependentsAsOutOfDate();
			if (imageChanged != null)
			{
				imageChanged(this, EventArgs.Empty);
			}
			Modified = true;
		}

		/// <summary>
		/// Loads the image of from the specified stream.
		/// </summary>
		/// <param name="stream">The data stream containing the image to be loaded.</param>
		public void LoadImage(Stream stream)
		{
			DisposeImage();
			byte[] previousData = imageData;
			try
			{
				setBlob(stream);
				setImageFromBlob();
			}
			catch
			{
				imageData = previousData;
				throw;
			}
			SetDependentsAsOutOfDate();
			if (imageChanged != null)
			{
				imageChanged(this, EventArgs.Empty);
			}
			Modified = true;
		}

		/// <summary>
		/// Saves the image in the specified file in the specified format.
		/// </summary>
		/// <param name="fileName">The filename for the output file</param>
		/// <param name="format">The <see cref="ImageFormat"/> format</param>
		public void SaveImage(string fileName, ImageFormat format)
		{
			if (!ValidExportFormat(format))
			{
				// Any format other than Wmf is rejected here, so nothing is ever converted.
				throw new Exception("WmfImageObject only supports saving to wmf format.");
			}
			else
			{
				SaveImage(fileName);
			}
		}

		/// <summary>
		/// Saves the image in the specified file in the same format that it was loaded from.
		/// </summary>
		/// <param name="fileName">The filename for the output file</param>
		public void SaveImage(string fileName)
		{
			// With no data this writes nothing and raises no error, so no file is created.
			if ((imageData != null) && (imageData.Length != 0))
			{
				File.WriteAllBytes(fileName , imageData);
			}
		}

		/// <summary>
		/// Saves the image in the specified stream.
		/// </summary>
		/// <param name="stream">The data stream for the output</param>
		public void SaveImage(Stream stream)
		{
			if ((imageData != null) && (imageData.Length != 0))
			{				
				// The bytes are written at the stream's current position, and the stream is not
				// rewound afterwards.
				stream.Write(imageData, 0, imageData.Length);
				stream.Flush();
			}
		}

		/// <summary>
		/// Called when the image is changed.
		/// </summary>
		public event EventHandler ImageChanged
		{
			add { imageChanged += value; }
			remove { imageChanged -= value; }
		}

		#endregion

		#region IObject support

		/// <summary>
		/// The image index for an <see cref="WmfImageObject" />.
		/// </summary>
		public static int ImageObjectImageIndex
		{
			get
			{
				// -1 means the resource has not been loaded yet. The check is not locked, so
				// concurrent first calls may each load it.
				if (imageObjectImageIndex == -1)
				{
					imageObjectImageIndex =
						Utils.ResourceUtils.GetImageFromResource(typeof(WmfImageObject),
							"Galrilin.Phoenix.Core.Images.imageObject.png");
				}
				return imageObjectImageIndex;
			}
		}

		/// <summary>
		/// The object type for an <see cref="WmfImageObject" />.
		/// </summary>
		public static string ImageObjectType
		{
			get { return "WmfImageObject"; }
		}

		/// <summary>
		/// The image index for an <see cref="ImageObject" />.
		/// </summary>
		public override int ImageIndex
		{
			get { return ImageObjectImageIndex; }
		}

		/// <summary>
		/// The object type for an <see cref="ImageObject" />.
		/// </summary>
		public override string ObjectType
		{
			get { return ImageObjectType; }
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Disposes of the image.
		/// </summary>
		public void DisposeImage()
		{
			if (image != null)
			{
				image.Dispose();
				image = null;
			}
			imageLoaded = false;
		}

		/// <summary>
		/// Gets the initial name of the <see cref="WmfImageObject"/>.
		/// </summary>
		/// <returns>A <see cref="ResourceString"/> representing the initial name.</returns>
		protected override ResourceString GetInitialObjectName()
		{
			return Phoenix.Core.Objects.Common.ResourceStringHelper.GetObjectsCommonResourceString("image.object.initial.name");
		}

		private Image getImage()
		{
			// Decoding is lazy. The first read after deserialization or DisposeImage decodes
			// imageData again and may throw.
			if (!imageLoaded)
			{
				setImageFromBlob();
			}
			return image;
		}

		/// <summary>
		/// Sets the image from the image stored in <see cref="imageData"/>.
		/// </summary>
		private void setImageFromBlob()
		{
			// The decoded image is rebuilt on every call, so the earlier GDI+ image must be
			// released first.
			DisposeImage();

			bool validFormat = false;

			// Empty or null data skips decoding, leaves validFormat false and ends in the
			// exception below.
			if ((imageData != null) && (imageData.Length != 0))
			{
				MemoryStream memoryStream = new MemoryStream(imageData.Length);
				try
				{
					memoryStream.Write(imageData, 0, imageData.Length);
					memoryStream.Flush();
					memoryStream.Seek(0, SeekOrigin.Begin);

					// The Metafile is built from a stream that is closed just below. It relies on
					// GDI+ having read the data in the constructor.
					image = new Metafile(memoryStream);
					validFormat = ValidInputFormat(image.RawFormat);
				}
				finally
				{
					memoryStream.Close();
					memoryStream.Dispose();
				}
			}
			if (validFormat)
			{
				imageLoaded = true;
			}
			else
			{
				// The image may already be created in a non-Wmf format, so it is released before
				// throwing.
				DisposeImage();
				throw new Exception("Unable to set image: data empty or unsupported format.");
			}
		}

		/// <summary>
		/// Sets the blob using the data from the given stream.
		/// </summary>
		/// <param name="stream">The data stream containing the image to be loaded.</param>
		private void setBlob(Stream stream)
		{
			// Seeking is required because the whole stream is read again from position 0, whatever
			// its current position.
			if (!stream.CanRead || !stream.CanSeek)
			{
				throw new Exception("Stream does not allow reading and/or seeking.");
			}

			// The cast limits input to int.MaxValue bytes. A longer stream overflows the cast.
			int bytesToRead = (int)stream.Length;
			int bytesRead = 0;
			imageData = new byte[bytesToRead];

			// The stream is flushed before the rewind, so any pending writes are included in the
			// length and data read back.
			stream.Flush();
			stream.Seek(0, SeekOrigin.Begin);

			while (bytesToRead > 0)
			{
				int read = stream.Read(imageData, bytesRead, bytesToRead);
				// A zero-byte read ends the loop early. The length check below then turns a short
				// read into an exception.
				if (read == 0)
				{
					break;
				}
				bytesRead += read;
				bytesToRead -= read;
			}
			if (bytesRead != (int)stream.Length)
			{
				throw new Exception("Unable to read full stream");
			}
		}

		/// <summary>
		/// Sets the blob using the data from the given file.
		/// </summary>
		/// <param name="fileName">The filename containing the image to be loaded.</param>
		private void setBlob(string fileName)
		{
			// The file is opened read-only, so other readers can still open it.
			FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			try
			{
				int bytesToRead = (int)fileStream.Length;
				int bytesRead = 0;
				imageData = new byte[bytesToRead];
				fileStream.Seek(0, SeekOrigin.Begin);
				while (bytesToRead > 0)
				{
					int read = fileStream.Read(imageData, bytesRead, bytesToRead);
					if (read == 0)
					{
						break;
					}
					bytesRead += read;
					bytesToRead -= read;
				}
				if (bytesRead != (int)fileStream.Length)
				{
					throw new Exception("Unable to read entire file");
				}
			}
			finally
			{
				// fileStream cannot be null here, because the constructor above either succeeds or
				// throws.
				if (fileStream != null)
				{
					fileStream.Close();
					fileStream.Dispose();
				}
			}
		}

		#endregion

		#region NonSerialized fields

		[NonSerialized]
		private static int imageObjectImageIndex = -1;

		#endregion
	}
}
