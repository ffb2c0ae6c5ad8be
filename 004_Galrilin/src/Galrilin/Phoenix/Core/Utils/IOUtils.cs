using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Temporary files: made under RootTempDirectory, removed by CleanUpTempFiles.
    /// </summary>
    public static class IOUtils
    {
        private static string rootTempDirectory;

        /// <summary>
        /// The folder that holds the temporary files; the system temp folder until set.
        /// </summary>
        public static string RootTempDirectory
        {
            get { return string.IsNullOrEmpty(rootTempDirectory) ? Path.GetTempPath() : rootTempDirectory; }
            set { rootTempDirectory = value; }
        }

        private static string TempDirectory
        {
            get { return Path.Combine(RootTempDirectory, "Galrilin." + Process.GetCurrentProcess().Id); }
        }

        /// <summary>
        /// Creates an empty temporary file with the given extension and returns its path.
        /// </summary>
        public static string CreateTempFile(string extension)
        {
            Directory.CreateDirectory(TempDirectory);
            if (!string.IsNullOrEmpty(extension) && !extension.StartsWith("."))
            {
                extension = "." + extension;
            }
            string fileName = Path.Combine(TempDirectory, Guid.NewGuid().ToString("N") + extension);
            File.WriteAllBytes(fileName, new byte[0]);
            return fileName;
        }

        /// <summary>
        /// Deletes a file, trying again up to the given number of times while it is in use.
        /// </summary>
        public static bool TryDeleteFile(string fileName, int attempts)
        {
            for (int attempt = 0; attempt < Math.Max(1, attempts); attempt++)
            {
                try
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    return true;
                }
                catch (IOException)
                {
                    Thread.Sleep(100);
                }
                catch (UnauthorizedAccessException)
                {
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the temporary files of this process.
        /// </summary>
        public static void CleanUpTempFiles()
        {
            if (!Directory.Exists(TempDirectory))
            {
                return;
            }
            foreach (string fileName in Directory.GetFiles(TempDirectory))
            {
                TryDeleteFile(fileName, 1);
            }
            try
            {
                Directory.Delete(TempDirectory, false);
            }
            catch (IOException)
            {
            }
        }
    }
}
