/*
 * Concrete Xamarin.Essentials platform permission that also implements IPhxPermission.
 */
using Xamarin.Essentials;

namespace Phoenix.Core.Permissions
{
    public class PhxNotificationPermission : Xamarin.Essentials.Permissions.BasePlatformPermission, IPhxPermission
    {
        public bool PhxPermissionRationale()
        {
            // Constant false, whatever the platform or grant state.
            return false;
        }
        
    }
}
