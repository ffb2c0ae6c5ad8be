/*
 * Holds the settings for exporting a plot image and rescales a pixel size when the DPI changes,
 * either on itself or on a ChartImageOptions object.
 */
using Galrilin.Phoenix.Core.Charting;
using System.Drawing;
using System.Drawing.Imaging;

namespace Galrilin.Phoenix.Core.Plotting
{
    public class ImageExportParameters
    {
        public ImageExportParameters()
        {
            // Defaults are quality 100, 300 DPI and aspect ratio kept; Size, FileName and Format
            // start unset.
            Quality = 100;
            Dpi = 300;
            KeepAspectRatio = true;
        }

        public Size Size { get; set; }

        public string FileName { get; set; }

        public int Quality { get; set; }

        public ImageFormat Format { get; set; }

        public int Dpi { get; set; }

        public bool IsMetric { get; set; }

        public bool KeepAspectRatio { get; set; }

        public void ChangeSizeForDpi(int newDpi)
        {
            // Size has to be rescaled with the old Dpi before Dpi is overwritten.
            Size = ChangeSizeForDpi(Size, Dpi, newDpi);
            Dpi = newDpi;
        }

        public static void ChangeSizeForDpi(ChartImageOptions imageOptions, int newDpi)
        {
            Size newSize = ChangeSizeForDpi(new Size(imageOptions.Width, imageOptions.Height), imageOptions.Dpi, newDpi);
            imageOptions.Width = newSize.Width;
            imageOptions.Height = newSize.Height;
            imageOptions.Dpi = newDpi;
        }

        /// <summary>
        /// Scales each side by newDpi / oldDpi and rounds with Convert.ToInt32, so 3000x1500 at 300
        /// DPI becomes 960x480 at 96 DPI. An oldDpi of 0 yields infinity or NaN, and
        /// Convert.ToInt32 then throws OverflowException.
        /// </summary>
        private static Size ChangeSizeForDpi(Size size, int oldDpi, int newDpi)
        {
            return new Size(
                System.Convert.ToInt32((float)size.Width / (float)oldDpi * newDpi),
                System.Convert.ToInt32((float)size.Height / (float)oldDpi * newDpi));
        }
    }
}
