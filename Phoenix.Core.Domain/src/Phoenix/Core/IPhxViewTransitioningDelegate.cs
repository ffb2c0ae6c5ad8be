/*
 * Supplies the animators for presenting and for dismissing a view.
 */
namespace Phoenix.Core
{
	public interface IPhxViewTransitioningDelegate
	{
		IPhxAnimatedTransitioning PresentAnimator { get; }
		IPhxAnimatedTransitioning DismissAnimator { get; }
	}
}
