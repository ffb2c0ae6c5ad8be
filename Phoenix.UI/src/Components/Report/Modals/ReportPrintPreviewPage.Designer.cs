using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace Phoenix.UI.Components.Report.Modals
{
    partial class ReportPrintPreviewPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                foreach (PictureBox page in FLPPages.Controls) page.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            BorderlessForm = new Guna2BorderlessForm(components);
            PanelHeader = new Guna2Panel();
            LblTitle = new Label();
            BtnClose = new Guna2Button();
            FLPPages = new FlowLayoutPanel();
            PanelHeader.SuspendLayout();
            SuspendLayout();
            // 
            // BorderlessForm
            // 
            BorderlessForm.BorderRadius = 8;
            BorderlessForm.ContainerControl = this;
            BorderlessForm.ResizeForm = false;
            // 
            // PanelHeader
            // 
            PanelHeader.BackColor = Color.FromArgb(65, 65, 75);
            PanelHeader.Controls.Add(LblTitle);
            PanelHeader.Controls.Add(BtnClose);
            PanelHeader.Dock = DockStyle.Top;
            PanelHeader.Margin = new Padding(0);
            PanelHeader.Name = "PanelHeader";
            PanelHeader.Padding = new Padding(0, 6, 16, 6);
            PanelHeader.Size = new Size(900, 48);
            PanelHeader.TabIndex = 0;
            // 
            // LblTitle
            // 
            LblTitle.Dock = DockStyle.Fill;
            LblTitle.Font = new Font("Segoe UI Semibold", 13.5F, FontStyle.Bold);
            LblTitle.ForeColor = Color.WhiteSmoke;
            LblTitle.Name = "LblTitle";
            LblTitle.Padding = new Padding(24, 0, 0, 0);
            LblTitle.TabIndex = 0;
            LblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // BtnClose
            // 
            BtnClose.BorderRadius = 2;
            BtnClose.Cursor = Cursors.Hand;
            BtnClose.Dock = DockStyle.Right;
            BtnClose.FillColor = Color.FromArgb(2, 114, 177);
            BtnClose.Font = new Font("Segoe UI Semibold", 11F);
            BtnClose.ForeColor = Color.White;
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new Size(120, 36);
            BtnClose.TabIndex = 1;
            BtnClose.Text = "Fechar";
            BtnClose.Click += BtnClose_Click;
            // 
            // FLPPages
            // 
            FLPPages.AutoScroll = true;
            FLPPages.BackColor = Color.FromArgb(233, 234, 237);
            FLPPages.Dock = DockStyle.Fill;
            FLPPages.FlowDirection = FlowDirection.TopDown;
            FLPPages.Margin = new Padding(0);
            FLPPages.Name = "FLPPages";
            FLPPages.Padding = new Padding(24, 16, 24, 0);
            FLPPages.TabIndex = 1;
            FLPPages.WrapContents = false;
            // 
            // ReportPrintPreviewPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(900, 720);
            ControlBox = false;
            Controls.Add(FLPPages);
            Controls.Add(PanelHeader);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReportPrintPreviewPage";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Visualizar impressão";
            PanelHeader.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Guna2BorderlessForm BorderlessForm;
        private Guna2Panel PanelHeader;
        private Label LblTitle;
        private Guna2Button BtnClose;
        private FlowLayoutPanel FLPPages;
    }
}
