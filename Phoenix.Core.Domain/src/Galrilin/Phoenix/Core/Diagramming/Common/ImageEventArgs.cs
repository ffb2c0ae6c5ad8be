using System;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    /// <summary>
    /// This event is used to allow for a change to an image before it is drawn.
    /// </summary>
    public class ImageEventArgs : EventArgs
    {
        /// <summary>
        /// The image passed to OnAlterImage handlers is a per-draw clone they may change.
        /// </summary>
        private Image image;

        public ImageEventArgs(Image image)
        {
            this.image = image;
        }

        public Image Image
        {
            get
            {
                return image;
            }
        }
    }
}
