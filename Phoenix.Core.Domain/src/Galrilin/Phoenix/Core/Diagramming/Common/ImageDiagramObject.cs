/*
 * Draws a diagram box made of a picture with its text laid out underneath. The picture comes
 * either from an Image assigned directly or from an id that is looked up through the diagramming
 * service on each use. Each setter clears the other source, resizes the box and invalidates it.
 * getImage is the single point where measuring, hit-testing and drawing pick the current picture.
 * Sizing has two parts: DetermineOptimalDimensions fits the box to the picture plus the wrapped
 * text, and updateSizeFromImage only ever grows the size and minimum size so the picture fits.
 * Handlers of OnAlterImage get a copy of the picture to modify just before it is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    [Serializable()]
    public class ImageDiagramObject : DiagramObject
    {
        /// <summary>
        /// Holds the last image the service returned for the id, and getImage compares against it
        /// so the size is adjusted only when the service hands back a different image. It is not
        /// serialized, so after deserialization the first lookup adjusts the size again.
        /// </summary>
        [NonSerialized()]
        private Image lastImageFromId;
        /// <summary>
        /// Holds the directly assigned picture, which getImage returns only while
        /// diagramObjectImageId is Guid.Empty or the diagramming service is unavailable.
        /// </summary>
        private Image image;
        /// <summary>
        /// The field: target applies NonSerialized to the event's backing delegate field, so
        /// subscribers are not serialized with the object.
        /// </summary>
        [field: NonSerialized()]
        private event AlterImageEventHandler onAlterImage;
        [DoNotRekey]
        private Guid diagramObjectImageId = Guid.Empty;

        public ImageDiagramObject()
            : base()
        {
        }

        protected ImageDiagramObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public Guid DiagramObjectImageId
        {
            get
            {
                return diagramObjectImageId;
            }
            set
            {
                // Assigning the same id does nothing. A new id drops the directly assigned image,
                // because getImage uses the id whenever the service is available.
                if (diagramObjectImageId != value)
                {
                    diagramObjectImageId = value;
                    image = null;

                    // AutoSize is switched off for the DetermineOptimalDimensions call and
                    // restored in the finally block, even if measuring throws.
                    if (AutoSize)
                    {
                        AutoSize = false;
                        try
                        {
                            // this is to set the size to the image size
                            DetermineOptimalDimensions();
                        }
                        finally
                        {
                            AutoSize = true;
                        }
                    }
                    updateSizeFromImage(image);
                    Invalidate();
                }
            }
        }

        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                if (image != value)
                {
                    image = value;
                    // Clearing the id and the cached service image makes getImage fall back to
                    // this image.
                    diagramObjectImageId = Guid.Empty;
                    lastImageFromId = null;

                    if (AutoSize)
                    {
                        AutoSize = false;
                        try
                        {
                            // this is to set the size to the image size
                            DetermineOptimalDimensions();
                        }
                        finally
                        {
                            AutoSize = true;
                        }
                    }
                    // This grows Width (only while AutoSize is off), Height and the minimums so
                    // the new image fits, and never shrinks them.
                    updateSizeFromImage(image);
                    Invalidate();
                }
            }
        }

        protected override bool AdjustYOnTextChange
        {
            get { return false; }
        }

        /// <summary>
        /// Text sits at the top of its clip area, which GetTextClipRectangle places directly below
        /// the image.
        /// </summary>
        protected override StringAlignment GetVerticalTextAlignment()
        {
            return StringAlignment.Near;
        }

        /// <summary>
        /// Hit-testing uses the image rectangle plus the text area rather than the whole client
        /// rectangle, so empty space beside a narrow image does not count as inside. The region is
        /// disposed after the test.
        /// </summary>
        public override bool Contains(Point point)
        {
            using (Region region = GetTextSelectionRegion())
            {
                return region.IsVisible(point);
            }
        }

        /// <summary>
        /// The caller owns the returned Region. With no image, the image part is an empty rectangle
        /// at the location, so the region is just the text area.
        /// </summary>
        public override Region GetTextSelectionRegion()
        {
            Region region = new Region(getImageRectangle(ClientRectangle.Location));
            region.Union(GetTextClipRectangle(ClientRectangle.Location));
            return region;
        }

        /// <summary>
        /// With an image, the text area starts 2 pixels plus the border inside the box and is
        /// pushed down by the image height. Example: BorderWidth 1, an image 40 high and a 100x80
        /// client at (0,0) give (3, 43, 94, 34).
        /// </summary>
        public override RectangleF GetTextClipRectangle(Point location)
        {
            Image diagramImage = getImage();
            RectangleF clipRectangle;

            if (diagramImage != null)
            {
                clipRectangle = new RectangleF(location.X + 2 + BorderWidth,
                                               location.Y + 2 + BorderWidth + diagramImage.Height,
                    ClientRectangle.Width - 4f - BorderWidth * 2f,
                    ClientRectangle.Height - 4f - BorderWidth * 2f - diagramImage.Height);
            }
            else
            {
                clipRectangle = base.GetTextClipRectangle(location);
            }

            return clipRectangle;
        }
                
        /// <summary>
        /// Fits the box to the image width and the widest single word, then adds the height of the
        /// whole text wrapped to that width. Example: BorderWidth 1 and a 32x32 image give width 38
        /// and height 32. If the widest word measures 40 the width becomes 48, and a wrapped text
        /// height of 15 yields Width 48 and Height 51.
        /// </summary>
        public override void DetermineOptimalDimensions()
        {
            const int IMAGE_MINIMUM_WIDTH = 4;
            const int TEXT_BORDER_PADDING = 6;

            Image diagramImage = getImage();
            float width;
            float height;

            if (diagramImage != null)
            {
                // A zero-width image still reserves 4 pixels.
                width = (diagramImage.Width > 0 ? diagramImage.Width : IMAGE_MINIMUM_WIDTH) + BorderWidth * 2 +
                        4;
                height = diagramImage.Height;
            }
            else
            {
                width = 0;
                height = 0;
            }

            // When no Graphics is available the text is not measured, and the size comes from the
            // image alone.
            using (Graphics graphics = GetGraphics())
            {
                if (graphics != null)
                {
                    using (StringFormat format = new StringFormat())
                    {
                        format.Trimming = StringTrimming.None;
                        format.FormatFlags = StringFormatFlags.NoClip;

                        // Each word must fit on a line of its own, so the width is raised to the
                        // widest word plus the border and 6 pixels of padding.
                        string[] words = Text.Split(' ');
                        for (int i = 0; i < words.Length; i++)
                        {
                            SizeF wordSize = graphics.MeasureString(words[i], Font);
                            float minWidth = wordSize.Width + BorderWidth * 2 + TEXT_BORDER_PADDING;
                            if (minWidth > width)
                            {
                                width = minWidth;
                            }
                        }

                        SizeF textSize;
                        // Wraps the whole text at the final width, rounded up, to get its height.
                        textSize = graphics.MeasureString(Text, Font, (int)Math.Ceiling(width), format);

                        height += textSize.Height;
                    }
                }
            }

            // MinimumSize is zeroed before Width and Height are assigned, then set to the new
            // size.
            MinimumSize = new Size(0, 0);
            Width = (int)Math.Round(width);
            Height = (int)Math.Round(height) + 4;
            MinimumSize = new Size(Width, Height);
        }

        public event AlterImageEventHandler OnAlterImage
        {
            add { onAlterImage += value; }
            remove { onAlterImage -= value; }
        }

        protected override void DoDraw(Graphics graphics, Point location)
        {
            // save the original drawing mode, so we'll set it back
            // after we are done drawing things.
            SmoothingMode savedSmoothingMode = graphics.SmoothingMode;
            PixelOffsetMode savedPixelOffsetMode = graphics.PixelOffsetMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            try
            {
                Image diagramImage = getImage();

                // Handlers receive a clone, so their changes affect only this drawing and not the
                // stored or service-supplied image. The clone is what gets drawn.
                if (onAlterImage != null && diagramImage != null)
                {
                    diagramImage = diagramImage.Clone() as Image;
                    onAlterImage(this, new ImageEventArgs(diagramImage));
                }

                using (Pen drawingPen = new Pen(GetDrawingBorderColor(), BorderWidth))
                {
                    drawingPen.DashStyle = BorderStyle;

                    // The stroke is inset by half the pen width so it stays inside the client
                    // rectangle. A 3-pixel pen, for example, starts 1 pixel in and makes the
                    // rectangle 3 pixels smaller.
                    if (BorderWidth > 0)
                    {
                        graphics.DrawRectangle(drawingPen,
                                               new Rectangle(new Point(location.X + (int)(drawingPen.Width / 2F), location.Y + (int)(drawingPen.Width / 2F)),
                            new Size(ClientRectangle.Width - (int)(drawingPen.Width), ClientRectangle.Height - (int)(drawingPen.Width))));
                    }

                    if (diagramImage != null)
                    {
                        RectangleF imageRectangle = getImageRectangle(diagramImage, location);
                        // The source rectangle is the full image in pixels and the target has the
                        // same size, so the image is drawn unscaled.
                        graphics.DrawImage(diagramImage, imageRectangle, new RectangleF(new PointF(0, 0), new SizeF(diagramImage.Width, diagramImage.Height)),
                            GraphicsUnit.Pixel);
                    }
                }
            }
            finally
            {
                // reset, so other diagram objects and anything else drawn with this graphics object isn't effected.
                graphics.SmoothingMode = savedSmoothingMode;
                graphics.PixelOffsetMode = savedPixelOffsetMode;
            }
        }

        /// <summary>
        /// Left, right and top connector points sit on the image rectangle, so lines attach to the
        /// picture rather than to the text.
        /// </summary>
        protected override Point GetRightConnectorPoint()
        {
            Rectangle location = Rectangle.Round(getImageRectangle(ClientRectangle.Location));
            return new Point(location.Right, location.Top + location.Height / 2);
        }

        protected override Point GetLeftConnectorPoint()
        {
            Rectangle location = Rectangle.Round(getImageRectangle(ClientRectangle.Location));

            return new Point(location.Left, location.Top + location.Height / 2);
        }

        protected override Point GetTopConnectorPoint()
        {
            Rectangle location = Rectangle.Round(getImageRectangle(ClientRectangle.Location));

            return new Point(location.Left + location.Width / 2, location.Top);
        }

        /// <summary>
        /// The bottom connector sits under the last line of text: the text is measured within the
        /// clip size, and its height, rounded up, is added to the clip top. X is the horizontal
        /// centre of the box.
        /// </summary>
        protected override Point GetBottomConnectorPoint()
        {
            RectangleF textClipRectangle = GetTextClipRectangle(ClientRectangle.Location);
            using (Graphics graphics = GetGraphics())
            {
                SizeF textSize = graphics.MeasureString(Text, Font, textClipRectangle.Size);
                return new Point(X + Width / 2, (int) (textClipRectangle.Top + Math.Ceiling(textSize.Height)));
            }
        }

        /// <summary>
        /// With no image this returns an empty rectangle at the location, so the connector points
        /// collapse onto that point.
        /// </summary>
        private RectangleF getImageRectangle(Point location)
        {
            Image diagramImage = getImage();
            if (diagramImage == null)
            {
                return new RectangleF(location, SizeF.Empty);
            }
            return getImageRectangle(diagramImage, location);
        }

        /// <summary>
        /// Centres the image horizontally when the inner width is larger than the image; otherwise
        /// it left-aligns the image at location.X. The vertical offset is the border plus 2 pixels,
        /// and applies only when there is a border. Example: Width 100, BorderWidth 1 and an image
        /// 40 wide give inner width 94, x = location.X + 27 and y = location.Y + 3.
        /// </summary>
        private RectangleF getImageRectangle(Image diagramImage, Point location)
        {
            int fullBorderPadding = BorderWidth == 0 ? 0 : 2;
            float width = Width - BorderWidth * 2 - fullBorderPadding * 2;
            float x = width <= diagramImage.Width ? location.X + 0 : location.X + (width - diagramImage.Width) / 2;
            float y = (BorderWidth == 0 ? 0 : BorderWidth + fullBorderPadding) + location.Y;
            return new RectangleF(new PointF(x, y), new SizeF(diagramImage.Width, diagramImage.Height));
        }

        /// <summary>
        /// When an id is set and the service is available, the image is looked up on every call; a
        /// new result is cached in lastImageFromId and the size is grown to fit. Otherwise the
        /// directly assigned image is returned. That field is null after an id was set, so an id
        /// without the service shows no image.
        /// </summary>
        private Image getImage()
        {
            Image imageToDisplay;
            if (diagramObjectImageId != Guid.Empty && ServiceManager.IsDiagrammingServiceAvailable)
            {
                imageToDisplay = ServiceManager.DiagrammingService.GetDiagramObjectImage(diagramObjectImageId);
                if (imageToDisplay != lastImageFromId)
                {
                    lastImageFromId = imageToDisplay;
                    updateSizeFromImage(imageToDisplay);
                }
            }
            else
            {
                imageToDisplay = image;
            }

            return imageToDisplay;
        }

        /// <summary>
        /// Only ever grows the size. Width is raised to the image width when AutoSize is off,
        /// Height is raised to the image height in any case, and each minimum is raised to match
        /// the current size. A null image leaves everything unchanged.
        /// </summary>
        private void updateSizeFromImage(Image newImage)
        {
            if (newImage != null)
            {
                if (AutoSize == false && Width < newImage.Width)
                {
                    Width = newImage.Width;
                }
                if (MinimumWidth < Width)
                {
                    MinimumWidth = Width;
                }
                if (Height < newImage.Height)
                {
                    Height = newImage.Height;
                }
                if (MinimumHeight < Height)
                {
                    MinimumHeight = Height;
                }

            }
        }
    }
}
