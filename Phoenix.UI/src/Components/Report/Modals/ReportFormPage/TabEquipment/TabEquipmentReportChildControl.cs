/*
 * A WinForms user control that lays out five labelled text boxes in a table and copies their texts
 * into a DEAPdfEquipmentFormModel. The host fills the ID, date and time through the setters, which
 * may be called from any thread. On Load, each text box is tagged with its row's label text. When
 * input is invalid, the Validating handler passes the text box to the host through OnValidating.
 * Dispose unhooks the handlers once.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.UI.Views.Components.GunaCustoms.TextBox;

namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabEquipment
{
    /// <summary>
    /// Panel that records one defibrillator use. GetEquipmentData returns the field texts as
    /// entered, without parsing them.
    /// </summary>
    public class TabEquipmentReportChildControl : UserControl
    {
        /// <summary>
        /// Holds the last value given to SetDateTimeEvent, which the Invoke lambdas read.
        /// GetEquipmentData returns the box texts, not this field.
        /// </summary>
        private DateTime DateTimeEvent;

        /// <summary>
        /// Raised only when a subscribed text box reports invalid input. The sender is that text
        /// box, whose Tag holds its label text once Load has run.
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> OnValidating;
        System.ComponentModel.IContainer components;
        private bool _disposedValue;

        public TabEquipmentReportChildControl()
        {
            InitializeComponent();
        }

        public void SetEquipmentID(string equipmentID)
        {
            // A null or empty ID leaves the text unchanged and makes the box editable. Otherwise
            // it stays read-only.
            if (string.IsNullOrEmpty(equipmentID))
            {
                TextBoxEquipmentID.ReadOnly = false;
                return;
            }

            // Text can only be set on the UI thread, so calls from other threads are marshalled
            // through Invoke.
            if (TextBoxEquipmentID.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has set the text.
                TextBoxEquipmentID.Invoke(new Action(() =>
                {
                    TextBoxEquipmentID.Text = equipmentID ?? "";
                }));
                return;
            }

            TextBoxEquipmentID.Text = equipmentID ?? "";
        }

        public void SetDateTimeEvent(DateTime dateTimeEvent)
        {
            // Stored before the Invoke calls so the lambdas read the new value. In these formats
            // "/" and ":" become the current culture's date and time separators.
            this.DateTimeEvent = dateTimeEvent;
            // The date box and the time box are checked for InvokeRequired separately, so each one
            // is updated on its own owning thread.
            if (TextBoxUseDate.InvokeRequired)
            {
                TextBoxUseDate.Invoke(new Action(() =>
                {
                    TextBoxUseDate.Text = $"{this.DateTimeEvent:dd/MM/yyyy}";
                }));
            }
            else
            {
                TextBoxUseDate.Text = $"{this.DateTimeEvent:dd/MM/yyyy}";
            }

            if (TextBoxStartHour.InvokeRequired)
            {
                TextBoxStartHour.Invoke(new Action(() =>
                {
                    TextBoxStartHour.Text = $"{this.DateTimeEvent:HH:mm:ss}";
                }));
            }
            else
            {
                TextBoxStartHour.Text = $"{this.DateTimeEvent:HH:mm:ss}";
            }
        }

        private void TabEquipmentReportChildControl_Load(object sender, EventArgs e)
        {
            // This runs on Load, so Tag is unset before the control is first shown. The empty Tag
            // set in InitializeComponent is overwritten here.
            TLPBody.Controls
                .OfType<Guna2TextBoxCustom>()
                .ToList()
                .ForEach(c =>
                {
                    // A box at column 2, row r, is paired with the label at column 0 of the same
                    // row. For example, TextBoxStartHour at (2,4) gets the text of LblStartHour at
                    // (0,4).
                    var textBoxCellPosition = TLPBody.GetCellPosition(c);
                    // Each text box needs a label with non-empty text in column 0 of its row, or
                    // this throws.
                    var textBoxLabel = TLPBody.GetControlFromPosition(0, textBoxCellPosition.Row).Text;

                    // Drops the label's trailing character, so "Hora de início:" becomes "Hora de
                    // início".
                    c.Tag = textBoxLabel.Remove(textBoxLabel.Length - 1, 1);
                });
        }
        /// <summary>
        /// Subscribed by the ID, date, time and operator boxes. TextBoxCommit is not subscribed, so
        /// its input never reaches OnValidating.
        /// </summary>
        void TextBoxCustom_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            var textBox = sender as Guna2TextBoxCustom;

            // Only invalid input reaches the host. The host gets the text box as sender and can
            // set e.Cancel to keep focus.
            if (!textBox.IsInputTypeValid())
            {
                OnValidating?.Invoke(textBox, e);
                // Puts the caret after the existing text, so that if the host keeps focus here,
                // typing continues at the end.
                textBox.SelectionStart = textBox.Text.Length;
            }
        }

        /// <summary>
        /// The date and time boxes are read-only, so they hold either the text from
        /// SetDateTimeEvent (such as "14:07:09") or nothing.
        /// </summary>
        public DEAPdfEquipmentFormModel GetEquipmentData()
        {
            return new DEAPdfEquipmentFormModel()
            {
                ID = TextBoxEquipmentID.Text,
                DateEvent = TextBoxUseDate.Text,
                TimeEvent = TextBoxStartHour.Text,
                OperatorName = TextBoxOperatorName.Text,
                Commit = TextBoxCommit.Text
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Unhooking and base disposal run only on the first call.
            if (!_disposedValue)
            {
                _disposedValue = true;
                this.Load -= TabEquipmentReportChildControl_Load;
                this.Controls.OfType<Guna2TextBoxCustom>().ToList().ForEach(t => t.Validating -= TextBoxCustom_Validating);
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds a 3-column grid (196 px labels, a 32 px gap, then the boxes) with 9 rows. Fields
        /// sit in even rows 0 to 8, with 16 px spacer rows between them. The Load handler relies on
        /// each label sharing a row with its box.
        /// </summary>
        void InitializeComponent()
        {
            this.TLPBody = new TableLayoutPanel();
            this.LblEquipmentId = new Label();
            this.LblCommit = new Label();
            this.LblOperatorName = new Label();
            this.LblStartHour = new Label();
            this.LblUseDate = new Label();
            this.TextBoxEquipmentID = new Guna2TextBoxCustom();
            this.TextBoxOperatorName = new Guna2TextBoxCustom();
            this.TextBoxCommit = new Guna2TextBoxCustom();
            this.TextBoxStartHour = new Guna2TextBoxCustom();
            this.TextBoxUseDate = new Guna2TextBoxCustom();
            this.TLPBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // TLPBody
            // 
            this.TLPBody.AutoSize = true;
            this.TLPBody.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TLPBody.ColumnCount = 3;
            this.TLPBody.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            this.TLPBody.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.TLPBody.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TLPBody.Controls.Add(this.LblEquipmentId, 0, 0);
            this.TLPBody.Controls.Add(this.LblCommit, 0, 8);
            this.TLPBody.Controls.Add(this.LblOperatorName, 0, 6);
            this.TLPBody.Controls.Add(this.LblStartHour, 0, 4);
            this.TLPBody.Controls.Add(this.LblUseDate, 0, 2);
            this.TLPBody.Controls.Add(this.TextBoxEquipmentID, 2, 0);
            this.TLPBody.Controls.Add(this.TextBoxOperatorName, 2, 6);
            this.TLPBody.Controls.Add(this.TextBoxCommit, 2, 8);
            this.TLPBody.Controls.Add(this.TextBoxStartHour, 2, 4);
            this.TLPBody.Controls.Add(this.TextBoxUseDate, 2, 2);
            this.TLPBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TLPBody.Location = new System.Drawing.Point(0, 0);
            this.TLPBody.Margin = new Padding(0);
            this.TLPBody.Name = "TLPBody";
            this.TLPBody.RowCount = 9;
            this.TLPBody.RowStyles.Add(new RowStyle());
            this.TLPBody.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.TLPBody.RowStyles.Add(new RowStyle());
            this.TLPBody.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.TLPBody.RowStyles.Add(new RowStyle());
            this.TLPBody.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.TLPBody.RowStyles.Add(new RowStyle());
            this.TLPBody.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.TLPBody.RowStyles.Add(new RowStyle());
            this.TLPBody.Size = new System.Drawing.Size(622, 304);
            this.TLPBody.TabIndex = 0;
            // 
            // LblEquipmentId
            // 
            this.LblEquipmentId.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.LblEquipmentId.AutoSize = true;
            this.LblEquipmentId.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.LblEquipmentId.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            this.LblEquipmentId.Location = new System.Drawing.Point(0, 9);
            this.LblEquipmentId.Margin = new Padding(0);
            this.LblEquipmentId.Name = "LblEquipmentId";
            this.LblEquipmentId.Size = new System.Drawing.Size(156, 21);
            this.LblEquipmentId.TabIndex = 1;
            this.LblEquipmentId.Text = "ID do equipamento:";
            this.LblEquipmentId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblCommit
            // 
            this.LblCommit.AutoSize = true;
            this.LblCommit.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.LblCommit.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            this.LblCommit.Location = new System.Drawing.Point(0, 224);
            this.LblCommit.Margin = new Padding(0);
            this.LblCommit.Name = "LblCommit";
            this.LblCommit.Size = new System.Drawing.Size(107, 21);
            this.LblCommit.TabIndex = 5;
            this.LblCommit.Text = "Comentários:";
            this.LblCommit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblOperatorName
            // 
            this.LblOperatorName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.LblOperatorName.AutoSize = true;
            this.LblOperatorName.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.LblOperatorName.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            this.LblOperatorName.Location = new System.Drawing.Point(0, 177);
            this.LblOperatorName.Margin = new Padding(0);
            this.LblOperatorName.Name = "LblOperatorName";
            this.LblOperatorName.Size = new System.Drawing.Size(157, 21);
            this.LblOperatorName.TabIndex = 4;
            this.LblOperatorName.Text = "Nome do operador:";
            this.LblOperatorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblStartHour
            // 
            this.LblStartHour.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.LblStartHour.AutoSize = true;
            this.LblStartHour.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.LblStartHour.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            this.LblStartHour.Location = new System.Drawing.Point(0, 121);
            this.LblStartHour.Margin = new Padding(0);
            this.LblStartHour.Name = "LblStartHour";
            this.LblStartHour.Size = new System.Drawing.Size(116, 21);
            this.LblStartHour.TabIndex = 3;
            this.LblStartHour.Text = "Hora de início:";
            this.LblStartHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblUseDate
            // 
            this.LblUseDate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.LblUseDate.AutoSize = true;
            this.LblUseDate.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.LblUseDate.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            this.LblUseDate.Location = new System.Drawing.Point(0, 65);
            this.LblUseDate.Margin = new Padding(0);
            this.LblUseDate.Name = "LblUseDate";
            this.LblUseDate.Size = new System.Drawing.Size(141, 21);
            this.LblUseDate.TabIndex = 2;
            this.LblUseDate.Text = "Data da utilização:";
            this.LblUseDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxEquipmentID
            // 
            this.TextBoxEquipmentID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxEquipmentID.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxEquipmentID.BorderRadius = 2;
            this.TextBoxEquipmentID.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextBoxEquipmentID.DefaultText = "";
            this.TextBoxEquipmentID.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.TextBoxEquipmentID.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.TextBoxEquipmentID.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxEquipmentID.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxEquipmentID.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxEquipmentID.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TextBoxEquipmentID.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            this.TextBoxEquipmentID.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxEquipmentID.InputType = Phoenix.UI.Views.Components.GunaCustoms.TextBox.EnumInputType.NumberOnly;
            this.TextBoxEquipmentID.Location = new System.Drawing.Point(228, 0);
            this.TextBoxEquipmentID.Margin = new Padding(0);
            this.TextBoxEquipmentID.MaxLength = 12;
            this.TextBoxEquipmentID.Name = "TextBoxEquipmentID";
            this.TextBoxEquipmentID.PasswordChar = '\0';
            this.TextBoxEquipmentID.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxEquipmentID.PlaceholderText = "";
            this.TextBoxEquipmentID.ReadOnly = true;
            this.TextBoxEquipmentID.SelectedText = "";
            this.TextBoxEquipmentID.Size = new System.Drawing.Size(394, 40);
            this.TextBoxEquipmentID.TabIndex = 6;
            this.TextBoxEquipmentID.TextOffset = new System.Drawing.Point(8, 0);
            this.TextBoxEquipmentID.Validating += TextBoxCustom_Validating;
            // 
            // TextBoxOperatorName
            // 
            this.TextBoxOperatorName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxOperatorName.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxOperatorName.BorderRadius = 2;
            this.TextBoxOperatorName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextBoxOperatorName.DefaultText = "";
            this.TextBoxOperatorName.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.TextBoxOperatorName.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.TextBoxOperatorName.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxOperatorName.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxOperatorName.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxOperatorName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TextBoxOperatorName.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            this.TextBoxOperatorName.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxOperatorName.InputType = Phoenix.UI.Views.Components.GunaCustoms.TextBox.EnumInputType.TextOnly;
            this.TextBoxOperatorName.Location = new System.Drawing.Point(228, 168);
            this.TextBoxOperatorName.Margin = new Padding(0);
            this.TextBoxOperatorName.MaxLength = 60;
            this.TextBoxOperatorName.Name = "TextBoxOperatorName";
            this.TextBoxOperatorName.PasswordChar = '\0';
            this.TextBoxOperatorName.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxOperatorName.PlaceholderText = "";
            this.TextBoxOperatorName.SelectedText = "";
            this.TextBoxOperatorName.Size = new System.Drawing.Size(394, 40);
            this.TextBoxOperatorName.TabIndex = 9;
            this.TextBoxOperatorName.Tag = "";
            this.TextBoxOperatorName.TextOffset = new System.Drawing.Point(8, 0);
            this.TextBoxOperatorName.Validating += TextBoxCustom_Validating;
            // 
            // TextBoxCommit
            // 
            this.TextBoxCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxCommit.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxCommit.BorderRadius = 2;
            this.TextBoxCommit.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextBoxCommit.DefaultText = "";
            this.TextBoxCommit.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.TextBoxCommit.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.TextBoxCommit.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxCommit.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxCommit.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxCommit.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TextBoxCommit.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            this.TextBoxCommit.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxCommit.Location = new System.Drawing.Point(228, 224);
            this.TextBoxCommit.Margin = new Padding(0);
            this.TextBoxCommit.MaxLength = 240;
            this.TextBoxCommit.Multiline = true;
            this.TextBoxCommit.Name = "TextBoxCommit";
            this.TextBoxCommit.PasswordChar = '\0';
            this.TextBoxCommit.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxCommit.PlaceholderText = "";
            this.TextBoxCommit.SelectedText = "";
            this.TextBoxCommit.Size = new System.Drawing.Size(394, 80);
            this.TextBoxCommit.TabIndex = 10;
            this.TextBoxCommit.Tag = "";
            this.TextBoxCommit.TextOffset = new System.Drawing.Point(8, 0);
            // 
            // TextBoxStartHour
            // 
            this.TextBoxStartHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxStartHour.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxStartHour.BorderRadius = 2;
            this.TextBoxStartHour.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextBoxStartHour.DefaultText = "";
            this.TextBoxStartHour.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.TextBoxStartHour.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.TextBoxStartHour.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxStartHour.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxStartHour.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxStartHour.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TextBoxStartHour.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            this.TextBoxStartHour.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxStartHour.InputType = Phoenix.UI.Views.Components.GunaCustoms.TextBox.EnumInputType.Time;
            this.TextBoxStartHour.Location = new System.Drawing.Point(228, 112);
            this.TextBoxStartHour.Margin = new Padding(0);
            this.TextBoxStartHour.MaxLength = 8;
            this.TextBoxStartHour.Name = "TextBoxStartHour";
            this.TextBoxStartHour.PasswordChar = '\0';
            this.TextBoxStartHour.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxStartHour.PlaceholderText = "";
            this.TextBoxStartHour.ReadOnly = true;
            this.TextBoxStartHour.SelectedText = "";
            this.TextBoxStartHour.Size = new System.Drawing.Size(394, 40);
            this.TextBoxStartHour.TabIndex = 8;
            this.TextBoxStartHour.TextOffset = new System.Drawing.Point(8, 0);
            this.TextBoxStartHour.Validating += TextBoxCustom_Validating;
            // 
            // TextBoxUseDate
            // 
            this.TextBoxUseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxUseDate.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxUseDate.BorderRadius = 2;
            this.TextBoxUseDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextBoxUseDate.DefaultText = "";
            this.TextBoxUseDate.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.TextBoxUseDate.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.TextBoxUseDate.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxUseDate.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.TextBoxUseDate.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxUseDate.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TextBoxUseDate.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            this.TextBoxUseDate.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            this.TextBoxUseDate.InputType = Phoenix.UI.Views.Components.GunaCustoms.TextBox.EnumInputType.Date;
            this.TextBoxUseDate.Location = new System.Drawing.Point(228, 56);
            this.TextBoxUseDate.Margin = new Padding(0);
            this.TextBoxUseDate.MaxLength = 12;
            this.TextBoxUseDate.Name = "TextBoxUseDate";
            this.TextBoxUseDate.PasswordChar = '\0';
            this.TextBoxUseDate.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            this.TextBoxUseDate.PlaceholderText = "";
            this.TextBoxUseDate.ReadOnly = true;
            this.TextBoxUseDate.SelectedText = "";
            this.TextBoxUseDate.Size = new System.Drawing.Size(394, 40);
            this.TextBoxUseDate.TabIndex = 7;
            this.TextBoxUseDate.TextOffset = new System.Drawing.Point(8, 0);
            this.TextBoxUseDate.Validating += TextBoxCustom_Validating;
            // 
            // TabEquipmentReportChildControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.TLPBody);
            this.Margin = new Padding(0);
            this.Name = "TabEquipmentReportChildControl";
            this.Size = new System.Drawing.Size(622, 304);
            Load += TabEquipmentReportChildControl_Load;
            this.TLPBody.ResumeLayout(false);
            this.TLPBody.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Assigned only in InitializeComponent. The text boxes are children of TLPBody, not of the
        /// control itself.
        /// </summary>
        TableLayoutPanel TLPBody;
        Label LblEquipmentId;
        Label LblCommit;
        Label LblOperatorName;
        Label LblStartHour;
        Label LblUseDate;
        Guna2TextBoxCustom TextBoxEquipmentID;
        Guna2TextBoxCustom TextBoxOperatorName;
        Guna2TextBoxCustom TextBoxCommit;
        Guna2TextBoxCustom TextBoxStartHour;
        Guna2TextBoxCustom TextBoxUseDate;
    }
}
