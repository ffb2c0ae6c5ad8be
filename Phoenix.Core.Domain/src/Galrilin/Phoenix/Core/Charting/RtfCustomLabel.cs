/*
 * Carries RTF text with a maximum width, background color and image as one settable bundle; the
 * parameterless constructor leaves text and image null, width 0 and color empty.
 */
using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Structure to pass RTF with its parameters
    /// </summary>
    public class RtfCustomLabel
    {
        public string RtfText { get; set; }
        public int MaxWidth { get; set; }
        public Color BackgroundColor { get; set; }
        public Image Image { get; set; }

        /// <summary>
        /// Constructors
        /// </summary>
        public RtfCustomLabel() { }

        public RtfCustomLabel(string rtfText, int maxWidth, Color backgroundColor, Image image)
        {
            RtfText = rtfText;
            MaxWidth = maxWidth;
        
            BackgroundColor = backgroundColor;
            Image = image;
        }
    }
}
