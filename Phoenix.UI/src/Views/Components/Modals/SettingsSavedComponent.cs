/*
 * A borderless, rounded-corner modal form, centered on screen, that shows a picture above a
 * success message. The table's two 50% outer rows split the spare height, so the image and text
 * sit in the vertical middle. WaitSecondsAsync only delays and never closes the form itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace Phoenix.UI.Views.Components.Modals
{
    public class SettingsSavedComponent : System.Windows.Forms.Form
    {
        private IContainer components;
        private TableLayoutPanel TLPContent;
        private Guna2Button LblSavedSuccessfully;
        private Guna2Button BtnImage;
        private Guna2BorderlessForm BorderlessForm;

        public SettingsSavedComponent()
        {
            // Builds every control and the BorderlessForm wrapper. The fields stay null until this
            // runs.
            InitializeComponent();
        }
        /// <summary>
        /// timer is in milliseconds, passed straight to Task.Delay: 2000 waits two seconds, -1
        /// waits forever, other negatives throw.
        /// </summary>
        public async Task WaitSecondsAsync(int timer)
        {
            await Task.Delay(timer);
        }

        /// <summary>
        /// components owns BorderlessForm, so disposing it here also releases that wrapper.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsSavedComponent));
            this.TLPContent = new TableLayoutPanel();
            this.LblSavedSuccessfully = new Guna2Button();
            this.BtnImage = new Guna2Button();
            this.BorderlessForm = new Guna2BorderlessForm(this.components);
            this.TLPContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // TLPContent
            // 
            this.TLPContent.AutoSize = true;
            this.TLPContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.TLPContent.BackColor = Color.Transparent;
            this.TLPContent.ColumnCount = 1;
            this.TLPContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TLPContent.Controls.Add(this.LblSavedSuccessfully, 0, 2);
            this.TLPContent.Controls.Add(this.BtnImage, 0, 1);
            this.TLPContent.Dock = DockStyle.Fill;
            this.TLPContent.Location = new Point(150, 150);
            this.TLPContent.Margin = new Padding(0);
            this.TLPContent.Name = "TLPContent";
            this.TLPContent.RowCount = 4;
            this.TLPContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.TLPContent.RowStyles.Add(new RowStyle());
            this.TLPContent.RowStyles.Add(new RowStyle());
            this.TLPContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.TLPContent.Size = new Size(782, 411);
            this.TLPContent.TabIndex = 4;
            // 
            // LblSavedSuccessfully
            // 
            this.LblSavedSuccessfully.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LblSavedSuccessfully.BackColor = Color.Transparent;
            this.LblSavedSuccessfully.BorderColor = Color.Transparent;
            this.LblSavedSuccessfully.CheckedState.BorderColor = Color.Transparent;
            this.LblSavedSuccessfully.CheckedState.CustomBorderColor = Color.Transparent;
            this.LblSavedSuccessfully.CheckedState.FillColor = Color.Transparent;
            this.LblSavedSuccessfully.CheckedState.Font = new Font("Segoe UI", 32F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.LblSavedSuccessfully.CheckedState.ForeColor = Color.FromArgb(82, 82, 93);
            this.LblSavedSuccessfully.DefaultAutoSize = true;
            this.LblSavedSuccessfully.DisabledState.BorderColor = Color.Transparent;
            this.LblSavedSuccessfully.DisabledState.CustomBorderColor = Color.Transparent;
            this.LblSavedSuccessfully.DisabledState.FillColor = Color.Transparent;
            this.LblSavedSuccessfully.DisabledState.Font = new Font("Segoe UI", 32F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.LblSavedSuccessfully.DisabledState.ForeColor = Color.FromArgb(82, 82, 93);
            this.LblSavedSuccessfully.FillColor = Color.Transparent;
            this.LblSavedSuccessfully.FocusedColor = Color.Transparent;
            this.LblSavedSuccessfully.Font = new Font("Segoe UI", 32F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.LblSavedSuccessfully.ForeColor = Color.FromArgb(82, 82, 93);
            this.LblSavedSuccessfully.HoverState.BorderColor = Color.Transparent;
            this.LblSavedSuccessfully.HoverState.CustomBorderColor = Color.Transparent;
            this.LblSavedSuccessfully.HoverState.FillColor = Color.Transparent;
            this.LblSavedSuccessfully.HoverState.Font = new Font("Segoe UI", 32F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.LblSavedSuccessfully.HoverState.ForeColor = Color.FromArgb(82, 82, 93);
            this.LblSavedSuccessfully.Image = (Image)resources.GetObject("LblSavedSuccessfully.Image");
            this.LblSavedSuccessfully.ImageOffset = new Point(-6, 0);
            this.LblSavedSuccessfully.ImageSize = new Size(40, 40);
            this.LblSavedSuccessfully.Location = new Point(0, 238);
            this.LblSavedSuccessfully.Margin = new Padding(0, 40, 0, 0);
            this.LblSavedSuccessfully.Name = "LblSavedSuccessfully";
            this.LblSavedSuccessfully.PressedColor = Color.Transparent;
            this.LblSavedSuccessfully.PressedDepth = 0;
            this.LblSavedSuccessfully.Size = new Size(782, 56);
            this.LblSavedSuccessfully.TabIndex = 11;
            this.LblSavedSuccessfully.Text = "Configurações salvas com sucesso!";
            this.LblSavedSuccessfully.TextFormatNoPrefix = true;
            this.LblSavedSuccessfully.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // BtnImage
            // 
            this.BtnImage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnImage.DisabledState.BorderColor = Color.DarkGray;
            this.BtnImage.DisabledState.CustomBorderColor = Color.DarkGray;
            this.BtnImage.DisabledState.FillColor = Color.FromArgb(169, 169, 169);
            this.BtnImage.DisabledState.ForeColor = Color.FromArgb(141, 141, 141);
            this.BtnImage.FillColor = Color.Transparent;
            this.BtnImage.Font = new Font("Segoe UI", 9F);
            this.BtnImage.ForeColor = Color.White;
            this.BtnImage.HoverState.BorderColor = Color.Transparent;
            this.BtnImage.HoverState.CustomBorderColor = Color.Transparent;
            this.BtnImage.HoverState.FillColor = Color.Transparent;
            this.BtnImage.HoverState.ForeColor = Color.Transparent;
            this.BtnImage.Image = (Image)resources.GetObject("BtnImage.Image");
            this.BtnImage.ImageSize = new Size(65, 65);
            this.BtnImage.Location = new Point(0, 117);
            this.BtnImage.Margin = new Padding(0);
            this.BtnImage.MinimumSize = new Size(81, 81);
            this.BtnImage.Name = "BtnImage";
            this.BtnImage.Size = new Size(782, 81);
            this.BtnImage.TabIndex = 12;
            this.BtnImage.Text = "0";
            // 
            // BorderlessForm
            // 
            this.BorderlessForm.AnimateWindow = true;
            this.BorderlessForm.AnimationInterval = 300;
            this.BorderlessForm.BorderRadius = 8;
            this.BorderlessForm.ContainerControl = this;
            this.BorderlessForm.DockIndicatorTransparencyValue = 0.6D;
            this.BorderlessForm.DragForm = false;
            this.BorderlessForm.ResizeForm = false;
            this.BorderlessForm.TransparentWhileDrag = true;
            // 
            // SettingsSavedComponent
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(1082, 711);
            this.Controls.Add(this.TLPContent);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.Name = "SettingsSavedComponent";
            this.Padding = new Padding(150, 150, 150, 150);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SettingsSavedComponent";
            this.TLPContent.ResumeLayout(false);
            this.TLPContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
