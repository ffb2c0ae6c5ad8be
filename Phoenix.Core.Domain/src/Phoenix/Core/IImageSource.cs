/*
 * Reports its image provider as an int code.
 */
namespace Phoenix.Core
{
    public interface IImageSource
    {
        int Provider();
    }
}
