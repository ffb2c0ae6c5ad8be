/*
 * Transitionable intent that links a source view to a transitionable context.
 */
namespace Phoenix.Core
{
	public interface IPhxTransitionIntent : IPhxTransitionable
	{
		IPhxTransitionable Context { get; }
		IPhxTransitionableView Source { get; }
	}
}
