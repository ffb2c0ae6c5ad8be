/*
 * Bundles a font and an optional fore colour into one property that a property grid shows as
 * expandable, and releases the font when disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Phoenix.UI.Components.Shared.TabControl.SubComponents
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Font State")]
    public class FontState : IDisposable
    {
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(Font), "")]
        [Description("The controls' font's style")]
        public Font Font { get; set; }

        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(Color), "")]
        [Description("The controls' ForeColor")]
        public Color? ForeColor { get; set; }

        public void Dispose()
        {
            // Setting Font to null after disposing it lets a repeated Dispose call skip it through
            // the null-conditional.
            Font?.Dispose(); Font = null;
            ForeColor = null;
        }
    }
}
