using System.Threading.Tasks;

namespace Phoenix.UI.Views.Components.Modals
{
    /// <summary>
    /// A loading screen whose progress grows by the given amount on each call.
    /// </summary>
    public interface ILoadingComponent
    {
        Task UpdateProgressBar(double valueToIncrement);
    }
}
