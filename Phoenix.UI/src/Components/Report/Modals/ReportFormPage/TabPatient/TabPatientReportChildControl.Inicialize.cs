/*
 * Builds the patient tab as a three-column table of label and input pairs, where each text box
 * limits its entry through InputType and MaxLength. Most text boxes send Validating to the handler
 * that raises OnValidating, and Load fills each box's Tag from its label. GetPatientData later
 * reads these same controls back.
 */
using Phoenix.UI.Views.Components.GunaCustoms.TextBox;

namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabPatient
{
    public partial class TabPatientReportChildControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Labels sit in column 0 and inputs in column 2 of the same even row, with 16 px spacer
        /// rows between. The Load handler finds each text box's label by its row.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel TLPBody;
        private System.Windows.Forms.Label LblPatientName;
        private System.Windows.Forms.Label LblPatientHeight;
        private System.Windows.Forms.Label LblPatientBirthday;
        private System.Windows.Forms.Label LblPatientSex;
        private System.Windows.Forms.Label LblPatientId;
        private System.Windows.Forms.Label LblCity;
        private System.Windows.Forms.Label LblPatientWeight;
        private System.Windows.Forms.Label LblPatientAddress;
        private System.Windows.Forms.Label LblCountry;
        private System.Windows.Forms.Label LblPatientState;
        private System.Windows.Forms.Label LblPatientPhone;
        /// <summary>
        /// This is a combo box, so it gets no Tag and no validation. Sex stays null until an item
        /// is picked.
        /// </summary>
        private Guna.UI2.WinForms.Guna2ComboBox ComboBoxPatientSex;
        private Guna2TextBoxCustom TextBoxPatientName;
        private Guna2TextBoxCustom TextBoxPatientID;
        private Guna2TextBoxCustom TextBoxPatientAddress;
        private Guna2TextBoxCustom TextBoxPatientCountry;
        private Guna2TextBoxCustom TextBoxPatientState;
        private Guna2TextBoxCustom TextBoxPatientCity;
        private Guna2TextBoxCustom TextBoxPatientHeight;
        private Guna2TextBoxCustom TextBoxPatientWeight;
        /// <summary>
        /// MaxLength 10 fits a day-first date such as 25/12/1990, which GetPatientData parses to
        /// work out the age.
        /// </summary>
        private Guna2TextBoxCustom TextBoxPatientBirthday;
        private Guna2TextBoxCustom TextBoxPatientPhoneNumber;

        /// <summary>
        /// Layout stays suspended while controls are placed, then PerformLayout lets the auto-sized
        /// table measure once. A text box moved to another row needs its label moved too, or Load
        /// fails.
        /// </summary>
        private void InitializeComponent()
        {
            TLPBody = new System.Windows.Forms.TableLayoutPanel();
            LblPatientPhone = new System.Windows.Forms.Label();
            LblCity = new System.Windows.Forms.Label();
            LblPatientName = new System.Windows.Forms.Label();
            LblPatientHeight = new System.Windows.Forms.Label();
            LblPatientBirthday = new System.Windows.Forms.Label();
            LblPatientSex = new System.Windows.Forms.Label();
            LblPatientId = new System.Windows.Forms.Label();
            LblPatientWeight = new System.Windows.Forms.Label();
            LblPatientAddress = new System.Windows.Forms.Label();
            LblCountry = new System.Windows.Forms.Label();
            LblPatientState = new System.Windows.Forms.Label();
            ComboBoxPatientSex = new Guna.UI2.WinForms.Guna2ComboBox();
            TextBoxPatientName = new Guna2TextBoxCustom();
            TextBoxPatientID = new Guna2TextBoxCustom();
            TextBoxPatientAddress = new Guna2TextBoxCustom();
            TextBoxPatientCountry = new Guna2TextBoxCustom();
            TextBoxPatientState = new Guna2TextBoxCustom();
            TextBoxPatientCity = new Guna2TextBoxCustom();
            TextBoxPatientHeight = new Guna2TextBoxCustom();
            TextBoxPatientWeight = new Guna2TextBoxCustom();
            TextBoxPatientBirthday = new Guna2TextBoxCustom();
            TextBoxPatientPhoneNumber = new Guna2TextBoxCustom();
            TLPBody.SuspendLayout();
            SuspendLayout();
            //
            // TLPBody
            //
            TLPBody.AutoSize = true;
            TLPBody.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TLPBody.CausesValidation = false;
            TLPBody.ColumnCount = 3;
            TLPBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            TLPBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            TLPBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPBody.Controls.Add(LblPatientPhone, 0, 20);
            TLPBody.Controls.Add(LblCity, 0, 18);
            TLPBody.Controls.Add(LblPatientName, 0, 0);
            TLPBody.Controls.Add(LblPatientHeight, 0, 8);
            TLPBody.Controls.Add(LblPatientBirthday, 0, 6);
            TLPBody.Controls.Add(LblPatientSex, 0, 4);
            TLPBody.Controls.Add(LblPatientId, 0, 2);
            TLPBody.Controls.Add(LblPatientWeight, 0, 10);
            TLPBody.Controls.Add(LblPatientAddress, 0, 12);
            TLPBody.Controls.Add(LblCountry, 0, 14);
            TLPBody.Controls.Add(LblPatientState, 0, 16);
            TLPBody.Controls.Add(ComboBoxPatientSex, 2, 4);
            TLPBody.Controls.Add(TextBoxPatientName, 2, 0);
            TLPBody.Controls.Add(TextBoxPatientID, 2, 2);
            TLPBody.Controls.Add(TextBoxPatientAddress, 2, 12);
            TLPBody.Controls.Add(TextBoxPatientCountry, 2, 14);
            TLPBody.Controls.Add(TextBoxPatientState, 2, 16);
            TLPBody.Controls.Add(TextBoxPatientCity, 2, 18);
            TLPBody.Controls.Add(TextBoxPatientHeight, 2, 8);
            TLPBody.Controls.Add(TextBoxPatientWeight, 2, 10);
            TLPBody.Controls.Add(TextBoxPatientBirthday, 2, 6);
            TLPBody.Controls.Add(TextBoxPatientPhoneNumber, 2, 20);
            TLPBody.Dock = System.Windows.Forms.DockStyle.Fill;
            TLPBody.Location = new System.Drawing.Point(0, 0);
            TLPBody.Margin = new System.Windows.Forms.Padding(0);
            TLPBody.Name = "TLPBody";
            TLPBody.RowCount = 21;
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            TLPBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TLPBody.Size = new System.Drawing.Size(622, 600);
            TLPBody.TabIndex = 0;
            //
            // LblPatientPhone
            //
            LblPatientPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientPhone.AutoSize = true;
            LblPatientPhone.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientPhone.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientPhone.Location = new System.Drawing.Point(0, 569);
            LblPatientPhone.Margin = new System.Windows.Forms.Padding(0);
            LblPatientPhone.Name = "LblPatientPhone";
            LblPatientPhone.Size = new System.Drawing.Size(77, 21);
            LblPatientPhone.TabIndex = 11;
            LblPatientPhone.Text = "Telefone:";
            LblPatientPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblCity
            //
            LblCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblCity.AutoSize = true;
            LblCity.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblCity.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblCity.Location = new System.Drawing.Point(0, 513);
            LblCity.Margin = new System.Windows.Forms.Padding(0);
            LblCity.Name = "LblCity";
            LblCity.Size = new System.Drawing.Size(65, 21);
            LblCity.TabIndex = 10;
            LblCity.Text = "Cidade:";
            LblCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientName
            //
            LblPatientName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientName.AutoSize = true;
            LblPatientName.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientName.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientName.Location = new System.Drawing.Point(0, 9);
            LblPatientName.Margin = new System.Windows.Forms.Padding(0);
            LblPatientName.Name = "LblPatientName";
            LblPatientName.Size = new System.Drawing.Size(134, 21);
            LblPatientName.TabIndex = 1;
            LblPatientName.Text = "Nome completo:";
            LblPatientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientHeight
            //
            LblPatientHeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientHeight.AutoSize = true;
            LblPatientHeight.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientHeight.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientHeight.Location = new System.Drawing.Point(0, 233);
            LblPatientHeight.Margin = new System.Windows.Forms.Padding(0);
            LblPatientHeight.Name = "LblPatientHeight";
            LblPatientHeight.Size = new System.Drawing.Size(58, 21);
            LblPatientHeight.TabIndex = 5;
            LblPatientHeight.Text = "Altura:";
            LblPatientHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientBirthday
            //
            LblPatientBirthday.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientBirthday.AutoSize = true;
            LblPatientBirthday.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientBirthday.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientBirthday.Location = new System.Drawing.Point(0, 177);
            LblPatientBirthday.Margin = new System.Windows.Forms.Padding(0);
            LblPatientBirthday.Name = "LblPatientBirthday";
            LblPatientBirthday.Size = new System.Drawing.Size(158, 21);
            LblPatientBirthday.TabIndex = 4;
            LblPatientBirthday.Text = "Data de nascimento:";
            LblPatientBirthday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientSex
            //
            LblPatientSex.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientSex.AutoSize = true;
            LblPatientSex.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientSex.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientSex.Location = new System.Drawing.Point(0, 121);
            LblPatientSex.Margin = new System.Windows.Forms.Padding(0);
            LblPatientSex.Name = "LblPatientSex";
            LblPatientSex.Size = new System.Drawing.Size(50, 21);
            LblPatientSex.TabIndex = 3;
            LblPatientSex.Text = "Sexo:";
            LblPatientSex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientId
            //
            LblPatientId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientId.AutoSize = true;
            LblPatientId.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientId.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientId.Location = new System.Drawing.Point(0, 65);
            LblPatientId.Margin = new System.Windows.Forms.Padding(0);
            LblPatientId.Name = "LblPatientId";
            LblPatientId.Size = new System.Drawing.Size(121, 21);
            LblPatientId.TabIndex = 2;
            LblPatientId.Text = "ID do paciente:";
            LblPatientId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientWeight
            //
            LblPatientWeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientWeight.AutoSize = true;
            LblPatientWeight.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientWeight.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientWeight.Location = new System.Drawing.Point(0, 289);
            LblPatientWeight.Margin = new System.Windows.Forms.Padding(0);
            LblPatientWeight.Name = "LblPatientWeight";
            LblPatientWeight.Size = new System.Drawing.Size(48, 21);
            LblPatientWeight.TabIndex = 6;
            LblPatientWeight.Text = "Peso:";
            LblPatientWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientAddress
            //
            LblPatientAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientAddress.AutoSize = true;
            LblPatientAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientAddress.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientAddress.Location = new System.Drawing.Point(0, 345);
            LblPatientAddress.Margin = new System.Windows.Forms.Padding(0);
            LblPatientAddress.Name = "LblPatientAddress";
            LblPatientAddress.Size = new System.Drawing.Size(83, 21);
            LblPatientAddress.TabIndex = 7;
            LblPatientAddress.Text = "Endereço:";
            LblPatientAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblCountry
            //
            LblCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblCountry.AutoSize = true;
            LblCountry.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblCountry.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblCountry.Location = new System.Drawing.Point(0, 401);
            LblCountry.Margin = new System.Windows.Forms.Padding(0);
            LblCountry.Name = "LblCountry";
            LblCountry.Size = new System.Drawing.Size(42, 21);
            LblCountry.TabIndex = 8;
            LblCountry.Text = "País:";
            LblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LblPatientState
            //
            LblPatientState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPatientState.AutoSize = true;
            LblPatientState.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            LblPatientState.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblPatientState.Location = new System.Drawing.Point(0, 457);
            LblPatientState.Margin = new System.Windows.Forms.Padding(0);
            LblPatientState.Name = "LblPatientState";
            LblPatientState.Size = new System.Drawing.Size(63, 21);
            LblPatientState.TabIndex = 9;
            LblPatientState.Text = "Estado:";
            LblPatientState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ComboBoxPatientSex
            //
            ComboBoxPatientSex.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ComboBoxPatientSex.BackColor = System.Drawing.Color.Transparent;
            ComboBoxPatientSex.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            ComboBoxPatientSex.BorderRadius = 2;
            ComboBoxPatientSex.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            ComboBoxPatientSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBoxPatientSex.FocusedColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ComboBoxPatientSex.FocusedState.BorderColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ComboBoxPatientSex.Font = new System.Drawing.Font("Segoe UI", 12F);
            ComboBoxPatientSex.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            ComboBoxPatientSex.HoverState.BorderColor = System.Drawing.Color.FromArgb(2, 114, 177);
            ComboBoxPatientSex.ItemHeight = 34;
            ComboBoxPatientSex.Items.AddRange(new object[] { "Feminino", "Masculino" });
            ComboBoxPatientSex.Location = new System.Drawing.Point(228, 112);
            ComboBoxPatientSex.Margin = new System.Windows.Forms.Padding(0);
            ComboBoxPatientSex.Name = "ComboBoxPatientSex";
            ComboBoxPatientSex.Size = new System.Drawing.Size(394, 40);
            ComboBoxPatientSex.Sorted = true;
            ComboBoxPatientSex.TabIndex = 14;
            ComboBoxPatientSex.TextOffset = new System.Drawing.Point(8, 0);
            //
            // TextBoxPatientName
            //
            TextBoxPatientName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientName.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientName.BorderRadius = 2;
            TextBoxPatientName.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientName.DefaultText = "";
            TextBoxPatientName.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientName.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientName.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientName.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientName.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientName.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientName.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientName.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientName.IconLeftCursor = System.Windows.Forms.Cursors.Hand;
            TextBoxPatientName.IconLeftSize = new System.Drawing.Size(24, 24);
            TextBoxPatientName.IconRightSize = new System.Drawing.Size(24, 24);
            TextBoxPatientName.InputType = EnumInputType.TextOnly;
            TextBoxPatientName.Location = new System.Drawing.Point(228, 0);
            TextBoxPatientName.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientName.MaxLength = 60;
            TextBoxPatientName.Name = "TextBoxPatientName";
            TextBoxPatientName.PasswordChar = '\0';
            TextBoxPatientName.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientName.PlaceholderText = "";
            TextBoxPatientName.SelectedText = "";
            TextBoxPatientName.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientName.TabIndex = 12;
            TextBoxPatientName.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientName.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientID
            //
            TextBoxPatientID.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientID.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientID.BorderRadius = 2;
            TextBoxPatientID.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientID.DefaultText = "";
            TextBoxPatientID.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientID.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientID.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientID.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientID.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientID.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientID.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientID.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientID.InputType = EnumInputType.NumberOnly;
            TextBoxPatientID.Location = new System.Drawing.Point(228, 56);
            TextBoxPatientID.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientID.MaxLength = 15;
            TextBoxPatientID.Name = "TextBoxPatientID";
            TextBoxPatientID.PasswordChar = '\0';
            TextBoxPatientID.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientID.PlaceholderText = "";
            TextBoxPatientID.SelectedText = "";
            TextBoxPatientID.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientID.TabIndex = 13;
            TextBoxPatientID.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientID.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientAddress
            //
            TextBoxPatientAddress.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientAddress.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientAddress.BorderRadius = 2;
            TextBoxPatientAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientAddress.DefaultText = "";
            TextBoxPatientAddress.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientAddress.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientAddress.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientAddress.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientAddress.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientAddress.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientAddress.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientAddress.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientAddress.Location = new System.Drawing.Point(228, 336);
            TextBoxPatientAddress.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientAddress.MaxLength = 60;
            TextBoxPatientAddress.Name = "TextBoxPatientAddress";
            TextBoxPatientAddress.PasswordChar = '\0';
            TextBoxPatientAddress.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientAddress.PlaceholderText = "";
            TextBoxPatientAddress.SelectedText = "";
            TextBoxPatientAddress.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientAddress.TabIndex = 18;
            TextBoxPatientAddress.TextOffset = new System.Drawing.Point(8, 0);
            //
            // TextBoxPatientCountry
            //
            TextBoxPatientCountry.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientCountry.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientCountry.BorderRadius = 2;
            TextBoxPatientCountry.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientCountry.DefaultText = "";
            TextBoxPatientCountry.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientCountry.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientCountry.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientCountry.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientCountry.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientCountry.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientCountry.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientCountry.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientCountry.InputType = EnumInputType.TextOnly;
            TextBoxPatientCountry.Location = new System.Drawing.Point(228, 392);
            TextBoxPatientCountry.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientCountry.MaxLength = 60;
            TextBoxPatientCountry.Name = "TextBoxPatientCountry";
            TextBoxPatientCountry.PasswordChar = '\0';
            TextBoxPatientCountry.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientCountry.PlaceholderText = "";
            TextBoxPatientCountry.SelectedText = "";
            TextBoxPatientCountry.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientCountry.TabIndex = 19;
            TextBoxPatientCountry.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientCountry.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientState
            //
            TextBoxPatientState.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientState.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientState.BorderRadius = 2;
            TextBoxPatientState.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientState.DefaultText = "";
            TextBoxPatientState.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientState.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientState.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientState.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientState.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientState.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientState.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientState.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientState.InputType = EnumInputType.TextOnly;
            TextBoxPatientState.Location = new System.Drawing.Point(228, 448);
            TextBoxPatientState.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientState.MaxLength = 60;
            TextBoxPatientState.Name = "TextBoxPatientState";
            TextBoxPatientState.PasswordChar = '\0';
            TextBoxPatientState.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientState.PlaceholderText = "";
            TextBoxPatientState.SelectedText = "";
            TextBoxPatientState.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientState.TabIndex = 20;
            TextBoxPatientState.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientState.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientCity
            //
            TextBoxPatientCity.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientCity.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientCity.BorderRadius = 2;
            TextBoxPatientCity.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientCity.DefaultText = "";
            TextBoxPatientCity.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientCity.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientCity.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientCity.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientCity.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientCity.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientCity.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientCity.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientCity.InputType = EnumInputType.TextOnly;
            TextBoxPatientCity.Location = new System.Drawing.Point(228, 504);
            TextBoxPatientCity.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientCity.MaxLength = 60;
            TextBoxPatientCity.Name = "TextBoxPatientCity";
            TextBoxPatientCity.PasswordChar = '\0';
            TextBoxPatientCity.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientCity.PlaceholderText = "";
            TextBoxPatientCity.SelectedText = "";
            TextBoxPatientCity.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientCity.TabIndex = 21;
            TextBoxPatientCity.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientCity.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientHeight
            //
            TextBoxPatientHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientHeight.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientHeight.BorderRadius = 2;
            TextBoxPatientHeight.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientHeight.DefaultText = "";
            TextBoxPatientHeight.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientHeight.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientHeight.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientHeight.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientHeight.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientHeight.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientHeight.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientHeight.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientHeight.InputType = EnumInputType.Height;
            TextBoxPatientHeight.Location = new System.Drawing.Point(228, 224);
            TextBoxPatientHeight.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientHeight.MaxLength = 5;
            TextBoxPatientHeight.Name = "TextBoxPatientHeight";
            TextBoxPatientHeight.PasswordChar = '\0';
            TextBoxPatientHeight.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientHeight.PlaceholderText = "";
            TextBoxPatientHeight.SelectedText = "";
            TextBoxPatientHeight.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientHeight.TabIndex = 16;
            TextBoxPatientHeight.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientHeight.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientWeight
            //
            TextBoxPatientWeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientWeight.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientWeight.BorderRadius = 2;
            TextBoxPatientWeight.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientWeight.DefaultText = "";
            TextBoxPatientWeight.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientWeight.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientWeight.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientWeight.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientWeight.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientWeight.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientWeight.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientWeight.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientWeight.InputType = EnumInputType.Weight;
            TextBoxPatientWeight.Location = new System.Drawing.Point(228, 280);
            TextBoxPatientWeight.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientWeight.MaxLength = 6;
            TextBoxPatientWeight.Name = "TextBoxPatientWeight";
            TextBoxPatientWeight.PasswordChar = '\0';
            TextBoxPatientWeight.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientWeight.PlaceholderText = "";
            TextBoxPatientWeight.SelectedText = "";
            TextBoxPatientWeight.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientWeight.TabIndex = 17;
            TextBoxPatientWeight.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientWeight.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientBirthday
            //
            TextBoxPatientBirthday.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientBirthday.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientBirthday.BorderRadius = 2;
            TextBoxPatientBirthday.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientBirthday.DefaultText = "";
            TextBoxPatientBirthday.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientBirthday.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientBirthday.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientBirthday.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientBirthday.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientBirthday.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientBirthday.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientBirthday.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientBirthday.InputType = EnumInputType.Date;
            TextBoxPatientBirthday.Location = new System.Drawing.Point(228, 168);
            TextBoxPatientBirthday.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientBirthday.MaxLength = 10;
            TextBoxPatientBirthday.Name = "TextBoxPatientBirthday";
            TextBoxPatientBirthday.PasswordChar = '\0';
            TextBoxPatientBirthday.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientBirthday.PlaceholderText = "";
            TextBoxPatientBirthday.SelectedText = "";
            TextBoxPatientBirthday.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientBirthday.TabIndex = 15;
            TextBoxPatientBirthday.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientBirthday.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TextBoxPatientPhoneNumber
            //
            TextBoxPatientPhoneNumber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TextBoxPatientPhoneNumber.BorderColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientPhoneNumber.BorderRadius = 2;
            TextBoxPatientPhoneNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            TextBoxPatientPhoneNumber.DefaultText = "";
            TextBoxPatientPhoneNumber.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            TextBoxPatientPhoneNumber.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
            TextBoxPatientPhoneNumber.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientPhoneNumber.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            TextBoxPatientPhoneNumber.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientPhoneNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
            TextBoxPatientPhoneNumber.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            TextBoxPatientPhoneNumber.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
            TextBoxPatientPhoneNumber.InputType = EnumInputType.PhoneNumber;
            TextBoxPatientPhoneNumber.Location = new System.Drawing.Point(228, 560);
            TextBoxPatientPhoneNumber.Margin = new System.Windows.Forms.Padding(0);
            TextBoxPatientPhoneNumber.MaxLength = 15;
            TextBoxPatientPhoneNumber.Name = "TextBoxPatientPhoneNumber";
            TextBoxPatientPhoneNumber.PasswordChar = '\0';
            TextBoxPatientPhoneNumber.PlaceholderForeColor = System.Drawing.Color.FromArgb(199, 198, 204);
            TextBoxPatientPhoneNumber.PlaceholderText = "";
            TextBoxPatientPhoneNumber.SelectedText = "";
            TextBoxPatientPhoneNumber.Size = new System.Drawing.Size(394, 40);
            TextBoxPatientPhoneNumber.TabIndex = 22;
            TextBoxPatientPhoneNumber.TextOffset = new System.Drawing.Point(8, 0);
            TextBoxPatientPhoneNumber.Validating += new System.ComponentModel.CancelEventHandler(TextBoxCustom_Validating);
            //
            // TabPatientReportChildControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(TLPBody);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "TabPatientReportChildControl";
            Size = new System.Drawing.Size(622, 600);
            Load += new System.EventHandler(TabPatientReportChildControl_Load);
            TLPBody.ResumeLayout(false);
            TLPBody.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
