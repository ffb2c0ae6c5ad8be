namespace Phoenix.Core
{
    /// <summary>
    /// How an image is shown.
    /// </summary>
    public class PhxImageViewInfo
    {
    }
}
