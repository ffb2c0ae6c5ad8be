/*
 * Carries a settable transition id string.
 */
namespace Phoenix.Core
{
	public interface IPhxTransitionable
	{
		string TransitionId { get; set; }
	}
}
