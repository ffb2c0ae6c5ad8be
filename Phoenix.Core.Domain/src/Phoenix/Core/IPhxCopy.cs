/*
 * Holds copy data and returns formatted text by copy key, with optional interpolation.
 */
namespace Phoenix.Core
{
    public interface IPhxCopy
    {
		void UpdateData(IPhxCopyData data);

        IFormattedText Get(Client.PhxCopyKey key, IPhxStringInterpolator interpolator = null);
    }
}
