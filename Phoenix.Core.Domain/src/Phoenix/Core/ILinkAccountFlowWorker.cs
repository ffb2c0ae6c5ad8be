using Phoenix.Core.Authentication;

namespace Phoenix.Core
{
    /// <summary>
    /// The credentials must be set before the link flow is run.
    /// </summary>
    public interface ILinkAccountFlowWorker : IDialogFlowWorker
    {
        /// <summary>
        /// Push the credentials onto the worker
        /// </summary>
        /// <param name="credentials">The credentials to start the flow with</param>
        ILinkAccountFlowWorker WithCredentials(IPhxAuthenticationCredentials credentials);
    }
}
