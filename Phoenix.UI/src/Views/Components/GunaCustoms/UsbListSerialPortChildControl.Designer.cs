namespace Phoenix.UI.Views.Components.GunaCustoms
{
  partial class UsbListSerialPortChildControl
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
      if(disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer Loaded Code.
    private void InitializeComponent()
    {
      this.ComboBoxPortSerial = new Guna.UI2.WinForms.Guna2ComboBox();
      this.SuspendLayout();
      // 
      // ComboBoxPortSerial
      // 
      this.ComboBoxPortSerial.BackColor = System.Drawing.Color.Transparent;
      this.ComboBoxPortSerial.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(198)))), ((int)(((byte)(204)))));
      this.ComboBoxPortSerial.BorderRadius = 2;
      this.ComboBoxPortSerial.Cursor = System.Windows.Forms.Cursors.Hand;
      this.ComboBoxPortSerial.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ComboBoxPortSerial.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.ComboBoxPortSerial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxPortSerial.FocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
      this.ComboBoxPortSerial.FocusedState.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
      this.ComboBoxPortSerial.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.ComboBoxPortSerial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(133)))));
      this.ComboBoxPortSerial.ItemHeight = 34;
      this.ComboBoxPortSerial.Location = new System.Drawing.Point(0, 0);
      this.ComboBoxPortSerial.Margin = new System.Windows.Forms.Padding(0);
      this.ComboBoxPortSerial.MaxLength = 20;
      this.ComboBoxPortSerial.Name = "ComboBoxPortSerial";
      this.ComboBoxPortSerial.Size = new System.Drawing.Size(150, 40);
      this.ComboBoxPortSerial.TabIndex = 0;
      this.ComboBoxPortSerial.TextOffset = new System.Drawing.Point(8, 0);
      this.ComboBoxPortSerial.TextTransform = Guna.UI2.WinForms.Enums.TextTransform.UpperCase;
      // 
      // UsbListSerialPortChildControl
      // 
      this.Margin = new System.Windows.Forms.Padding(0);
      this.VisibleChanged += new System.EventHandler(this.UsbListSerialPortChildControl_VisibleChanged);
      this.Resize += new System.EventHandler(this.UsbListSerialPortChildControl_Resize);
      this.ResumeLayout(false);
    }
    #endregion

    private Guna.UI2.WinForms.Guna2ComboBox ComboBoxPortSerial;
  }
}
