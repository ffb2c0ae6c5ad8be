using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents
{
    partial class PanelConfigPatientProtocols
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
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            PanelProtocolConfiguration = new Guna.UI2.WinForms.Guna2Panel();
            PanelBorder = new Guna.UI2.WinForms.Guna2Panel();
            TLPPatientProtocol = new TableLayoutPanel();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            TextFirstShock = new Guna.UI2.WinForms.Guna2TextBox();
            TextSecondShock = new Guna.UI2.WinForms.Guna2TextBox();
            TextThirdShock = new Guna.UI2.WinForms.Guna2TextBox();
            TLPProtocolConfiguration = new TableLayoutPanel();
            LblPatientType = new Label();
            CheckBoxNewBorn = new Guna.UI2.WinForms.Guna2CheckBox();
            PanelProtocolConfiguration.SuspendLayout();
            PanelBorder.SuspendLayout();
            TLPPatientProtocol.SuspendLayout();
            TLPProtocolConfiguration.SuspendLayout();
            SuspendLayout();
            // 
            // PanelProtocolConfiguration
            // 
            PanelProtocolConfiguration.AutoSize = true;
            PanelProtocolConfiguration.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelProtocolConfiguration.BackColor = Color.Transparent;
            PanelProtocolConfiguration.BorderColor = Color.Transparent;
            PanelProtocolConfiguration.Controls.Add(PanelBorder);
            PanelProtocolConfiguration.Controls.Add(TLPProtocolConfiguration);
            PanelProtocolConfiguration.CustomBorderColor = Color.Transparent;
            PanelProtocolConfiguration.Dock = DockStyle.Top;
            PanelProtocolConfiguration.Location = new Point(0, 0);
            PanelProtocolConfiguration.Margin = new Padding(0, 0, 0, 0);
            PanelProtocolConfiguration.Name = "PanelProtocolConfiguration";
            PanelProtocolConfiguration.Size = new Size(600, 201);
            PanelProtocolConfiguration.TabIndex = 4;
            // 
            // PanelBorder
            // 
            PanelBorder.AutoSize = true;
            PanelBorder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            PanelBorder.Controls.Add(TLPPatientProtocol);
            PanelBorder.CustomBorderColor = Color.FromArgb(233, 234, 237);
            PanelBorder.CustomBorderThickness = new Padding(0, 0, 0, 1);
            PanelBorder.Dock = DockStyle.Bottom;
            PanelBorder.Location = new Point(0, 33);
            PanelBorder.Margin = new Padding(0, 0, 0, 0);
            PanelBorder.Name = "PanelBorder";
            PanelBorder.Padding = new Padding(0, 0, 0, 12);
            PanelBorder.Size = new Size(600, 168);
            PanelBorder.TabIndex = 1;
            PanelBorder.Visible = false;
            // 
            // TLPPatientProtocol
            // 
            TLPPatientProtocol.AutoSize = true;
            TLPPatientProtocol.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TLPPatientProtocol.ColumnCount = 2;
            TLPPatientProtocol.ColumnStyles.Add(new ColumnStyle());
            TLPPatientProtocol.ColumnStyles.Add(new ColumnStyle());
            TLPPatientProtocol.Controls.Add(label2, 0, 1);
            TLPPatientProtocol.Controls.Add(label3, 0, 2);
            TLPPatientProtocol.Controls.Add(label4, 0, 3);
            TLPPatientProtocol.Controls.Add(TextFirstShock, 1, 1);
            TLPPatientProtocol.Controls.Add(TextSecondShock, 1, 2);
            TLPPatientProtocol.Controls.Add(TextThirdShock, 1, 3);
            TLPPatientProtocol.Dock = DockStyle.Fill;
            TLPPatientProtocol.Location = new Point(0, 0);
            TLPPatientProtocol.Margin = new Padding(0);
            TLPPatientProtocol.Name = "TLPPatientProtocol";
            TLPPatientProtocol.RowCount = 4;
            TLPPatientProtocol.RowStyles.Add(new RowStyle());
            TLPPatientProtocol.RowStyles.Add(new RowStyle());
            TLPPatientProtocol.RowStyles.Add(new RowStyle());
            TLPPatientProtocol.RowStyles.Add(new RowStyle());
            TLPPatientProtocol.Size = new Size(600, 156);
            TLPPatientProtocol.TabIndex = 1;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 12F);
            label2.ForeColor = Color.FromArgb(82, 82, 93);
            label2.Location = new Point(0, 21);
            label2.Margin = new Padding(0, 12, 0, 0);
            label2.Name = "label2";
            label2.Size = new Size(322, 21);
            label2.TabIndex = 9;
            label2.Text = "Primeiro choque:";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 12F);
            label3.ForeColor = Color.FromArgb(82, 82, 93);
            label3.Location = new Point(0, 73);
            label3.Margin = new Padding(0, 12, 192, 0);
            label3.Name = "label3";
            label3.Size = new Size(130, 21);
            label3.TabIndex = 10;
            label3.Text = "Segundo choque:";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 12F);
            label4.ForeColor = Color.FromArgb(82, 82, 93);
            label4.Location = new Point(0, 125);
            label4.Margin = new Padding(0, 12, 0, 0);
            label4.Name = "label4";
            label4.Size = new Size(322, 21);
            label4.TabIndex = 11;
            label4.Text = "Terceiro choque:";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextFirstShock
            // 
            TextFirstShock.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            TextFirstShock.BorderColor = Color.FromArgb(199, 198, 204);
            TextFirstShock.BorderRadius = 2;
            TextFirstShock.Cursor = Cursors.IBeam;
            TextFirstShock.DefaultText = "";
            TextFirstShock.DisabledState.BorderColor = Color.FromArgb(208, 208, 208);
            TextFirstShock.DisabledState.FillColor = Color.FromArgb(226, 226, 226);
            TextFirstShock.DisabledState.ForeColor = Color.FromArgb(138, 138, 138);
            TextFirstShock.DisabledState.PlaceholderForeColor = Color.FromArgb(138, 138, 138);
            TextFirstShock.FocusedState.BorderColor = Color.FromArgb(2, 114, 177);
            TextFirstShock.FocusedState.FillColor = Color.White;
            TextFirstShock.FocusedState.ForeColor = Color.FromArgb(120, 120, 133);
            TextFirstShock.Font = new Font("Segoe UI", 12F);
            TextFirstShock.ForeColor = Color.FromArgb(120, 120, 133);
            TextFirstShock.HoverState.BorderColor = Color.FromArgb(2, 114, 177);
            TextFirstShock.HoverState.FillColor = Color.White;
            TextFirstShock.HoverState.ForeColor = Color.FromArgb(120, 120, 133);
            TextFirstShock.Location = new Point(322, 12);
            TextFirstShock.Margin = new Padding(0, 12, 0, 0);
            TextFirstShock.MaxLength = 3;
            TextFirstShock.MinimumSize = new Size(0, 40);
            TextFirstShock.Name = "TextFirstShock";
            TextFirstShock.PasswordChar = '\0';
            TextFirstShock.PlaceholderForeColor = Color.FromArgb(213, 218, 223);
            TextFirstShock.PlaceholderText = "Valor do primeiro choque...";
            TextFirstShock.SelectedText = "";
            TextFirstShock.Size = new Size(278, 40);
            TextFirstShock.TabIndex = 12;
            TextFirstShock.TextOffset = new Point(8, 0);
            TextFirstShock.TextChanged += Valid_TextChanged;
            // 
            // TextSecondShock
            // 
            TextSecondShock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextSecondShock.BorderColor = Color.FromArgb(199, 198, 204);
            TextSecondShock.BorderRadius = 2;
            TextSecondShock.Cursor = Cursors.IBeam;
            TextSecondShock.DefaultText = "";
            TextSecondShock.DisabledState.BorderColor = Color.FromArgb(208, 208, 208);
            TextSecondShock.DisabledState.FillColor = Color.FromArgb(226, 226, 226);
            TextSecondShock.DisabledState.ForeColor = Color.FromArgb(138, 138, 138);
            TextSecondShock.DisabledState.PlaceholderForeColor = Color.FromArgb(138, 138, 138);
            TextSecondShock.FocusedState.BorderColor = Color.FromArgb(2, 114, 177);
            TextSecondShock.FocusedState.FillColor = Color.White;
            TextSecondShock.FocusedState.ForeColor = Color.FromArgb(120, 120, 133);
            TextSecondShock.Font = new Font("Segoe UI", 12F);
            TextSecondShock.ForeColor = Color.FromArgb(120, 120, 133);
            TextSecondShock.HoverState.BorderColor = Color.FromArgb(2, 114, 177);
            TextSecondShock.HoverState.FillColor = Color.White;
            TextSecondShock.HoverState.ForeColor = Color.FromArgb(120, 120, 133);
            TextSecondShock.Location = new Point(322, 64);
            TextSecondShock.Margin = new Padding(0, 12, 0, 0);
            TextSecondShock.MaxLength = 3;
            TextSecondShock.MinimumSize = new Size(0, 40);
            TextSecondShock.Name = "TextSecondShock";
            TextSecondShock.PasswordChar = '\0';
            TextSecondShock.PlaceholderForeColor = Color.FromArgb(213, 218, 223);
            TextSecondShock.PlaceholderText = "Valor do segundo choque...";
            TextSecondShock.SelectedText = "";
            TextSecondShock.Size = new Size(278, 40);
            TextSecondShock.TabIndex = 13;
            TextSecondShock.TextOffset = new Point(8, 0);
            TextSecondShock.TextChanged += Valid_TextChanged;
            // 
            // TextThirdShock
            // 
            TextThirdShock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextThirdShock.BorderColor = Color.FromArgb(199, 198, 204);
            TextThirdShock.BorderRadius = 2;
            TextThirdShock.Cursor = Cursors.IBeam;
            TextThirdShock.DefaultText = "";
            TextThirdShock.DisabledState.BorderColor = Color.FromArgb(208, 208, 208);
            TextThirdShock.DisabledState.FillColor = Color.FromArgb(226, 226, 226);
            TextThirdShock.DisabledState.ForeColor = Color.FromArgb(138, 138, 138);
            TextThirdShock.DisabledState.PlaceholderForeColor = Color.FromArgb(138, 138, 138);
            TextThirdShock.FocusedState.BorderColor = Color.FromArgb(2, 114, 177);
            TextThirdShock.FocusedState.FillColor = Color.White;
            TextThirdShock.FocusedState.ForeColor = Color.FromArgb(120, 120, 133);
            TextThirdShock.Font = new Font("Segoe UI", 12F);
            TextThirdShock.ForeColor = Color.FromArgb(120, 120, 133);
            TextThirdShock.HoverState.BorderColor = Color.FromArgb(2, 114, 177);
            TextThirdShock.HoverState.FillColor = Color.White;
            TextThirdShock.HoverState.ForeColor = Color.FromArgb(120, 120, 133);
            TextThirdShock.Location = new Point(322, 116);
            TextThirdShock.Margin = new Padding(0, 12, 0, 0);
            TextThirdShock.MaxLength = 3;
            TextThirdShock.MinimumSize = new Size(0, 40);
            TextThirdShock.Name = "TextThirdShock";
            TextThirdShock.PasswordChar = '\0';
            TextThirdShock.PlaceholderForeColor = Color.FromArgb(213, 218, 223);
            TextThirdShock.PlaceholderText = "Valor do terceiro choque...";
            TextThirdShock.SelectedText = "";
            TextThirdShock.Size = new Size(278, 40);
            TextThirdShock.TabIndex = 14;
            TextThirdShock.TextOffset = new Point(8, 0);
            TextThirdShock.TextChanged += Valid_TextChanged;
            // 
            // TLPProtocolConfiguration
            // 
            TLPProtocolConfiguration.AutoSize = true;
            TLPProtocolConfiguration.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TLPProtocolConfiguration.ColumnCount = 2;
            TLPProtocolConfiguration.ColumnStyles.Add(new ColumnStyle());
            TLPProtocolConfiguration.ColumnStyles.Add(new ColumnStyle());
            TLPProtocolConfiguration.Controls.Add(LblPatientType, 0, 0);
            TLPProtocolConfiguration.Controls.Add(CheckBoxNewBorn, 1, 0);
            TLPProtocolConfiguration.Dock = DockStyle.Top;
            TLPProtocolConfiguration.Location = new Point(0, 0);
            TLPProtocolConfiguration.Margin = new Padding(0);
            TLPProtocolConfiguration.Name = "TLPProtocolConfiguration";
            TLPProtocolConfiguration.Padding = new Padding(0, 12, 0, 0);
            TLPProtocolConfiguration.RowCount = 4;
            TLPProtocolConfiguration.RowStyles.Add(new RowStyle());
            TLPProtocolConfiguration.RowStyles.Add(new RowStyle());
            TLPProtocolConfiguration.RowStyles.Add(new RowStyle());
            TLPProtocolConfiguration.RowStyles.Add(new RowStyle());
            TLPProtocolConfiguration.Size = new Size(600, 33);
            TLPProtocolConfiguration.TabIndex = 0;
            // 
            // LblPatientType
            // 
            LblPatientType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblPatientType.AutoSize = true;
            LblPatientType.Font = new Font("Segoe UI", 12F);
            LblPatientType.ForeColor = Color.FromArgb(82, 82, 93);
            LblPatientType.Location = new Point(0, 12);
            LblPatientType.Margin = new Padding(0);
            LblPatientType.Name = "LblPatientType";
            LblPatientType.Size = new Size(117, 21);
            LblPatientType.TabIndex = 6;
            LblPatientType.Text = "Recém nascido:";
            LblPatientType.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CheckBoxNewBorn
            // 
            CheckBoxNewBorn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CheckBoxNewBorn.AutoSize = true;
            CheckBoxNewBorn.CheckedState.BorderColor = Color.FromArgb(2, 114, 177);
            CheckBoxNewBorn.CheckedState.BorderRadius = 2;
            CheckBoxNewBorn.CheckedState.BorderThickness = 1;
            CheckBoxNewBorn.CheckedState.FillColor = Color.FromArgb(2, 114, 177);
            CheckBoxNewBorn.Cursor = Cursors.Hand;
            CheckBoxNewBorn.Location = new Point(585, 12);
            CheckBoxNewBorn.Margin = new Padding(0);
            CheckBoxNewBorn.MinimumSize = new Size(14, 14);
            CheckBoxNewBorn.Name = "CheckBoxNewBorn";
            CheckBoxNewBorn.Size = new Size(15, 14);
            CheckBoxNewBorn.TabIndex = 7;
            CheckBoxNewBorn.UncheckedState.BorderColor = Color.FromArgb(199, 198, 204);
            CheckBoxNewBorn.UncheckedState.BorderRadius = 2;
            CheckBoxNewBorn.UncheckedState.BorderThickness = 1;
            CheckBoxNewBorn.UncheckedState.FillColor = Color.White;
            CheckBoxNewBorn.CheckedChanged += CheckBoxNewBorn_CheckedChanged;
            // 
            // PanelConfigPatientProtocols
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.White;
            Controls.Add(PanelProtocolConfiguration);
            Margin = new Padding(0, 0, 0, 0);
            MinimumSize = new Size(600, 0);
            Name = "PanelConfigPatientProtocols";
            Size = new Size(600, 201);
            PanelProtocolConfiguration.ResumeLayout(false);
            PanelProtocolConfiguration.PerformLayout();
            PanelBorder.ResumeLayout(false);
            PanelBorder.PerformLayout();
            TLPPatientProtocol.ResumeLayout(false);
            TLPPatientProtocol.PerformLayout();
            TLPProtocolConfiguration.ResumeLayout(false);
            TLPProtocolConfiguration.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Guna.UI2.WinForms.Guna2Panel PanelProtocolConfiguration;
        private TableLayoutPanel TLPProtocolConfiguration;
        private Label LblPatientType;
        private Guna.UI2.WinForms.Guna2CheckBox CheckBoxNewBorn;
        private Guna.UI2.WinForms.Guna2Panel PanelBorder;
        private TableLayoutPanel TLPPatientProtocol;
        private Label label2;
        private Label label3;
        private Label label4;
        private Guna.UI2.WinForms.Guna2TextBox TextFirstShock;
        private Guna.UI2.WinForms.Guna2TextBox TextSecondShock;
        private Guna.UI2.WinForms.Guna2TextBox TextThirdShock;
    }
}
