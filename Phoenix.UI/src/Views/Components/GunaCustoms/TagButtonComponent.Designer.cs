namespace Phoenix.UI.Views.Components.GunaCustoms
{
  partial class TagButtonComponent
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
      this.SuspendLayout();
      // 
      // BtnTagEvent
      // 
      this.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.BackColor = System.Drawing.Color.Transparent;
      this.BorderColor = System.Drawing.Color.Transparent;
      this.BorderRadius = 4;
      this.CheckedState.BorderColor = System.Drawing.Color.Transparent;
      this.CheckedState.CustomBorderColor = System.Drawing.Color.Transparent;
      this.CheckedState.FillColor = System.Drawing.Color.Transparent;
      this.CheckedState.ForeColor = System.Drawing.Color.Transparent;
      this.DisabledState.BorderColor = System.Drawing.Color.Transparent;
      this.DisabledState.CustomBorderColor = System.Drawing.Color.Transparent;
      this.DisabledState.FillColor = System.Drawing.Color.Transparent;
      this.DisabledState.ForeColor = System.Drawing.Color.Transparent;
      this.Enabled = false;
      this.FillColor = System.Drawing.Color.Black;
      this.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.Color.White;
      this.HoverState.BorderColor = System.Drawing.Color.Transparent;
      this.HoverState.CustomBorderColor = System.Drawing.Color.Transparent;
      this.HoverState.FillColor = System.Drawing.Color.Transparent;
      this.HoverState.ForeColor = System.Drawing.Color.Transparent;
      this.Location = new System.Drawing.Point(329, 8);
      this.Margin = new System.Windows.Forms.Padding(12, 6, 12, 6);
      this.MaximumSize = new System.Drawing.Size(136, 26);
      this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.Name = "BtnTagEvent";
      this.PressedColor = System.Drawing.Color.Transparent;
      this.Size = new System.Drawing.Size(136, 26);
      this.TabIndex = 0;
      this.Text = "Ligado";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
