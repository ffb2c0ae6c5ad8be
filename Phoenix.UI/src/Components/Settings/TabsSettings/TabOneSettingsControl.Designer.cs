using System.Windows.Forms;

namespace Phoenix.UI.Components.Settings.TabsSettings;

partial class TabOneSettingsControl {
    private System.ComponentModel.IContainer components = null;

    private Guna.UI2.WinForms.Guna2Panel PanelBorder;
    private Panel PanelPaddingVertical;
    private TableLayoutPanel TLPContent;
    private Label LblSerialPort;
    private Guna.UI2.WinForms.Guna2ComboBox ComboBoxSerialPort;
    private Guna.UI2.WinForms.Guna2Button BtnConnect;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        PanelBorder = new Guna.UI2.WinForms.Guna2Panel();
        BtnConnect = new Guna.UI2.WinForms.Guna2Button();
        PanelPaddingVertical = new System.Windows.Forms.Panel();
        TLPContent = new System.Windows.Forms.TableLayoutPanel();
        LblSerialPort = new System.Windows.Forms.Label();
        ComboBoxSerialPort = new Guna.UI2.WinForms.Guna2ComboBox();
        PanelBorder.SuspendLayout();
        PanelPaddingVertical.SuspendLayout();
        TLPContent.SuspendLayout();
        SuspendLayout();
        // 
        // PanelBorder
        // 
        PanelBorder.AutoSize = true;
        PanelBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        PanelBorder.BackColor = System.Drawing.Color.Transparent;
        PanelBorder.Controls.Add(BtnConnect);
        PanelBorder.Controls.Add(PanelPaddingVertical);
        PanelBorder.CustomBorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
        PanelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
        PanelBorder.Location = new System.Drawing.Point(0, 0);
        PanelBorder.Margin = new System.Windows.Forms.Padding(0);
        PanelBorder.Name = "PanelBorder";
        PanelBorder.Padding = new System.Windows.Forms.Padding(0, 24, 0, 0);
        PanelBorder.Size = new System.Drawing.Size(600, 128);
        PanelBorder.TabIndex = 0;
        // 
        // BtnConnect
        // 
        BtnConnect.BackColor = System.Drawing.Color.Transparent;
        BtnConnect.BorderColor = System.Drawing.Color.Transparent;
        BtnConnect.BorderRadius = 2;
        BtnConnect.CheckedState.BorderColor = System.Drawing.Color.Transparent;
        BtnConnect.CheckedState.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
        BtnConnect.CheckedState.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
        BtnConnect.CheckedState.ForeColor = System.Drawing.Color.White;
        BtnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
        BtnConnect.DisabledState.BorderColor = System.Drawing.Color.DarkGray;
        BtnConnect.DisabledState.CustomBorderColor = System.Drawing.Color.DarkGray;
        BtnConnect.DisabledState.FillColor = System.Drawing.Color.FromArgb(169, 169, 169);
        BtnConnect.DisabledState.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
        BtnConnect.Dock = System.Windows.Forms.DockStyle.Top;
        BtnConnect.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
        BtnConnect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
        BtnConnect.ForeColor = System.Drawing.Color.White;
        BtnConnect.HoverState.BorderColor = System.Drawing.Color.Transparent;
        BtnConnect.HoverState.FillColor = System.Drawing.Color.FromArgb(2, 114, 177);
        BtnConnect.HoverState.ForeColor = System.Drawing.Color.White;
        BtnConnect.Location = new System.Drawing.Point(0, 88);
        BtnConnect.Margin = new System.Windows.Forms.Padding(0);
        BtnConnect.MinimumSize = new System.Drawing.Size(0, 40);
        BtnConnect.Name = "BtnConnect";
        BtnConnect.Size = new System.Drawing.Size(600, 40);
        BtnConnect.TabIndex = 2;
        BtnConnect.Text = "Conectar";
        BtnConnect.Click += BtnConnect_Click;
        // 
        // PanelPaddingVertical
        // 
        PanelPaddingVertical.AutoSize = true;
        PanelPaddingVertical.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        PanelPaddingVertical.BackColor = System.Drawing.Color.Transparent;
        PanelPaddingVertical.Controls.Add(TLPContent);
        PanelPaddingVertical.Dock = System.Windows.Forms.DockStyle.Top;
        PanelPaddingVertical.Location = new System.Drawing.Point(0, 24);
        PanelPaddingVertical.Margin = new System.Windows.Forms.Padding(0);
        PanelPaddingVertical.Name = "PanelPaddingVertical";
        PanelPaddingVertical.Padding = new System.Windows.Forms.Padding(0, 0, 0, 24);
        PanelPaddingVertical.Size = new System.Drawing.Size(600, 64);
        PanelPaddingVertical.TabIndex = 1;
        // 
        // TLPContent
        // 
        TLPContent.AutoSize = true;
        TLPContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        TLPContent.BackColor = System.Drawing.Color.Transparent;
        TLPContent.ColumnCount = 2;
        TLPContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TLPContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        TLPContent.Controls.Add(LblSerialPort, 0, 0);
        TLPContent.Controls.Add(ComboBoxSerialPort, 1, 0);
        TLPContent.Dock = System.Windows.Forms.DockStyle.Fill;
        TLPContent.Location = new System.Drawing.Point(0, 0);
        TLPContent.Margin = new System.Windows.Forms.Padding(0);
        TLPContent.Name = "TLPContent";
        TLPContent.RowCount = 1;
        TLPContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TLPContent.Size = new System.Drawing.Size(600, 40);
        TLPContent.TabIndex = 1;
        // 
        // LblSerialPort
        // 
        LblSerialPort.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        LblSerialPort.AutoEllipsis = true;
        LblSerialPort.AutoSize = true;
        LblSerialPort.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        LblSerialPort.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
        LblSerialPort.Location = new System.Drawing.Point(0, 9);
        LblSerialPort.Margin = new System.Windows.Forms.Padding(0);
        LblSerialPort.Name = "LblSerialPort";
        LblSerialPort.Size = new System.Drawing.Size(93, 21);
        LblSerialPort.TabIndex = 2;
        LblSerialPort.Text = "Porta COM: ";
        LblSerialPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // ComboBoxSerialPort
        // 
        ComboBoxSerialPort.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ComboBoxSerialPort.BackColor = System.Drawing.Color.Transparent;
        ComboBoxSerialPort.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
        ComboBoxSerialPort.BorderRadius = 4;
        ComboBoxSerialPort.Cursor = System.Windows.Forms.Cursors.Hand;
        ComboBoxSerialPort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        ComboBoxSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        ComboBoxSerialPort.FocusedColor = System.Drawing.Color.FromArgb(2, 114, 177);
        ComboBoxSerialPort.FocusedState.BorderColor = System.Drawing.Color.FromArgb(2, 114, 177);
        ComboBoxSerialPort.FocusedState.FillColor = System.Drawing.Color.White;
        ComboBoxSerialPort.FocusedState.Font = new System.Drawing.Font("Segoe UI", 12F);
        ComboBoxSerialPort.FocusedState.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
        ComboBoxSerialPort.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        ComboBoxSerialPort.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
        ComboBoxSerialPort.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
        ComboBoxSerialPort.HoverState.FillColor = System.Drawing.Color.White;
        ComboBoxSerialPort.HoverState.Font = new System.Drawing.Font("Segoe UI", 12F);
        ComboBoxSerialPort.HoverState.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
        ComboBoxSerialPort.ItemHeight = 34;
        ComboBoxSerialPort.Location = new System.Drawing.Point(93, 0);
        ComboBoxSerialPort.Margin = new System.Windows.Forms.Padding(0);
        ComboBoxSerialPort.Name = "ComboBoxSerialPort";
        ComboBoxSerialPort.Size = new System.Drawing.Size(507, 40);
        ComboBoxSerialPort.TabIndex = 4;
        ComboBoxSerialPort.TextOffset = new System.Drawing.Point(8, 0);
        ComboBoxSerialPort.SelectedIndexChanged += ComboBoxSerialPort_SelectedIndexChanged;
        // 
        // TabOneSettingsControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        AutoSize = true;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        BackColor = System.Drawing.Color.WhiteSmoke;
        Controls.Add(PanelBorder);
        Margin = new System.Windows.Forms.Padding(0);
        MinimumSize = new System.Drawing.Size(600, 0);
        Name = "TabOneSettingsControl";
        Size = new System.Drawing.Size(600, 128);
        PanelBorder.ResumeLayout(false);
        PanelBorder.PerformLayout();
        PanelPaddingVertical.ResumeLayout(false);
        PanelPaddingVertical.PerformLayout();
        TLPContent.ResumeLayout(false);
        TLPContent.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
