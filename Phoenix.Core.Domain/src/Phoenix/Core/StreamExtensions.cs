using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Phoenix.Core
{
    /// <summary>
    /// Reads and copies the streams that an IStorage opens.
    /// </summary>
    public static class StreamExtensions
    {
        public static string ReadAllText(this Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        public static string[] ReadAllLines(this Stream stream)
        {
            var lines = new List<string>();
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    lines.Add(line);
            }
            return lines.ToArray();
        }

        /// <summary>
        /// Copies the stream to a local file, reporting the bytes copied so far; -1 means the
        /// size is unknown, any other size is checked at the end.
        /// </summary>
        public static void CopyTo(this Stream stream, string localTargetPath, long expectedFileSize, Action<long> progress, CancellationToken? cancellationToken)
        {
            var buffer = new byte[81920];
            long copied = 0;
            using (var target = File.Create(localTargetPath))
            {
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    cancellationToken?.ThrowIfCancellationRequested();
                    target.Write(buffer, 0, read);
                    copied += read;
                    progress?.Invoke(copied);
                }
            }
            if (expectedFileSize != -1L && expectedFileSize != copied)
                throw new IOException(string.Format("File size mismatch for '{0}': Expected {1}, got {2}.", localTargetPath, expectedFileSize, copied));
        }
    }
}
