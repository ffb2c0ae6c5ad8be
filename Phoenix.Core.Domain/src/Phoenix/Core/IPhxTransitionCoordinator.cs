/*
 * Registers animator types per transition name and direction with a bundle and resolves them
 * later; creates transitions by id and name, fetches them by id, seals them against a page, and
 * gives each a view-transitioning delegate.
 */
namespace Phoenix.Core
{
	public interface IPhxTransitionCoordinator
	{
		/// <summary>
		/// T must implement IPhxAnimatedTransitioning, and the same name can be registered for each
		/// direction.
		/// </summary>
		void RegisterTransitioning<T>(string name, PhxTransitionDirection direction, IPhxTransitionBundle bundle) where T : IPhxAnimatedTransitioning;
		IPhxAnimatedTransitioning ResolveTransitioning (string name, PhxTransitionDirection direction);

		IPhxTransitionIntent CreateTransitionIntent(IPhxTransitionableView source, IPhxTransitionable context);

		IPhxTransition CreateTransition (string id, string name);
		IPhxTransition CreateTransition(string id, string name, IPhxTransitionBundle bundle);

		IPhxTransition GetTransition(string id);

		IPhxTransition SealTransition (string id, IPhxTransitionablePage page);

		IPhxViewTransitioningDelegate DelegateForTransition (IPhxTransition transition);
	}
}
