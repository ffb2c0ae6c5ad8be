namespace Phoenix.UI.Views.Components.Modals
{
    partial class LoadingFilesComponent
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool _disposedValue;
        private Guna.UI2.WinForms.Guna2BorderlessForm GunaLoadingBordless;
        private Guna.UI2.WinForms.Guna2CircleProgressBar LoadingProgressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label LblDescription;
        private Guna.UI2.WinForms.Guna2Button LblLoadingFiles;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (_disposedValue)
            {
                return;
            }

            _disposedValue = true;
            LoadingProgressBar?.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingFilesComponent));
            GunaLoadingBordless = new Guna.UI2.WinForms.Guna2BorderlessForm(components);
            LoadingProgressBar = new Guna.UI2.WinForms.Guna2CircleProgressBar();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            LblDescription = new System.Windows.Forms.Label();
            LblLoadingFiles = new Guna.UI2.WinForms.Guna2Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // GunaLoadingBordless
            // 
            GunaLoadingBordless.AnimateWindow = true;
            GunaLoadingBordless.AnimationInterval = 300;
            GunaLoadingBordless.BorderRadius = 8;
            GunaLoadingBordless.ContainerControl = this;
            GunaLoadingBordless.DockIndicatorTransparencyValue = 0.6D;
            GunaLoadingBordless.DragForm = false;
            GunaLoadingBordless.ResizeForm = false;
            GunaLoadingBordless.TransparentWhileDrag = true;
            // 
            // LoadingProgressBar
            // 
            LoadingProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            LoadingProgressBar.Animated = true;
            LoadingProgressBar.BackColor = System.Drawing.Color.Transparent;
            LoadingProgressBar.FillColor = System.Drawing.Color.Transparent;
            LoadingProgressBar.FillThickness = 0;
            LoadingProgressBar.Font = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            LoadingProgressBar.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LoadingProgressBar.InnerColor = System.Drawing.Color.Transparent;
            LoadingProgressBar.Location = new System.Drawing.Point(310, 75);
            LoadingProgressBar.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            LoadingProgressBar.Minimum = 0;
            LoadingProgressBar.Name = "LoadingProgressBar";
            LoadingProgressBar.ProgressColor = System.Drawing.Color.FromArgb(2, 114, 177);
            LoadingProgressBar.ProgressColor2 = System.Drawing.Color.FromArgb(2, 114, 177);
            LoadingProgressBar.ProgressEndCap = System.Drawing.Drawing2D.LineCap.Round;
            LoadingProgressBar.ProgressOffset = 2;
            LoadingProgressBar.ProgressStartCap = System.Drawing.Drawing2D.LineCap.Round;
            LoadingProgressBar.ProgressThickness = 10;
            LoadingProgressBar.ShadowDecoration.Mode = Guna.UI2.WinForms.Enums.ShadowMode.Circle;
            LoadingProgressBar.ShowText = true;
            LoadingProgressBar.Size = new System.Drawing.Size(180, 180);
            LoadingProgressBar.TabIndex = 0;
            LoadingProgressBar.Text = "100%";
            LoadingProgressBar.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            LoadingProgressBar.Value = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(LblDescription, 0, 3);
            tableLayoutPanel1.Controls.Add(LblLoadingFiles, 0, 2);
            tableLayoutPanel1.Controls.Add(LoadingProgressBar, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(150, 150);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(800, 458);
            tableLayoutPanel1.TabIndex = 3;
            // 
            // LblDescription
            // 
            LblDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblDescription.AutoEllipsis = true;
            LblDescription.AutoSize = true;
            LblDescription.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            LblDescription.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            LblDescription.Location = new System.Drawing.Point(0, 361);
            LblDescription.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            LblDescription.Name = "LblDescription";
            LblDescription.Size = new System.Drawing.Size(800, 25);
            LblDescription.TabIndex = 4;
            LblDescription.Text = "Aguarde enquanto carregamos os arquivos extraídos";
            LblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblLoadingFiles
            // 
            LblLoadingFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblLoadingFiles.BackColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.BorderColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.CheckedState.BorderColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.CheckedState.CustomBorderColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.CheckedState.FillColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.CheckedState.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            LblLoadingFiles.CheckedState.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblLoadingFiles.DefaultAutoSize = true;
            LblLoadingFiles.DisabledState.BorderColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.DisabledState.CustomBorderColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.DisabledState.FillColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.DisabledState.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            LblLoadingFiles.DisabledState.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblLoadingFiles.FillColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.FocusedColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            LblLoadingFiles.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblLoadingFiles.HoverState.BorderColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.HoverState.CustomBorderColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.HoverState.FillColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.HoverState.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            LblLoadingFiles.HoverState.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblLoadingFiles.Image = (System.Drawing.Image)resources.GetObject("LblLoadingFiles.Image");
            LblLoadingFiles.ImageOffset = new System.Drawing.Point(-6, 0);
            LblLoadingFiles.ImageSize = new System.Drawing.Size(40, 40);
            LblLoadingFiles.Location = new System.Drawing.Point(0, 295);
            LblLoadingFiles.Margin = new System.Windows.Forms.Padding(0, 40, 0, 0);
            LblLoadingFiles.Name = "LblLoadingFiles";
            LblLoadingFiles.PressedColor = System.Drawing.Color.Transparent;
            LblLoadingFiles.PressedDepth = 0;
            LblLoadingFiles.Size = new System.Drawing.Size(800, 56);
            LblLoadingFiles.TabIndex = 11;
            LblLoadingFiles.Text = "Abrindo arquivos...";
            LblLoadingFiles.TextFormatNoPrefix = true;
            LblLoadingFiles.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // LoadingFilesComponent
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(1100, 758);
            ControlBox = false;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoadingFilesComponent";
            Padding = new System.Windows.Forms.Padding(150, 150, 150, 150);
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
