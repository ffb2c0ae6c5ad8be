/*
 * Holds a TC string and asynchronously initializes consent and shows a consent dialog.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxUserConsentService
    {
        string TCString { get; }
        Task<bool> InitializeAsync();
        Task ShowUserConsentDialogAsync();
    }
}
