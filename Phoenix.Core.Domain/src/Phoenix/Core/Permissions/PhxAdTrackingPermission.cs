/*
 * Abstract Xamarin.Essentials platform permission that also implements IPhxPermission.
 */
using Xamarin.Essentials;

namespace Phoenix.Core.Permissions
{
    public abstract class PhxAdTrackingPermission : Xamarin.Essentials.Permissions.BasePlatformPermission, IPhxPermission
    {
        public bool PhxPermissionRationale()
        {
            // Constant false: rationale is never reported as needed.
            return false;
        }
    }
}
