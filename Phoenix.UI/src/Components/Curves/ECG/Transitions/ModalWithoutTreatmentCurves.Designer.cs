using System.ComponentModel;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Curves.ECG.Transitions
{
    public partial class ModalWithoutTreatmentCurves : Form
    {
        private System.ComponentModel.IContainer components = null;
        private bool _disposedValue;
        private Guna.UI2.WinForms.Guna2BorderlessForm BorderlessForm;
        private Guna.UI2.WinForms.Guna2Button BtnTitle;
        private TableLayoutPanel TLPHeader;
        private Guna.UI2.WinForms.Guna2ControlBox BtnCloseWindow;

        private FlowLayoutPanel FLPBody;

        private Label LblTitle;

        private Label label1;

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
            BorderlessForm?.Dispose();
            BorderlessForm = null;
            FormClosing -= ModalWithoutTreatmentCurves_FormClosing;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModalWithoutTreatmentCurves));
            BorderlessForm = new Guna.UI2.WinForms.Guna2BorderlessForm(components);
            BtnTitle = new Guna.UI2.WinForms.Guna2Button();
            BtnCloseWindow = new Guna.UI2.WinForms.Guna2ControlBox();
            TLPHeader = new TableLayoutPanel();
            FLPBody = new FlowLayoutPanel();
            LblTitle = new Label();
            label1 = new Label();
            TLPHeader.SuspendLayout();
            FLPBody.SuspendLayout();
            SuspendLayout();
            // 
            // BorderlessForm
            // 
            BorderlessForm.AnimateWindow = true;
            BorderlessForm.AnimationInterval = 100;
            BorderlessForm.BorderRadius = 8;
            BorderlessForm.ContainerControl = this;
            BorderlessForm.DockForm = false;
            BorderlessForm.DockIndicatorTransparencyValue = 0.6D;
            BorderlessForm.ResizeForm = false;
            BorderlessForm.TransparentWhileDrag = true;
            //
            // BtnTitle
            //
            BtnTitle.BackColor = System.Drawing.Color.Transparent;
            BtnTitle.BorderColor = System.Drawing.Color.Transparent;
            BtnTitle.CheckedState.BorderColor = System.Drawing.Color.Transparent;
            BtnTitle.CheckedState.CustomBorderColor = System.Drawing.Color.Transparent;
            BtnTitle.CheckedState.FillColor = System.Drawing.Color.Transparent;
            BtnTitle.CheckedState.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            BtnTitle.CheckedState.ForeColor = System.Drawing.Color.WhiteSmoke;
            BtnTitle.DefaultAutoSize = true;
            BtnTitle.DisabledState.BorderColor = System.Drawing.Color.Transparent;
            BtnTitle.DisabledState.CustomBorderColor = System.Drawing.Color.Transparent;
            BtnTitle.DisabledState.FillColor = System.Drawing.Color.Transparent;
            BtnTitle.DisabledState.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            BtnTitle.DisabledState.ForeColor = System.Drawing.Color.WhiteSmoke;
            BtnTitle.Dock = DockStyle.Fill;
            BtnTitle.FillColor = System.Drawing.Color.Transparent;
            BtnTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            BtnTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            BtnTitle.HoverState.BorderColor = System.Drawing.Color.Transparent;
            BtnTitle.HoverState.CustomBorderColor = System.Drawing.Color.Transparent;
            BtnTitle.HoverState.FillColor = System.Drawing.Color.Transparent;
            BtnTitle.HoverState.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            BtnTitle.HoverState.ForeColor = System.Drawing.Color.WhiteSmoke;
            BtnTitle.Image = (System.Drawing.Image)resources.GetObject("BtnTitle.Image");
            BtnTitle.ImageAlign = HorizontalAlignment.Left;
            BtnTitle.ImageOffset = new System.Drawing.Point(8, 0);
            BtnTitle.ImageSize = new System.Drawing.Size(28, 28);
            BtnTitle.Location = new System.Drawing.Point(0, 0);
            BtnTitle.Margin = new Padding(0);
            BtnTitle.Name = "BtnTitle";
            BtnTitle.Padding = new Padding(6, 0, 0, 0);
            BtnTitle.PressedColor = System.Drawing.Color.Transparent;
            BtnTitle.PressedDepth = 0;
            BtnTitle.ShadowDecoration.BorderRadius = 0;
            BtnTitle.ShadowDecoration.Color = System.Drawing.Color.Transparent;
            BtnTitle.Size = new System.Drawing.Size(376, 48);
            BtnTitle.TabIndex = 0;
            BtnTitle.Text = "Mais informações";
            BtnTitle.TextAlign = HorizontalAlignment.Left;
            BtnTitle.TextFormatNoPrefix = true;
            BtnTitle.TextOffset = new System.Drawing.Point(12, 0);
            BtnTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            //
            // BtnCloseWindow
            //
            BtnCloseWindow.Anchor = AnchorStyles.Right;
            BtnCloseWindow.BackColor = System.Drawing.Color.Transparent;
            BtnCloseWindow.BorderColor = System.Drawing.Color.Transparent;
            BtnCloseWindow.BorderRadius = 2;
            BtnCloseWindow.Cursor = Cursors.Hand;
            BtnCloseWindow.CustomIconSize = 12F;
            BtnCloseWindow.FillColor = System.Drawing.Color.FromArgb(82, 82, 93);
            BtnCloseWindow.IconColor = System.Drawing.Color.WhiteSmoke;
            BtnCloseWindow.Location = new System.Drawing.Point(392, 12);
            BtnCloseWindow.Margin = new Padding(16, 4, 16, 4);
            BtnCloseWindow.Name = "BtnCloseWindow";
            BtnCloseWindow.Size = new System.Drawing.Size(24, 24);
            BtnCloseWindow.TabIndex = 1;
            // 
            // TLPHeader
            // 
            TLPHeader.AutoSize = true;
            TLPHeader.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TLPHeader.BackColor = System.Drawing.Color.FromArgb(65, 65, 75);
            TLPHeader.ColumnCount = 2;
            TLPHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TLPHeader.ColumnStyles.Add(new ColumnStyle());
            TLPHeader.Controls.Add(BtnCloseWindow, 1, 0);
            TLPHeader.Controls.Add(BtnTitle, 0, 0);
            TLPHeader.Dock = DockStyle.Top;
            TLPHeader.ForeColor = System.Drawing.Color.Transparent;
            TLPHeader.Location = new System.Drawing.Point(0, 0);
            TLPHeader.Margin = new Padding(0);
            TLPHeader.MinimumSize = new System.Drawing.Size(0, 48);
            TLPHeader.Name = "TLPHeader";
            TLPHeader.RowCount = 1;
            TLPHeader.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TLPHeader.Size = new System.Drawing.Size(432, 48);
            TLPHeader.TabIndex = 1;
            //
            // FLPBody
            //
            FLPBody.BackColor = System.Drawing.Color.Transparent;
            FLPBody.Controls.Add(LblTitle);
            FLPBody.Controls.Add(label1);
            FLPBody.Dock = DockStyle.Fill;
            FLPBody.FlowDirection = FlowDirection.TopDown;
            FLPBody.ForeColor = System.Drawing.Color.Transparent;
            FLPBody.Location = new System.Drawing.Point(0, 48);
            FLPBody.Margin = new Padding(0);
            FLPBody.Name = "FLPBody";
            FLPBody.Padding = new Padding(32, 32, 32, 24);
            FLPBody.Size = new System.Drawing.Size(432, 168);
            FLPBody.TabIndex = 2;
            FLPBody.WrapContents = false;
            // 
            // LblTitle
            // 
            LblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblTitle.AutoSize = true;
            LblTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            LblTitle.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblTitle.Location = new System.Drawing.Point(32, 32);
            LblTitle.Margin = new Padding(0);
            LblTitle.Name = "LblTitle";
            LblTitle.Size = new System.Drawing.Size(360, 21);
            LblTitle.TabIndex = 0;
            LblTitle.Text = "Tratamento sem dados gráficos";
            LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.AutoSize = true;
            FLPBody.SetFlowBreak(label1, true);
            label1.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            label1.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            label1.Location = new System.Drawing.Point(32, 69);
            label1.Margin = new Padding(0, 16, 0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(360, 63);
            label1.TabIndex = 1;
            label1.Text = "O tratamento selecionado não apresenta registros de dados gráficos, acesse a aba de eventos para visualizar os registros deste tratamento.";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModalWithoutTreatmentCurves
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(432, 216);
            ControlBox = false;
            Controls.Add(FLPBody);
            Controls.Add(TLPHeader);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            Name = "ModalWithoutTreatmentCurves";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ModalWithoutTreatmentCurves";
            FormClosing += new FormClosingEventHandler(ModalWithoutTreatmentCurves_FormClosing);
            TLPHeader.ResumeLayout(false);
            TLPHeader.PerformLayout();
            FLPBody.ResumeLayout(false);
            FLPBody.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
