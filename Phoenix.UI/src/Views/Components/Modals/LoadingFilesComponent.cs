/*
 * Shows a circular progress bar while files load, then swaps to a success image and message once
 * progress reaches 90. Callers await UpdateProgressBar repeatedly with increments. The running
 * total lives in ProgressValue and is copied to the bar on the UI thread.
 */
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Views.Components.Modals
{
    internal partial class LoadingFilesComponent : Form, ILoadingComponent
    {
        private double ProgressValue { get; set; }

        public LoadingFilesComponent()
        {
            InitializeComponent();
            TopMost = false;

            ProgressValue = 0;
            LoadingProgressBar.Value = 0;
        }

        public async Task UpdateProgressBar(double valueToIncrement)
        {
            // The increment is not added on this path. With steps of 30 the total goes 30, 60, 90,
            // and the fourth call shows success. Because the total becomes 100, every later call
            // repeats this branch.
            if (ProgressValue >= 90)
            {
                Invoke(new MethodInvoker(() =>
                {
                    SuspendLayout();
                }));
                ProgressValue = 100;
                LoadingProgressBar.Invoke(new MethodInvoker(() =>
                {
                    LoadingProgressBar.Value = 0;
                    LoadingProgressBar.Animated = false;
                    LoadingProgressBar.ShowText = false;
                        
                    LoadingProgressBar.Image = Properties.Resources.Extract_Success_66;
                    // The success image height is scaled by ComputeHeight and used for both sides
                    // of a square bar and image.
                    int imageSize = (int)UI.Utils.ComputeResolutionUtils.ComputeHeight(LoadingProgressBar.Image.Size.Height);
                    LoadingProgressBar.Size = new Size(imageSize, imageSize);
                    LoadingProgressBar.ImageSize = new Size(imageSize, imageSize);

                    LoadingProgressBar.Invalidate();
                }));

                LblLoadingFiles.Invoke(new MethodInvoker(() =>
                {
                    LblLoadingFiles.Text = "Arquivos abertos com sucesso!";
                    LblLoadingFiles.Invalidate();
                }));

                LblDescription.Invoke(new MethodInvoker(() =>
                {
                    LblDescription.Hide();
                    LblDescription.Invalidate();
                }));

                Invoke(new MethodInvoker(() =>
                {
                    ResumeLayout();
                    Invalidate();
                    Update();
                }));

                // The returned task completes only after 1.3 seconds, so an awaiting caller waits
                // with the success state shown.
                await Task.Delay(1300);
                return;
            }

            ProgressValue += valueToIncrement;

            if (LoadingProgressBar.InvokeRequired)
            {
                LoadingProgressBar.Invoke(new MethodInvoker(()=>
                {
                    InvokeUpdateProgressBar();
                }));
            }
            else
            {
                InvokeUpdateProgressBar();
            }

            await Task.Delay(10);
        }

        private void InvokeUpdateProgressBar()
        {
            // The cast truncates, so a total of 45.7 displays as 45.
            LoadingProgressBar.Value = (int)ProgressValue;
            LoadingProgressBar.Invalidate();
            LoadingProgressBar.Update();
        }
    }
}
