/*
 * JavaScript bridge contract that executes a prompt message and shows alert or confirm dialogs,
 * each returning an IResult asynchronously.
 */
using System.Threading.Tasks;
using Phoenix.Core.Web;

namespace Phoenix.Core.Web
{
    public interface IPhxJsBridgeService
    {
        Task<IResult> ExecuteAsync(PhxJsPromptMessage message);
        Task<IResult> ShowAlertDialog(string message);
        Task<IResult> ShowConfirmDialog(string message);
    }
}
