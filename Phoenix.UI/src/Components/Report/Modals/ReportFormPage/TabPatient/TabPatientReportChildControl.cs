/*
 * Holds a patient-details form in a table of labelled custom text boxes and turns its contents
 * into a report model. On load, each text box takes its row's label text as its tag. During
 * validation, only invalid input is passed to OnValidating subscribers. GetPatientData reads every
 * field and derives the age from the birthday text.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.UI.Views.Components.GunaCustoms.TextBox;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabPatient
{
    public partial class TabPatientReportChildControl : UserControl
    {
        private bool _disposedValue;
        public event EventHandler<System.ComponentModel.CancelEventArgs> OnValidating;

        public TabPatientReportChildControl()
        {
            InitializeComponent();
        }

        private void TabPatientReportChildControl_Load(object sender, EventArgs e)
        {
            // For a label "Name:" in column 0 of the same row, the tag becomes "Name". Each such
            // label must have at least one character.
            TLPBody.Controls.OfType<Guna2TextBoxCustom>()
                .ToList()
                .ForEach(c =>
                {
                    TableLayoutPanelCellPosition position = TLPBody.GetCellPosition(c);
                    string text = TLPBody.GetControlFromPosition(0, position.Row).Text;
                    c.Tag = text.Remove(text.Length - 1, 1);
                });
        }

        #region Events

        private void TextBoxCustom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool val = (sender as Guna2TextBoxCustom).IsInputTypeValid();

            if (!val)
            {
                // Subscribers get the same CancelEventArgs, so setting Cancel keeps focus on the
                // invalid box.
                OnValidating?.Invoke(sender, e);
            }
        }

        #endregion Events

        public DEAPdfPatientFormModel GetPatientData()
        {
            string age = "";
            if (!string.IsNullOrEmpty(TextBoxPatientBirthday.Text))
            {
                try
                {
                    // With the Portuguese culture, the birthday is read day first, as in
                    // "10/03/2000".
                    CultureInfo cultureInfo = new CultureInfo("pt");
                    DateTime birthDate = DateTime.Parse(TextBoxPatientBirthday.Text, cultureInfo);
                    // Dividing by 365 and truncating gives whole years, so 3650 days gives "10".
                    var agePatient = DateTime.UtcNow.Subtract(birthDate).TotalDays / 365;

                    age = ((int)agePatient).ToString();
                }
                catch (Exception)
                {
                }
            }

            return new DEAPdfPatientFormModel
            {
                FullName = TextBoxPatientName.Text,
                ID = TextBoxPatientID.Text,
                Sex = ComboBoxPatientSex.SelectedItem as string,

                Birthday = TextBoxPatientBirthday.Text,
                Age = age,

                Height = TextBoxPatientHeight.Text,
                Weight = TextBoxPatientWeight.Text,

                Address = TextBoxPatientAddress.Text,
                Country = TextBoxPatientCountry.Text,
                State = TextBoxPatientState.Text,
                City = TextBoxPatientCity.Text,
                PhoneNumber = TextBoxPatientPhoneNumber.Text,
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Unsubscribing and base disposal run once only. The components container is disposed
            // on every call with disposing true.
            if (!_disposedValue)
            {
                _disposedValue = true;
                Load -= TabPatientReportChildControl_Load;
                TLPBody.Controls.OfType<Guna2TextBoxCustom>()
                    .ToList()
                    .ForEach(c => c.Validating -= TextBoxCustom_Validating);
                base.Dispose(disposing);
            }
        }
    }
}
