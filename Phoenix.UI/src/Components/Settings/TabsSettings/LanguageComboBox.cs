using System.Collections.Generic;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;

namespace Phoenix.UI.Components.Settings.TabsSettings
{
    /// <summary>
    /// Representa uma constante de idioma do sistema, usado para indentificar o idioma que o usuário usar
    /// </summary>
    public class LanguageComboBox
    {
        /// <summary>
        /// Id do Idioma, usado para identificar o idioma que o usuário usar (Português como 1, Inglês como 0 e Espanhol como 2)
        /// </summary>
        public EnumLanguage LanguageId { get; set; }

        /// <summary>
        /// Nome do idioma, trocando na nossa comboBox Idiomas, através do LanguageId e LanguageName
        /// </summary>
        public string LanguageName { get; set; }

        /// <summary>
        /// Disponibilizar o idioma como uma lista, de forma estática, para ser usado em Idiomas na comboBox
        /// </summary>
        public static List<LanguageComboBox> AvailableLanguages => new List<LanguageComboBox>
        {
            new LanguageComboBox(EnumLanguage.E_LANGUAGE_ENGLISH, "Inglês"),
            new LanguageComboBox(EnumLanguage.E_LANGUAGE_PORTUGUESE, "Português"),
            new LanguageComboBox(EnumLanguage.E_LANGUAGE_SPANISH, "Espanhol"),
        };

        /// <summary>
        /// Construtor da classe LanguageComboBox requerendo seus respectivos parametros para iniciar a constante de idiomas do sistema.
        /// </summary>
        /// <param name="languageId">Através do id do idioma, será reconhecido e mudado o idioma de acordo com o usuário</param>
        /// <param name="languageName">Através do nome do idioma, será reconhecido e mudado o idioma de acordo com o usuário</param>
        public LanguageComboBox(EnumLanguage languageId, string languageName)
        {
            // Both values are stored as given, with no check, so a name that does not match its
            // LanguageId is kept as is. AvailableLanguages builds new instances on every read, so
            // edits to one returned list never reach the next.
            LanguageId = languageId;
            // A null name is accepted here, and ToString then returns null.
            LanguageName = languageName;
        }

        /// <summary>
        /// Metodo com Override para rescrever o ToString padrão do método, através do LanguageName
        /// </summary>
        /// <returns>Retornar o nome do idioma, através da sua string, sendo ele, Inglês, Português, Espanhol</returns>
        public override string ToString()
        {
            // The combo box shows this text when no DisplayMember is set. Names are always in
            // Portuguese, whatever LanguageId holds.
            return LanguageName;
        }
    }
}
