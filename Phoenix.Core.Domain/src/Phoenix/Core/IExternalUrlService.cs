/*
 * Opens a URL asynchronously and reports the outcome as a boolean.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IExternalUrlService
    {
        Task<bool> OpenUrlAsync(string url);
    }
}
