using System;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;


namespace Phoenix.UI.Components.Settings.TabsSettings
{
    /// <summary>
    /// Representar a Constante de Configurações básicas do sistema, para alteração dinâmica do idioma e de data-hora
    /// </summary>
    public class BasicSettings
    {
        /// <summary>
        /// Idioma que o usuário usar. Tipo esse que vem de Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics,
        /// que contém o enum EnumLanguage {English, Portuguese, Spanish}
        /// </summary>
        public EnumLanguage Language { get; private set; }

        /// <summary>
        /// Data de acordo com a dateTimePickerConfig selecionada pelo usuário e usado para alguns tratamentos na UI.
        /// </summary>
        public DateTime DateTimeConfig { get; private set; }

        /// <summary>
        /// Construtor que é chamado ao iniciar uma tela relacionada a configuração básica no sistema, como configuração de idioma e configuração de data-hora 
        /// </summary>
        /// <param name="language">Para podermos buscar o idioma que o usuário usa</param>
        /// <param name="dateTimeConfig">Para saberemos qual configuração de data-hora que o usuário usa</param>
        public BasicSettings(EnumLanguage language, DateTime dateTimeConfig)
        {
            // The setters are private, so these values are fixed after construction; a new
            // language or date means a new BasicSettings.
            Language = language;
            // The DateTime is kept with the Kind it arrives with; no time zone conversion happens
            // here.
            DateTimeConfig = dateTimeConfig;
        }
    }
}
