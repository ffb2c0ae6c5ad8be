
/*
 * Starts image requests from either an ImageInfo or a PhxImageViewInfo.
 */
namespace Phoenix.Core
{
    public interface IPhxImageLoader
    {
        IPhxImageRequest LoadImage(ImageInfo info);

        IPhxImageRequest LoadImage(PhxImageViewInfo info);
    }
}
