/*
 * Copy text is looked up by copy set id and key within a selected service id.
 */
namespace Phoenix.Core
{
    public interface IPhxCopyData
    {
        IFormattedText Get(string copySetId, Client.PhxCopyKey key, IPhxStringInterpolator interpolator = null);

        void SelectServiceId(string serviceId, string defaultServiceId);
    }
}
