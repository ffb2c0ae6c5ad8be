using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.IO;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Common.Imaging
{
    /// <summary>
    /// TiffImageObject class with tiff support.
    /// </summary>
    [Serializable]
    [DisplayProperties]
    [AssignableAsSource]
    [DisplayableObject]
    public class TiffImageObject : ObjectBase, IDiagrammableObject, IImageObject
    {
        #region Private Data Members

        /// <summary>
        /// The image formats supported for export.
        /// </summary>
        [NonSerialized]
        private static List<ImageFormat> validExportFormats = null;

        /// <summary>
        /// The image formats supported for import.
        /// </summary>
        [NonSerialized]
        private static List<ImageFormat> validImportFormats = null;

        /// <summary>
        /// The ImageIndex for an ImageObject object.
        /// </summary>
        [NonSerialized]
        private static int imageObjectImageIndex = -1;

        /// <summary>
        /// The scale-to-fit status of the image.  If true, image will scale when resized.
        /// </summary>
        private bool scaleImage;

        /// <summary>
        /// True if the image is a Windows Metafile.
        /// </summary>
        private bool isWindowsMetafile;

        /// <summary>
        /// Decoded image, rebuilt from imageData on demand and never serialized.
        /// </summary>
        [NonSerialized]
        private System.Drawing.Image image;

        [NonSerialized]
        private bool imageLoaded;

        /// <summary>
        /// the ImageFormat loaded when the image was initialized.
        /// </summary>
        [NonSerialized]
        private ImageFormat originalRawFormat;

        ///// <summary>
        ///// EventHandler for when the image has changed.
        ///// </summary>
        [field: NonSerialized]
        private event EventHandler imageChanged;

        ///// <summary>
        ///// Actual data of the image stream as a byte array.
        ///// </summary>
        private byte[] imageData = new byte[0];

        #endregion

        /// <summary>
        /// Constructor for TiffImageObject.
        /// </summary>
        public TiffImageObject()
        {
        }

        /// <summary>
        /// Constructor for TiffImageObject using the given guid as the image object's template id.
        /// </summary>
        /// <param name="id"></param>
        public TiffImageObject(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Constructor that takes a Stream containing the image data.
        /// </summary>
        /// <param name="stream">Stream containing Tiff image data.</param>
        public TiffImageObject(Stream stream)
            : this()
        {
            setBlob(stream);
            // Decodes at once, so an invalid file fails when the object is built.
            setImageFromBlob();
        }

        /// <summary>
        /// Constructor that takes a Stream containing the image data and an Guid representing an ImageObject.
        /// </summary>
        /// <param name="id">TiffImageObject guid id.</param>
        /// <param name="stream">Stream containing Tiff image data.</param>
        public TiffImageObject(Guid id, Stream stream)
            : this(id)
        {
            setBlob(stream);
            setImageFromBlob();
        }

        /// <summary>
        /// Constructor that takes the filename of the image.
        /// </summary>
        /// <param name="filename">Name of the Tiff image file.</param>
        public TiffImageObject(string filename)
            : this()
        {
            setBlob(filename);
            setImageFromBlob();
        }

        /// <summary>
        /// Constructor that takes an Guid representing an ImageObject and a filename string
        /// pointing to the Tiff image data file.
        /// </summary>
        /// <param name="id">TiffImageObject Guid Id.</param>
        /// <param name="filename">File name of Tiff image file.</param>
        public TiffImageObject(Guid id, string filename)
            : this(id)
        {
            setBlob(filename);
            setImageFromBlob();
        }

        public bool ValidInputFormat(ImageFormat format)
        {
            // Formats are compared by Guid; only TIFF passes.
            if (format.Guid == ImageFormat.Tiff.Guid)
            {
                return true;
            }
            return false;
        }        

        public bool ValidExportFormat(ImageFormat format)
        {
            if (format.Guid == ImageFormat.Tiff.Guid)
            {
                return true;
            }
            return false;
        }

        public List<ImageFormat> ValidExportFormats
        {
            get 
            {
                if (validExportFormats == null)
                {
                    validExportFormats = new List<ImageFormat>{ImageFormat.Tiff};   
                }                           
                return validExportFormats;
            }
            
        }

        public bool ValidImportFormat(ImageFormat format)
        {
            if (format.Guid == ImageFormat.Tiff.Guid)
            {
                return true;
            }
            return false;
        }

        public List<ImageFormat> ValidImportFormats 
        {
            get
            {
                if (validImportFormats == null)
                {
                    validImportFormats = new List<ImageFormat> { ImageFormat.Tiff };
                }
                return validImportFormats;
            }
        }

        /// <summary>
        /// Constructor that takes a SerializationInfo and StreamingContext object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected TiffImageObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Finalizer that disposes the Image when garbage collection happens.
        /// </summary>
        ~TiffImageObject()
        {
            DisposeImage();
        }

        #region Implementation

        /// <summary>
        /// Disposes of the image contained within this object.
        /// </summary>
        protected override void  Dispose(bool disposing)
        {
            DisposeImage();
            imageData = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Detaches events handled by this class.
        /// </summary>
        protected override void DetachEvents()
        {
            imageChanged = null;
            base.DetachEvents();
        }

        #endregion

        #region IImageObject Members

        /// <summary>
        /// The scale-to-fit status of the image.  If true, image will scale when resized.
        /// </summary>
        public bool ScaleImage
        {
            get { return scaleImage; }
            set
            {
                if (value != scaleImage)
                {
                    scaleImage = value;
                    // Only a real change marks dependents out of date and the object as modified.
                    SetDependentsAsOutOfDate();
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Returns an Image object representing this object's image.
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return getImage(); }
        }

        /// <summary>
        /// Sets the image of this object to the one at the given file location.
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadImage(string fileName)
        {
            // Order matters: the old image is released, the new bytes read and decoded before
            // dependents and listeners are told of the change.
            byte[] previousData = imageData;
            DisposeImage();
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
        /// Sets the image from this object to the one contained in the stream.
        /// </summary>
        /// <param name="stream"></param>
        public void LoadImage(Stream stream)
        {
            byte[] previousData = imageData;
            DisposeImage();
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
        /// Saves the object's current image to the given file location.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="format"></param>
        public void SaveImage(string fileName, ImageFormat format)
        {
            // FileMode.Create truncates an existing file; an invalid format throws after the file
            // is already created.
            using (var file = new FileStream(fileName, FileMode.Create))
            {
                SaveImage(file, format);
            }
        }

        /// <summary>
        /// Saves the object's current image to the given file.
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveImage(string fileName)
        {
            using (var file = new FileStream(fileName, FileMode.Create))
            {
                SaveImage(file);
            }
        }

        /// <summary>
        /// Saves the object's current image to the given stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="format"></param>
        public void SaveImage(Stream stream, ImageFormat format)
        {
            if (!ValidExportFormat(format))
            {
                throw new Exception(@"TiffImageObject only supports saving to tiff format.");
            }

            // Records whether the image was decoded only for this save, so it is released
            // afterwards and not held in memory.
            bool disposeImageWhenDone = (image == null); // if we retrieve the image, we should dispose it
            Image saveImage = getImage();
            // When the requested format matches the format the data was decoded from, the stored
            // bytes are written as they are instead of being re-encoded.
            if (originalRawFormat != null && originalRawFormat.Guid == format.Guid && imageData != null && imageData.Length != 0)
            {
                stream.Write(imageData, 0, imageData.Length);
                stream.Flush();
            }
            else if (saveImage != null)
            {
                saveImage.Save(stream, format);
            }
            if (disposeImageWhenDone)
            {
                DisposeImage();
            }
        }

        /// <summary>
        /// Saves the object's current image to the given stream.
        /// </summary>
        /// <param name="stream"></param>
        public void SaveImage(Stream stream)
        {
            // Raw bytes are preferred whatever their format; the decoded image is only a fallback
            // when no data exists.
            if (imageData != null && imageData.Length != 0)
            {
                stream.Write(imageData, 0, imageData.Length);
                stream.Flush();
            }
            else if (getImage() != null)
            {
                SaveImage(stream, getImage().RawFormat);
            }
        }

        /// <summary>
        /// Event that is raised when a new image is loaded.
        /// </summary>
        public event EventHandler ImageChanged
        {
            add
            {
                imageChanged += value;
            }

            remove
            {
                imageChanged -= value;
            }
        }

        #endregion

        /// <summary>
        /// Returns the ImageObject ImageIndex.
        /// </summary>
        public static int ImageObjectImageIndex
        {
            get
            {
                if (imageObjectImageIndex == -1)
                {
                    // Loads the shared image-object icon via the ImageObject type and caches its
                    // index.
                    imageObjectImageIndex = ResourceUtils.GetImageFromResource(typeof(ImageObject), @"Galrilin.Phoenix.Core.Images.imageObject.png");
                }
                return imageObjectImageIndex;
            }
        }

        /// <summary>
        /// Override of ObjectBase property.  Returns the ImageObject ImageIndex.
        /// </summary>
        public override int ImageIndex
        {
            get { return ImageObjectImageIndex; }
        }

        /// <summary>
        /// Returns the ImageObjectType.
        /// </summary>
        public static string ImageObjectType
        {
            // Type string used as this object's ObjectType.
            get { return "ImageObject"; }
        }

        /// <summary>
        /// Returns the objecttype.
        /// </summary>
        public override string ObjectType
        {
            get { return ImageObjectType; }
        }

        /// <summary>
        /// Returns an Image-based implementation of the object name.
        /// </summary>
        /// <returns></returns>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("image.object.initial.name");
        }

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
        /// Returns the image.
        /// </summary>
        /// <returns></returns>
        private System.Drawing.Image getImage()
        {
            // Decodes on first access; empty data leaves image null without throwing.
            if (!imageLoaded)
            {
                setImageFromBlob();
            }
            return image;
        }

        /// <summary>
        /// Sets the image from the object's blob.
        /// </summary>
        private void setImageFromBlob()
        {
            DisposeImage();
            // Stays true on the metafile path, since no format check happens there.
            bool isSetFromStream = true;
            if (imageData != null && imageData.Length != 0)
            {
                var stream = new MemoryStream(imageData.Length);
                try
                {
                    stream.Write(imageData, 0, imageData.Length);
                    stream.Flush();
                    stream.Seek(0, SeekOrigin.Begin);
                    if (!isWindowsMetafile)
                    {
                        // Validation on: unreadable data throws here; tempImage is disposed when
                        // the block ends, so a Bitmap copy is kept instead.
                        using (Image tempImage = Image.FromStream(stream, true, true))
                        {
                            isSetFromStream = ValidInputFormat(tempImage.RawFormat);
                            if (isSetFromStream)
                            {
                                image = new Bitmap(tempImage);
                                // Read before tempImage is disposed at the end of the block.
                                originalRawFormat = tempImage.RawFormat;
                            }
                        }
                    }
                    else
                    {
                        // The metafile keeps reading the stream, which is closed in the finally
                        // block just after.
                        image = new Metafile(stream);
                        originalRawFormat = image.RawFormat;
                    }
                }
                finally
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (isSetFromStream)
                {
                    imageLoaded = true;
                }
                else
                {
                    // A non-TIFF image throws after the stream has been released; imageLoaded
                    // stays false.
                    throw new Exception(@"Unable to set image: data empty or unsupported format.");
                }
            }
        }

        /// <summary>
        /// Sets the blob of the object based on the Stream passed in.
        /// </summary>
        /// <param name="stream"></param>
        private void setBlob(Stream stream)
        {
            // Both reading and seeking are needed, because the length is read up front and the
            // stream is rewound.
            if (!stream.CanRead || !stream.CanSeek)
            {
                throw new Exception(@"Stream does not allow reading and/or seeking.");
            }

            // Streams longer than int.MaxValue bytes cannot be held.
            int bytesToRead = (int)stream.Length;
            int currentIndex = 0;

            imageData = new byte[bytesToRead];
			stream.Flush ();
			stream.Seek(0, SeekOrigin.Begin);

            // Read may return fewer bytes than asked, so the loop continues until the whole length
            // is read or the stream ends early.
            while (bytesToRead > 0)
            {
                int bytesRead = stream.Read(imageData, currentIndex, bytesToRead);
                if (bytesRead == 0)
                {
                    break;
                }
                currentIndex += bytesRead;
                bytesToRead -= bytesRead;
            }

            // A short read throws, but imageData has already been replaced by the partly filled
            // buffer.
            if (currentIndex != stream.Length)
            {
                throw new Exception(@"Unable to read full stream");
            }
        }

        /// <summary>
        /// Sets the blob of the object based on the file passed in.
        /// </summary>
        /// <param name="fileName"></param>
        private void setBlob(string fileName)
        {
            // Opened read-only; a missing file throws before imageData is touched.
            using (var openedFile = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                int bytesToRead = (int)openedFile.Length;
                int currentIndex = 0;

                imageData = new byte[bytesToRead];
                openedFile.Seek(0, SeekOrigin.Begin);
                while (bytesToRead > 0)
                {
                    int bytesRead = openedFile.Read(imageData, currentIndex, bytesToRead);
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    currentIndex += bytesRead;
                    bytesToRead -= bytesRead;
                }

                // The file shrinking while it is read is reported as an error.
                if (currentIndex != openedFile.Length)
                {
                    throw new Exception(@"Unable to read entire file");
                }
            }
        }
    }
}
