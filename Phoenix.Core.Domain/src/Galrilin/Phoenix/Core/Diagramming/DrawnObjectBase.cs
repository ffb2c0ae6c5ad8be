/*
 * Serves as the base for diagram items that draw themselves. It stores text, resource-lookup
 * settings, colors, border, font and a Guid assigned at construction. A setter that changes a
 * persisted value marks the attached DiagramInformation modified, unless SuspendOutOfDateEvents is
 * set, and most also request a repaint. Repaints go through the Owner surrogate: its window handle
 * is turned into a Control, and Invalidate is posted to the control's thread when needed.
 * BeginUpdate holds repaints until EndUpdate, which repaints once. Draw calls the subclass's
 * DoDraw and then DrawText. Owner, DiagramInformation, the context menu and the highlight state
 * are not serialized, so the owning collection must reattach them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Diagramming
{
    [Serializable]
    public abstract class DrawnObjectBase : Objects.SerializableObject, IDrawableObject
    {
        private Guid id;

        /// <summary>
        /// Explicit text. While this is empty, Text falls back to the resource text.
        /// </summary>
        private string text = string.Empty;

        private string resourceTypeName = string.Empty;

        private string resourceName = string.Empty;

        private string resourceTextEntryName = string.Empty;

        /// <summary>
        /// Caches the looked-up resource text. Each of the three resource setters clears it, so the
        /// next Text read looks it up again.
        /// </summary>
        private string resourceText = string.Empty;

        private Color borderColor = SystemColors.WindowText;

        private float borderWidth = 1.5f;

        private DashStyle borderStyle;

        private Color backColor = SystemColors.Window;

        private Color hightlightColor = Color.LightBlue;

        private Color fontColor = SystemColors.WindowText;

        private Font font = new Font("Times New Roman", 9);

		private bool readOnly;

        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; while true, InvalidateParentControl does
        /// nothing.
        /// </summary>
        [NonSerialized] private bool holdInvalidate;

        /// <summary>
        /// Supplies the window handle for repaints and GetGraphics. DiagramObjectCollection sets it
        /// to itself when the object is added.
        /// </summary>
        [NonSerialized] private IControlSurrogate owner;

        [NonSerialized] private DiagramInformation diagramInformation;

        [NonSerialized] private IMenu contextMenu;

        [NonSerialized] private bool highlighted;

		protected DrawnObjectBase()
		{
			id = Guid.NewGuid();
		}

        protected DrawnObjectBase(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Changing the id marks the diagram modified but does not repaint.
        /// </summary>
        public Guid Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    FlagDiagramInformationModified();
                }
            }
        }

        /// <summary>
        /// The explicit text wins; otherwise the cached resource text; otherwise a fresh lookup,
        /// which caches its result. A lookup that yields empty is repeated on every read.
        /// </summary>
        public virtual string Text
        {
            get
            {
                if (text != string.Empty)
                    return text;

                if (resourceText != string.Empty)
                    return resourceText;

                return getResourceText();
            }
            set
            {
                // This compares against the effective Text, not the field. If the text shown comes
                // from a resource, say "Start", then assigning "Start" stores nothing. Null is
                // stored as empty, which makes the resource text show again.
                if (value != Text)
                {
                    text = value ?? string.Empty;
                    OnTextChanged();
                    FlagDiagramInformationModified();
                    Invalidate();
                }
            }
        }

        public string ResourceTypeName
        {
            get { return resourceTypeName; }
            set
            {
                if (resourceTypeName != value)
                {
                    resourceTypeName = value;
                    // Drops the cached text so the next read uses the new setting.
                    resourceText = string.Empty;
                    FlagDiagramInformationModified();
                    Invalidate();
                }
            }
        }

        public string ResourceName
        {
            get { return resourceName; }
            set
            {
                if (resourceName != value)
                {
                    resourceName = value;
                    resourceText = string.Empty;
                    FlagDiagramInformationModified();
                    Invalidate();
                }
            }
        }

        public string ResourceTextEntryName
        {
            get { return resourceTextEntryName; }
            set
            {
                if (resourceTextEntryName != value)
                {
                    resourceTextEntryName = value;
                    resourceText = string.Empty;
                    FlagDiagramInformationModified();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Marks the diagram modified but does not repaint.
        /// </summary>
        public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				if (readOnly != value)
				{
					readOnly = value;
					FlagDiagramInformationModified();
				}
			}
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set
			{
				if (borderColor != value)
				{
					borderColor = value;
					FlagDiagramInformationModified();
					InvalidateParentControl();
				}
			}
		}

		public float BorderWidth
		{
			get { return borderWidth; }
			set
			{
				if (borderWidth != value)
				{
					borderWidth = value;
					FlagDiagramInformationModified();
					InvalidateParentControl();
				}
			}
		}

		public DashStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				if (borderStyle != value)
				{
					borderStyle = value;
					FlagDiagramInformationModified();
					InvalidateParentControl();
				}
			}
		}

		/// <summary>
		/// While highlighted, the getter returns the highlight color. The setter still changes only
		/// the stored color, so it takes effect once the highlight is cleared.
		/// </summary>
		public virtual Color BackColor
		{
			get
			{
				if (highlighted)
				{
					return hightlightColor;
				}
				return backColor;
			}
			set
			{
				if (backColor != value)
				{
					backColor = value;
					OnBackColorChanged();
					FlagDiagramInformationModified();
					InvalidateParentControl();
				}
			}
		}

		/// <summary>
		/// Changing the highlight neither repaints nor marks the diagram modified, so the caller
		/// must invalidate to show it.
		/// </summary>
		public bool Highlighted
		{
			get { return highlighted; }
			set
			{
				highlighted = value;
			}
		}

		public Color HightlightColor
		{
			get { return hightlightColor; }
			set
			{
				hightlightColor = value;
			}
		}

		public Color FontColor
		{
			get { return fontColor; }
			set
			{
				if (fontColor != value)
				{
					fontColor = value;
					FlagDiagramInformationModified();
					InvalidateParentControl();
				}
			}
		}

		/// <summary>
        /// When you set the font to a value it should make a brand new instance
        /// for assignment.   This allows the equals check to work.  Example
        /// A.Font = this.Font; attempted assignment to A.Font should be ignored
        /// because the Font is already the exact same object.  Another example
        /// where the font is recreated new Font("TimesNew Roman",30) instantiates
        /// a NEW object for the value which then also equals the existing Font,
        /// then this object does nothing.
        /// </summary>
        public virtual Font Font
        {
            get { return font; }
            set
            {
                if (!object.Equals(font, value))
                {
                    font = value;
                    FlagDiagramInformationModified();
                    InvalidateParentControl();
                }
            }
        }

		public Galrilin.Phoenix.Core.UI.IMenu ContextMenu
		{
			get { return contextMenu; }
			set
			{
				if (!object.Equals(value, contextMenu))
				{
					contextMenu = value;
				}
			}
		}

		/// <summary>
		/// A hook for subclasses to fill the context menu for a clicked point; it does nothing
		/// here.
		/// </summary>
		public virtual void SetupContextMenu(Point point) { }

		/// <summary>
		/// The hold does not nest: one EndUpdate clears it however many BeginUpdate calls came
		/// before.
		/// </summary>
		public void BeginUpdate()
		{
			holdInvalidate = true;
		}

		/// <summary>
		/// Always repaints, even if nothing changed while the hold was on.
		/// </summary>
		public void EndUpdate()
		{
			holdInvalidate = false;
			InvalidateParentControl();
		}

		/// <summary>
		/// Forwards to the DiagramInformation so it can track the edit, and does nothing when none
		/// is attached.
		/// </summary>
		public void BeginEdit()
		{
			diagramInformation?.NotifyOfDrawnObjectBeginEdit(this);
        }

        public void EndEdit()
        {
			diagramInformation?.NotifyOfDrawnObjectEndEdit(this);
        }

        public virtual void Invalidate()
        {
            InvalidateParentControl(false);
        }

        public virtual void Invalidate(bool forceRedraw)
        {
            InvalidateParentControl(forceRedraw);
        }

        public void InvalidateParentControl()
        {
            InvalidateParentControl(false);
        }

        /// <summary>
        /// Nothing happens without an owner or while the hold is on. From another thread, and only
        /// once the control's handle exists, the repaint is posted with BeginInvoke and this method
        /// returns at once. Otherwise it runs directly on the calling thread.
        /// </summary>
        public void InvalidateParentControl(bool forceRedraw)
        {
            if ((owner != null) && (!holdInvalidate))
            {
                Control control = UIUtils.GetControlFromWindowsHandle(owner.GetControlHandle());
                if (control != null)
                {
                    if ((control.InvokeRequired) && (control.IsHandleCreated))
                    {
                        control.BeginInvoke(new InvalidateControlDelegate(doInvalidateParentControl),
                                            control, forceRedraw);
                        return;
                    }
                    doInvalidateParentControl(control, forceRedraw);
                }
            }
        }

        public virtual void Draw(Graphics graphics)
        {
            Draw(graphics, Point.Empty);
        }

        /// <summary>
        /// The shape is drawn first so the text lands on top of it.
        /// </summary>
        public virtual void Draw(Graphics graphics, Point location)
        {
            DoDraw(graphics, location);
            DrawText(graphics, location);
        }

        protected abstract void DoDraw(Graphics graphics, Point location);

        protected abstract void DrawText(Graphics graphics, Point location);

        public IControlSurrogate Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        protected internal DiagramInformation DiagramInformation
        {
            get { return diagramInformation; }
            set { diagramInformation = value; }
        }

        /// <summary>
        /// While true, property changes do not mark the DiagramInformation modified.
        /// </summary>
        protected bool SuspendOutOfDateEvents { get;  set; }

        protected virtual void OnBackColorChanged()
        {
        }

        /// <summary>
        /// Uses the owner's window, or otherwise the application's current main form, and returns
        /// null when neither is available. Graphics.FromHwnd creates a new Graphics that the caller
        /// should dispose.
        /// </summary>
        protected virtual Graphics GetGraphics()
        {
            Graphics graphics = null;
            if (Owner != null)
            {
                graphics = Graphics.FromHwnd(Owner.GetControlHandle());
            }
            else
            {
                if ((AppEnvironment.ApplicationContext != null) &&
                   (AppEnvironment.ApplicationContext.CurrentMainForm != null))
                {
                    graphics = Graphics.FromHwnd(AppEnvironment.ApplicationContext.CurrentMainForm.Handle);
                }
            }

            return graphics;
        }

        protected bool HoldInvalidate
        {
            get { return holdInvalidate; }
        }

        protected void FlagDiagramInformationModified()
        {
            if ((diagramInformation != null) && (!SuspendOutOfDateEvents))
            {
               diagramInformation.Modified = true;
            }
        }

        protected virtual void OnTextChanged()
        {
        }

		/// <summary>
		/// The lookup runs only when all three settings are non-empty. The type is resolved by name
		/// with Type.GetType, and any exception yields an empty string. The result, empty or not,
		/// is cached in resourceText.
		/// </summary>
		private string getResourceText()
        {
            string text = string.Empty;

            if ((resourceTypeName != string.Empty) && (resourceName != string.Empty) &&
               (resourceTextEntryName != string.Empty))
            {
                try
                {
                    text = (string)ResourceUtils.GetStringFromResource(Type.GetType(resourceTypeName), resourceName, resourceTextEntryName);
                }
                catch (Exception)
                {
                    text = string.Empty;
                }
            }
            resourceText = text;

            return text;
        }

		/// <summary>
		/// The control is invalidated only while a DiagramInformation is attached and not
		/// suspended, so a detached object never repaints through here.
		/// </summary>
		private void doInvalidateParentControl(Control control, bool forceRedraw)
		{
			if ((diagramInformation != null) && (!diagramInformation.InvalidateSuspended))
			{
				control.Invalidate();
			}
		}
	}
}
