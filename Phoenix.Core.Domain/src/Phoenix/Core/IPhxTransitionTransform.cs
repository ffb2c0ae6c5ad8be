/*
 * Runs a transform over a duration and is set up fluently with a transform bundle.
 */
namespace Phoenix.Core
{
	public interface IPhxTransitionTransform
	{
		IPhxTransitionTransform WithBundle(IPhxTransformBundle bundle);

		void Transform(System.TimeSpan duration);
	}
}
