namespace Phoenix.UI.Components.ECG;

partial class EcgCurvesControl
{
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EcgCurvesControl));
        PanelBackControl = new Guna.UI2.WinForms.Guna2Panel();
        BodyPanel = new Guna.UI2.WinForms.Guna2Panel();
        HeaderPanel = new Guna.UI2.WinForms.Guna2Panel();
        TLPHeader = new System.Windows.Forms.TableLayoutPanel();
        BtnForwardAllCurve = new Guna.UI2.WinForms.Guna2Button();
        BtnBackwardAllCurve = new Guna.UI2.WinForms.Guna2Button();
        BtnForwardCurve = new Guna.UI2.WinForms.Guna2Button();
        SampleTimeComboBox = new Guna.UI2.WinForms.Guna2ComboBox();
        BtnBackwardCurve = new Guna.UI2.WinForms.Guna2Button();
        label1 = new System.Windows.Forms.Label();
        BtnGridCurve = new Guna.UI2.WinForms.Guna2Button();
        PanelInfoPrincipal = new Guna.UI2.WinForms.Guna2Panel();
        TLPText = new System.Windows.Forms.TableLayoutPanel();
        LblEquipmentSerial = new System.Windows.Forms.Label();
        LblFileName = new System.Windows.Forms.Label();
        TreatmentComboBox = new Guna.UI2.WinForms.Guna2ComboBox();
        LblTreatment = new System.Windows.Forms.Label();
        PanelBackControl.SuspendLayout();
        HeaderPanel.SuspendLayout();
        TLPHeader.SuspendLayout();
        TLPText.SuspendLayout();
        SuspendLayout();
        // 
        // PanelBackControl
        // 
        PanelBackControl.AutoSize = true;
        PanelBackControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        PanelBackControl.BorderColor = System.Drawing.Color.Transparent;
        PanelBackControl.BorderRadius = 4;
        PanelBackControl.BorderThickness = 1;
        PanelBackControl.Controls.Add(BodyPanel);
        PanelBackControl.Controls.Add(HeaderPanel);
        PanelBackControl.CustomBorderColor = System.Drawing.Color.Transparent;
        PanelBackControl.CustomBorderThickness = new System.Windows.Forms.Padding(1);
        PanelBackControl.Dock = System.Windows.Forms.DockStyle.Fill;
        PanelBackControl.Location = new System.Drawing.Point(0, 0);
        PanelBackControl.Margin = new System.Windows.Forms.Padding(0);
        PanelBackControl.MinimumSize = new System.Drawing.Size(920, 280);
        PanelBackControl.Name = "PanelBackControl";
        PanelBackControl.Size = new System.Drawing.Size(1300, 328);
        PanelBackControl.TabIndex = 2;
        // 
        // BodyPanel
        // 
        BodyPanel.AutoSize = true;
        BodyPanel.BackColor = System.Drawing.Color.Transparent;
        BodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        BodyPanel.Location = new System.Drawing.Point(0, 48);
        BodyPanel.Margin = new System.Windows.Forms.Padding(0);
        BodyPanel.MinimumSize = new System.Drawing.Size(920, 280);
        BodyPanel.Name = "BodyPanel";
        BodyPanel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 8);
        BodyPanel.Size = new System.Drawing.Size(1300, 280);
        BodyPanel.TabIndex = 2;
        // 
        // HeaderPanel
        // 
        HeaderPanel.AutoSize = true;
        HeaderPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        HeaderPanel.BackColor = System.Drawing.Color.Transparent;
        HeaderPanel.BorderColor = System.Drawing.Color.Transparent;
        HeaderPanel.BorderRadius = 4;
        HeaderPanel.BorderThickness = 1;
        HeaderPanel.Controls.Add(TLPHeader);
        HeaderPanel.CustomBorderColor = System.Drawing.Color.Transparent;
        HeaderPanel.CustomBorderThickness = new System.Windows.Forms.Padding(0, 0, 0, 1);
        HeaderPanel.CustomizableEdges.BottomLeft = false;
        HeaderPanel.CustomizableEdges.BottomRight = false;
        HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
        HeaderPanel.Location = new System.Drawing.Point(0, 0);
        HeaderPanel.Margin = new System.Windows.Forms.Padding(0);
        HeaderPanel.MinimumSize = new System.Drawing.Size(0, 48);
        HeaderPanel.Name = "HeaderPanel";
        HeaderPanel.ShadowDecoration.BorderRadius = 0;
        HeaderPanel.ShadowDecoration.CustomizableEdges.BottomLeft = false;
        HeaderPanel.ShadowDecoration.CustomizableEdges.BottomRight = false;
        HeaderPanel.ShadowDecoration.CustomizableEdges.TopLeft = false;
        HeaderPanel.ShadowDecoration.CustomizableEdges.TopRight = false;
        HeaderPanel.ShadowDecoration.Shadow = new System.Windows.Forms.Padding(0);
        HeaderPanel.Size = new System.Drawing.Size(1300, 48);
        HeaderPanel.TabIndex = 0;
        // 
        // TLPHeader
        // 
        TLPHeader.AutoSize = true;
        TLPHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        TLPHeader.ColumnCount = 11;
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPHeader.Controls.Add(BtnForwardAllCurve, 10, 0);
        TLPHeader.Controls.Add(BtnBackwardAllCurve, 7, 0);
        TLPHeader.Controls.Add(BtnForwardCurve, 9, 0);
        TLPHeader.Controls.Add(SampleTimeComboBox, 5, 0);
        TLPHeader.Controls.Add(BtnBackwardCurve, 8, 0);
        TLPHeader.Controls.Add(label1, 4, 0);
        TLPHeader.Controls.Add(BtnGridCurve, 6, 0);
        TLPHeader.Controls.Add(PanelInfoPrincipal, 0, 0);
        TLPHeader.Controls.Add(TLPText, 1, 0);
        TLPHeader.Controls.Add(TreatmentComboBox, 3, 0);
        TLPHeader.Controls.Add(LblTreatment, 2, 0);
        TLPHeader.Dock = System.Windows.Forms.DockStyle.Top;
        TLPHeader.Location = new System.Drawing.Point(0, 0);
        TLPHeader.Margin = new System.Windows.Forms.Padding(0);
        TLPHeader.MinimumSize = new System.Drawing.Size(0, 48);
        TLPHeader.Name = "TLPHeader";
        TLPHeader.RowCount = 1;
        TLPHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        TLPHeader.Size = new System.Drawing.Size(1300, 48);
        TLPHeader.TabIndex = 2;
        // 
        // BtnForwardAllCurve
        // 
        BtnForwardAllCurve.Anchor = System.Windows.Forms.AnchorStyles.Right;
        BtnForwardAllCurve.BackColor = System.Drawing.Color.White;
        BtnForwardAllCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        BtnForwardAllCurve.BorderRadius = 12;
        BtnForwardAllCurve.Cursor = System.Windows.Forms.Cursors.Hand;
        BtnForwardAllCurve.DisabledState.BorderColor = System.Drawing.Color.Transparent;
        BtnForwardAllCurve.DisabledState.CustomBorderColor = System.Drawing.Color.Transparent;
        BtnForwardAllCurve.DisabledState.FillColor = System.Drawing.Color.Transparent;
        BtnForwardAllCurve.DisabledState.ForeColor = System.Drawing.Color.Transparent;
        BtnForwardAllCurve.FillColor = System.Drawing.Color.Transparent;
        BtnForwardAllCurve.Font = new System.Drawing.Font("Segoe UI", 9F);
        BtnForwardAllCurve.ForeColor = System.Drawing.Color.Transparent;
        BtnForwardAllCurve.Image = (System.Drawing.Image)resources.GetObject("BtnForwardAllCurve.Image");
        BtnForwardAllCurve.ImageOffset = new System.Drawing.Point(1, 0);
        BtnForwardAllCurve.ImageSize = new System.Drawing.Size(18, 18);
        BtnForwardAllCurve.Location = new System.Drawing.Point(1276, 12);
        BtnForwardAllCurve.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
        BtnForwardAllCurve.Name = "BtnForwardAllCurve";
        BtnForwardAllCurve.Size = new System.Drawing.Size(24, 24);
        BtnForwardAllCurve.TabIndex = 6;
        BtnForwardAllCurve.Click += BtnForwardAllCurve_Click;
        // 
        // BtnBackwardAllCurve
        // 
        BtnBackwardAllCurve.Anchor = System.Windows.Forms.AnchorStyles.Right;
        BtnBackwardAllCurve.BackColor = System.Drawing.Color.White;
        BtnBackwardAllCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        BtnBackwardAllCurve.BorderRadius = 12;
        BtnBackwardAllCurve.Cursor = System.Windows.Forms.Cursors.Hand;
        BtnBackwardAllCurve.DisabledState.BorderColor = System.Drawing.Color.Transparent;
        BtnBackwardAllCurve.DisabledState.CustomBorderColor = System.Drawing.Color.Transparent;
        BtnBackwardAllCurve.DisabledState.FillColor = System.Drawing.Color.Transparent;
        BtnBackwardAllCurve.DisabledState.ForeColor = System.Drawing.Color.Transparent;
        BtnBackwardAllCurve.FillColor = System.Drawing.Color.Transparent;
        BtnBackwardAllCurve.Font = new System.Drawing.Font("Segoe UI", 9F);
        BtnBackwardAllCurve.ForeColor = System.Drawing.Color.Transparent;
        BtnBackwardAllCurve.Image = (System.Drawing.Image)resources.GetObject("BtnBackwardAllCurve.Image");
        BtnBackwardAllCurve.ImageSize = new System.Drawing.Size(18, 18);
        BtnBackwardAllCurve.Location = new System.Drawing.Point(1154, 12);
        BtnBackwardAllCurve.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
        BtnBackwardAllCurve.Name = "BtnBackwardAllCurve";
        BtnBackwardAllCurve.Size = new System.Drawing.Size(24, 24);
        BtnBackwardAllCurve.TabIndex = 7;
        BtnBackwardAllCurve.Click += BtnBackwardAllCurve_Click;
        // 
        // BtnForwardCurve
        // 
        BtnForwardCurve.Anchor = System.Windows.Forms.AnchorStyles.Right;
        BtnForwardCurve.BackColor = System.Drawing.Color.White;
        BtnForwardCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        BtnForwardCurve.BorderRadius = 12;
        BtnForwardCurve.Cursor = System.Windows.Forms.Cursors.Hand;
        BtnForwardCurve.DisabledState.BorderColor = System.Drawing.Color.Transparent;
        BtnForwardCurve.DisabledState.CustomBorderColor = System.Drawing.Color.Transparent;
        BtnForwardCurve.DisabledState.FillColor = System.Drawing.Color.Transparent;
        BtnForwardCurve.DisabledState.ForeColor = System.Drawing.Color.Transparent;
        BtnForwardCurve.FillColor = System.Drawing.Color.Transparent;
        BtnForwardCurve.Font = new System.Drawing.Font("Segoe UI", 9F);
        BtnForwardCurve.ForeColor = System.Drawing.Color.Transparent;
        BtnForwardCurve.Image = (System.Drawing.Image)resources.GetObject("BtnForwardCurve.Image");
        BtnForwardCurve.ImageOffset = new System.Drawing.Point(1, 0);
        BtnForwardCurve.ImageSize = new System.Drawing.Size(18, 18);
        BtnForwardCurve.Location = new System.Drawing.Point(1234, 12);
        BtnForwardCurve.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
        BtnForwardCurve.Name = "BtnForwardCurve";
        BtnForwardCurve.Size = new System.Drawing.Size(24, 24);
        BtnForwardCurve.TabIndex = 3;
        BtnForwardCurve.Click += BtnForwardCurve_Click;
        // 
        // SampleTimeComboBox
        // 
        SampleTimeComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        SampleTimeComboBox.BackColor = System.Drawing.Color.White;
        SampleTimeComboBox.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
        SampleTimeComboBox.BorderRadius = 2;
        SampleTimeComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
        SampleTimeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        SampleTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        SampleTimeComboBox.FocusedColor = System.Drawing.Color.FromArgb(94, 148, 255);
        SampleTimeComboBox.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
        SampleTimeComboBox.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        SampleTimeComboBox.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
        SampleTimeComboBox.ItemHeight = 30;
        SampleTimeComboBox.Location = new System.Drawing.Point(831, 6);
        SampleTimeComboBox.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
        SampleTimeComboBox.Name = "SampleTimeComboBox";
        SampleTimeComboBox.Size = new System.Drawing.Size(179, 36);
        SampleTimeComboBox.TabIndex = 3;
        SampleTimeComboBox.SelectedIndexChanged += SampleTimeComboBox_SelectedIndexChanged;
        // 
        // BtnBackwardCurve
        // 
        BtnBackwardCurve.Anchor = System.Windows.Forms.AnchorStyles.Right;
        BtnBackwardCurve.BackColor = System.Drawing.Color.White;
        BtnBackwardCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        BtnBackwardCurve.BorderRadius = 12;
        BtnBackwardCurve.Cursor = System.Windows.Forms.Cursors.Hand;
        BtnBackwardCurve.DisabledState.BorderColor = System.Drawing.Color.Transparent;
        BtnBackwardCurve.DisabledState.CustomBorderColor = System.Drawing.Color.Transparent;
        BtnBackwardCurve.DisabledState.FillColor = System.Drawing.Color.Transparent;
        BtnBackwardCurve.DisabledState.ForeColor = System.Drawing.Color.Transparent;
        BtnBackwardCurve.FillColor = System.Drawing.Color.Transparent;
        BtnBackwardCurve.Font = new System.Drawing.Font("Segoe UI", 9F);
        BtnBackwardCurve.ForeColor = System.Drawing.Color.Transparent;
        BtnBackwardCurve.Image = (System.Drawing.Image)resources.GetObject("BtnBackwardCurve.Image");
        BtnBackwardCurve.ImageSize = new System.Drawing.Size(18, 18);
        BtnBackwardCurve.Location = new System.Drawing.Point(1194, 12);
        BtnBackwardCurve.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
        BtnBackwardCurve.Name = "BtnBackwardCurve";
        BtnBackwardCurve.Size = new System.Drawing.Size(24, 24);
        BtnBackwardCurve.TabIndex = 4;
        BtnBackwardCurve.Click += BtnBackwardCurve_Click;
        // 
        // label1
        // 
        label1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        label1.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
        label1.Location = new System.Drawing.Point(743, 13);
        label1.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(80, 21);
        label1.TabIndex = 4;
        label1.Text = "Intervalo:";
        // 
        // BtnGridCurve
        // 
        BtnGridCurve.Anchor = System.Windows.Forms.AnchorStyles.Right;
        BtnGridCurve.BackColor = System.Drawing.Color.Transparent;
        BtnGridCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        BtnGridCurve.BorderRadius = 4;
        BtnGridCurve.CheckedState.BorderColor = System.Drawing.Color.Transparent;
        BtnGridCurve.CheckedState.CustomBorderColor = System.Drawing.Color.Transparent;
        BtnGridCurve.CheckedState.FillColor = System.Drawing.Color.Transparent;
        BtnGridCurve.CheckedState.Font = new System.Drawing.Font("Segoe UI", 10.68F);
        BtnGridCurve.CheckedState.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
        BtnGridCurve.CheckedState.Image = (System.Drawing.Image)resources.GetObject("resource.Image");
        BtnGridCurve.Cursor = System.Windows.Forms.Cursors.Hand;
        BtnGridCurve.DefaultAutoSize = true;
        BtnGridCurve.DisabledState.BorderColor = System.Drawing.Color.DarkGray;
        BtnGridCurve.DisabledState.CustomBorderColor = System.Drawing.Color.DarkGray;
        BtnGridCurve.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
        BtnGridCurve.DisabledState.Font = new System.Drawing.Font("Segoe UI", 10.68F);
        BtnGridCurve.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
        BtnGridCurve.DisabledState.Image = (System.Drawing.Image)resources.GetObject("resource.Image1");
        BtnGridCurve.FillColor = System.Drawing.Color.Transparent;
        BtnGridCurve.Font = new System.Drawing.Font("Segoe UI", 10.68F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        BtnGridCurve.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
        BtnGridCurve.Image = (System.Drawing.Image)resources.GetObject("BtnGridCurve.Image");
        BtnGridCurve.ImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
        BtnGridCurve.ImageSize = new System.Drawing.Size(18, 18);
        BtnGridCurve.Location = new System.Drawing.Point(1046, 9);
        BtnGridCurve.Margin = new System.Windows.Forms.Padding(36, 0, 0, 0);
        BtnGridCurve.Name = "BtnGridCurve";
        BtnGridCurve.Size = new System.Drawing.Size(76, 30);
        BtnGridCurve.TabIndex = 5;
        BtnGridCurve.Text = "Grid";
        BtnGridCurve.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        BtnGridCurve.TextFormatNoPrefix = true;
        BtnGridCurve.Click += BtnGridCurve_Click;
        // 
        // PanelInfoPrincipal
        // 
        PanelInfoPrincipal.BackColor = System.Drawing.Color.Transparent;
        PanelInfoPrincipal.BorderColor = System.Drawing.Color.Transparent;
        PanelInfoPrincipal.BorderRadius = 2;
        PanelInfoPrincipal.FillColor = System.Drawing.Color.FromArgb(120, 120, 133);
        PanelInfoPrincipal.Location = new System.Drawing.Point(4, 4);
        PanelInfoPrincipal.Margin = new System.Windows.Forms.Padding(4, 4, 8, 0);
        PanelInfoPrincipal.MinimumSize = new System.Drawing.Size(18, 18);
        PanelInfoPrincipal.Name = "PanelInfoPrincipal";
        PanelInfoPrincipal.Size = new System.Drawing.Size(18, 18);
        PanelInfoPrincipal.TabIndex = 0;
        // 
        // TLPText
        // 
        TLPText.AutoSize = true;
        TLPText.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        TLPText.ColumnCount = 1;
        TLPText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        TLPText.Controls.Add(LblEquipmentSerial, 0, 1);
        TLPText.Controls.Add(LblFileName, 0, 0);
        TLPText.Dock = System.Windows.Forms.DockStyle.Fill;
        TLPText.Location = new System.Drawing.Point(30, 0);
        TLPText.Margin = new System.Windows.Forms.Padding(0);
        TLPText.Name = "TLPText";
        TLPText.RowCount = 2;
        TLPText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
        TLPText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
        TLPText.Size = new System.Drawing.Size(225, 48);
        TLPText.TabIndex = 1;
        // 
        // LblEquipmentSerial
        // 
        LblEquipmentSerial.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        LblEquipmentSerial.AutoEllipsis = true;
        LblEquipmentSerial.AutoSize = true;
        LblEquipmentSerial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        LblEquipmentSerial.ForeColor = System.Drawing.Color.FromArgb(65, 65, 75);
        LblEquipmentSerial.Location = new System.Drawing.Point(2, 28);
        LblEquipmentSerial.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
        LblEquipmentSerial.Name = "LblEquipmentSerial";
        LblEquipmentSerial.Size = new System.Drawing.Size(223, 15);
        LblEquipmentSerial.TabIndex = 2;
        LblEquipmentSerial.Text = "Nº de série";
        LblEquipmentSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // LblFileName
        // 
        LblFileName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        LblFileName.AutoEllipsis = true;
        LblFileName.Font = new System.Drawing.Font("Segoe UI", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        LblFileName.ForeColor = System.Drawing.Color.FromArgb(65, 65, 75);
        LblFileName.Location = new System.Drawing.Point(0, 4);
        LblFileName.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
        LblFileName.MinimumSize = new System.Drawing.Size(225, 24);
        LblFileName.Name = "LblFileName";
        LblFileName.Size = new System.Drawing.Size(225, 24);
        LblFileName.TabIndex = 1;
        LblFileName.Text = "Log";
        LblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // TreatmentComboBox
        // 
        TreatmentComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        TreatmentComboBox.BackColor = System.Drawing.Color.White;
        TreatmentComboBox.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
        TreatmentComboBox.BorderRadius = 2;
        TreatmentComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
        TreatmentComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        TreatmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        TreatmentComboBox.FocusedColor = System.Drawing.Color.FromArgb(94, 148, 255);
        TreatmentComboBox.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
        TreatmentComboBox.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
        TreatmentComboBox.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
        TreatmentComboBox.ItemHeight = 30;
        TreatmentComboBox.Location = new System.Drawing.Point(382, 6);
        TreatmentComboBox.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
        TreatmentComboBox.Name = "TreatmentComboBox";
        TreatmentComboBox.Size = new System.Drawing.Size(329, 36);
        TreatmentComboBox.TabIndex = 2;
        TreatmentComboBox.SelectedIndexChanged += TreatmentComboBox_SelectedIndexChanged;
        // 
        // LblTreatment
        // 
        LblTreatment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        LblTreatment.AutoSize = true;
        LblTreatment.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        LblTreatment.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
        LblTreatment.Location = new System.Drawing.Point(287, 13);
        LblTreatment.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
        LblTreatment.Name = "LblTreatment";
        LblTreatment.Size = new System.Drawing.Size(87, 21);
        LblTreatment.TabIndex = 1;
        LblTreatment.Text = "Usado em:";
        // 
        // EcgCurvesControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        AutoSize = true;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        BackColor = System.Drawing.Color.White;
        Controls.Add(PanelBackControl);
        Margin = new System.Windows.Forms.Padding(0);
        MinimumSize = new System.Drawing.Size(1300, 200);
        Name = "EcgCurvesControl";
        Size = new System.Drawing.Size(1300, 328);
        Load += ChartToCurves_Load;
        PanelBackControl.ResumeLayout(false);
        PanelBackControl.PerformLayout();
        HeaderPanel.ResumeLayout(false);
        HeaderPanel.PerformLayout();
        TLPHeader.ResumeLayout(false);
        TLPHeader.PerformLayout();
        TLPText.ResumeLayout(false);
        TLPText.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private Guna.UI2.WinForms.Guna2Panel HeaderPanel;
    private Guna.UI2.WinForms.Guna2Panel PanelBackControl;
    private Guna.UI2.WinForms.Guna2Panel BodyPanel;
    private System.Windows.Forms.TableLayoutPanel TLPHeader;
    private Guna.UI2.WinForms.Guna2Button BtnForwardAllCurve;
    private Guna.UI2.WinForms.Guna2Button BtnBackwardAllCurve;
    private Guna.UI2.WinForms.Guna2Button BtnForwardCurve;
    private Guna.UI2.WinForms.Guna2ComboBox SampleTimeComboBox;
    private Guna.UI2.WinForms.Guna2Button BtnBackwardCurve;
    private System.Windows.Forms.Label label1;
    private Guna.UI2.WinForms.Guna2Button BtnGridCurve;
    private Guna.UI2.WinForms.Guna2Panel PanelInfoPrincipal;
    private System.Windows.Forms.TableLayoutPanel TLPText;
    private System.Windows.Forms.Label LblEquipmentSerial;
    private System.Windows.Forms.Label LblFileName;
    private Guna.UI2.WinForms.Guna2ComboBox TreatmentComboBox;
    private System.Windows.Forms.Label LblTreatment;
}
