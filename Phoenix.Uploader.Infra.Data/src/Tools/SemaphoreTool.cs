/*
 * Creates and releases one system-wide named semaphore that starts at zero with a maximum of one.
 */
using System.Threading;

namespace Phoenix.Uploader.Infra.Data.Tools
{
    public sealed class SemaphoreTool
    {
        public static Semaphore Semaphore { get; private set; }

        public static bool CreateSemaphore()
        {
            Semaphore = new Semaphore(0, 1, @"AllaLix.Phoenix.BackgroundUploader.Semaphore", out bool semaphoreCreated);

            // False means the semaphore already existed and was opened rather than created.
            return semaphoreCreated;
        }

        public static void ReleaseSemaphore()
        {
            Semaphore.Release();
            Semaphore.Dispose();
        }
    }
}
