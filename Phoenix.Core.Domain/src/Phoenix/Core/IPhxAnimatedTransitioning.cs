/*
 * Fluent animator setup: each method returns the interface, so the bundle, transition and listener
 * calls can be chained.
 */
namespace Phoenix.Core
{
    public interface IPhxAnimatedTransitioning
    {
        IPhxAnimatedTransitioning WithBundle(IPhxTransitionBundle bundle);
        IPhxAnimatedTransitioning ForTransition(IPhxTransition transition);
        IPhxAnimatedTransitioning WithListener(IPhxTransitionListener listener);
    }
}
