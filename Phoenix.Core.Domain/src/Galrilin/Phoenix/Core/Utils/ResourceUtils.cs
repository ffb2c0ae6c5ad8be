using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Helper methods for reading embedded resources.
    /// </summary>
    public sealed class ResourceUtils
    {
        #region Constants
        public const string CoreImagesNamespace = "Galrilin.Phoenix.Core.Images";
        #endregion

        #region Fields

        /// <summary>
        /// Maps resource names to the index returned by the presentation service, so each image is
        /// registered only once.
        /// </summary>
        private static Dictionary<string, int> images = new Dictionary<string, int>();

        #endregion

        #region Constructors

        private ResourceUtils()
        {
        }

        #endregion

        /// <summary>
        /// Get the image from the resource based on the name.
        /// </summary>
        /// <param name="imageName">Name of the image</param>
        /// <returns></returns>
        public static int GetImageFromResource(string imageName)
        {
            return GetImageFromResource(typeof (ResourceUtils), imageName);
        }

        /// <summary>
        /// Get the image from the resource based on the type and image name
        /// </summary>
        /// <param name="type"></param>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public static int GetImageFromResource( Type type, string imageName)
        {
            int index = -1;
            // The check, the registration and the cached read all happen under the lock, so
            // each image is registered only once.
            lock (images)
            {
                if (!images.ContainsKey(imageName))
                {
                    Stream rs = Assembly.GetAssembly(type).GetManifestResourceStream(imageName);
                    int imageIndex = -1;
                    if (rs != null)
                    {
                        // The stream is left open. GDI+ requires the stream to stay alive for the
                        // Image's lifetime.
                        Image img = Image.FromStream(rs);
                        // With no presentation service nothing is cached and -1 is returned, so a
                        // later call tries to load the image again.
                        if (img != null && ServiceManager.IsPresentationServiceAvailable)
                        {
                            imageIndex = ServiceManager.PresentationService.RegisterImage(img);
                            images.Add(imageName, imageIndex);
      
                            index = imageIndex;
                        }
                    }
                    else
                        throw new ApplicationException(
                            ResourceStringHelper.GetUtilsResourceString(
                                "image.does.not.exist", new object[] {imageName}));
                }
                else
                {
                    index = images[imageName];
                }
            }

            return index;
        }

        /// <summary>
        /// Get the image from the resource based on the name.
        /// </summary>
        /// <param name="imageName">Name of the image</param>
        /// <returns></returns>
        public static Image GetPictureFromResource(string imageName)
        {
            return GetPictureFromResource(typeof(ResourceUtils), imageName);
        }

        /// <summary>
        /// Get the image from the resource based on the type and image name
        /// </summary>
        /// <param name="type"></param>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public static Image GetPictureFromResource(Type type, string imageName)
        {
            Stream rs = Assembly.GetAssembly(type).GetManifestResourceStream(imageName);
            Image img = null;
            if (rs != null)
            {
                // The second argument turns on embedded colour management. The stream stays open
                // for the Image, as GDI+ requires.
                img = Image.FromStream(rs, true);
            }

            return img;
        }
        /// <summary>
        /// Get an Icon from a resource file.
        /// </summary>
        /// <param name="type">The Type whose assembly contains the resource file.</param>
        /// <param name="iconName">The name of the icon to retrieve.</param>
        /// <returns></returns>
        public static Icon GetIconFromResource(Type type, string iconName)
        {
            Stream rs = Assembly.GetAssembly(type).GetManifestResourceStream(iconName);
            Icon icon = null;
            if (rs != null)
            {
                // A missing icon returns null rather than throwing.
                icon = new Icon(rs);
            }
            return icon;
        }

        /// <summary>
        /// Get the localized string from the resource based on the resource string type, resource name and the message name.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="resourceName"></param>
        /// <param name="messageName"></param>
        /// <returns></returns>
        public static ResourceString GetStringFromResource(Type type, string resourceName, string messageName)
        {
            return GetStringFromResource(type, resourceName, messageName, null);
        }

        /// <summary>
        /// Get the localized string from the message based on the resource string type, resource name and the message name with the parameters if needed.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="resourceName"></param>
        /// <param name="messageName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static ResourceString GetStringFromResource(Type type, string resourceName, string messageName, params object[] parameters)
        {
            return new ResourceString(type, resourceName, messageName, parameters);
        }

        /// <summary>
        /// Get Text File contents from the Embedded Resource.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="resourceName"></param>
        /// <returns>File's contents</returns>
        public static string GetTextFileFromResource(Type type, string resourceName)
        {
            string fileContents;
            // A missing resource gives a null stream, and the StreamReader constructor then throws
            // ArgumentNullException.
            StreamReader streamReader = new StreamReader(Assembly.GetAssembly(type).GetManifestResourceStream(resourceName));
            try
            {
                fileContents = streamReader.ReadToEnd();
            }
            finally
            {
                streamReader.Close();
            }

            return fileContents;
        }

        /// <summary>
        /// Get the image from the resource based on the type and image name
        /// </summary>
        /// <param name="type"></param>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public static Stream GetStreamFromResource(Type type, string imageName)
        {
            // The caller owns the returned stream and must dispose it. It is null when the name is
            // not found.
            return Assembly.GetAssembly(type).GetManifestResourceStream(imageName);
        }

        /// <summary>
        /// Gets the image based on if the step is being executed or the individual model. It gets the overlay image based on whether 
        /// the execution is local or remotely.
        /// </summary>
        /// <param name="executeStep"></param>
        /// <param name="executeLocally"></param>
        /// <returns></returns>
        public static int GetExecuteImageFromResource(bool executeStep, bool executeLocally, bool isLocked = false)
        {
            return GetExecuteImageFromResource(typeof(ResourceUtils), CoreImagesNamespace, executeStep, executeLocally, isLocked);
        }

        /// <summary>
        /// Gets the image based on a type, namespace, and whether the step is being executed or the individual model, and whether the execution is local or remotely.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="imagesNamespace"></param>
        /// <param name="executeStep"></param>
        /// <param name="executeLocally"></param>
        /// <returns></returns>
        public static int GetExecuteImageFromResource(Type type, string imagesNamespace, bool executeStep, bool executeLocally, bool isLocked = false)
        {
            return GetImageFromResource(type, GetExecuteImageResourceName(imagesNamespace, executeStep, executeLocally, isLocked));
        }

        /// <summary>
        /// Get the name of an execute image based on execute step, execute locally, and host namespace.
        /// </summary>
        /// <param name="imagesNamespace"></param>
        /// <param name="executeStep"></param>
        /// <param name="executeLocally"></param>
        /// <returns></returns>
        public static string GetExecuteImageResourceName(string imagesNamespace, bool executeStep, bool executeLocally, bool isLocked)
        {
            // For example, executeStep=false, local, locked gives "<ns>.executeLocallyLocked.png".
            // The lock suffix is never added for steps.
            string stepString = executeStep ? "Step" : string.Empty;
            string locallyString = executeLocally ? "Locally" : "Remotely";
            string lockString = isLocked && !executeStep ? "Locked" : string.Empty;
            return string.Format("{0}.execute{1}{2}{3}.png", imagesNamespace, stepString, locallyString, lockString);
        }

        /// <summary>
        /// Get the name of an execute image based on execute step and execute locally.
        /// </summary>
        /// <param name="executeStep"></param>
        /// <param name="executeLocally"></param>
        /// <returns></returns>
        public static string GetExecuteImageResourceName(bool executeStep, bool executeLocally, bool isLocked)
        {
            return GetExecuteImageResourceName(CoreImagesNamespace, executeStep, executeLocally, isLocked);
        }
    }
}
