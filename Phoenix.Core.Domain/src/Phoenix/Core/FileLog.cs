/*
 * Mirrors log output into a file. Create opens the file, truncating any existing one, and
 * subscribes an emitter to Log.Emitter; Dispose unsubscribes and closes the writer. If the file
 * can't be opened, the error is logged and Create returns null, so callers must check before using
 * or disposing the result.
 */
using System;
using System.IO;
using System.Text;

namespace Phoenix.Core
{
    public class FileLog : IDisposable
    {
        /// <summary>
        /// Private so instances only come from Create, which ties opening the file to subscribing.
        /// </summary>
        private FileLog() { }
        private StreamWriter mLogFile;

        public static FileLog Create(string targetFile)
        {
            var log = new FileLog();
            try
            {
                // FileShare.ReadWrite lets other processes read the file while it is being
                // written.
                log.mLogFile = new StreamWriter(File.Open(targetFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8);
                Log.Emitter += log.Emitter;
                return log;
            }
            catch (Exception ex)
            {
                Log.WriteLine(Severity.Error, "Failed to open \"{0}\"", targetFile);
                Log.WriteException(ex);
                return null;
            }
        }

        private void Emitter(Enum logTag, string message)
        {
            // Applies the same per-tag verbosity filter as ConsoleEmitter.
            if (!Log.LogForTag(logTag)) return;
            // Flushing after every line keeps the file current if the process ends abruptly.
            lock (mLogFile)
            {
                mLogFile.WriteLine(message);
                mLogFile.Flush();
            }
        }

        public void Dispose()
        {
            // Unsubscribing first stops later log calls from reaching the writer that is about to
            // close.
            Log.Emitter -= Emitter;
            if (mLogFile != null)
            {
                mLogFile.Close();
                mLogFile.Dispose();
                mLogFile = null;
            }
        }
    }
}
