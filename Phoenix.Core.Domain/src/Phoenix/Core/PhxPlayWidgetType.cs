/*
 * Play widget styles; Standard is zero and the default.
 */
namespace Phoenix.Core;

public enum PhxPlayWidgetType
{
    Standard,
    PlayProgress
}
