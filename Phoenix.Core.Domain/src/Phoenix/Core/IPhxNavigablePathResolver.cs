/*
 * Decides whether links and requests can be resolved or navigated to, gets a request's path, and
 * builds requests from a path and a navigation context.
 */
namespace Phoenix.Core
{
    public interface IPhxNavigablePathResolver
    {
        bool CanResolvePath(PhxNavigationItem link);
        bool CanResolvePath(IPhxNavigationRequest request);
        string GetNavigationPath(IPhxNavigationRequest request);
        bool CanNavigateTo(IPhxNavigationRequest request);
        IPhxNavigationRequest BuildRelativePathRequest(string path, IPhxNavigationContext context);
        /// <summary>
        /// Try form: the bool result reports success and the request comes back in the out
        /// parameter.
        /// </summary>
        bool TryBuildNavigationRequest(string path, IPhxNavigationContext context, out IPhxNavigationRequest request);
    }
}
