namespace Phoenix.UI.Components.Shared.SubComponents
{
    partial class DataTransferChoiceChildControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTransferChoiceChildControl));
            PanelBorder = new Guna.UI2.WinForms.Guna2Panel();
            PanelBorderHeader = new Guna.UI2.WinForms.Guna2Panel();
            TLPHeader = new System.Windows.Forms.TableLayoutPanel();
            Icon = new Guna.UI2.WinForms.Guna2PictureBox();
            LblTitle = new System.Windows.Forms.Label();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            BtnOpenFiles = new Guna.UI2.WinForms.Guna2Button();
            BtnDataTransfer = new Guna.UI2.WinForms.Guna2Button();
            BtnHome = new Guna.UI2.WinForms.Guna2Button();
            PanelBorder.SuspendLayout();
            PanelBorderHeader.SuspendLayout();
            TLPHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Icon).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // PanelBorder
            // 
            PanelBorder.AutoSize = true;
            PanelBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            PanelBorder.BackColor = System.Drawing.Color.Transparent;
            PanelBorder.BorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            PanelBorder.BorderRadius = 2;
            PanelBorder.BorderThickness = 1;
            PanelBorder.Controls.Add(flowLayoutPanel1);
            PanelBorder.Controls.Add(PanelBorderHeader);
            PanelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            PanelBorder.Location = new System.Drawing.Point(0, 0);
            PanelBorder.Margin = new System.Windows.Forms.Padding(0);
            PanelBorder.Name = "PanelBorder";
            PanelBorder.Padding = new System.Windows.Forms.Padding(32);
            PanelBorder.Size = new System.Drawing.Size(664, 376);
            PanelBorder.TabIndex = 0;
            // 
            // PanelBorderHeader
            // 
            PanelBorderHeader.AutoSize = true;
            PanelBorderHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            PanelBorderHeader.BorderColor = System.Drawing.Color.Transparent;
            PanelBorderHeader.Controls.Add(TLPHeader);
            PanelBorderHeader.CustomBorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            PanelBorderHeader.CustomBorderThickness = new System.Windows.Forms.Padding(0, 0, 0, 1);
            PanelBorderHeader.Dock = System.Windows.Forms.DockStyle.Top;
            PanelBorderHeader.Location = new System.Drawing.Point(32, 32);
            PanelBorderHeader.Margin = new System.Windows.Forms.Padding(0);
            PanelBorderHeader.Name = "PanelBorderHeader";
            PanelBorderHeader.Padding = new System.Windows.Forms.Padding(0, 0, 0, 32);
            PanelBorderHeader.Size = new System.Drawing.Size(600, 88);
            PanelBorderHeader.TabIndex = 0;
            // 
            // TLPHeader
            // 
            TLPHeader.AutoSize = true;
            TLPHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TLPHeader.ColumnCount = 2;
            TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TLPHeader.Controls.Add(Icon, 0, 0);
            TLPHeader.Controls.Add(LblTitle, 1, 0);
            TLPHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            TLPHeader.Location = new System.Drawing.Point(0, 0);
            TLPHeader.Margin = new System.Windows.Forms.Padding(0);
            TLPHeader.Name = "TLPHeader";
            TLPHeader.RowCount = 1;
            TLPHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPHeader.Size = new System.Drawing.Size(600, 56);
            TLPHeader.TabIndex = 1;
            // 
            // Icon
            // 
            Icon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Icon.FillColor = System.Drawing.Color.Transparent;
            Icon.Image = (System.Drawing.Image)resources.GetObject("Icon.Image");
            Icon.ImageRotate = 0F;
            Icon.Location = new System.Drawing.Point(0, 0);
            Icon.Margin = new System.Windows.Forms.Padding(0);
            Icon.Name = "Icon";
            Icon.Size = new System.Drawing.Size(56, 56);
            Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            Icon.TabIndex = 0;
            Icon.TabStop = false;
            // 
            // LblTitle
            // 
            LblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblTitle.AutoSize = true;
            LblTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LblTitle.Location = new System.Drawing.Point(88, 12);
            LblTitle.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
            LblTitle.Name = "LblTitle";
            LblTitle.Size = new System.Drawing.Size(512, 32);
            LblTitle.TabIndex = 1;
            LblTitle.Text = "Arquivos extraídos com sucesso!";
            LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel1.Controls.Add(BtnOpenFiles);
            flowLayoutPanel1.Controls.Add(BtnDataTransfer);
            flowLayoutPanel1.Controls.Add(BtnHome);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel1.Location = new System.Drawing.Point(32, 120);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            flowLayoutPanel1.Size = new System.Drawing.Size(600, 224);
            flowLayoutPanel1.TabIndex = 3;
            flowLayoutPanel1.WrapContents = false;
            // 
            // BtnOpenFiles
            // 
            BtnOpenFiles.BorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            BtnOpenFiles.BorderRadius = 2;
            BtnOpenFiles.BorderThickness = 1;
            BtnOpenFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnOpenFiles.DisabledState.BorderColor = System.Drawing.Color.DarkGray;
            BtnOpenFiles.DisabledState.CustomBorderColor = System.Drawing.Color.DarkGray;
            BtnOpenFiles.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
            BtnOpenFiles.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            BtnOpenFiles.FillColor = System.Drawing.Color.White;
            BtnOpenFiles.Font = new System.Drawing.Font("Segoe UI", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BtnOpenFiles.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            BtnOpenFiles.Image = (System.Drawing.Image)resources.GetObject("BtnOpenFiles.Image");
            BtnOpenFiles.ImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            BtnOpenFiles.ImageOffset = new System.Drawing.Point(6, 0);
            BtnOpenFiles.ImageSize = new System.Drawing.Size(28, 28);
            BtnOpenFiles.Location = new System.Drawing.Point(0, 32);
            BtnOpenFiles.Margin = new System.Windows.Forms.Padding(0);
            BtnOpenFiles.MinimumSize = new System.Drawing.Size(600, 48);
            BtnOpenFiles.Name = "BtnOpenFiles";
            BtnOpenFiles.Padding = new System.Windows.Forms.Padding(18, 4, 0, 4);
            BtnOpenFiles.Size = new System.Drawing.Size(600, 48);
            BtnOpenFiles.TabIndex = 12;
            BtnOpenFiles.Text = "Abrir arquivos extraídos";
            BtnOpenFiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            BtnOpenFiles.TextFormatNoPrefix = true;
            // 
            // BtnDataTransfer
            // 
            BtnDataTransfer.BorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            BtnDataTransfer.BorderRadius = 2;
            BtnDataTransfer.BorderThickness = 1;
            BtnDataTransfer.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnDataTransfer.DisabledState.BorderColor = System.Drawing.Color.DarkGray;
            BtnDataTransfer.DisabledState.CustomBorderColor = System.Drawing.Color.DarkGray;
            BtnDataTransfer.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
            BtnDataTransfer.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            BtnDataTransfer.FillColor = System.Drawing.Color.White;
            BtnDataTransfer.Font = new System.Drawing.Font("Segoe UI", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BtnDataTransfer.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            BtnDataTransfer.Image = (System.Drawing.Image)resources.GetObject("BtnDataTransfer.Image");
            BtnDataTransfer.ImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            BtnDataTransfer.ImageOffset = new System.Drawing.Point(6, 0);
            BtnDataTransfer.ImageSize = new System.Drawing.Size(28, 28);
            BtnDataTransfer.Location = new System.Drawing.Point(0, 104);
            BtnDataTransfer.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            BtnDataTransfer.MinimumSize = new System.Drawing.Size(600, 48);
            BtnDataTransfer.Name = "BtnDataTransfer";
            BtnDataTransfer.Padding = new System.Windows.Forms.Padding(18, 4, 0, 4);
            BtnDataTransfer.Size = new System.Drawing.Size(600, 48);
            BtnDataTransfer.TabIndex = 14;
            BtnDataTransfer.Text = "Extrair mais arquivos";
            BtnDataTransfer.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            BtnDataTransfer.TextFormatNoPrefix = true;
            // 
            // BtnHome
            // 
            BtnHome.BorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            BtnHome.BorderRadius = 2;
            BtnHome.BorderThickness = 1;
            BtnHome.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnHome.DisabledState.BorderColor = System.Drawing.Color.DarkGray;
            BtnHome.DisabledState.CustomBorderColor = System.Drawing.Color.DarkGray;
            BtnHome.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
            BtnHome.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            BtnHome.FillColor = System.Drawing.Color.White;
            BtnHome.Font = new System.Drawing.Font("Segoe UI", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BtnHome.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            BtnHome.Image = (System.Drawing.Image)resources.GetObject("BtnHome.Image");
            BtnHome.ImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            BtnHome.ImageOffset = new System.Drawing.Point(6, 0);
            BtnHome.ImageSize = new System.Drawing.Size(26, 26);
            BtnHome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnHome.Location = new System.Drawing.Point(0, 176);
            BtnHome.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            BtnHome.MinimumSize = new System.Drawing.Size(600, 48);
            BtnHome.Name = "BtnHome";
            BtnHome.Padding = new System.Windows.Forms.Padding(18, 4, 0, 4);
            BtnHome.Size = new System.Drawing.Size(600, 48);
            BtnHome.TabIndex = 15;
            BtnHome.Text = "Voltar para a página inicial";
            BtnHome.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            BtnHome.TextFormatNoPrefix = true;
            // 
            // DataTransferChoiceChildControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.WhiteSmoke;
            Controls.Add(PanelBorder);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "DataTransferChoiceChildControl";
            Size = new System.Drawing.Size(664, 376);
            PanelBorder.ResumeLayout(false);
            PanelBorder.PerformLayout();
            PanelBorderHeader.ResumeLayout(false);
            PanelBorderHeader.PerformLayout();
            TLPHeader.ResumeLayout(false);
            TLPHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)Icon).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Guna.UI2.WinForms.Guna2Panel PanelBorder;
        private Guna.UI2.WinForms.Guna2Panel PanelBorderHeader;
        private System.Windows.Forms.TableLayoutPanel TLPHeader;
        private Guna.UI2.WinForms.Guna2PictureBox Icon;
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Guna.UI2.WinForms.Guna2Button BtnOpenFiles;
        private Guna.UI2.WinForms.Guna2Button BtnDataTransfer;
        private Guna.UI2.WinForms.Guna2Button BtnHome;
    }
}
