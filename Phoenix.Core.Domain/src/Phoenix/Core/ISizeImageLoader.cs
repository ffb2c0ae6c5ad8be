/*
 * Builds an image URL for a given width; height defaults to 0 and scale to 1.
 */
namespace Phoenix.Core
{
  public interface ISizeImageLoader
  {
    string GetUrl(ImageInfo image, int width, int height = 0, float scale = 1);
  }
}
