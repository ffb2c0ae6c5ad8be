namespace Phoenix.Core
{
    /// <summary>
    /// A view that can take part in a transition.
    /// </summary>
    public interface IPhxTransitionableView
    {
    }
}
