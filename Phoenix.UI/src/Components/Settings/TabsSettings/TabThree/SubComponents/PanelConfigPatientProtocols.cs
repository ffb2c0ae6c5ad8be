/*
 * Edits the shock levels for one patient type. A check box shows or hides three numeric text
 * boxes. Each edit to a box filters the text to digits and caps it at 360. Every edit and every
 * check-box change reruns a validation that reports through OnValidFields. ShocksValues turns the
 * boxes into a PatientLevelsShock, and ResetProperties clears the check box and all three fields.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents
{
    public partial class PanelConfigPatientProtocols : UserControl
    {
        public event EventHandler<bool> OnValidFields;
        /// <summary>
        /// Upper bound that Valid_TextChanged clamps each field to.
        /// </summary>
        private const int MAX_SHOCK_LEVEL = 360;
        private List<int> LevelsSchoks = new();
        /// <summary>
        /// Last validity announced through OnValidFields; it starts true, so checking the box while
        /// the fields are empty announces false.
        /// </summary>
        private bool LastStateTypeFieldValid = true;

        public PanelConfigPatientProtocols()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        public virtual string PatientName
        {
            get => LblPatientType.Text;
            // Goes through SetPatientText so the label can be set from a non-UI thread.
            set => SetPatientText(value);
        }

        /// <summary>
        /// These assignments can raise CheckedChanged and TextChanged, so the fields may be hidden
        /// and revalidated as a side effect.
        /// </summary>
        public void ResetProperties()
        {
            CheckBoxNewBorn.Checked = false;
            TextFirstShock.Text = string.Empty;
            TextSecondShock.Text = string.Empty;
            TextThirdShock.Text = string.Empty;
        }

        public bool Checked => CheckBoxNewBorn.Checked;

        public virtual PatientLevelsShock ShocksValues
        {
            get
            {
                // A field that is empty or does not parse as ushort leaves its level at 0, e.g. an
                // empty second box gives secondLevel 0.
                ushort.TryParse(TextFirstShock.Text, out var firstLevel);
                ushort.TryParse(TextSecondShock.Text, out var secondLevel);
                ushort.TryParse(TextThirdShock.Text, out var thirdLevel);

                // When unchecked, the typed values are ignored and a default LevelsShock is
                // returned.
                if (!Checked)
                    return new PatientLevelsShock(CheckBoxNewBorn.Checked, new LevelsShock());

                var shocksConfiguration = new LevelsShock(firstLevel,
                                                          secondLevel,
                                                          thirdLevel,
                                                          Checked);
                return new PatientLevelsShock(CheckBoxNewBorn.Checked,
                                              shocksConfiguration);
            }
        }

        public void SetPatientText(string patientText)
        {
            if (LblPatientType.InvokeRequired)
            {
                // Runs the update on the label's UI thread; the return below keeps it from being
                // set a second time from this thread.
                LblPatientType.Invoke(new MethodInvoker(() =>
                {
                    LblPatientType.Text = patientText;
                    LblPatientType.Invalidate();
                }));
                return;
            }
            LblPatientType.Text = patientText;
        }

        private void CheckBoxNewBorn_CheckedChanged(object sender, EventArgs e)
        {
            // Layout is suspended while PanelBorder is shown or hidden, then resumed once.
            SuspendLayout();
            PanelBorder.Visible = CheckBoxNewBorn.Checked;
            // Revalidated after the change, because unchecking must report valid whatever the
            // fields hold.
            IsValidPatientFields();
            ResumeLayout();
            Invalidate();
        }

        private void Valid_TextChanged(object sender, EventArgs e)
        {
            if(sender is not Guna.UI2.WinForms.Guna2TextBox txt) 
                return;

            // Any non-digit in the text drops the last character, e.g. "12a" becomes "12".
            if (Regex.IsMatch(txt.Text, "[^0-9]{1,3}"))
            {
                txt.Text = txt.Text.Remove((txt.Text.Length) - 1);
            }
            // valida o limite máximo de 360 J
            try
            {
                // Empty text, or text still holding a non-digit, makes Parse throw; the exception
                // is swallowed and the text stays. Otherwise values above 360 are clamped, e.g.
                // "400" becomes "360".
                int validTextNumber = int.Parse(txt.Text);
                validTextNumber = validTextNumber > MAX_SHOCK_LEVEL ? MAX_SHOCK_LEVEL : validTextNumber;
                txt.Text = validTextNumber.ToString();
            }
            catch(Exception)
            {
            }

            IsValidPatientFields();
        }

        private void IsValidPatientFields()
        {
            // When hidden or unchecked, this reports true on every call and records that state
            // in LastStateTypeFieldValid.
            if (!Visible || !Checked)
            {
                LastStateTypeFieldValid = true;
                OnValidFields?.Invoke(this, true);
                return;
            }

            // Only the three text boxes are checked; OfType skips the labels in the same table.
            var isNotEmptyValuesInFields = TLPPatientProtocol.Controls
                            .OfType<Guna.UI2.WinForms.Guna2TextBox>()
                            .ToList()
                            .All(t => t.Text.Length > 0);

            // Only a change in the result is announced, so typing into boxes that are already
            // filled raises nothing.
            if (LastStateTypeFieldValid != isNotEmptyValuesInFields)
            {
                // anunciar que a validação mudou de estado
                LastStateTypeFieldValid = isNotEmptyValuesInFields;
                OnValidFields?.Invoke(this, isNotEmptyValuesInFields);
            }
        }
    }
}
