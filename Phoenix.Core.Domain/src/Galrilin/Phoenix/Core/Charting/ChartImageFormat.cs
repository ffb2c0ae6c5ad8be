namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Identify different types of image formats both as text strings and as ChartImageFormat enums.
    /// </summary>
    public enum ChartImageFormat
    {
        /// <summary>
        /// Bitmap image.
        /// </summary>
        Bmp = 0,

        /// <summary>
        /// Windows enhanced metafile format.
        /// </summary>
        Emf = 1,

        /// <summary>
        /// Windows enhanced metafile with dual GDI/GDI+ support.
        /// </summary>
        EmfDual = 2,

        /// <summary>
        /// Windows enhanced metafile with double GDI+ support.
        /// </summary>
        EmfPlus = 3,

        /// <summary>
        /// Compressed image format.
        /// </summary>
        Gif = 4,

        /// <summary>
        /// Compressed image format.
        /// </summary>
        Jpeg = 5,

        /// <summary>
        /// Compressed image format.
        /// </summary>
        Png = 6,

        /// <summary>
        /// Scalable vector graphics
        /// </summary>
        Svg = 7,

        /// <summary>
        /// Compressed image format.
        /// </summary>
        Tiff = 8,
    }
}
