namespace Phoenix.UI.Components.Settings.TabsSettings
{
    partial class TabTwoSettingsControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            PanelBorder = new Guna.UI2.WinForms.Guna2Panel();
            BtnSaveOne = new Guna.UI2.WinForms.Guna2Button();
            PanelPaddingVerticalBasicSettings = new System.Windows.Forms.Panel();
            TLPBasicSettings = new System.Windows.Forms.TableLayoutPanel();
            TextBoxDateTime = new Guna.UI2.WinForms.Guna2DateTimePicker();
            LblLanguage = new System.Windows.Forms.Label();
            LblDateTime = new System.Windows.Forms.Label();
            ComboBoxLanguage = new Guna.UI2.WinForms.Guna2ComboBox();
            PanelBorder.SuspendLayout();
            PanelPaddingVerticalBasicSettings.SuspendLayout();
            TLPBasicSettings.SuspendLayout();
            SuspendLayout();
            // 
            // PanelBorder
            // 
            PanelBorder.AutoSize = true;
            PanelBorder.BackColor = System.Drawing.Color.Transparent;
            PanelBorder.BorderColor = System.Drawing.Color.Transparent;
            PanelBorder.Controls.Add(BtnSaveOne);
            PanelBorder.Controls.Add(PanelPaddingVerticalBasicSettings);
            PanelBorder.CustomBorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            PanelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            PanelBorder.Location = new System.Drawing.Point(0, 0);
            PanelBorder.Margin = new System.Windows.Forms.Padding(0);
            PanelBorder.Name = "PanelBorder";
            PanelBorder.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            PanelBorder.Size = new System.Drawing.Size(750, 230);
            PanelBorder.TabIndex = 0;
            // 
            // BtnSaveOne
            // 
            BtnSaveOne.BackColor = System.Drawing.Color.Transparent;
            BtnSaveOne.BorderColor = System.Drawing.Color.Transparent;
            BtnSaveOne.BorderRadius = 2;
            BtnSaveOne.CheckedState.BorderColor = System.Drawing.Color.Transparent;
            BtnSaveOne.CheckedState.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnSaveOne.CheckedState.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            BtnSaveOne.CheckedState.ForeColor = System.Drawing.Color.White;
            BtnSaveOne.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnSaveOne.DisabledState.BorderColor = System.Drawing.Color.DarkGray;
            BtnSaveOne.DisabledState.CustomBorderColor = System.Drawing.Color.DarkGray;
            BtnSaveOne.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
            BtnSaveOne.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            BtnSaveOne.Dock = System.Windows.Forms.DockStyle.Top;
            BtnSaveOne.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnSaveOne.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            BtnSaveOne.ForeColor = System.Drawing.Color.White;
            BtnSaveOne.HoverState.BorderColor = System.Drawing.Color.Transparent;
            BtnSaveOne.HoverState.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnSaveOne.HoverState.ForeColor = System.Drawing.Color.White;
            BtnSaveOne.Location = new System.Drawing.Point(0, 180);
            BtnSaveOne.Margin = new System.Windows.Forms.Padding(0);
            BtnSaveOne.MinimumSize = new System.Drawing.Size(0, 50);
            BtnSaveOne.Name = "BtnSaveOne";
            BtnSaveOne.Size = new System.Drawing.Size(750, 50);
            BtnSaveOne.TabIndex = 3;
            BtnSaveOne.Text = "Salvar";
            // 
            // PanelPaddingVerticalBasicSettings
            // 
            PanelPaddingVerticalBasicSettings.AutoSize = true;
            PanelPaddingVerticalBasicSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            PanelPaddingVerticalBasicSettings.BackColor = System.Drawing.Color.Transparent;
            PanelPaddingVerticalBasicSettings.Controls.Add(TLPBasicSettings);
            PanelPaddingVerticalBasicSettings.Dock = System.Windows.Forms.DockStyle.Top;
            PanelPaddingVerticalBasicSettings.Location = new System.Drawing.Point(0, 30);
            PanelPaddingVerticalBasicSettings.Margin = new System.Windows.Forms.Padding(0);
            PanelPaddingVerticalBasicSettings.Name = "PanelPaddingVerticalBasicSettings";
            PanelPaddingVerticalBasicSettings.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
            PanelPaddingVerticalBasicSettings.Size = new System.Drawing.Size(750, 150);
            PanelPaddingVerticalBasicSettings.TabIndex = 1;
            // 
            // TLPBasicSettings
            // 
            TLPBasicSettings.AutoSize = true;
            TLPBasicSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TLPBasicSettings.BackColor = System.Drawing.Color.Transparent;
            TLPBasicSettings.ColumnCount = 2;
            TLPBasicSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TLPBasicSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPBasicSettings.Controls.Add(TextBoxDateTime, 1, 1);
            TLPBasicSettings.Controls.Add(LblLanguage, 0, 0);
            TLPBasicSettings.Controls.Add(LblDateTime, 0, 1);
            TLPBasicSettings.Controls.Add(ComboBoxLanguage, 1, 0);
            TLPBasicSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            TLPBasicSettings.Location = new System.Drawing.Point(0, 0);
            TLPBasicSettings.Margin = new System.Windows.Forms.Padding(0);
            TLPBasicSettings.Name = "TLPBasicSettings";
            TLPBasicSettings.RowCount = 2;
            TLPBasicSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBasicSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBasicSettings.Size = new System.Drawing.Size(750, 120);
            TLPBasicSettings.TabIndex = 2;
            // 
            // TextBoxDateTime
            // 
            TextBoxDateTime.BackColor = System.Drawing.Color.Transparent;
            TextBoxDateTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            TextBoxDateTime.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxDateTime.BorderRadius = 4;
            TextBoxDateTime.BorderThickness = 1;
            TextBoxDateTime.Checked = true;
            TextBoxDateTime.CheckedState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxDateTime.CheckedState.FillColor = System.Drawing.Color.White;
            TextBoxDateTime.CheckedState.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxDateTime.Cursor = System.Windows.Forms.Cursors.Hand;
            TextBoxDateTime.CustomFormat = "dd/MM/yyyy - HH:mm";
            TextBoxDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            TextBoxDateTime.FillColor = System.Drawing.Color.White;
            TextBoxDateTime.FocusedColor = System.Drawing.Color.White;
            TextBoxDateTime.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxDateTime.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            TextBoxDateTime.HoverState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxDateTime.HoverState.FillColor = System.Drawing.Color.White;
            TextBoxDateTime.HoverState.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxDateTime.Location = new System.Drawing.Point(249, 70);
            TextBoxDateTime.Margin = new System.Windows.Forms.Padding(0, 30, 0, 0);
            TextBoxDateTime.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            TextBoxDateTime.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            TextBoxDateTime.MinimumSize = new System.Drawing.Size(0, 40);
            TextBoxDateTime.Name = "TextBoxDateTime";
            TextBoxDateTime.ShadowDecoration.BorderRadius = 0;
            TextBoxDateTime.ShadowDecoration.Color = System.Drawing.Color.Transparent;
            TextBoxDateTime.ShowCheckBox = true;
            TextBoxDateTime.ShowUpDown = true;
            TextBoxDateTime.Size = new System.Drawing.Size(501, 50);
            TextBoxDateTime.TabIndex = 10;
            TextBoxDateTime.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxDateTime.Value = new System.DateTime(2023, 6, 20, 10, 15, 24, 984);
            TextBoxDateTime.CheckedChanged += TextBoxDateTime_CheckedChanged;
            // 
            // LblLanguage
            // 
            LblLanguage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblLanguage.AutoEllipsis = true;
            LblLanguage.AutoSize = true;
            LblLanguage.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblLanguage.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblLanguage.Location = new System.Drawing.Point(0, 6);
            LblLanguage.Margin = new System.Windows.Forms.Padding(0);
            LblLanguage.Name = "LblLanguage";
            LblLanguage.Size = new System.Drawing.Size(249, 28);
            LblLanguage.TabIndex = 2;
            LblLanguage.Text = "Idioma:";
            LblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblDateTime
            // 
            LblDateTime.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblDateTime.AutoEllipsis = true;
            LblDateTime.AutoSize = true;
            LblDateTime.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LblDateTime.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblDateTime.Location = new System.Drawing.Point(0, 81);
            LblDateTime.Margin = new System.Windows.Forms.Padding(0, 30, 141, 0);
            LblDateTime.Name = "LblDateTime";
            LblDateTime.Size = new System.Drawing.Size(108, 28);
            LblDateTime.TabIndex = 3;
            LblDateTime.Text = "Data/Hora:";
            LblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxLanguage
            // 
            ComboBoxLanguage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ComboBoxLanguage.BackColor = System.Drawing.Color.Transparent;
            ComboBoxLanguage.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ComboBoxLanguage.BorderRadius = 4;
            ComboBoxLanguage.Cursor = System.Windows.Forms.Cursors.Hand;
            ComboBoxLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            ComboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBoxLanguage.FocusedColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ComboBoxLanguage.FocusedState.BorderColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ComboBoxLanguage.FocusedState.FillColor = System.Drawing.Color.White;
            ComboBoxLanguage.FocusedState.Font = new System.Drawing.Font("Segoe UI", 12F);
            ComboBoxLanguage.FocusedState.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            ComboBoxLanguage.Font = new System.Drawing.Font("Segoe UI", 12F);
            ComboBoxLanguage.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            ComboBoxLanguage.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            ComboBoxLanguage.HoverState.FillColor = System.Drawing.Color.White;
            ComboBoxLanguage.HoverState.Font = new System.Drawing.Font("Segoe UI", 12F);
            ComboBoxLanguage.HoverState.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            ComboBoxLanguage.ItemHeight = 34;
            ComboBoxLanguage.Location = new System.Drawing.Point(249, 0);
            ComboBoxLanguage.Margin = new System.Windows.Forms.Padding(0);
            ComboBoxLanguage.Name = "ComboBoxLanguage";
            ComboBoxLanguage.Size = new System.Drawing.Size(501, 40);
            ComboBoxLanguage.TabIndex = 4;
            ComboBoxLanguage.TextOffset = new System.Drawing.Point(8, 0);
            ComboBoxLanguage.SelectedIndexChanged += ComboBoxLanguage_SelectedIndexChanged;
            // 
            // TabTwoSettingsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.WhiteSmoke;
            Controls.Add(PanelBorder);
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(750, 0);
            Name = "TabTwoSettingsControl";
            Size = new System.Drawing.Size(750, 230);
            PanelBorder.ResumeLayout(false);
            PanelBorder.PerformLayout();
            PanelPaddingVerticalBasicSettings.ResumeLayout(false);
            PanelPaddingVerticalBasicSettings.PerformLayout();
            TLPBasicSettings.ResumeLayout(false);
            TLPBasicSettings.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Guna.UI2.WinForms.Guna2Panel PanelBorder;
        private System.Windows.Forms.Panel PanelPaddingVerticalBasicSettings;
        private System.Windows.Forms.TableLayoutPanel TLPBasicSettings;
        private System.Windows.Forms.Label LblLanguage;
        private System.Windows.Forms.Label LblDateTime;
        private Guna.UI2.WinForms.Guna2ComboBox ComboBoxLanguage;
        private Guna.UI2.WinForms.Guna2Button BtnSaveOne;
        private Guna.UI2.WinForms.Guna2DateTimePicker TextBoxDateTime;
    }
}
