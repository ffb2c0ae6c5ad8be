using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Phoenix.UI.Components.Report.Modals.ReportFormPage.TabControl;
using Phoenix.UI.Components.Report.Modals.ReportFormPage.TabEquipment;
using Phoenix.UI.Components.Report.Modals.ReportFormPage.TabPatient;
using Phoenix.UI.Components.Report.Modals.ReportFormPage.TabTreatmentAddress;

namespace Phoenix.UI.Views
{
    partial class PrintSettingsReportPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            TLPBody = new TableLayoutPanel();
            TabReportForm = new TabReportFormControl();
            PanelTabs = new Panel();
            TabEquipment = new TabEquipmentReportChildControl();
            TabPatient = new TabPatientReportChildControl();
            TabTreatmentAddress = new TabTreatmentAddressReportChildControl();
            LblParameters = new Label();
            TLPParameters = new TableLayoutPanel();
            LblDate = new Label();
            ComboBoxDate = new Guna2ComboBox();
            LblFile = new Label();
            ComboBoxFile = new Guna2ComboBox();
            LblTreatment = new Label();
            ComboBoxTreatment = new Guna2ComboBox();
            LblSamplingTime = new Label();
            ComboBoxSamplingTime = new Guna2ComboBox();
            LblPaper = new Label();
            ComboBoxPaper = new Guna2ComboBox();
            LblOrientation = new Label();
            ComboBoxOrientation = new Guna2ComboBox();
            LblErrorMessage = new Label();
            FLPFooter = new FlowLayoutPanel();
            BtnConfirm = new Guna2Button();
            BtnCancel = new Guna2Button();
            PanelHeader.SuspendLayout();
            TLPBody.SuspendLayout();
            PanelTabs.SuspendLayout();
            TLPParameters.SuspendLayout();
            FLPFooter.SuspendLayout();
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
            PanelHeader.Dock = DockStyle.Top;
            PanelHeader.Margin = new Padding(0);
            PanelHeader.Name = "PanelHeader";
            PanelHeader.Size = new Size(1064, 48);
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
            LblTitle.Text = "Relatório de atendimento";
            LblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TLPBody
            // 
            TLPBody.ColumnCount = 3;
            TLPBody.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 648F));
            TLPBody.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            TLPBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TLPBody.Controls.Add(TabReportForm, 0, 0);
            TLPBody.Controls.Add(PanelTabs, 0, 1);
            TLPBody.Controls.Add(LblParameters, 2, 0);
            TLPBody.Controls.Add(TLPParameters, 2, 1);
            TLPBody.Controls.Add(LblErrorMessage, 0, 2);
            TLPBody.Controls.Add(FLPFooter, 0, 3);
            TLPBody.SetColumnSpan(LblErrorMessage, 3);
            TLPBody.SetColumnSpan(FLPFooter, 3);
            TLPBody.Dock = DockStyle.Fill;
            TLPBody.Margin = new Padding(0);
            TLPBody.Name = "TLPBody";
            TLPBody.Padding = new Padding(24, 16, 24, 16);
            TLPBody.RowCount = 4;
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 440F));
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TLPBody.TabIndex = 1;
            // 
            // TabReportForm
            // 
            TabReportForm.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            TabReportForm.Margin = new Padding(0);
            TabReportForm.Name = "TabReportForm";
            TabReportForm.TabIndex = 0;
            TabReportForm.OnTabClick += TabReportForm_OnTabClick;
            // 
            // PanelTabs
            // 
            PanelTabs.AutoScroll = true;
            PanelTabs.Controls.Add(TabEquipment);
            PanelTabs.Controls.Add(TabPatient);
            PanelTabs.Controls.Add(TabTreatmentAddress);
            PanelTabs.Dock = DockStyle.Fill;
            PanelTabs.Margin = new Padding(0, 16, 0, 0);
            PanelTabs.Name = "PanelTabs";
            PanelTabs.TabIndex = 1;
            // 
            // TabEquipment
            // 
            TabEquipment.Location = new Point(0, 0);
            TabEquipment.Name = "TabEquipment";
            TabEquipment.TabIndex = 0;
            TabEquipment.OnValidating += TabReport_OnValidating;
            // 
            // TabPatient
            // 
            TabPatient.Location = new Point(0, 0);
            TabPatient.Name = "TabPatient";
            TabPatient.TabIndex = 1;
            TabPatient.Visible = false;
            TabPatient.OnValidating += TabReport_OnValidating;
            // 
            // TabTreatmentAddress
            // 
            TabTreatmentAddress.Location = new Point(0, 0);
            TabTreatmentAddress.Name = "TabTreatmentAddress";
            TabTreatmentAddress.TabIndex = 2;
            TabTreatmentAddress.Visible = false;
            // 
            // LblParameters
            // 
            LblParameters.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            LblParameters.AutoSize = true;
            LblParameters.Font = new Font("Segoe UI Semibold", 11F);
            LblParameters.ForeColor = Color.FromArgb(2, 114, 177);
            LblParameters.Margin = new Padding(0, 0, 0, 12);
            LblParameters.Name = "LblParameters";
            LblParameters.TabIndex = 2;
            LblParameters.Text = "Parâmetros do relatório";
            // 
            // TLPParameters
            // 
            TLPParameters.ColumnCount = 1;
            TLPParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TLPParameters.Controls.Add(LblDate, 0, 0);
            TLPParameters.Controls.Add(ComboBoxDate, 0, 1);
            TLPParameters.Controls.Add(LblFile, 0, 2);
            TLPParameters.Controls.Add(ComboBoxFile, 0, 3);
            TLPParameters.Controls.Add(LblTreatment, 0, 4);
            TLPParameters.Controls.Add(ComboBoxTreatment, 0, 5);
            TLPParameters.Controls.Add(LblSamplingTime, 0, 6);
            TLPParameters.Controls.Add(ComboBoxSamplingTime, 0, 7);
            TLPParameters.Controls.Add(LblPaper, 0, 8);
            TLPParameters.Controls.Add(ComboBoxPaper, 0, 9);
            TLPParameters.Controls.Add(LblOrientation, 0, 10);
            TLPParameters.Controls.Add(ComboBoxOrientation, 0, 11);
            TLPParameters.Dock = DockStyle.Fill;
            TLPParameters.Margin = new Padding(0, 16, 0, 0);
            TLPParameters.Name = "TLPParameters";
            TLPParameters.RowCount = 12;
            for (int i = 0; i < 6; i++)
            {
                TLPParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
                TLPParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            }
            TLPParameters.TabIndex = 3;
            // 
            // LblDate
            // 
            SetParameterLabel(LblDate, "LblDate", "Período:");
            // 
            // ComboBoxDate
            // 
            SetParameterComboBox(ComboBoxDate, "ComboBoxDate", 0);
            ComboBoxDate.SelectedIndexChanged += ComboBoxDate_SelectedIndexChanged;
            // 
            // LblFile
            // 
            SetParameterLabel(LblFile, "LblFile", "Arquivo:");
            // 
            // ComboBoxFile
            // 
            SetParameterComboBox(ComboBoxFile, "ComboBoxFile", 1);
            ComboBoxFile.SelectedIndexChanged += ComboBoxFile_SelectedIndexChanged;
            // 
            // LblTreatment
            // 
            SetParameterLabel(LblTreatment, "LblTreatment", "Atendimento:");
            // 
            // ComboBoxTreatment
            // 
            SetParameterComboBox(ComboBoxTreatment, "ComboBoxTreatment", 2);
            ComboBoxTreatment.SelectedIndexChanged += ComboBoxTreatment_SelectedIndexChanged;
            // 
            // LblSamplingTime
            // 
            SetParameterLabel(LblSamplingTime, "LblSamplingTime", "Tempo de amostragem:");
            // 
            // ComboBoxSamplingTime
            // 
            SetParameterComboBox(ComboBoxSamplingTime, "ComboBoxSamplingTime", 3);
            // 
            // LblPaper
            // 
            SetParameterLabel(LblPaper, "LblPaper", "Tamanho do papel:");
            // 
            // ComboBoxPaper
            // 
            SetParameterComboBox(ComboBoxPaper, "ComboBoxPaper", 4);
            // 
            // LblOrientation
            // 
            SetParameterLabel(LblOrientation, "LblOrientation", "Orientação:");
            // 
            // ComboBoxOrientation
            // 
            SetParameterComboBox(ComboBoxOrientation, "ComboBoxOrientation", 5);
            // 
            // LblErrorMessage
            // 
            LblErrorMessage.Dock = DockStyle.Fill;
            LblErrorMessage.Font = new Font("Segoe UI Semibold", 11F);
            LblErrorMessage.ForeColor = Color.FromArgb(220, 53, 69);
            LblErrorMessage.Margin = new Padding(0);
            LblErrorMessage.Name = "LblErrorMessage";
            LblErrorMessage.TabIndex = 4;
            LblErrorMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FLPFooter
            // 
            FLPFooter.Controls.Add(BtnConfirm);
            FLPFooter.Controls.Add(BtnCancel);
            FLPFooter.Dock = DockStyle.Fill;
            FLPFooter.FlowDirection = FlowDirection.RightToLeft;
            FLPFooter.Margin = new Padding(0);
            FLPFooter.Name = "FLPFooter";
            FLPFooter.TabIndex = 5;
            // 
            // BtnConfirm
            // 
            BtnConfirm.BorderRadius = 2;
            BtnConfirm.Cursor = Cursors.Hand;
            BtnConfirm.FillColor = Color.FromArgb(2, 114, 177);
            BtnConfirm.Font = new Font("Segoe UI Semibold", 12F);
            BtnConfirm.ForeColor = Color.White;
            BtnConfirm.Margin = new Padding(16, 0, 0, 0);
            BtnConfirm.Name = "BtnConfirm";
            BtnConfirm.Size = new Size(160, 45);
            BtnConfirm.TabIndex = 0;
            BtnConfirm.Text = "Exportar";
            BtnConfirm.Click += BtnConfirm_Click;
            // 
            // BtnCancel
            // 
            BtnCancel.BorderColor = Color.FromArgb(199, 198, 204);
            BtnCancel.BorderRadius = 2;
            BtnCancel.BorderThickness = 1;
            BtnCancel.Cursor = Cursors.Hand;
            BtnCancel.FillColor = Color.White;
            BtnCancel.Font = new Font("Segoe UI Semibold", 12F);
            BtnCancel.ForeColor = Color.FromArgb(82, 82, 93);
            BtnCancel.Margin = new Padding(0);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new Size(160, 45);
            BtnCancel.TabIndex = 1;
            BtnCancel.Text = "Cancelar";
            BtnCancel.Click += BtnCancel_Click;
            // 
            // PrintSettingsReportPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(1064, 680);
            ControlBox = false;
            Controls.Add(TLPBody);
            Controls.Add(PanelHeader);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PrintSettingsReportPage";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Relatório de atendimento";
            PanelHeader.ResumeLayout(false);
            PanelTabs.ResumeLayout(false);
            PanelTabs.PerformLayout();
            TLPParameters.ResumeLayout(false);
            TLPParameters.PerformLayout();
            FLPFooter.ResumeLayout(false);
            TLPBody.ResumeLayout(false);
            TLPBody.PerformLayout();
            ResumeLayout(false);
        }

        private void SetParameterLabel(Label label, string name, string text)
        {
            label.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            label.AutoSize = true;
            label.Font = new Font("Segoe UI Semibold", 12F);
            label.ForeColor = Color.FromArgb(82, 82, 93);
            label.Margin = new Padding(0);
            label.Name = name;
            label.Text = text;
        }

        private void SetParameterComboBox(Guna2ComboBox comboBox, string name, int tabIndex)
        {
            comboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBox.BorderColor = Color.FromArgb(199, 198, 204);
            comboBox.BorderRadius = 2;
            comboBox.FocusedColor = Color.FromArgb(2, 114, 177);
            comboBox.FocusedState.BorderColor = Color.FromArgb(2, 114, 177);
            comboBox.Font = new Font("Segoe UI", 12F);
            comboBox.ForeColor = Color.FromArgb(120, 120, 133);
            comboBox.HoverState.BorderColor = Color.FromArgb(2, 114, 177);
            comboBox.ItemHeight = 34;
            comboBox.Margin = new Padding(0);
            comboBox.Name = name;
            comboBox.Size = new Size(300, 40);
            comboBox.TabIndex = tabIndex;
        }

        #endregion

        private Guna2BorderlessForm BorderlessForm;
        private Guna2Panel PanelHeader;
        private Label LblTitle;
        private TableLayoutPanel TLPBody;
        private TabReportFormControl TabReportForm;
        private Panel PanelTabs;
        private TabEquipmentReportChildControl TabEquipment;
        private TabPatientReportChildControl TabPatient;
        private TabTreatmentAddressReportChildControl TabTreatmentAddress;
        private Label LblParameters;
        private TableLayoutPanel TLPParameters;
        private Label LblDate;
        private Guna2ComboBox ComboBoxDate;
        private Label LblFile;
        private Guna2ComboBox ComboBoxFile;
        private Label LblTreatment;
        private Guna2ComboBox ComboBoxTreatment;
        private Label LblSamplingTime;
        private Guna2ComboBox ComboBoxSamplingTime;
        private Label LblPaper;
        private Guna2ComboBox ComboBoxPaper;
        private Label LblOrientation;
        private Guna2ComboBox ComboBoxOrientation;
        private Label LblErrorMessage;
        private FlowLayoutPanel FLPFooter;
        private Guna2Button BtnConfirm;
        private Guna2Button BtnCancel;
    }
}
