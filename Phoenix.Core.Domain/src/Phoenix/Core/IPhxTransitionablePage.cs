/*
 * Page that supplies the view and rectangle used for a given transition.
 */
namespace Phoenix.Core
{
	public interface IPhxTransitionablePage : IPhxTransitionable
	{
		IPhxTransitionableView ViewForTransition (IPhxTransition transition);
		PhxRect RectForTransition (IPhxTransition transition);
	}
}
