/*
 * Helpers over IStorage for reading whole files, copying to a local path, checking existence from
 * path parts and validating sizes. The readers pass -1 as the size to OpenRead, the same value
 * VerifyExpectedFileSize treats as "no expected size". DefaultCopyTo instead passes the caller's
 * expected size through OpenRead and on to the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Phoenix.Core
{
    public static class StorageExtensions
    {
        public static string ReadAllText(this IStorage location, string path)
        {
            long fileSize = -1L;
            using (var file = location.OpenRead(path, null, ref fileSize))
            {
                // A null stream from OpenRead becomes a null result rather than an exception.
                if (file == null) return null;
                return file.ReadAllText();
            }
        }


        public static string[] ReadAllLines(this IStorage location, string path)
        {
            long fileSize = -1L;
            using (var file = location.OpenRead(path, null, ref fileSize))
            {
                if (file == null) return null;
                return file.ReadAllLines();
            }
        }


        public static void DefaultCopyTo(this IStorage location, string sourceFile, string localTargetPath, long expectedFileSize, Action<long> progress, CancellationToken? cancellationToken)
        {
            // OpenRead receives the size by ref, so any value it stores there is what the copy
            // receives.
            Int64 fileSize = expectedFileSize;
            using (var inputFile = location.OpenRead(sourceFile, cancellationToken, ref fileSize))
            {
                inputFile.CopyTo(localTargetPath, fileSize, progress, cancellationToken);
            }
        }

        public static bool Exists(this IStorage location, params string[] pathParts)
        {
            // Joins the parts with the storage's Combine before checking.
            string path = location.Combine(pathParts);
            return location.Exists(path);
        }

        public static IRunningProcess Execute(this IStorage location, string executable, ProcessFlags processFlags, params string[] arguments)
        {
            return location.Execute(executable, processFlags, arguments);
        }

        public static void VerifyExpectedFileSize(this IStorage location, string path, long expectedFileSize, long actualFileSize)
        {
            // -1 disables the check. For example, expected 100 with actual 100 passes, while
            // expected 100 with actual 90 throws a size-mismatch exception.
            if (expectedFileSize != -1L && expectedFileSize != actualFileSize)
                throw new Exception(string.Format("File size mismatch for '{0}': Expected {1}, got {2}.", path, expectedFileSize, actualFileSize));
        }

        /// <summary>
        /// The stream is returned open; the caller owns it and must dispose it.
        /// </summary>
        public static Stream GetLooseFile(this IStorage storage, string fullPath)
        {
            long fileSize = -1L;
            return storage.OpenRead(fullPath, null, ref fileSize);
        }

    }
}
