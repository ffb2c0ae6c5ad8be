/*
 * Paper sizes numbered by position rather than size: A4 is 0 and A1 is 4.
 */
namespace Phoenix.Core.Domain.Entities.Reports.Enums
{
    public enum EnumSizePaper
    {
        A4,
        A5,
        A3,
        A2,
        A1
    }
}
