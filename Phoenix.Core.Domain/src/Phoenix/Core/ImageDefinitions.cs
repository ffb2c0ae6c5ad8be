 
/*
 * Image aspect and pixel format enums, plus a successful-load callback that receives the image
 * bytes and a load id.
 */
namespace Phoenix.Core
{
  public enum ImageAspectType
  {
    PORTRAIT,
    LANDSCAPE
  }

  public enum ImageFormat
  {
    UNKNOWN = 0,
    RGB_565,
    ARGB_8888
  }

  public delegate void ImageLoadSuccessDelegate(bool loadedFromNetwork, byte[] imageBytes, bool shouldLoadLocally, string loadId);
}
