using Phoenix.UI.Cache;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Views
{
    /// <summary>
    /// Shown while the program starts: it fetches the API tokens (AppCacheStorage, which then keeps
    /// them renewed) and closes with Yes, letting the main window open. A failed fetch only leaves
    /// AppCacheStorage's status without connection.
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(65, 65, 75);
            Size = new Size(480, 240);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI Semibold", 20F, FontStyle.Bold),
                ForeColor = Color.White,
                Text = "Phoenix\r\nCarregando...",
            });
            Shown += SplashScreen_Shown;
        }

        private async void SplashScreen_Shown(object sender, EventArgs e)
        {
            try
            {
                await AppCacheStorage.RefreshConfigRCoreTokens();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                DialogResult = DialogResult.Yes;
            }
        }
    }
}
