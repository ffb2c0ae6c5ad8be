/*
 * Represents a collapsible header section of a diagram object. It groups detail-item rows and a
 * list of executable component ids. The expanded flag is loaded from the owner by section id at
 * construction. Each change is written back to the owner, which then redraws. The expand and
 * collapse box images are static, loaded from embedded resources the first time they are needed,
 * and shared by every section. Layout matches the detail items: the section is placed at the
 * owner's border and detail-section top plus its own offset, but its height adds 8 to the font
 * height instead of 5.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public class ExecutableDiagramObjectDetailSection
    {
        /// <summary>
        /// Static cache shared by all sections, filled on the first expanded draw.
        /// </summary>
        [NonSerialized]
        private static Image detailExpandedImage;
        [NonSerialized]
        private static Image detailCollapsedImage;
        private Guid id;
        private ExecutableDiagramObject owner;
        private ResourceString caption = ResourceString.Empty;
        private bool expanded;
        private List<ExecutableDiagramObjectDetailItem> detailItems;
        /// <summary>
        /// Component ids belonging to this section. The class only creates and exposes this list.
        /// </summary>
        private List<IExecutableComponentId> itemObjects;
        private float verticalOffset;
        /// <summary>
        /// Set and read by callers only; nothing in this class checks it.
        /// </summary>
        private bool containsParameters;

        public ExecutableDiagramObjectDetailSection(ExecutableDiagramObject owner, 
            ResourceString caption, float verticalOffset, Guid id)
        {
            // The caller supplies the id, which keys the owner's stored expand state.
            this.id = id;
            this.owner = owner;
            detailItems = new List<ExecutableDiagramObjectDetailItem>();
            itemObjects = new List<IExecutableComponentId>();
            this.caption = caption;
            this.verticalOffset = verticalOffset;
            // Restores the flag saved by the owner for this id. The owner must therefore be
            // non-null here.
            expanded = owner.RetrieveSectionStoredExpandState(id);
        }

        protected ExecutableDiagramObject Owner
        {
            get { return owner; }
        }

        public virtual ResourceString Caption
        {
            get { return caption; }
            set
            {
                if (value != caption)
                {
                    caption = value;
                }
            }
        }

        public virtual bool Expanded
        {
            get { return expanded; }
            set
            {
                // The state is stored and a redraw happens only on a real change. Setting the
                // current value again does nothing.
                if (value != expanded)
                {
                    expanded = value;
                    owner.StoreSectionExpandState(this);
                    owner.RedrawDiagramObject();
                }
            }
        }

        public virtual Image ExpandBoxImage
        {
            get
            {
                Image result = null;
                if (Expanded)
                {
                    // Loaded once on first use, then reused by every instance.
                    if (detailExpandedImage == null)
                    {
                        detailExpandedImage = ResourceUtils.GetPictureFromResource(
                            typeof(ExecutableDiagramObjectDetailSection),
                            "Galrilin.Phoenix.Core.Images.executableDiagramObjectCategoryExpanded.png");
                    }
                    result = detailExpandedImage;
                }
                else
                {
                    if (detailCollapsedImage == null)
                    {
                        detailCollapsedImage = ResourceUtils.GetPictureFromResource(
                            typeof(ExecutableDiagramObjectDetailSection),
                            "Galrilin.Phoenix.Core.Images.executableDiagramObjectCategoryCollapsed.png");
                    }
                    result = detailCollapsedImage;
                }
                return result;
            }
        }

        public RectangleF ClientRectangle
        {
            get
            {
                float height;
                // The temporary font is disposed right after its height is read. A 13-unit font
                // gives a header 21 units high.
                using (Font font = new Font(owner.Font, FontStyle.Regular))
                {
                    height = font.Height + 8;
                }
                return new RectangleF(new PointF(owner.BorderWidth, owner.GetDetailSectionTopPosition() + verticalOffset),
                                      new SizeF(owner.ClientRectangle.Width - owner.BorderWidth * 2, height));
            }
        }

        public RectangleF ExpandBoxRectangle
        {
            get
            {
                RectangleF clientRectan = ClientRectangle;
                // The box sits 6 units right of and 5 units below the header's corner. For a
                // header at (2, 40), that gives (8, 45). Its size is taken from the image for the
                // current expanded state.
                return new RectangleF(new PointF(clientRectan.X + 6, clientRectan.Y + 5),
                                      new SizeF(ExpandBoxImage.Width, ExpandBoxImage.Height));
            }
        }

        /// <summary>
        /// Returns the live list, so callers add and remove rows on it directly.
        /// </summary>
        public virtual List<ExecutableDiagramObjectDetailItem> DetailItems
        {
            get { return detailItems; }
        }

        public float VerticalOffset
        {
            get { return verticalOffset; }
            // Unlike a detail item's offset, this offset can be changed later to move the section.
            set { verticalOffset = value; }
        }

        public bool ContainsParameters
        {
            get { return containsParameters; }
            set { containsParameters = value; }
        }

        public List<IExecutableComponentId> ItemObjects
        {
            get { return itemObjects; }
        }

        public Guid Id
        {
            get { return id; }
        }
    }
}
