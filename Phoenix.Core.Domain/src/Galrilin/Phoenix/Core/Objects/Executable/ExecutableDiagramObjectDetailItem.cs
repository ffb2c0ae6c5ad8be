/*
 * Represents one row inside a diagram object's detail section and wraps an IListItemSupport for
 * it. The row's caption is the list item's caption, with an optional prefix placed before it. Its
 * icon comes from the global image list. Its rectangles are measured from the owner's border and
 * detail-section top, moved down by the row's fixed offset. Reading Image records the icon's size,
 * and ImageRectangle then uses that size, so Image should be read first in each paint pass.
 */
using System;
using System.Drawing;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public class ExecutableDiagramObjectDetailItem
    {
        [NonSerialized]
        private static readonly int LineHeightOffset = 5;
        private Guid id;
        private ExecutableDiagramObject owner;
        /// <summary>
        /// Size of the icon from the most recent Image read. It stays Size.Empty until Image is
        /// read, and it is reset whenever the row has no icon.
        /// </summary>
        private Size lastImageSize = Size.Empty;
        private IListItemSupport listItem;
        /// <summary>
        /// Distance from the owner's detail-section top down to this row. It is fixed at
        /// construction.
        /// </summary>
        private float verticalOffset;
        private ResourceString captionPreText;

        public ExecutableDiagramObjectDetailItem(ExecutableDiagramObject owner, IListItemSupport listItem, float verticalOffset)
        {
            id = Guid.NewGuid();
            this.owner = owner;
            this.listItem = listItem;
            this.verticalOffset = verticalOffset;
        }

        public ResourceString Caption
        {
            get
            {
                ResourceString result = ResourceString.Empty;
                // With no prefix, the list item's caption is returned unchanged. Otherwise the
                // prefix and the item caption are joined into a new literal.
                if (ResourceString.IsNullOrEmpty(captionPreText))
                {
                    result = listItem.Caption;
                }
                else
                {
                    result = ResourceString.FromLiteral(captionPreText + listItem.Caption);
                }

                return result;
            }
            // Writes straight to the list item, so the prefix is not stored here. A later get
            // still returns the prefix followed by the new value.
            set { listItem.Caption = value; }
        }

        public ResourceString CaptionPreText
        {
            get { return captionPreText; }
            set { captionPreText = value; }
        }

        public Image Image
        {
            get
            {
                Image result = null;
                // The size is reset before the lookup, so when there is no icon, ImageRectangle
                // gets a zero size instead of the size of an earlier icon.
                lastImageSize = Size.Empty;
                // An ImageIndex of -1 means the item has no icon. No lookup is made when the
                // presentation service is unavailable.
                if (listItem.ImageIndex != -1 && ServiceManager.IsPresentationServiceAvailable)
                {
                    result = UIUtils.GlobalImageList.Images[listItem.ImageIndex];
                    lastImageSize = result.Size;
                }
                return result;
            }
        }

        public RectangleF ImageRectangle
        {
            get
            {
                RectangleF clientRectan = ClientRectangle;
                // The icon sits 16 units right of and 3 units below the row's corner. For a row at
                // (2, 40), the icon is placed at (18, 43).
                return new RectangleF(new PointF(clientRectan.X + 16, clientRectan.Y + 3), new SizeF(lastImageSize.Width, lastImageSize.Height));
            }
        }

        public RectangleF ClientRectangle
        {
            get
            {
                // The row height is the font height plus 5, so a 13-unit font gives 18. The width
                // is the owner's width minus the border on both sides, so 120 wide with a border
                // of 2 gives 116.
                float height = Font.Height + LineHeightOffset;
                return new RectangleF(new PointF(owner.BorderWidth, 
                    owner.GetDetailSectionTopPosition() + verticalOffset), 
                    new SizeF(owner.ClientRectangle.Width - owner.BorderWidth * 2, height));
            }
        }

        public Font Font
        {
            get
            {
                Font result;
                // Items that need user action are drawn in bold. A new Font is created on each
                // read.
                if (listItem != null && listItem.RequiresUserAction)
                {
                    result = new Font(owner.Font, FontStyle.Bold);
                }
                else
                {
                    result = new Font(owner.Font, FontStyle.Regular);
                }
                return result;
            }
        }

        public float VerticalOffset
        {
            get { return verticalOffset; }
        }

        public IListItemSupport ListItem
        {
            get { return listItem; }
        }

        public Guid Id
        {
            get { return id; }
        }
    }
}
