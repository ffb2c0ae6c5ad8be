
/*
 * Read-only estimated size and scale of an ad unit container.
 */
namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitContainer
{
    PhxSize EstimatedContainerSize { get; }

    float EstimatedContainerScale { get; }
}
