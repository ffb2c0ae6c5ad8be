namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// ChartImageOptions class designed as container to pass ImageFormat and ImageSize parameters 
    /// to SaveChart(dir, fileName, ChartImageOptions) method
    /// </summary>
    public class ChartImageOptions
    {
        /// <summary>
        /// The defaults are a 1024x768 Jpeg image at scale 1.0 and 96 dpi, with custom size turned
        /// on.
        /// </summary>
        private ChartImageFormat imageFormat = ChartImageFormat.Jpeg;

        private int height = 768;
        private int width = 1024;
        private bool useCustomSize = true;
        private float imageScale = 1.0f;
        private int _dpi = 96;
        ///<summary>
        ///Constructor
        ///</summary>
        public ChartImageOptions()
        { }

        public ChartImageFormat ImageFormat
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }

        /// <summary>
        /// Gets and sets the chart image size scale. This value exists primarily for the New Plot/Table feature
        /// in Phoenix where images are generated to be used in a table.
        /// </summary>
        public float ImageScale
        {
            get { return imageScale; }
            set { imageScale = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public bool UseCustomSize
        {
            get { return useCustomSize; }
            set { useCustomSize = value; }
        }
        
        public int Dpi
        {
            get { return _dpi; }
            set { _dpi = value; }
        }
    }
}
