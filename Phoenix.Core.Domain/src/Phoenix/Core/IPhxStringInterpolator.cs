/*
 * Fills a format string from an optional interpolator source, which is null when omitted.
 */
namespace Phoenix.Core
{
    public interface IPhxStringInterpolator
    {
        string Interpolate(string format, IPhxInterpolatorSource source = null);
    }
}
