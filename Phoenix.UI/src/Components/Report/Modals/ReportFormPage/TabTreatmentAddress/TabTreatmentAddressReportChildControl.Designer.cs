using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabTreatmentAddress;
partial class TabTreatmentAddressReportChildControl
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
        TLPBody = new TableLayoutPanel();
        LblCommit = new Label();
        TextBoxCommit = new Phoenix.UI.Views.Components.GunaCustoms.TextBox.Guna2TextBoxCustom();
        TLPBody.SuspendLayout();
        SuspendLayout();
        // 
        // TLPBody
        // 
        TLPBody.AutoSize = true;
        TLPBody.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        TLPBody.ColumnCount = 3;
        TLPBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34.02301F));
        TLPBody.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
        TLPBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65.97699F));
        TLPBody.Controls.Add(LblCommit, 0, 0);
        TLPBody.Controls.Add(TextBoxCommit, 2, 0);
        TLPBody.Dock = DockStyle.Fill;
        TLPBody.Location = new Point(0, 0);
        TLPBody.Margin = new Padding(0);
        TLPBody.Name = "TLPBody";
        TLPBody.RowCount = 1;
        TLPBody.RowStyles.Add(new RowStyle());
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        TLPBody.Size = new Size(523, 80);
        TLPBody.TabIndex = 2;
        // 
        // LblCommit
        // 
        LblCommit.AutoSize = true;
        LblCommit.Font = new Font("Segoe UI Semibold", 12F);
        LblCommit.ForeColor = Color.FromArgb(82, 82, 93);
        LblCommit.Location = new Point(0, 0);
        LblCommit.Margin = new Padding(0);
        LblCommit.Name = "LblCommit";
        LblCommit.Size = new Size(107, 21);
        LblCommit.TabIndex = 4;
        LblCommit.Text = "Comentários:";
        LblCommit.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // TextBoxCommit
        // 
        TextBoxCommit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        TextBoxCommit.BorderColor = Color.FromArgb(199, 198, 204);
        TextBoxCommit.BorderRadius = 2;
        TextBoxCommit.Cursor = Cursors.IBeam;
        TextBoxCommit.DefaultText = "";
        TextBoxCommit.DisabledState.BorderColor = Color.FromArgb(208, 208, 208);
        TextBoxCommit.DisabledState.FillColor = Color.FromArgb(226, 226, 226);
        TextBoxCommit.DisabledState.ForeColor = Color.FromArgb(138, 138, 138);
        TextBoxCommit.DisabledState.PlaceholderForeColor = Color.FromArgb(138, 138, 138);
        TextBoxCommit.FocusedState.BorderColor = Color.FromArgb(94, 148, 255);
        TextBoxCommit.Font = new Font("Segoe UI", 12F);
        TextBoxCommit.ForeColor = Color.FromArgb(120, 120, 133);
        TextBoxCommit.HoverState.BorderColor = Color.FromArgb(94, 148, 255);
        TextBoxCommit.Location = new Point(199, 0);
        TextBoxCommit.Margin = new Padding(0);
        TextBoxCommit.MaxLength = 100;
        TextBoxCommit.Multiline = true;
        TextBoxCommit.Name = "TextBoxCommit";
        TextBoxCommit.PasswordChar = '\0';
        TextBoxCommit.PlaceholderForeColor = Color.FromArgb(199, 198, 204);
        TextBoxCommit.PlaceholderText = "";
        TextBoxCommit.SelectedText = "";
        TextBoxCommit.Size = new Size(324, 80);
        TextBoxCommit.TabIndex = 11;
        TextBoxCommit.TextOffset = new Point(8, 0);
        // 
        // TabTreatmentAddressReportChildControl
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = Color.Transparent;
        Controls.Add(TLPBody);
        Name = "TabTreatmentAddressReportChildControl";
        Size = new Size(523, 80);
        TLPBody.ResumeLayout(false);
        TLPBody.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }

    #endregion

    private TableLayoutPanel TLPBody;
    private Label LblCommit;
    private Phoenix.UI.Views.Components.GunaCustoms.TextBox.Guna2TextBoxCustom TextBoxCommit;
}
