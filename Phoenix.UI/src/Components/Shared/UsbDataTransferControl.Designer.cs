namespace Phoenix.UI.Components.Shared
{
    partial class UsbDataTransferControl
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
            TLPContent = new System.Windows.Forms.TableLayoutPanel();
            FLPExtractFiles = new System.Windows.Forms.FlowLayoutPanel();
            LblTitle = new System.Windows.Forms.Label();
            LblDescription = new System.Windows.Forms.Label();
            ListSerialPort = new Phoenix.UI.Views.Components.GunaCustoms.UsbListSerialPortChildControl();
            LblSerialPortStatus = new System.Windows.Forms.Label();
            BtnExtractFiles = new Guna.UI2.WinForms.Guna2Button();
            FLPProgress = new System.Windows.Forms.FlowLayoutPanel();
            ProgressBarExtract = new Guna.UI2.WinForms.Guna2CircleProgressBar();
            LblProgress = new System.Windows.Forms.Label();
            LblFileName = new System.Windows.Forms.Label();
            BtnCancelExtract = new Guna.UI2.WinForms.Guna2Button();
            ChoiceControl = new Phoenix.UI.Components.Shared.SubComponents.DataTransferChoiceChildControl();
            TLPContent.SuspendLayout();
            FLPExtractFiles.SuspendLayout();
            FLPProgress.SuspendLayout();
            SuspendLayout();
            // 
            // TLPContent
            // 
            TLPContent.BackColor = System.Drawing.Color.Transparent;
            TLPContent.ColumnCount = 1;
            TLPContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPContent.Controls.Add(FLPExtractFiles, 0, 1);
            TLPContent.Controls.Add(FLPProgress, 0, 2);
            TLPContent.Controls.Add(ChoiceControl, 0, 3);
            TLPContent.Dock = System.Windows.Forms.DockStyle.Fill;
            TLPContent.Location = new System.Drawing.Point(0, 0);
            TLPContent.Margin = new System.Windows.Forms.Padding(0);
            TLPContent.Name = "TLPContent";
            TLPContent.RowCount = 5;
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TLPContent.Size = new System.Drawing.Size(1358, 578);
            TLPContent.TabIndex = 0;
            // 
            // FLPExtractFiles
            // 
            FLPExtractFiles.Anchor = System.Windows.Forms.AnchorStyles.None;
            FLPExtractFiles.AutoSize = true;
            FLPExtractFiles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            FLPExtractFiles.Controls.Add(LblTitle);
            FLPExtractFiles.Controls.Add(LblDescription);
            FLPExtractFiles.Controls.Add(ListSerialPort);
            FLPExtractFiles.Controls.Add(LblSerialPortStatus);
            FLPExtractFiles.Controls.Add(BtnExtractFiles);
            FLPExtractFiles.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            FLPExtractFiles.Margin = new System.Windows.Forms.Padding(0);
            FLPExtractFiles.Name = "FLPExtractFiles";
            FLPExtractFiles.TabIndex = 0;
            FLPExtractFiles.WrapContents = false;
            // 
            // LblTitle
            // 
            LblTitle.AutoSize = true;
            LblTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Bold);
            LblTitle.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblTitle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            LblTitle.Name = "LblTitle";
            LblTitle.TabIndex = 0;
            LblTitle.Text = "Extração de dados";
            // 
            // LblDescription
            // 
            LblDescription.AutoSize = true;
            LblDescription.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblDescription.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            LblDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
            LblDescription.MaximumSize = new System.Drawing.Size(600, 0);
            LblDescription.Name = "LblDescription";
            LblDescription.TabIndex = 1;
            LblDescription.Text = "Conecte o equipamento ao computador pelo cabo USB, selecione a porta serial e extraia os arquivos de registros.";
            // 
            // ListSerialPort
            // 
            ListSerialPort.Margin = new System.Windows.Forms.Padding(0);
            ListSerialPort.Name = "ListSerialPort";
            ListSerialPort.Size = new System.Drawing.Size(600, 40);
            ListSerialPort.TabIndex = 2;
            ListSerialPort.OnStatusSerialPortChanged += ListSerialPort_OnStatusSerialPortChanged;
            ListSerialPort.SelectedIndexChanged += ListSerialPort_SelectedIndexChanged;
            // 
            // LblSerialPortStatus
            // 
            LblSerialPortStatus.AutoSize = true;
            LblSerialPortStatus.Font = new System.Drawing.Font("Segoe UI", 10F);
            LblSerialPortStatus.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            LblSerialPortStatus.Margin = new System.Windows.Forms.Padding(0, 8, 0, 24);
            LblSerialPortStatus.Name = "LblSerialPortStatus";
            LblSerialPortStatus.TabIndex = 3;
            LblSerialPortStatus.Text = "Nenhuma porta serial encontrada.";
            // 
            // BtnExtractFiles
            // 
            BtnExtractFiles.BorderRadius = 2;
            BtnExtractFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnExtractFiles.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
            BtnExtractFiles.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            BtnExtractFiles.Enabled = false;
            BtnExtractFiles.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnExtractFiles.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            BtnExtractFiles.ForeColor = System.Drawing.Color.White;
            BtnExtractFiles.Margin = new System.Windows.Forms.Padding(0);
            BtnExtractFiles.Name = "BtnExtractFiles";
            BtnExtractFiles.Size = new System.Drawing.Size(600, 48);
            BtnExtractFiles.TabIndex = 4;
            BtnExtractFiles.Text = "Extrair arquivos";
            BtnExtractFiles.Click += BtnExtractFiles_Click;
            // 
            // FLPProgress
            // 
            FLPProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            FLPProgress.AutoSize = true;
            FLPProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            FLPProgress.Controls.Add(ProgressBarExtract);
            FLPProgress.Controls.Add(LblProgress);
            FLPProgress.Controls.Add(LblFileName);
            FLPProgress.Controls.Add(BtnCancelExtract);
            FLPProgress.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            FLPProgress.Margin = new System.Windows.Forms.Padding(0);
            FLPProgress.Name = "FLPProgress";
            FLPProgress.TabIndex = 1;
            FLPProgress.WrapContents = false;
            // 
            // ProgressBarExtract
            // 
            ProgressBarExtract.Anchor = System.Windows.Forms.AnchorStyles.None;
            ProgressBarExtract.FillColor = System.Drawing.Color.FromArgb(233, 234, 237);
            ProgressBarExtract.FillThickness = 8;
            ProgressBarExtract.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            ProgressBarExtract.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            ProgressBarExtract.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
            ProgressBarExtract.Minimum = 0;
            ProgressBarExtract.Name = "ProgressBarExtract";
            ProgressBarExtract.ProgressColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ProgressBarExtract.ProgressColor2 = System.Drawing.Color.FromArgb(2, 114, 177);
            ProgressBarExtract.ProgressThickness = 8;
            ProgressBarExtract.ShowText = true;
            ProgressBarExtract.Size = new System.Drawing.Size(120, 120);
            ProgressBarExtract.TabIndex = 0;
            // 
            // LblProgress
            // 
            LblProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            LblProgress.AutoSize = true;
            LblProgress.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
            LblProgress.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblProgress.Name = "LblProgress";
            LblProgress.TabIndex = 1;
            LblProgress.Text = "Extraindo arquivos do equipamento...";
            // 
            // LblFileName
            // 
            LblFileName.Anchor = System.Windows.Forms.AnchorStyles.None;
            LblFileName.AutoSize = true;
            LblFileName.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblFileName.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            LblFileName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
            LblFileName.Name = "LblFileName";
            LblFileName.TabIndex = 2;
            // 
            // BtnCancelExtract
            // 
            BtnCancelExtract.Anchor = System.Windows.Forms.AnchorStyles.None;
            BtnCancelExtract.BorderColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnCancelExtract.BorderRadius = 2;
            BtnCancelExtract.BorderThickness = 1;
            BtnCancelExtract.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnCancelExtract.FillColor = System.Drawing.Color.White;
            BtnCancelExtract.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            BtnCancelExtract.ForeColor = System.Drawing.Color.FromArgb(2, 114, 177);
            BtnCancelExtract.Name = "BtnCancelExtract";
            BtnCancelExtract.Size = new System.Drawing.Size(300, 40);
            BtnCancelExtract.TabIndex = 3;
            BtnCancelExtract.Text = "Cancelar";
            BtnCancelExtract.Click += BtnCancelExtract_Click;
            // 
            // ChoiceControl
            // 
            ChoiceControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            ChoiceControl.Name = "ChoiceControl";
            ChoiceControl.TabIndex = 2;
            ChoiceControl.OnOpenFilesClick += ChoiceControl_OnOpenFilesClick;
            ChoiceControl.OnGoBackToDataTransferClick += ChoiceControl_OnGoBackToDataTransferClick;
            ChoiceControl.OnGoBackToHomePageClick += ChoiceControl_OnGoBackToHomePageClick;
            // 
            // UsbDataTransferControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(TLPContent);
            Name = "UsbDataTransferControl";
            Size = new System.Drawing.Size(1358, 578);
            VisibleChanged += UsbDataTransferControl_VisibleChanged;
            TLPContent.ResumeLayout(false);
            TLPContent.PerformLayout();
            FLPExtractFiles.ResumeLayout(false);
            FLPExtractFiles.PerformLayout();
            FLPProgress.ResumeLayout(false);
            FLPProgress.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TLPContent;
        private System.Windows.Forms.FlowLayoutPanel FLPExtractFiles;
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label LblDescription;
        private Phoenix.UI.Views.Components.GunaCustoms.UsbListSerialPortChildControl ListSerialPort;
        private System.Windows.Forms.Label LblSerialPortStatus;
        private Guna.UI2.WinForms.Guna2Button BtnExtractFiles;
        private System.Windows.Forms.FlowLayoutPanel FLPProgress;
        private Guna.UI2.WinForms.Guna2CircleProgressBar ProgressBarExtract;
        private System.Windows.Forms.Label LblProgress;
        private System.Windows.Forms.Label LblFileName;
        private Guna.UI2.WinForms.Guna2Button BtnCancelExtract;
        private Phoenix.UI.Components.Shared.SubComponents.DataTransferChoiceChildControl ChoiceControl;
    }
}
