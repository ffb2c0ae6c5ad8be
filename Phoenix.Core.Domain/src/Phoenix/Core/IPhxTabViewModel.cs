/*
 * A tab's title, its availability and a settable selected flag.
 */
namespace Phoenix.Core
{
    public interface IPhxTabViewModel
    {
        string Title { get; }
        
        bool IsAvailable { get; }
        
        bool Selected { get; set; }
    }
}
