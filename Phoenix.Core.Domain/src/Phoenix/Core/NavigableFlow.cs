/*
 * Holds a single settable string naming a flow worker type, with no behavior.
 */
namespace Phoenix.Core
{
    public class NavigableFlow
    {
        public string FlowWorkerType { get; set; }
    }
}
