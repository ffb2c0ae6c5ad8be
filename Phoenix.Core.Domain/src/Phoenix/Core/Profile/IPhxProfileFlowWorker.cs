/*
 * Profile flow worker contract: an IFlowWorker that WithOperation sets to run either a profile
 * selection or a change.
 */
namespace Phoenix.Core.Profile
{
    public enum ProfileFlowOperation
	{
        Selection,
        Change
    }

    public interface IPhxProfileFlowWorker :
        IFlowWorker
    {
        IPhxProfileFlowWorker WithOperation(ProfileFlowOperation operation);
    }
}
