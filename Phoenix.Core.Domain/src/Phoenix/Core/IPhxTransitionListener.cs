/*
 * Callbacks for each transition stage (create, seal, start and end), each given the transition.
 */
namespace Phoenix.Core
{
	public interface IPhxTransitionListener
	{
		void OnTransitionCreate (IPhxTransition transition);
		void OnTransitionSeal (IPhxTransition transition);
		void OnTransitionStart (IPhxTransition transition);
		void OnTransitionEnd (IPhxTransition transition);
	}
}
