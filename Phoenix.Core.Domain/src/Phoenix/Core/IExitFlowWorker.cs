/*
 * Flow worker that exposes a read-only Exit flag.
 */
namespace Phoenix.Core
{
	public interface IExitFlowWorker : IFlowWorker
	{
		bool Exit { get; }
	}
}
