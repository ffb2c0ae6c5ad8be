/*
 * Borderless modal telling the user a treatment has no chart data; the title bar drags the window,
 * and closing it returns OK and closes the owner.
 */
using System.Windows.Forms;

namespace Phoenix.UI.Components.Curves.ECG.Transitions
{
    public partial class ModalWithoutTreatmentCurves : Form
    {
        public ModalWithoutTreatmentCurves()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates BorderlessForm and BtnTitle.
            SetPropertiesToInitialize();
        }

        private void SetPropertiesToInitialize()
        {
            BorderlessForm.SetDrag(BtnTitle);
            BorderlessForm.ResizeForm = false;
        }

        private void ModalWithoutTreatmentCurves_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult = DialogResult.OK;
            // The owning form, if any, closes with this dialog.
            Owner?.Close();
        }
    }
}
