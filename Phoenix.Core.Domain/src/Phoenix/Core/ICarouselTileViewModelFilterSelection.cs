namespace Phoenix.Core
{
    /// <summary>
    /// The filter chosen for the tiles of a carousel.
    /// </summary>
    public interface ICarouselTileViewModelFilterSelection
    {
    }
}
