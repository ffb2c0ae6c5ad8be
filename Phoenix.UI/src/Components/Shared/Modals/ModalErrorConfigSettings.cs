/*
 * Shows a borderless dialog with a header (alert icon, title and close button) above a body label
 * whose text callers set through Description, from any thread. The constructor builds the controls
 * first and then registers the drag handles. Closing the dialog also closes the window that owns
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace Phoenix.UI.Components.Shared.Modals {
    public class ModalErrorConfigSettings : Form {
        #region Controls and Properties

        private IContainer components;
        private Guna2Panel PanelHeader;
        private Guna2BorderlessForm BorderlessForm;
        private TableLayoutPanel TLPHeaderContent;
        private Guna2PictureBox AlertIcon;
        private Label LblTitle;
        private Guna2ControlBox BtnCloseWindow;
        private FlowLayoutPanel FLPBody;
        private Label LblDescription;

        /// <summary>
        /// Browsable(true) lists Description in the designer's property grid. The getter reads the
        /// label directly, without marshaling to the UI thread.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Description {
            get { return LblDescription.Text; }
            set {
                if(LblDescription.InvokeRequired) {
                    // Invoke runs the update on the label's UI thread and blocks the caller until
                    // it finishes, so worker threads can set the text.
                    LblDescription.Invoke(new MethodInvoker(() => SetDescription(value)));
                } else {
                    SetDescription(value);
                }
            }
        }

        #endregion

        #region Constructors

        public ModalErrorConfigSettings() {
            InitializeComponent();
            // This must run after InitializeComponent, which creates the label and table passed to
            // SetDrag. Before that, both fields are still null.
            SetPropertiesToInitialize();
        }

        #endregion

        #region Methods

        private void SetPropertiesToInitialize() {
            // The title and header table cover the header, so both must be drag handles for the
            // borderless form to move.
            BorderlessForm.SetDrag(new(){LblTitle, TLPHeaderContent});
        }

        private void SetDescription(string value) {
            LblDescription.Text = value;
            // Forces a repaint after the text change.
            LblDescription.Invalidate();
        }
        #endregion

        #region Events

        private void BtnCloseWindow_Click(object sender, EventArgs e) {
            // Closes the opening window too; with no owner only this dialog closes.
            Owner?.Close();
            Close();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposing components also releases BorderlessForm, because it was constructed with that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form and FLPBody auto-size, so the dialog's height follows the body. A MaximumSize
        /// height of 0 sets no height limit, while the width is held at 500.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModalErrorConfigSettings));
            PanelHeader = new Guna2Panel();
            TLPHeaderContent = new TableLayoutPanel();
            BtnCloseWindow = new Guna2ControlBox();
            AlertIcon = new Guna2PictureBox();
            LblTitle = new Label();
            BorderlessForm = new Guna2BorderlessForm(components);
            FLPBody = new FlowLayoutPanel();
            LblDescription = new Label();
            PanelHeader.SuspendLayout();
            TLPHeaderContent.SuspendLayout();
            ((ISupportInitialize)AlertIcon).BeginInit();
            FLPBody.SuspendLayout();
            SuspendLayout();
            // 
            // PanelHeader
            // 
            PanelHeader.BackColor = Color.FromArgb(65, 65, 75);
            PanelHeader.Controls.Add(TLPHeaderContent);
            PanelHeader.Dock = DockStyle.Top;
            PanelHeader.Location = new Point(0, 0);
            PanelHeader.Margin = new Padding(0);
            PanelHeader.Name = "PanelHeader";
            PanelHeader.Size = new Size(500, 48);
            PanelHeader.TabIndex = 0;
            // 
            // TLPHeaderContent
            // 
            TLPHeaderContent.ColumnCount = 3;
            TLPHeaderContent.ColumnStyles.Add(new ColumnStyle());
            TLPHeaderContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TLPHeaderContent.ColumnStyles.Add(new ColumnStyle());
            TLPHeaderContent.Controls.Add(BtnCloseWindow, 2, 0);
            TLPHeaderContent.Controls.Add(AlertIcon, 0, 0);
            TLPHeaderContent.Controls.Add(LblTitle, 1, 0);
            TLPHeaderContent.Dock = DockStyle.Fill;
            TLPHeaderContent.Location = new Point(0, 0);
            TLPHeaderContent.Margin = new Padding(0);
            TLPHeaderContent.Name = "TLPHeaderContent";
            TLPHeaderContent.RowCount = 1;
            TLPHeaderContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TLPHeaderContent.Size = new Size(500, 48);
            TLPHeaderContent.TabIndex = 0;
            // 
            // BtnCloseWindow
            // 
            BtnCloseWindow.Anchor = AnchorStyles.Right;
            BtnCloseWindow.Animated = true;
            BtnCloseWindow.BorderColor = Color.Transparent;
            BtnCloseWindow.BorderRadius = 2;
            BtnCloseWindow.Cursor = Cursors.Hand;
            BtnCloseWindow.CustomClick = true;
            BtnCloseWindow.CustomIconSize = 6F;
            BtnCloseWindow.FillColor = Color.FromArgb(82, 82, 93);
            BtnCloseWindow.IconColor = Color.WhiteSmoke;
            BtnCloseWindow.Location = new Point(460, 12);
            BtnCloseWindow.Margin = new Padding(16, 0, 16, 0);
            BtnCloseWindow.Name = "BtnCloseWindow";
            BtnCloseWindow.Size = new Size(24, 24);
            BtnCloseWindow.TabIndex = 3;
            BtnCloseWindow.Click += new EventHandler(BtnCloseWindow_Click);
            // 
            // AlertIcon
            // 
            AlertIcon.Anchor = AnchorStyles.Left;
            AlertIcon.Image = (Image)resources.GetObject("AlertIcon.Image");
            AlertIcon.ImageRotate = 0F;
            AlertIcon.Location = new Point(16, 8);
            AlertIcon.Margin = new Padding(16, 0, 0, 0);
            AlertIcon.MinimumSize = new Size(32, 32);
            AlertIcon.Name = "AlertIcon";
            AlertIcon.Size = new Size(32, 32);
            AlertIcon.SizeMode = PictureBoxSizeMode.Zoom;
            AlertIcon.TabIndex = 1;
            AlertIcon.TabStop = false;
            // 
            // LblTitle
            // 
            LblTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            LblTitle.AutoEllipsis = true;
            LblTitle.AutoSize = true;
            LblTitle.Font = new Font("Segoe UI Semibold", 13.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblTitle.ForeColor = Color.WhiteSmoke;
            LblTitle.Location = new Point(64, 11);
            LblTitle.Margin = new Padding(16, 0, 0, 0);
            LblTitle.Name = "LblTitle";
            LblTitle.Size = new Size(380, 25);
            LblTitle.TabIndex = 2;
            LblTitle.Text = "Mais informações";
            LblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // BorderlessForm
            // 
            BorderlessForm.AnimateWindow = true;
            BorderlessForm.AnimationInterval = 300;
            BorderlessForm.BorderRadius = 8;
            BorderlessForm.ContainerControl = this;
            BorderlessForm.DockIndicatorTransparencyValue = 0.6D;
            BorderlessForm.ResizeForm = false;
            BorderlessForm.TransparentWhileDrag = true;
            // 
            // FLPBody
            // 
            FLPBody.AutoSize = true;
            FLPBody.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FLPBody.Controls.Add(LblDescription);
            FLPBody.Dock = DockStyle.Fill;
            FLPBody.FlowDirection = FlowDirection.TopDown;
            FLPBody.Location = new Point(0, 48);
            FLPBody.Margin = new Padding(0);
            FLPBody.MaximumSize = new Size(500, 0);
            FLPBody.Name = "FLPBody";
            FLPBody.Padding = new Padding(24, 32, 24, 32);
            FLPBody.Size = new Size(500, 97);
            FLPBody.TabIndex = 1;
            FLPBody.WrapContents = false;
            // 
            // LblDescription
            // 
            LblDescription.AutoSize = true;
            FLPBody.SetFlowBreak(LblDescription, true);
            LblDescription.Font = new Font("Segoe UI Semibold", 13.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblDescription.ForeColor = Color.FromArgb(94, 144, 81);
            LblDescription.Location = new Point(24, 32);
            LblDescription.Margin = new Padding(0);
            LblDescription.Name = "LblDescription";
            LblDescription.Size = new Size(144, 25);
            LblDescription.TabIndex = 0;
            LblDescription.Text = "Descrição aqui...";
            LblDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ModalErrorConfigSettings
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(500, 145);
            ControlBox = false;
            Controls.Add(FLPBody);
            Controls.Add(PanelHeader);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ModalErrorConfigSettings";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ModalErrorConfigSettings";
            PanelHeader.ResumeLayout(false);
            TLPHeaderContent.ResumeLayout(false);
            TLPHeaderContent.PerformLayout();
            ((ISupportInitialize)AlertIcon).EndInit();
            FLPBody.ResumeLayout(false);
            FLPBody.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
