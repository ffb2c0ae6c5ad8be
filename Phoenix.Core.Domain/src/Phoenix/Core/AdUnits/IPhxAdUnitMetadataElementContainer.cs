/*
 * Read-only estimated size and scale for an ad metadata element container.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitMetadataElementContainer
{
    PhxSize EstimatedContainerSize { get; }

    float EstimatedContainerScale { get; }
}
