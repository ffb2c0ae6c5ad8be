namespace Phoenix.Core.Client.Carousels;

/// <summary>
/// The category tree type.
/// </summary>
/// <remarks>The value names are a mapping of the caroousel type strings sent by the tag server API. The intention is for these value 
/// names to change eventually from being a mapping of specific cards structures to being a more general mapping that represents
/// the way the data is structured.</remarks>
public enum CategoryTreeType
{
    /// <summary>
    /// DEFAULT is the fallback when the type string is not recognised.
    /// </summary>
    DEFAULT,
    CAROUSEL,
    IMAGE_TEXT_LIST,
    GRID,
    IMAGE_LIST,
    TEXT_LIST_GROUPED,
    TEXT_LIST
}
