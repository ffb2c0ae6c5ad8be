namespace Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents
{
    partial class CardConfigPeripheralsChildControl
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
            PanelBorder = new Guna.UI2.WinForms.Guna2Panel();
            TLPPeripheralsConfiguration = new System.Windows.Forms.TableLayoutPanel();
            LblFBRInstalled = new System.Windows.Forms.Label();
            LblEDHInstalled = new System.Windows.Forms.Label();
            LblEDLInstalled = new System.Windows.Forms.Label();
            LblSPO2Installed = new System.Windows.Forms.Label();
            LblECGInstalled = new System.Windows.Forms.Label();
            ToggleSwitchEDHInstalled = new Guna.UI2.WinForms.Guna2ToggleSwitch();
            ToggleSwitchEDLInstalled = new Guna.UI2.WinForms.Guna2ToggleSwitch();
            ToggleSwitchSPO2Installed = new Guna.UI2.WinForms.Guna2ToggleSwitch();
            ToggleSwitchECGInstalled = new Guna.UI2.WinForms.Guna2ToggleSwitch();
            ToggleSwitchFBRInstalled = new Guna.UI2.WinForms.Guna2ToggleSwitch();
            PanelBorder.SuspendLayout();
            TLPPeripheralsConfiguration.SuspendLayout();
            SuspendLayout();
            // 
            // PanelBorder
            // 
            PanelBorder.AutoSize = true;
            PanelBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            PanelBorder.BackColor = System.Drawing.Color.White;
            PanelBorder.BorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            PanelBorder.BorderRadius = 2;
            PanelBorder.BorderThickness = 1;
            PanelBorder.Controls.Add(TLPPeripheralsConfiguration);
            PanelBorder.Dock = System.Windows.Forms.DockStyle.Top;
            PanelBorder.Location = new System.Drawing.Point(1, 1);
            PanelBorder.Margin = new System.Windows.Forms.Padding(0);
            PanelBorder.Name = "PanelBorder";
            PanelBorder.Padding = new System.Windows.Forms.Padding(16);
            PanelBorder.Size = new System.Drawing.Size(498, 185);
            PanelBorder.TabIndex = 2;
            // 
            // TLPPeripheralsConfiguration
            // 
            TLPPeripheralsConfiguration.AutoSize = true;
            TLPPeripheralsConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TLPPeripheralsConfiguration.ColumnCount = 2;
            TLPPeripheralsConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TLPPeripheralsConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TLPPeripheralsConfiguration.Controls.Add(LblFBRInstalled, 0, 4);
            TLPPeripheralsConfiguration.Controls.Add(LblEDHInstalled, 0, 0);
            TLPPeripheralsConfiguration.Controls.Add(LblEDLInstalled, 0, 1);
            TLPPeripheralsConfiguration.Controls.Add(LblSPO2Installed, 0, 2);
            TLPPeripheralsConfiguration.Controls.Add(LblECGInstalled, 0, 3);
            TLPPeripheralsConfiguration.Controls.Add(ToggleSwitchEDHInstalled, 1, 0);
            TLPPeripheralsConfiguration.Controls.Add(ToggleSwitchEDLInstalled, 1, 1);
            TLPPeripheralsConfiguration.Controls.Add(ToggleSwitchSPO2Installed, 1, 2);
            TLPPeripheralsConfiguration.Controls.Add(ToggleSwitchECGInstalled, 1, 3);
            TLPPeripheralsConfiguration.Controls.Add(ToggleSwitchFBRInstalled, 1, 4);
            TLPPeripheralsConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            TLPPeripheralsConfiguration.Location = new System.Drawing.Point(16, 16);
            TLPPeripheralsConfiguration.Margin = new System.Windows.Forms.Padding(0);
            TLPPeripheralsConfiguration.Name = "TLPPeripheralsConfiguration";
            TLPPeripheralsConfiguration.RowCount = 5;
            TLPPeripheralsConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPPeripheralsConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPPeripheralsConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPPeripheralsConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPPeripheralsConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPPeripheralsConfiguration.Size = new System.Drawing.Size(466, 153);
            TLPPeripheralsConfiguration.TabIndex = 0;
            // 
            // LblFBRInstalled
            // 
            LblFBRInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblFBRInstalled.AutoSize = true;
            LblFBRInstalled.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblFBRInstalled.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblFBRInstalled.Location = new System.Drawing.Point(0, 132);
            LblFBRInstalled.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            LblFBRInstalled.Name = "LblFBRInstalled";
            LblFBRInstalled.Size = new System.Drawing.Size(233, 21);
            LblFBRInstalled.TabIndex = 10;
            LblFBRInstalled.Text = "FBR instalado:";
            LblFBRInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblEDHInstalled
            //
            LblEDHInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblEDHInstalled.AutoSize = true;
            LblEDHInstalled.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblEDHInstalled.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblEDHInstalled.Location = new System.Drawing.Point(0, 0);
            LblEDHInstalled.Margin = new System.Windows.Forms.Padding(0);
            LblEDHInstalled.Name = "LblEDHInstalled";
            LblEDHInstalled.Size = new System.Drawing.Size(233, 21);
            LblEDHInstalled.TabIndex = 6;
            LblEDHInstalled.Text = "Placa EDH instalada:";
            LblEDHInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblEDLInstalled
            //
            LblEDLInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblEDLInstalled.AutoSize = true;
            LblEDLInstalled.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblEDLInstalled.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblEDLInstalled.Location = new System.Drawing.Point(0, 33);
            LblEDLInstalled.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            LblEDLInstalled.Name = "LblEDLInstalled";
            LblEDLInstalled.Size = new System.Drawing.Size(233, 21);
            LblEDLInstalled.TabIndex = 7;
            LblEDLInstalled.Text = "Placa EDL instalada:";
            LblEDLInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblSPO2Installed
            //
            LblSPO2Installed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblSPO2Installed.AutoSize = true;
            LblSPO2Installed.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblSPO2Installed.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblSPO2Installed.Location = new System.Drawing.Point(0, 54);
            LblSPO2Installed.Margin = new System.Windows.Forms.Padding(0);
            LblSPO2Installed.Name = "LblSPO2Installed";
            LblSPO2Installed.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            LblSPO2Installed.Size = new System.Drawing.Size(233, 33);
            LblSPO2Installed.TabIndex = 8;
            LblSPO2Installed.Text = "SPO2 instalado:";
            LblSPO2Installed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblECGInstalled
            //
            LblECGInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblECGInstalled.AutoSize = true;
            LblECGInstalled.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblECGInstalled.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblECGInstalled.Location = new System.Drawing.Point(0, 99);
            LblECGInstalled.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            LblECGInstalled.Name = "LblECGInstalled";
            LblECGInstalled.Size = new System.Drawing.Size(233, 21);
            LblECGInstalled.TabIndex = 9;
            LblECGInstalled.Text = "ECG instalado:";
            LblECGInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ToggleSwitchEDHInstalled
            //
            ToggleSwitchEDHInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ToggleSwitchEDHInstalled.CheckedState.BorderColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchEDHInstalled.CheckedState.BorderThickness = 1;
            ToggleSwitchEDHInstalled.CheckedState.FillColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchEDHInstalled.CheckedState.InnerBorderColor = System.Drawing.Color.White;
            ToggleSwitchEDHInstalled.CheckedState.InnerColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ToggleSwitchEDHInstalled.Cursor = System.Windows.Forms.Cursors.Hand;
            ToggleSwitchEDHInstalled.Location = new System.Drawing.Point(426, 0);
            ToggleSwitchEDHInstalled.Margin = new System.Windows.Forms.Padding(0);
            ToggleSwitchEDHInstalled.MinimumSize = new System.Drawing.Size(40, 20);
            ToggleSwitchEDHInstalled.Name = "ToggleSwitchEDHInstalled";
            ToggleSwitchEDHInstalled.Size = new System.Drawing.Size(40, 20);
            ToggleSwitchEDHInstalled.TabIndex = 11;
            ToggleSwitchEDHInstalled.UncheckedState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchEDHInstalled.UncheckedState.BorderThickness = 1;
            ToggleSwitchEDHInstalled.UncheckedState.FillColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchEDHInstalled.UncheckedState.InnerBorderColor = System.Drawing.Color.Transparent;
            ToggleSwitchEDHInstalled.UncheckedState.InnerColor = System.Drawing.Color.White;
            //
            // ToggleSwitchEDLInstalled
            //
            ToggleSwitchEDLInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ToggleSwitchEDLInstalled.CheckedState.BorderColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchEDLInstalled.CheckedState.BorderThickness = 1;
            ToggleSwitchEDLInstalled.CheckedState.FillColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchEDLInstalled.CheckedState.InnerBorderColor = System.Drawing.Color.White;
            ToggleSwitchEDLInstalled.CheckedState.InnerColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ToggleSwitchEDLInstalled.Cursor = System.Windows.Forms.Cursors.Hand;
            ToggleSwitchEDLInstalled.Location = new System.Drawing.Point(426, 33);
            ToggleSwitchEDLInstalled.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            ToggleSwitchEDLInstalled.MinimumSize = new System.Drawing.Size(40, 20);
            ToggleSwitchEDLInstalled.Name = "ToggleSwitchEDLInstalled";
            ToggleSwitchEDLInstalled.Size = new System.Drawing.Size(40, 20);
            ToggleSwitchEDLInstalled.TabIndex = 12;
            ToggleSwitchEDLInstalled.UncheckedState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchEDLInstalled.UncheckedState.BorderThickness = 1;
            ToggleSwitchEDLInstalled.UncheckedState.FillColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchEDLInstalled.UncheckedState.InnerBorderColor = System.Drawing.Color.Transparent;
            ToggleSwitchEDLInstalled.UncheckedState.InnerColor = System.Drawing.Color.White;
            //
            // ToggleSwitchSPO2Installed
            //
            ToggleSwitchSPO2Installed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ToggleSwitchSPO2Installed.CheckedState.BorderColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchSPO2Installed.CheckedState.BorderThickness = 1;
            ToggleSwitchSPO2Installed.CheckedState.FillColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchSPO2Installed.CheckedState.InnerBorderColor = System.Drawing.Color.White;
            ToggleSwitchSPO2Installed.CheckedState.InnerColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ToggleSwitchSPO2Installed.Cursor = System.Windows.Forms.Cursors.Hand;
            ToggleSwitchSPO2Installed.Location = new System.Drawing.Point(426, 66);
            ToggleSwitchSPO2Installed.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            ToggleSwitchSPO2Installed.MinimumSize = new System.Drawing.Size(40, 20);
            ToggleSwitchSPO2Installed.Name = "ToggleSwitchSPO2Installed";
            ToggleSwitchSPO2Installed.Size = new System.Drawing.Size(40, 20);
            ToggleSwitchSPO2Installed.TabIndex = 13;
            ToggleSwitchSPO2Installed.UncheckedState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchSPO2Installed.UncheckedState.BorderThickness = 1;
            ToggleSwitchSPO2Installed.UncheckedState.FillColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchSPO2Installed.UncheckedState.InnerBorderColor = System.Drawing.Color.Transparent;
            ToggleSwitchSPO2Installed.UncheckedState.InnerColor = System.Drawing.Color.White;
            //
            // ToggleSwitchECGInstalled
            //
            ToggleSwitchECGInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ToggleSwitchECGInstalled.CheckedState.BorderColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchECGInstalled.CheckedState.BorderThickness = 1;
            ToggleSwitchECGInstalled.CheckedState.FillColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchECGInstalled.CheckedState.InnerBorderColor = System.Drawing.Color.White;
            ToggleSwitchECGInstalled.CheckedState.InnerColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ToggleSwitchECGInstalled.Cursor = System.Windows.Forms.Cursors.Hand;
            ToggleSwitchECGInstalled.Location = new System.Drawing.Point(426, 99);
            ToggleSwitchECGInstalled.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            ToggleSwitchECGInstalled.MinimumSize = new System.Drawing.Size(40, 20);
            ToggleSwitchECGInstalled.Name = "ToggleSwitchECGInstalled";
            ToggleSwitchECGInstalled.Size = new System.Drawing.Size(40, 20);
            ToggleSwitchECGInstalled.TabIndex = 14;
            ToggleSwitchECGInstalled.UncheckedState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchECGInstalled.UncheckedState.BorderThickness = 1;
            ToggleSwitchECGInstalled.UncheckedState.FillColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchECGInstalled.UncheckedState.InnerBorderColor = System.Drawing.Color.Transparent;
            ToggleSwitchECGInstalled.UncheckedState.InnerColor = System.Drawing.Color.White;
            //
            // ToggleSwitchFBRInstalled
            //
            ToggleSwitchFBRInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ToggleSwitchFBRInstalled.CheckedState.BorderColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchFBRInstalled.CheckedState.BorderThickness = 1;
            ToggleSwitchFBRInstalled.CheckedState.FillColor = System.Drawing.Color.FromArgb(78, 157, 201);
            ToggleSwitchFBRInstalled.CheckedState.InnerBorderColor = System.Drawing.Color.White;
            ToggleSwitchFBRInstalled.CheckedState.InnerColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ToggleSwitchFBRInstalled.Cursor = System.Windows.Forms.Cursors.Hand;
            ToggleSwitchFBRInstalled.Location = new System.Drawing.Point(426, 132);
            ToggleSwitchFBRInstalled.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            ToggleSwitchFBRInstalled.MinimumSize = new System.Drawing.Size(40, 20);
            ToggleSwitchFBRInstalled.Name = "ToggleSwitchFBRInstalled";
            ToggleSwitchFBRInstalled.Size = new System.Drawing.Size(40, 20);
            ToggleSwitchFBRInstalled.TabIndex = 15;
            ToggleSwitchFBRInstalled.UncheckedState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchFBRInstalled.UncheckedState.BorderThickness = 1;
            ToggleSwitchFBRInstalled.UncheckedState.FillColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ToggleSwitchFBRInstalled.UncheckedState.InnerBorderColor = System.Drawing.Color.Transparent;
            ToggleSwitchFBRInstalled.UncheckedState.InnerColor = System.Drawing.Color.White;
            //
            // CardConfigPeripheralsChildControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.White;
            Controls.Add(PanelBorder);
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(500, 0);
            Name = "CardConfigPeripheralsChildControl";
            Padding = new System.Windows.Forms.Padding(1);
            Size = new System.Drawing.Size(500, 187);
            PanelBorder.ResumeLayout(false);
            PanelBorder.PerformLayout();
            TLPPeripheralsConfiguration.ResumeLayout(false);
            TLPPeripheralsConfiguration.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Guna.UI2.WinForms.Guna2Panel PanelBorder;
        private System.Windows.Forms.TableLayoutPanel TLPPeripheralsConfiguration;
        private System.Windows.Forms.Label LblFBRInstalled;
        private System.Windows.Forms.Label LblEDHInstalled;
        private System.Windows.Forms.Label LblEDLInstalled;
        private System.Windows.Forms.Label LblSPO2Installed;
        private System.Windows.Forms.Label LblECGInstalled;
        private Guna.UI2.WinForms.Guna2ToggleSwitch ToggleSwitchEDHInstalled;
        private Guna.UI2.WinForms.Guna2ToggleSwitch ToggleSwitchEDLInstalled;
        private Guna.UI2.WinForms.Guna2ToggleSwitch ToggleSwitchSPO2Installed;
        private Guna.UI2.WinForms.Guna2ToggleSwitch ToggleSwitchECGInstalled;
        private Guna.UI2.WinForms.Guna2ToggleSwitch ToggleSwitchFBRInstalled;
    }
}
