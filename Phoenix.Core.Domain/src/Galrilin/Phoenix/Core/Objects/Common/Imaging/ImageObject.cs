#region using statements

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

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
	public class ImageObject : ObjectBase, IDiagrammableObject, IImageObject
	{
		#region Static members

		/// <summary>
		/// Shared across instances and built lazily, like ValidImportFormats.
		/// </summary>
		[NonSerialized]
private static List<ImageFormat> validExportFormats = null;

		[NonSerialized]
private static List<ImageFormat> validImportFormats = null;
		
		#endregion

		#region Private fields

		/// <summary>
		/// Serialized display option that chooses whether the frame is scaled or clipped.
		/// </summary>
		private bool scaleImage;
		/// <summary>
		/// Nothing in this class sets this flag. When it is true, decoding goes through Metafile
		/// and skips the format check.
		/// </summary>
		private bool isWindowsMetafile;

		[NonSerialized]
		private Image image;

		[NonSerialized]
		private bool imageLoaded;

		/// <summary>
		/// Holds the format the blob was decoded from. SaveImage uses it to write the original
		/// bytes when the target format matches.
		/// </summary>
		[NonSerialized]
		private ImageFormat originalRawFormat;

		[field: NonSerialized]
		private event EventHandler imageChanged;

		private byte[] imageData = new byte[0];

		#endregion

		#region Constructors and finalizers

		/// <summary>
		/// Creates a new instance of <see cref="ImageObject"/>.
		/// </summary>
		public ImageObject()
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="ImageObject"/>.
		/// </summary>
		/// <param name="id">The guid of the <see cref="ImageObject"/>.</param>
		public ImageObject(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="ImageObject"/>.
		/// </summary>
		/// <param name="stream">The data stream containing the image.</param>
		public ImageObject(Stream stream)
			: this()
		{
			setBlob(stream);
			setImageFromBlob();
		}

		/// <summary>
		/// Creates a new instance of <see cref="ImageObject"/>.
		/// </summary>
		/// <param name="id">The guid of the <see cref="ImageObject"/>.</param>
		/// <param name="stream">The data stream containing the image.</param>
		public ImageObject(Guid id, Stream stream)
			: this(id)
		{
			setBlob(stream);
			setImageFromBlob();
		}

		/// <summary>
		/// Creates a new instance of <see cref="ImageObject"/>.
		/// </summary>
		/// <param name="filename">The filename of the image.</param>
		public ImageObject(string filename)
			: this()
		{
			setBlob(filename);
			setImageFromBlob();
		}

		/// <summary>
		/// Creates a new instance of <see cref="ImageObject"/>.
		/// </summary>
		/// <param name="id">The guid of the <see cref="ImageObject"/>.</param>
		/// <param name="filename">The filename of the image.</param>
		public ImageObject(Guid id, string filename)
			: this(id)
		{
			setBlob(filename);
			setImageFromBlob();
		}

		/// <summary>
		/// Checks whether the image format is supported for loading onto this <see cref="ImageObject"/>
		/// </summary>
		/// <param name="format">The format</param>
		/// <returns>true if loading is supported, false otherwise</returns>
		public static bool ValidInputFormat(ImageFormat format)
		{
			// MemoryBmp is accepted because Bitmap objects created in memory report that raw
			// format.
			if ((format.Guid == ImageFormat.MemoryBmp.Guid)
				|| (format.Guid == ImageFormat.Bmp.Guid)
				|| (format.Guid == ImageFormat.Gif.Guid)
				|| (format.Guid == ImageFormat.Jpeg.Guid)
				|| (format.Guid == ImageFormat.Png.Guid)
				|| (format.Guid == ImageFormat.Tiff.Guid)
				)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks whether the image format is supported for saving from this <see cref="ImageObject"/>
		/// </summary>
		/// <param name="format">The format</param>
		/// <returns>true if saving is supported, false otherwise</returns>
		public bool ValidExportFormat(ImageFormat format)
		{
			// Tiff can be loaded but not saved. The export list below must stay in step with this
			// check.
			if ((format.Guid == ImageFormat.MemoryBmp.Guid)
				|| (format.Guid == ImageFormat.Bmp.Guid)
				|| (format.Guid == ImageFormat.Gif.Guid)
				|| (format.Guid == ImageFormat.Jpeg.Guid)
				|| (format.Guid == ImageFormat.Png.Guid)
				)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns a list of valid file formats for saving from this <see cref="ImageObject"/>
		/// </summary>
		public List<ImageFormat> ValidExportFormats
		{
			get
			{
				if (validExportFormats == null)
				{
					validExportFormats = new List<ImageFormat>
												{
													ImageFormat.Bmp,
													ImageFormat.Gif,
													ImageFormat.Jpeg,
													ImageFormat.Png,
													ImageFormat.MemoryBmp
												};
				}
				return validExportFormats;
			}
		}

		/// <summary>
		/// Checks whether the image format is supported for loading onto this <see cref="ImageObject"/>
		/// </summary>
		/// <param name="format">The format</param>
		/// <returns>true if loading is supported, false otherwise</returns>
		public bool ValidImportFormat(ImageFormat format)
		{
			if ((format.Guid == ImageFormat.MemoryBmp.Guid)
				|| (format.Guid == ImageFormat.Bmp.Guid)
				|| (format.Guid == ImageFormat.Gif.Guid)
				|| (format.Guid == ImageFormat.Jpeg.Guid)
				|| (format.Guid == ImageFormat.Png.Guid)
				|| (format.Guid == ImageFormat.Tiff.Guid)
				)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns a list of valid file formats for loading onto this <see cref="ImageObject"/>
		/// </summary>
		public List<ImageFormat> ValidImportFormats
		{
			get
			{
				if (validImportFormats == null)
				{
					validImportFormats = new List<ImageFormat>
												{
													ImageFormat.Bmp,
													ImageFormat.Gif,
													ImageFormat.Jpeg,
													ImageFormat.Png,
													ImageFormat.MemoryBmp,
													ImageFormat.Tiff
												};
				}
				return validImportFormats;
			}
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" />.</param>
		/// <param name="context">The <see cref="StreamingContext" />.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected ImageObject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Finalizer.
		/// </summary>
		~ImageObject()
		{
			DisposeImage();
		}

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		/// <param name="disposing"><code>True</code> if the object is disposing.</param>
		protected override void Dispose(bool disposing)
		{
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
		/// Determines whether the image frame is scaled or clipped.
		/// </summary>
		public bool ScaleImage
		{
			get { return scaleImage; }
			set
			{
				// Setting the same value does nothing, so dependents are not marked out of date
				// and Modified stays unchanged.
				if (value != scaleImage)
				{
					scaleImage = value;
					SetDependentsAsOutOfDate();
					Modified = true;
				}
			}
		}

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
			// Unlike the Wmf class, setImageFromBlob here does nothing for empty data, so an empty
			// file loads without an error.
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
			// FileMode.Create truncates an existing file. If the format check throws, the file is
			// still left empty.
			using (FileStream stream = new FileStream(fileName, FileMode.Create))
			{
				SaveImage(stream, format);
			}
		}

		/// <summary>
		/// Saves the image in the specified file in the same format that it was loaded from.
		/// </summary>
		/// <param name="fileName">The filename for the output file</param>
		public void SaveImage(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create))
			{
				SaveImage(stream);
			}
		}

		/// <summary>
		/// Saves the image in the specified stream.
		/// </summary>
		/// <param name="stream">The data stream for the output</param>
		/// <param name="format">The <see cref="ImageFormat"/> format</param>
		public void SaveImage(Stream stream, ImageFormat format)
		{
			if (!ValidExportFormat(format))
			{
				throw new Exception("ImageObject only supports saving to bmp, jpg, gif and png formats.");
			}

			if (format.Guid == ImageFormat.MemoryBmp.Guid)
			{
				// MemoryBmp has no encoder for saving, so it is written as an ordinary bmp.
				format = ImageFormat.Bmp;
			}

			// if no image is loaded, open it -- then close when done
			bool imageIsLoaded = (image == null);

			Image theImage = getImage();
			//we're not going to bother if we're going to convert into a bitmap, we can save
			//time by simply saving the original blob right back
			if ((originalRawFormat != null) && (originalRawFormat.Guid == format.Guid) && (imageData != null) && (imageData.Length != 0))
			{
				stream.Write(imageData, 0, imageData.Length);
				stream.Flush();
			}
			else
			{
				if (theImage != null)
				{
					theImage.Save(stream, format);
				}
			}

			if (imageIsLoaded)
			{
				DisposeImage();
			}
		}

		/// <summary>
		/// Saves the image in the specified stream.
		/// </summary>
		/// <param name="stream">The data stream for the output</param>
		public void SaveImage(Stream stream)
		{
			// Writes the stored bytes unchanged. It falls back to encoding only when there is no
			// data, and in that case getImage returns null, so nothing is written.
			if ((imageData != null) && (imageData.Length != 0))
			{				
				stream.Write(imageData, 0, imageData.Length);
				stream.Flush();
			}
			else
			{
				if (getImage() != null)
				{
					SaveImage(stream, getImage().RawFormat);
				}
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

		private static int imageObjectImageIndex = -1;

		/// <summary>
		/// The image index for an <see cref="ImageObject" />.
		/// </summary>
		public static int ImageObjectImageIndex
		{
			get
			{
	            if (imageObjectImageIndex == -1)
                {
                    imageObjectImageIndex = ResourceUtils.GetImageFromResource(typeof(ImageObject),
				        "Galrilin.Phoenix.Core.Images.imageObject.png");
                }
                return imageObjectImageIndex;
			}
		}

		/// <summary>
		/// The object type for an <see cref="ImageObject" />.
		/// </summary>
		public static string ImageObjectType
		{
			get { return "ImageObject"; }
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

		/// <summary>
		/// Gets the initial name of the <see cref="ImageObject"/>.
		/// </summary>
		/// <returns>A <see cref="ResourceString"/> representing the initial name.</returns>
		protected override ResourceString GetInitialObjectName()
		{
			return Phoenix.Core.Objects.Common.ResourceStringHelper.GetObjectsCommonResourceString("image.object.initial.name");
		}

		private Image getImage()
		{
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
            DisposeImage();

			// Starts as true so that empty data is treated as valid. No exception is raised and no
			// image is created.
			bool validFormat = true;

			if ((imageData != null) && (imageData.Length != 0))
			{
				MemoryStream memoryStream = new MemoryStream(imageData.Length);
				try
				{
					memoryStream.Write(imageData, 0, imageData.Length);
					memoryStream.Flush();
					memoryStream.Seek(0, SeekOrigin.Begin);

					if ( isWindowsMetafile )
					{
						image = new Metafile(memoryStream);
						originalRawFormat = image.RawFormat;
					}
					else
					{
                        // The local imageLoaded hides the field of the same name. It does not
                        // change the field.
                        using (var imageLoaded = Image.FromStream(memoryStream, true, true))
                        {
                            validFormat = ValidInputFormat(imageLoaded.RawFormat);

                            //we want to create a clone so that we can detach the underlying
                            //stream from the image object
                            if (validFormat)
                            {
                                // The copy into a new Bitmap detaches the image from the memory
                                // stream, which is closed below. It also turns a multi-frame Tiff
                                // into its first frame.
                                image = new Bitmap(imageLoaded);
                                // The raw format is taken from the decoded source, because the new
                                // Bitmap would report MemoryBmp.
                                originalRawFormat = imageLoaded.RawFormat;
                            }
                        }
					}
				}
				finally
				{
					memoryStream.Close();
					memoryStream.Dispose();
				}

				if (validFormat)
				{
					imageLoaded = true;
				}
				else
				{
					// The exception is raised only for an unsupported format, because empty data
					// never reaches this point.
					throw new Exception("Unable to set image: data empty or unsupported format.");
				}
			}
		}

		/// <summary>
		/// Sets the blob using the data from the given stream.
		/// </summary>
		/// <param name="stream">The data stream containing the image to be loaded.</param>
		private void setBlob(Stream stream)
		{
			if (!stream.CanRead || !stream.CanSeek)
			{
				throw new Exception("Stream does not allow reading and/or seeking.");
			}

			// The cast limits input to int.MaxValue bytes, as in the Wmf class.
			int bytesToRead = (int)stream.Length;
			int bytesRead = 0;
			imageData = new byte[bytesToRead];

			stream.Flush();
			stream.Seek(0, SeekOrigin.Begin);

			while (bytesToRead > 0)
			{
				int read = stream.Read(imageData, bytesRead, bytesToRead);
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
				fileStream.Close();
				fileStream.Dispose();
			}
		}

		#endregion
	}
}
