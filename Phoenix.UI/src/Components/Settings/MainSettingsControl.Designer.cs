namespace Phoenix.UI.Components.Settings
{
    partial class MainSettingsControl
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TLPContent = new System.Windows.Forms.TableLayoutPanel();
            TLPHeader = new System.Windows.Forms.TableLayoutPanel();
            LblTitle = new System.Windows.Forms.Label();
            BtnCloseSettings = new Guna.UI2.WinForms.Guna2Button();
            TabOneControl = new Phoenix.UI.Components.Settings.TabsSettings.TabOneSettingsControl();
            TabTwoControl = new Phoenix.UI.Components.Settings.TabsSettings.TabTwoSettingsControl();
            TLPTabThree = new System.Windows.Forms.TableLayoutPanel();
            LblPeripherals = new System.Windows.Forms.Label();
            CardPeripherals = new Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.CardConfigPeripheralsChildControl();
            LblProtocols = new System.Windows.Forms.Label();
            PanelNewBorn = new Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.PanelConfigPatientProtocols();
            PanelChild = new Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.PanelConfigPatientProtocols();
            PanelAdult = new Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.PanelConfigPatientProtocols();
            BtnSaveTabThree = new Guna.UI2.WinForms.Guna2Button();
            TimerSearchSerialPorts = new System.Windows.Forms.Timer(components);
            TLPContent.SuspendLayout();
            TLPHeader.SuspendLayout();
            TLPTabThree.SuspendLayout();
            SuspendLayout();
            // 
            // TLPContent
            // 
            TLPContent.AutoSize = true;
            TLPContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TLPContent.BackColor = System.Drawing.Color.Transparent;
            TLPContent.ColumnCount = 1;
            TLPContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPContent.Controls.Add(TLPHeader, 0, 0);
            TLPContent.Controls.Add(TabOneControl, 0, 1);
            TLPContent.Controls.Add(TabTwoControl, 0, 2);
            TLPContent.Controls.Add(TLPTabThree, 0, 3);
            TLPContent.Location = new System.Drawing.Point(0, 0);
            TLPContent.Margin = new System.Windows.Forms.Padding(0);
            TLPContent.MinimumSize = new System.Drawing.Size(768, 0);
            TLPContent.Name = "TLPContent";
            TLPContent.Padding = new System.Windows.Forms.Padding(0, 0, 0, 24);
            TLPContent.RowCount = 4;
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPContent.TabIndex = 0;
            // 
            // TLPHeader
            // 
            TLPHeader.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TLPHeader.ColumnCount = 2;
            TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TLPHeader.Controls.Add(LblTitle, 0, 0);
            TLPHeader.Controls.Add(BtnCloseSettings, 1, 0);
            TLPHeader.Margin = new System.Windows.Forms.Padding(0);
            TLPHeader.Name = "TLPHeader";
            TLPHeader.Padding = new System.Windows.Forms.Padding(24, 16, 24, 0);
            TLPHeader.RowCount = 1;
            TLPHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPHeader.Size = new System.Drawing.Size(768, 64);
            TLPHeader.TabIndex = 0;
            // 
            // LblTitle
            // 
            LblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblTitle.AutoSize = true;
            LblTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Bold);
            LblTitle.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblTitle.Margin = new System.Windows.Forms.Padding(0);
            LblTitle.Name = "LblTitle";
            LblTitle.TabIndex = 0;
            LblTitle.Text = "Configurações do equipamento";
            // 
            // BtnCloseSettings
            // 
            BtnCloseSettings.Anchor = System.Windows.Forms.AnchorStyles.Right;
            BtnCloseSettings.BorderColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnCloseSettings.BorderRadius = 2;
            BtnCloseSettings.BorderThickness = 1;
            BtnCloseSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnCloseSettings.FillColor = System.Drawing.Color.White;
            BtnCloseSettings.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            BtnCloseSettings.ForeColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnCloseSettings.Margin = new System.Windows.Forms.Padding(0);
            BtnCloseSettings.Name = "BtnCloseSettings";
            BtnCloseSettings.Size = new System.Drawing.Size(120, 36);
            BtnCloseSettings.TabIndex = 1;
            BtnCloseSettings.Text = "Fechar";
            BtnCloseSettings.Click += BtnCloseSettings_Click;
            // 
            // TabOneControl
            // 
            TabOneControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            TabOneControl.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            TabOneControl.Name = "TabOneControl";
            TabOneControl.TabIndex = 1;
            TabOneControl.OnConnect += TabOneControl_OnConnect;
            // 
            // TabTwoControl
            // 
            TabTwoControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            TabTwoControl.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            TabTwoControl.Name = "TabTwoControl";
            TabTwoControl.TabIndex = 2;
            TabTwoControl.OnClickSave += TabTwoControl_OnClickSave;
            // 
            // TLPTabThree
            // 
            TLPTabThree.Anchor = System.Windows.Forms.AnchorStyles.None;
            TLPTabThree.AutoSize = true;
            TLPTabThree.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TLPTabThree.ColumnCount = 1;
            TLPTabThree.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TLPTabThree.Controls.Add(LblPeripherals, 0, 0);
            TLPTabThree.Controls.Add(CardPeripherals, 0, 1);
            TLPTabThree.Controls.Add(LblProtocols, 0, 2);
            TLPTabThree.Controls.Add(PanelNewBorn, 0, 3);
            TLPTabThree.Controls.Add(PanelChild, 0, 4);
            TLPTabThree.Controls.Add(PanelAdult, 0, 5);
            TLPTabThree.Controls.Add(BtnSaveTabThree, 0, 6);
            TLPTabThree.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            TLPTabThree.Name = "TLPTabThree";
            TLPTabThree.RowCount = 7;
            TLPTabThree.TabIndex = 3;
            // 
            // LblPeripherals
            // 
            LblPeripherals.AutoSize = true;
            LblPeripherals.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
            LblPeripherals.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPeripherals.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            LblPeripherals.Name = "LblPeripherals";
            LblPeripherals.TabIndex = 0;
            LblPeripherals.Text = "Periféricos";
            // 
            // CardPeripherals
            // 
            CardPeripherals.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
            CardPeripherals.Name = "CardPeripherals";
            CardPeripherals.TabIndex = 1;
            // 
            // LblProtocols
            // 
            LblProtocols.AutoSize = true;
            LblProtocols.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
            LblProtocols.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblProtocols.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            LblProtocols.Name = "LblProtocols";
            LblProtocols.TabIndex = 2;
            LblProtocols.Text = "Protocolo de tratamento (J)";
            // 
            // PanelNewBorn
            // 
            PanelNewBorn.Margin = new System.Windows.Forms.Padding(0);
            PanelNewBorn.Name = "PanelNewBorn";
            PanelNewBorn.PatientName = "Recém nascido:";
            PanelNewBorn.TabIndex = 3;
            PanelNewBorn.OnValidFields += PanelPatientProtocols_OnValidFields;
            // 
            // PanelChild
            // 
            PanelChild.Margin = new System.Windows.Forms.Padding(0);
            PanelChild.Name = "PanelChild";
            PanelChild.PatientName = "Criança:";
            PanelChild.TabIndex = 4;
            PanelChild.OnValidFields += PanelPatientProtocols_OnValidFields;
            // 
            // PanelAdult
            // 
            PanelAdult.Margin = new System.Windows.Forms.Padding(0);
            PanelAdult.Name = "PanelAdult";
            PanelAdult.PatientName = "Adulto:";
            PanelAdult.TabIndex = 5;
            PanelAdult.OnValidFields += PanelPatientProtocols_OnValidFields;
            // 
            // BtnSaveTabThree
            // 
            BtnSaveTabThree.BorderRadius = 2;
            BtnSaveTabThree.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnSaveTabThree.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
            BtnSaveTabThree.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            BtnSaveTabThree.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnSaveTabThree.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            BtnSaveTabThree.ForeColor = System.Drawing.Color.White;
            BtnSaveTabThree.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            BtnSaveTabThree.Name = "BtnSaveTabThree";
            BtnSaveTabThree.Size = new System.Drawing.Size(600, 50);
            BtnSaveTabThree.TabIndex = 6;
            BtnSaveTabThree.Text = "Salvar";
            BtnSaveTabThree.Click += BtnSaveTabThree_Click;
            // 
            // TimerSearchSerialPorts
            // 
            TimerSearchSerialPorts.Interval = 250;
            TimerSearchSerialPorts.Tick += TimerSearchSerialPorts_Tick;
            // 
            // MainSettingsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(TLPContent);
            Name = "MainSettingsControl";
            VisibleChanged += MainSettingsControl_VisibleChanged;
            TLPContent.ResumeLayout(false);
            TLPContent.PerformLayout();
            TLPHeader.ResumeLayout(false);
            TLPHeader.PerformLayout();
            TLPTabThree.ResumeLayout(false);
            TLPTabThree.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TLPContent;
        private System.Windows.Forms.TableLayoutPanel TLPHeader;
        private System.Windows.Forms.Label LblTitle;
        private Guna.UI2.WinForms.Guna2Button BtnCloseSettings;
        private Phoenix.UI.Components.Settings.TabsSettings.TabOneSettingsControl TabOneControl;
        private Phoenix.UI.Components.Settings.TabsSettings.TabTwoSettingsControl TabTwoControl;
        private System.Windows.Forms.TableLayoutPanel TLPTabThree;
        private System.Windows.Forms.Label LblPeripherals;
        private Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.CardConfigPeripheralsChildControl CardPeripherals;
        private System.Windows.Forms.Label LblProtocols;
        private Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.PanelConfigPatientProtocols PanelNewBorn;
        private Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.PanelConfigPatientProtocols PanelChild;
        private Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents.PanelConfigPatientProtocols PanelAdult;
        private Guna.UI2.WinForms.Guna2Button BtnSaveTabThree;
        private System.Windows.Forms.Timer TimerSearchSerialPorts;
    }
}
