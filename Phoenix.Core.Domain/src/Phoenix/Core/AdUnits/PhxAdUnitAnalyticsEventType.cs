/*
 * Analytics event kinds for ad units, with Unknown as the zero default.
 */
namespace Phoenix.Core.AdUnits;

public enum PhxAdUnitAnalyticsEventType
{
    Unknown,
    Impression,
    Clickthrough,
    Error,
    Viewability,
    Dismiss
}
