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
    /// Image object with emf support.
    /// </summary>
    [Serializable]
    [DisplayProperties]
    [AssignableAsSource]
    [DisplayableObject]
    public class EmfImageObject : ObjectBase, IDiagrammableObject, IImageObject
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
        /// Decoded image, rebuilt from imageData on demand and never serialized; imageData is what
        /// persists.
        /// </summary>
        [NonSerialized]
        private System.Drawing.Image image;

        /// <summary>
        /// Set only after a successful decode, so getImage retries decoding while it is false.
        /// </summary>
        [NonSerialized]
        private bool imageLoaded;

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
        /// Constructor for EmfImageObject.
        /// </summary>
        public EmfImageObject()
        {
        }

        /// <summary>
        /// Constructor for EmfImageObject using the given guid as the image object's template id.
        /// </summary>
        /// <param name="id"></param>
        public EmfImageObject(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Constructor that takes a Stream containing the image data.
        /// </summary>
        /// <param name="stream">Stream containing Emf image data.</param>
        public EmfImageObject(Stream stream)
            : this()
        {
            // Passing true validates the data as EMF without keeping a decoded bitmap, so
            // construction only pays for a check.
            setBlob(stream);
            setImageFromBlob(true);
        }

        /// <summary>
        /// Constructor that takes a Stream containing the image data and an Guid representing an EmfImageObject.
        /// </summary>
        /// <param name="id">EmfImageObject guid id.</param>
        /// <param name="stream">Stream containing Emf image data.</param>
        public EmfImageObject(Guid id, Stream stream)
            : this(id)
        {
            setBlob(stream);
            setImageFromBlob(true);
        }

        /// <summary>
        /// Constructor that takes the filename of the image.
        /// </summary>
        /// <param name="filename">Name of the Emf image file.</param>
        public EmfImageObject(string filename)
            : this()
        {
            setBlob(filename);
            setImageFromBlob(true);
        }

        /// <summary>
        /// Constructor that takes an Guid representing an EmfImageObject and a filename string
        /// pointing to the Emf image data file.
        /// </summary>
        /// <param name="id">EmfImageObject Guid Id.</param>
        /// <param name="filename">File name of Emf image file.</param>
        public EmfImageObject(Guid id, string filename)
            : this(id)
        {
            setBlob(filename);
            setImageFromBlob(true);
        }

        public bool ValidInputFormat(ImageFormat format)
        {
            // Formats are compared by Guid, so only EMF passes.
            if (format.Guid == ImageFormat.Emf.Guid)
            {
                return true;
            }
            return false;
        }
        public bool ValidExportFormat(ImageFormat format)
        {
            if (format.Guid == ImageFormat.Emf.Guid)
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
                    // Lazily built and shared across all instances without locking.
                    validExportFormats = new List<ImageFormat> { ImageFormat.Emf };
                }
                return validExportFormats;
            }

        }

        public bool ValidImportFormat(ImageFormat format)
        {
            if (format.Guid == ImageFormat.Emf.Guid)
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
                    validImportFormats = new List<ImageFormat> { ImageFormat.Emf };
                }
                return validImportFormats;
            }
        }

        /// <summary>
        /// Constructor that takes a SerializationInfo and StreamingContext object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected EmfImageObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Finalizer that disposes the Image when garbage collection happens.
        /// </summary>
        ~EmfImageObject()
        {
            // The finalizer releases only the GDI+ image; the byte data is left to the garbage
            // collector.
            DisposeImage();
        }

        #region Implementation

        /// <summary>
        /// Disposes of the image contained within this object.
        /// </summary>
        protected override void  Dispose(bool disposing)
        {
            DisposeImage();
            // After disposal imageData is null, so the save methods write nothing and decoding is
            // skipped.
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
        /// Returns an Image object representing this object's image.
        /// </summary>
        public Image Image
        {
            get { return getImage(); }
        }

        /// <summary>
        /// Sets the image of this object to the one at the given file location.
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadImage(string fileName)
        {
            // Order matters: the old image is released, the new bytes read, then decoded before
            // dependents and listeners are told of the change.
            DisposeImage();
            setBlob(fileName);
            // Decodes and keeps the bitmap at once; a non-EMF file leaves no image rather than
            // throwing.
            setImageFromBlob(false);
            SetDependentsAsOutOfDate();
            if (imageChanged != null)
            {
                imageChanged(this, EventArgs.Empty);
            }
            // Marked modified only after a successful read and decode; any exception earlier
            // leaves the flag untouched.
            Modified = true;
        }

        /// <summary>
        /// Sets the image from this object to the one contained in the stream.
        /// </summary>
        /// <param name="stream"></param>
        public void LoadImage(Stream stream)
        {
            DisposeImage();
            setBlob(stream);
            setImageFromBlob(false);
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
            if (!ValidExportFormat(format))
            {
                // Only EMF can be exported; the raw stored bytes are written unchanged.
                throw new Exception(@"EmfImageObject only supports saving to emf format.");
            }
            SaveImage(fileName);
        }

        /// <summary>
        /// Saves the object's current image to the given file.
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveImage(string fileName)
        {
            // An empty or disposed object writes nothing and does not create the file.
            if (imageData != null && imageData.Length != 0)
            {
                File.WriteAllBytes(fileName, imageData);
            }
        }

        /// <summary>
        /// Saves the object's current image to the given stream.
        /// </summary>
        /// <param name="stream"></param>
        public void SaveImage(Stream stream)
        {
            if (imageData != null && imageData.Length != 0)
            {
                // Writes the original bytes rather than re-encoding the decoded bitmap, so no
                // quality is lost.
                stream.Write(imageData, 0, imageData.Length);
                stream.Flush();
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
                    // Loads the shared image-object icon through another image type; the index is
                    // cached after the first call.
                    imageObjectImageIndex = ResourceUtils.GetImageFromResource(typeof(WmfImageObject), @"Galrilin.Phoenix.Core.Images.imageObject.png");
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
            get { return "EmfImageObject"; }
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
            // Cleared even when no image existed, so the next getImage decodes again.
            imageLoaded = false;
        }

        /// <summary>
        /// Returns the image.
        /// </summary>
        /// <returns></returns>
        private Image getImage()
        {
            if (!imageLoaded)
            {
                // Lazily decodes on first access; returns null if the data is not EMF.
                setImageFromBlob(false);
            }
            return image;
        }

        /// <summary>
        /// Sets the image from the object's blob.
        /// </summary>
        /// <param name="releaseImageBitmap"></param>
        private void setImageFromBlob(bool releaseImageBitmap)
        {
            DisposeImage();
            // Empty or cleared data throws instead of leaving an empty image.
            if (imageData != null && imageData.Length != 0)
            {
                // Copies the bytes into a fresh stream, keeping imageData untouched by the
                // decoder.
                var stream = new MemoryStream(imageData.Length);
                try
                {
                    stream.Write(imageData, 0, imageData.Length);
                    stream.Flush();
                    stream.Seek(0, SeekOrigin.Begin);
                    // Decoding with validation on throws for data GDI+ cannot read; tempImage is
                    // disposed here, so a Bitmap copy is kept instead.
                    using (Image tempImage = Image.FromStream(stream, true, true))
                    {
                        if (ValidInputFormat(tempImage.RawFormat))
                        {
                            // When releaseImageBitmap is true the data is only checked as
                            // decodable EMF and no image is kept.
                            if (!releaseImageBitmap)
                            {
                                int height = tempImage.Height;
                                int width = tempImage.Width;
                                // Large images are reduced to about 2,000,000 pixels keeping their
                                // aspect ratio; for example 4000 x 2000 = 8,000,000 gives a factor
                                // of 2 and a 2000 x 1000 bitmap.
                                int size = width * height;
                                const int thresholdForAutoResize = 2 * 1000 * 1000;
                                if (size > thresholdForAutoResize)
                                {
                                    var reductionFactor = Math.Sqrt((double)size / thresholdForAutoResize);
                                    height = (int)(height / reductionFactor);
                                    width = (int)(width / reductionFactor);
                                    image = new Bitmap(tempImage, width, height);
                                    imageLoaded = true;
                                }
                                else
                                {
                                    image = new Bitmap(tempImage);
                                    imageLoaded = true;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    stream.Close();
                    stream.Dispose();
                }
            }
            else
            {
                throw new Exception(@"Unable to set image: data empty or unsupported format.");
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
			// Reads from the beginning whatever the current position, so a caller's earlier reads
			// do not shorten the data.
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
