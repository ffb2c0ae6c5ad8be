/*
 * Lets the user pick a language and, optionally, a date and time, and enables the save button once
 * either is set. The constructor fills the combo box and resets everything. The host subscribes to
 * OnClickSave, reads the getters and the two flags, and calls ResetProperties to clear.
 */
using System;
using System.Windows.Forms;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;

namespace Phoenix.UI.Components.Settings.TabsSettings
{
    public partial class TabTwoSettingsControl : UserControl
    {
        public TabTwoSettingsControl()
        {
            InitializeComponent();
            SetPropertiesToInitialize();
        }

        public bool LangagueSet { get; private set; }
        public bool DateTimeSet { get; private set; }

        public EnumLanguage GetLanguageFromComboBox()
        {
            // With no selection, as after a reset, SelectedItem is null, so the pattern fails and
            // English is returned.
            if (ComboBoxLanguage.SelectedItem is LanguageComboBox languageComboBox)
                return languageComboBox.LanguageId;

            return EnumLanguage.E_LANGUAGE_ENGLISH;
        }

        public DateTime GetDateTimeFromTextBox()
        {
            return TextBoxDateTime.Value;
        }

        public event EventHandler OnClickSave
        {
            // Handlers attach straight to the button's Click, so they respond to clicks only while
            // validation keeps the button enabled.
            add => BtnSaveOne.Click += value;
            remove => BtnSaveOne.Click -= value;
        }

        private void SetPropertiesToInitialize()
        {
            ComboBoxLanguage.Items.AddRange(LanguageComboBox.AvailableLanguages.ToArray());
            ResetProperties();
        }

        public void ResetProperties()
        {
            BtnSaveOne.Enabled = false;
            // If the index actually changes, this raises SelectedIndexChanged and revalidation
            // runs; the flags are still forced false afterwards.
            ComboBoxLanguage.SelectedIndex = -1;
            TextBoxDateTime.Value = DateTime.Now;
            TextBoxDateTime.Checked = false;
            LangagueSet = false;
            DateTimeSet = false;
        }

        private void ComboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            LangagueSet = ComboBoxLanguage.SelectedIndex >= 0;
            ValidFieldForm();
        }

        private void TextBoxDateTime_CheckedChanged(object sender, EventArgs e)
        {
            // Validation reads Checked itself, so calling it before DateTimeSet is updated is
            // harmless.
            ValidFieldForm();
            DateTimeSet = TextBoxDateTime.Checked;
        }

        private void ValidFieldForm()
        {
            // Save is disabled only when both fields are empty. A chosen language with the date
            // unchecked still enables it.
            if (ComboBoxLanguage.SelectedIndex < 0 && !TextBoxDateTime.Checked)
                BtnSaveOne.Enabled = false;
            else
                BtnSaveOne.Enabled = true;
        }
    }
}
