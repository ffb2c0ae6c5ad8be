/*
 * A read-only, borderless, unselectable RichTextBox used as a label whose RTF is pinned: content
 * set through Rtf is put back when it changes by other means, and right-button messages are
 * dropped.
 */
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Implements a read-only RichTextBox control to be used as a label for aligning/justifying text.
    /// </summary>
    public class RichTextLabel : RichTextBox
    {
        private string _rtf;
        
        public RichTextLabel()
        {
            // Configure RichTextBox to look like a label
            ReadOnly = true;
            BorderStyle = BorderStyle.None;
            TabStop = false;
            SetStyle(ControlStyles.Selectable, false);   // Label is not selectable
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            MouseEnter += (sender, args) => this.Cursor = Cursors.Default;
            // When the modified state changes and the text differs from the last RTF set through
            // Rtf, that RTF is applied again; SelectedText clears the remembered value, so edits
            // made through it stay.
            ModifiedChanged += (sender, args) =>
            {
                if (_rtf != null && Rtf != _rtf)
                {
                    Rtf = _rtf;
                }
            };
        }

        /// <summary>
        /// Hides the base property rather than overriding it, so a set through a RichTextBox
        /// reference bypasses the remembered copy.
        /// </summary>
        public new string Rtf
        {
            get { return base.Rtf; }
            set
            {
                _rtf = value;
                base.Rtf = value;
            }
        }

        public override string SelectedText
        {
            get { return base.SelectedText; }
            set
            {
                _rtf = null;
                base.SelectedText = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0204 /* WM_RBUTTONDOWN */)
                return;

            if (m.Msg == 0x0205  /*WM_RBUTTONUP*/)
                return;

            base.WndProc(ref m);
        }
    }
}
