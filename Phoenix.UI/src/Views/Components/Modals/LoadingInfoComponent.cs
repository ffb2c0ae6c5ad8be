using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Views.Components.Modals
{
    /// <summary>
    /// The small "loading" box shown over a curves control while its chart is redrawn.
    /// </summary>
    public class LoadingInfoComponent : Form
    {
        public LoadingInfoComponent()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Size = new Size(220, 64);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "Carregando...",
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI Semibold", 12F),
                ForeColor = Color.FromArgb(65, 65, 75),
            });
        }
    }
}
