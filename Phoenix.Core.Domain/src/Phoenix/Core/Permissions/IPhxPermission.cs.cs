using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Phoenix.Core.Permissions
{
    /// <summary>
    /// One platform permission, wrapped around the PermissionStatus values from Xamarin.Essentials.
    /// </summary>
    public interface IPhxPermission
    {
        /// <summary>
        /// Reads the current status only and does not prompt the user.
        /// </summary>
        Task<PermissionStatus> CheckStatusAsync();
        /// <summary>
        /// May show the system prompt, so call it from a user-facing flow.
        /// </summary>
        Task<PermissionStatus> RequestAsync();
        /// <summary>
        /// Reports whether a rationale should be shown before requesting.
        /// </summary>
        bool PhxPermissionRationale();
    }
}
