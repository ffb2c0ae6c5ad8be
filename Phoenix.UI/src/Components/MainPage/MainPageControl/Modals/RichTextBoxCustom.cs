/*
 * RichTextBox subclass that makes AutoSize and AutoSizeMode visible in the designer's property
 * grid; both properties only forward to the base control's own settings.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Phoenix.UI.Components.MainPage.MainPageControl.Modals
{
    public class RichTextBoxCustom : RichTextBox
    {
        [Browsable(true)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        [Browsable(true)]
        public AutoSizeMode AutoSizeMode
        {
            get { return base.GetAutoSizeMode(); }
            set { base.SetAutoSizeMode(value); }
        }
    }
}
