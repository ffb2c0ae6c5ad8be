using Phoenix.UI.Views.Components.GunaCustoms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Events
{
    partial class InfoEventComponent
    {
        // Variables declaration:
        private System.ComponentModel.IContainer components;
        private bool _disposedValue;
        private Label LblTimeEvent;
        private Label LblStatusEvent;
        private TagButtonComponent BtnTagEvent;
        private Guna.UI2.WinForms.Guna2Separator SeparatorEvent;
        private Guna.UI2.WinForms.Guna2PictureBox BtnCopyEvent;
        private Guna.UI2.WinForms.Guna2PictureBox BtnShowExtraInfo;
        private FlowLayoutPanel FLPLeft;
        private FlowLayoutPanel FLPRight;
        private Label LblDescriptionEvent;
        private Panel PanelCenter;
        private Panel PanelRight;
        private ToolTip TooltipInfo;
        //**************************************************************************************************
        //**************************************************************************************************
        #region MyRegion
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new(typeof(InfoEventComponent));
            LblStatusEvent = new Label();
            LblTimeEvent = new Label();
            SeparatorEvent = new Guna.UI2.WinForms.Guna2Separator();
            BtnShowExtraInfo = new Guna.UI2.WinForms.Guna2PictureBox();
            BtnCopyEvent = new Guna.UI2.WinForms.Guna2PictureBox();
            FLPLeft = new FlowLayoutPanel();
            BtnTagEvent = new TagButtonComponent();
            FLPRight = new FlowLayoutPanel();
            LblDescriptionEvent = new Label();
            PanelCenter = new Panel();
            PanelRight = new Panel();
            TooltipInfo = new ToolTip(components);
            ((ISupportInitialize)BtnShowExtraInfo).BeginInit();
            ((ISupportInitialize)BtnCopyEvent).BeginInit();
            FLPLeft.SuspendLayout();
            FLPRight.SuspendLayout();
            PanelCenter.SuspendLayout();
            PanelRight.SuspendLayout();
            SuspendLayout();
            // 
            // LblStatusEvent
            // 
            LblStatusEvent.Anchor = AnchorStyles.None;
            LblStatusEvent.AutoEllipsis = true;
            LblStatusEvent.AutoSize = true;
            LblStatusEvent.BackColor = Color.Transparent;
            LblStatusEvent.Cursor = Cursors.Default;
            FLPLeft.SetFlowBreak(LblStatusEvent, true);
            LblStatusEvent.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblStatusEvent.ForeColor = Color.FromArgb(82, 82, 93);
            LblStatusEvent.Location = new Point(169, 12);
            LblStatusEvent.Margin = new Padding(16, 7, 16, 7);
            LblStatusEvent.MaximumSize = new Size(185, 27);
            LblStatusEvent.MinimumSize = new Size(185, 27);
            LblStatusEvent.Name = "LblStatusEvent";
            LblStatusEvent.Size = new Size(185, 27);
            LblStatusEvent.TabIndex = 1;
            LblStatusEvent.Text = "Nome";
            LblStatusEvent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LblTimeEvent
            // 
            LblTimeEvent.AutoEllipsis = true;
            LblTimeEvent.AutoSize = true;
            LblTimeEvent.BackColor = Color.Transparent;
            LblTimeEvent.Cursor = Cursors.Default;
            LblTimeEvent.Font = new Font("Segoe UI", 13.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblTimeEvent.ForeColor = Color.FromArgb(82, 82, 93);
            LblTimeEvent.Location = new Point(4, 7);
            LblTimeEvent.Margin = new Padding(4, 7, 16, 7);
            LblTimeEvent.MaximumSize = new Size(173, 37);
            LblTimeEvent.MinimumSize = new Size(133, 37);
            LblTimeEvent.Name = "LblTimeEvent";
            LblTimeEvent.Size = new Size(133, 37);
            LblTimeEvent.TabIndex = 0;
            LblTimeEvent.Text = "• Hora";
            LblTimeEvent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SeparatorEvent
            // 
            SeparatorEvent.BackColor = Color.Transparent;
            SeparatorEvent.Dock = DockStyle.Fill;
            SeparatorEvent.Location = new Point(0, 0);
            SeparatorEvent.Margin = new Padding(16, 7, 16, 7);
            SeparatorEvent.MinimumSize = new Size(13, 37);
            SeparatorEvent.Name = "SeparatorEvent";
            SeparatorEvent.Size = new Size(13, 52);
            SeparatorEvent.TabIndex = 3;
            // 
            // BtnShowExtraInfo
            // 
            BtnShowExtraInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnShowExtraInfo.BackColor = Color.Transparent;
            BtnShowExtraInfo.Cursor = Cursors.Hand;
            BtnShowExtraInfo.CustomizableEdges.BottomLeft = false;
            BtnShowExtraInfo.CustomizableEdges.BottomRight = false;
            BtnShowExtraInfo.CustomizableEdges.TopLeft = false;
            BtnShowExtraInfo.CustomizableEdges.TopRight = false;
            BtnShowExtraInfo.Enabled = false;
            BtnShowExtraInfo.FillColor = Color.Transparent;
            BtnShowExtraInfo.Image = (Image)resources.GetObject("BtnShowExtraInfo.Image");
            BtnShowExtraInfo.ImageRotate = 0F;
            BtnShowExtraInfo.Location = new Point(16, 11);
            BtnShowExtraInfo.Margin = new Padding(16, 11, 16, 11);
            BtnShowExtraInfo.MaximumSize = new Size(32, 30);
            BtnShowExtraInfo.MinimumSize = new Size(32, 30);
            BtnShowExtraInfo.Name = "BtnShowExtraInfo";
            BtnShowExtraInfo.Size = new Size(32, 30);
            BtnShowExtraInfo.SizeMode = PictureBoxSizeMode.Zoom;
            BtnShowExtraInfo.TabIndex = 6;
            BtnShowExtraInfo.TabStop = false;
            TooltipInfo.SetToolTip(BtnShowExtraInfo, "Clique para ver os detalhes...");
            BtnShowExtraInfo.Visible = false;
            // 
            // BtnCopyEvent
            // 
            BtnCopyEvent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnCopyEvent.BackColor = Color.Transparent;
            BtnCopyEvent.Cursor = Cursors.Hand;
            BtnCopyEvent.CustomizableEdges.BottomLeft = false;
            BtnCopyEvent.CustomizableEdges.BottomRight = false;
            BtnCopyEvent.CustomizableEdges.TopLeft = false;
            BtnCopyEvent.CustomizableEdges.TopRight = false;
            BtnCopyEvent.FillColor = Color.Transparent;
            BtnCopyEvent.Image = (Image)resources.GetObject("BtnCopyEvent.Image");
            BtnCopyEvent.ImageRotate = 0F;
            BtnCopyEvent.Location = new Point(80, 11);
            BtnCopyEvent.Margin = new Padding(16, 11, 4, 11);
            BtnCopyEvent.MaximumSize = new Size(32, 30);
            BtnCopyEvent.MinimumSize = new Size(32, 30);
            BtnCopyEvent.Name = "BtnCopyEvent";
            BtnCopyEvent.Size = new Size(32, 30);
            BtnCopyEvent.SizeMode = PictureBoxSizeMode.Zoom;
            BtnCopyEvent.TabIndex = 5;
            BtnCopyEvent.TabStop = false;
            // 
            // FLPLeft
            // 
            FLPLeft.AutoSize = true;
            FLPLeft.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FLPLeft.Controls.Add(LblTimeEvent);
            FLPLeft.Controls.Add(LblStatusEvent);
            FLPLeft.Controls.Add(BtnTagEvent);
            FLPLeft.Dock = DockStyle.Left;
            FLPLeft.Location = new Point(0, 0);
            FLPLeft.Margin = new Padding(0);
            FLPLeft.Name = "FLPLeft";
            FLPLeft.Size = new Size(583, 52);
            FLPLeft.TabIndex = 3;
            FLPLeft.WrapContents = false;
            // 
            // BtnTagEvent
            // 
            BtnTagEvent.Anchor = AnchorStyles.None;
            BtnTagEvent.BackColor = Color.Transparent;
            BtnTagEvent.BorderColor = Color.Transparent;
            BtnTagEvent.BorderRadius = 4;
            BtnTagEvent.Enabled = false;
            BtnTagEvent.FillColor = Color.Black;
            BtnTagEvent.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BtnTagEvent.ForeColor = Color.White;
            BtnTagEvent.Location = new Point(386, 9);
            BtnTagEvent.Margin = new Padding(16, 7, 16, 7);
            BtnTagEvent.MaximumSize = new Size(181, 32);
            BtnTagEvent.MinimumSize = new Size(181, 32);
            BtnTagEvent.Name = "BtnTagEvent";
            BtnTagEvent.Padding = new Padding(3, 0, 3, 2);
            BtnTagEvent.PressedColor = Color.Transparent;
            BtnTagEvent.Size = new Size(181, 32);
            BtnTagEvent.TabIndex = 2;
            BtnTagEvent.Text = "Tag";
            // 
            // FLPRight
            // 
            FLPRight.AutoSize = true;
            FLPRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FLPRight.Controls.Add(BtnShowExtraInfo);
            FLPRight.Controls.Add(BtnCopyEvent);
            FLPRight.Dock = DockStyle.Right;
            FLPRight.Location = new Point(628, 0);
            FLPRight.Margin = new Padding(0);
            FLPRight.Name = "FLPRight";
            FLPRight.Size = new Size(116, 52);
            FLPRight.TabIndex = 4;
            FLPRight.WrapContents = false;
            // 
            // LblDescriptionEvent
            // 
            LblDescriptionEvent.AutoEllipsis = true;
            LblDescriptionEvent.AutoSize = true;
            LblDescriptionEvent.BackColor = Color.Transparent;
            LblDescriptionEvent.Cursor = Cursors.Default;
            LblDescriptionEvent.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblDescriptionEvent.ForeColor = Color.FromArgb(82, 82, 93);
            LblDescriptionEvent.Location = new Point(16, 12);
            LblDescriptionEvent.Margin = new Padding(16, 12, 16, 12);
            LblDescriptionEvent.MaximumSize = new Size(333, 27);
            LblDescriptionEvent.MinimumSize = new Size(0, 27);
            LblDescriptionEvent.Name = "LblDescriptionEvent";
            LblDescriptionEvent.Size = new Size(0, 27);
            LblDescriptionEvent.TabIndex = 3;
            LblDescriptionEvent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // PanelCenter
            // 
            PanelCenter.AutoSize = true;
            PanelCenter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelCenter.Controls.Add(SeparatorEvent);
            PanelCenter.Dock = DockStyle.Fill;
            PanelCenter.Location = new Point(583, 0);
            PanelCenter.Margin = new Padding(0);
            PanelCenter.MinimumSize = new Size(13, 37);
            PanelCenter.Name = "PanelCenter";
            PanelCenter.Size = new Size(13, 52);
            PanelCenter.TabIndex = 5;
            // 
            // PanelRight
            // 
            PanelRight.AutoSize = true;
            PanelRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelRight.Controls.Add(LblDescriptionEvent);
            PanelRight.Dock = DockStyle.Right;
            PanelRight.Location = new Point(596, 0);
            PanelRight.Margin = new Padding(0);
            PanelRight.Name = "PanelRight";
            PanelRight.Size = new Size(32, 52);
            PanelRight.TabIndex = 6;
            // 
            // TooltipInfo
            // 
            TooltipInfo.AutomaticDelay = 0;
            TooltipInfo.AutoPopDelay = 3000;
            TooltipInfo.InitialDelay = 300;
            TooltipInfo.ReshowDelay = 300;
            TooltipInfo.ToolTipTitle = "Informações";
            // 
            // InfoEventComponent
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.White;
            Controls.Add(PanelCenter);
            Controls.Add(FLPLeft);
            Controls.Add(PanelRight);
            Controls.Add(FLPRight);
            Margin = new Padding(0);
            MaximumSize = new Size(0, 52);
            MinimumSize = new Size(0, 52);
            Name = "InfoEventComponent";
            Size = new Size(744, 52);
            Load += InfoEventComponent_Load;
            ((ISupportInitialize)BtnShowExtraInfo).EndInit();
            ((ISupportInitialize)BtnCopyEvent).EndInit();
            FLPLeft.ResumeLayout(false);
            FLPLeft.PerformLayout();
            FLPRight.ResumeLayout(false);
            PanelCenter.ResumeLayout(false);
            PanelRight.ResumeLayout(false);
            PanelRight.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
