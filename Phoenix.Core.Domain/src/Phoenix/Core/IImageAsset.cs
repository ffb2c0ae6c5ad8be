/*
 * Asset with a default, a portrait and a landscape image.
 */
namespace Phoenix.Core
{
    public interface IImageAsset
    {
        ImageInfo Image { get; }
        ImageInfo PortraitImage { get; }
        ImageInfo LandscapeImage { get; } 
    }
}
