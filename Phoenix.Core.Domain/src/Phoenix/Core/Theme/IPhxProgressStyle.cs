/*
 * Progress style whose progress color varies by view state.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxProgressStyle :
        IPhxViewStyle
    {
        IPhxStyleViewState<IPhxColorResource> ProgressColor { get; }
    }
}
