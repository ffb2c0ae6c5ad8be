/*
 * Read-only pair of an event ID and an action ID for an ad metadata element.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitMediaMetadataActionElement
{
    string EventId { get; }

    string ActionId { get; }
}
