/*
 * Gives an image scale factor, either the current one or one for a given density.
 */
namespace Phoenix.Core
{
    public interface IPhxImageScaleService
    {
        float GetScale();

        float GetScaleForDensity(float density);
    }
}
