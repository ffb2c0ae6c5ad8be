/*
 * Page orientation choice; PORTRAIT is 0, so it is the default.
 */
namespace Phoenix.Core.Domain.Entities.Reports.Enums
{
    public enum EnumOrientationPaper
    {
        PORTRAIT,
        LANDSCAPE
    }
}
