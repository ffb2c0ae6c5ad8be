/*
 * Native hooks to exit with a code and to request or release a background task.
 */
namespace Phoenix.Core
{
    public interface INativeApplicationLifecycle
    {
		void Exit(int exitCode);

		void RequestBackgroundTask();
		void ReleaseBackgroundTask();
	}
}
