using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Core.Domain.Validation;
using System;
using System.Configuration;
using System.Security.Cryptography;

namespace Phoenix.Infrastructure.Data.Adapters.Services.AppSettingsStorageService
{
    public sealed class AppSettingsStorageService : IAppSettingsStorageService
    {
        #region Properties

        private const string PROTECTED_PROVIDER_ALGORITHM = "RSAProtectedConfigurationProvider";

        #endregion

        #region Constructors

        /// <summary>
        /// Mono's CryptoConfig has no name for the XML-encryption AES that the RSA provider writes a
        /// protected section with, so without it a protected section cannot be read back there.
        /// </summary>
        static AppSettingsStorageService()
            => CryptoConfig.AddAlgorithm(typeof(RijndaelManaged), "http://www.w3.org/2001/04/xmlenc#aes256-cbc");

        #endregion

        #region Methods

        /// <summary>
        /// Usado para saber se uma chave já foi configurada em uma seção.
        /// </summary>
        /// <param name="key">Chave que deseja saber que já foi configurado na aplicação.</param>
        /// <param name="section">Informa em que seção de configuração deverá armazenar a chave.</param>
        /// <returns>True - Chave desejada já foi configurada. False - Chave atual ainda não foi configurada na aplicação.</returns>
        public bool IsKeyExists(string key, ESectionStorage section)
        {
            // The configuration is reopened from disk on each call, so changes saved by Save are
            // seen here.
            GetOpenExeConfiguration(out System.Configuration.Configuration config);

            if (section == ESectionStorage.E_APP_SETTINGS)
            {
                // An empty section returns false rather than throwing. This differs from Recovery,
                // which throws AppException in that case.
                if (config.AppSettings.Settings.AllKeys.Length == 0)
                    return false;

                foreach (string currentKey in config.AppSettings.Settings.AllKeys)
                {
                    if (currentKey == key)
                        return true;
                }
            }
            else
            {
                if (config.ConnectionStrings.ConnectionStrings.Count == 0)
                    return false;

                foreach (ConnectionStringSettings currentKey in config.ConnectionStrings.ConnectionStrings)
                {
                    if (currentKey.Name == key)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Responsável por armazenar valores de uma chave em uma seção específica.
        /// </summary>
        /// <param name="key">Chave que deseja acessar os dados.</param>
        /// <param name="value">Valor que deseja armazenar.</param>
        /// <param name="sectionToSave">Informa em que seção de configuração deverá armazenar a chave.</param>
        /// <returns>True - Valor salvo com sucesso. False - Não foi possível armazenar o valor no storage de dados da aplicação.</returns>
        public bool Save(string key, string value, ESectionStorage sectionToSave)
        {
            switch (sectionToSave)
            {
                case ESectionStorage.E_CONNECTION_STRINGS:
                    return SaveInConnectionString(key, value);
                case ESectionStorage.E_APP_SETTINGS:
                    return SaveInAppSettings(key, value);
                default:
                    // Any section value other than the two handled here throws instead of
                    // returning false.
                    throw new AppException("This type section to storage method is not implemented.");
            }
        }

        /// <summary>
        /// Responsável por recuperar valores de uma chave.
        /// </summary>
        /// <param name="key">Chave que deseja acessar os dados.</param>
        /// <param name="sectionToSave">Informa em que seção de configuração deverá acessar os dados da chave informada.</param>
        /// <returns>Dados armazenados na chave informat.</returns>
        public string Recovery(string key, ESectionStorage sectionToSave)
        {
            switch (sectionToSave)
            {
                case ESectionStorage.E_CONNECTION_STRINGS:
                    return RecoveryFromConnectionString(key);
                case ESectionStorage.E_APP_SETTINGS:
                    return RecoveryFromAppSettings(key);
                default:
                    throw new AppException("This type section to storage method is not implemented.");
            }
        }

        /// <summary>
        /// Obtém as configurações da aplicação correspondente .exe.
        /// </summary>
        /// <param name="config">Configuração de retorno.</param>
        private static void GetOpenExeConfiguration(out System.Configuration.Configuration config)
        {
            // ConfigurationUserLevel.None opens the application's own .exe.config, not a per-user
            // file.
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Responsável por obter o nome de um banco de dados em uma chave referente.
        /// </summary>
        /// <param name="key">Chave que contém o nome do banco de dados.</param>
        /// <returns>Nome do banco de dados.</returns>
        private static string RecoveryFromConnectionString(string key)
        {
            try
            {
                GetOpenExeConfiguration(out System.Configuration.Configuration config);

                if (config.ConnectionStrings.ConnectionStrings.Count == 0)
                    throw new AppException("Nenhuma chave registrada na seção de armazenamento de conexões do aplicativo.");

                // Every entry is searched for the key, including inherited ones, matching
                // IsKeyExists.
                if (config.ConnectionStrings.ConnectionStrings[key] == null)
                    throw new AppException("Chave não encontrada na seção de armazenamento de conexões do aplicativo.");

                return config.ConnectionStrings.ConnectionStrings[key].ConnectionString;
            }
            catch (AppException err)
            {
                // AppException is rethrown so its specific message survives. Every other exception
                // is replaced by a generic AppException below.
                throw err;
            }
            catch (Exception)
            {
                throw new AppException("Ocorreu um erro inesperado ao tentar recuperar algum valor para a conexão do aplicativo desejada, segundo a chave informada.");
            }
        }

        /// <summary>
        /// Responsável por obter o nome de um banco de dados em uma chave referente.
        /// </summary>
        /// <param name="key">Chave que contém o nome do banco de dados.</param>
        /// <returns>Nome do banco de dados.</returns>
        private static string RecoveryFromAppSettings(string key)
        {
            try
            {
                GetOpenExeConfiguration(out System.Configuration.Configuration config);

                if (config.AppSettings.Settings.Count == 0)
                    throw new AppException("Nenhuma chave registrada na seção de armazenamento de configurações do aplicativo.");

                bool keyFinded = false;
                foreach (string currentKey in config.AppSettings.Settings.AllKeys)
                {
                    if (currentKey == key)
                    {
                        keyFinded = true;
                        break;
                    }
                }

                if (!keyFinded)
                    throw new AppException("Chave não encontrada na seção de armazenamento de configurações do aplicativo.");

                // The key was confirmed to exist above, so the indexer here is not expected to
                // return null.
                return config.AppSettings.Settings[key].Value;
            }
            catch (AppException err)
            {
                throw err;
            }
            catch (Exception)
            {
                throw new AppException("Ocorreu um erro inesperado ao tentar recuperar algum valor para a configuração do aplicativo desejado, segundo a chave informada.");
            }
        }

        /// <summary>
        /// Responsável por realizar a criptografia do App.Configs.
        /// </summary>
        /// <param name="key">Chave de acesso desejada.</param>
        /// <param name="value">Valor à ser criptografado.</param>
        /// <returns>True - Salvo e/ou configurado com sucesso. False - Não foi possível configurar.</returns>
        private static bool SaveInConnectionString(string key, string value)
        {
            try
            {
                GetOpenExeConfiguration(out System.Configuration.Configuration config);
                ConfigurationSection connectionStringsConfig = config.ConnectionStrings;
                // The section is unprotected before editing so that entries can be changed in
                // plain form. After that, IsProtected is false, so the block below always protects
                // and saves it again.
                if (connectionStringsConfig.SectionInformation.IsProtected)
                    connectionStringsConfig.SectionInformation.UnprotectSection();

                if (config.ConnectionStrings.ConnectionStrings.Count > 0)
                {
                    // Saving a connection string replaces all existing ones. At most one entry
                    // remains, under the given key.
                    config.ConnectionStrings.ConnectionStrings.Clear();
                    config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(key, value));
                }
                else
                    config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(key, value));

                if (!connectionStringsConfig.SectionInformation.IsProtected)
                {
                    // The section is encrypted with the RSA provider before writing. ForceSave
                    // makes sure the section is written even if .NET sees it as unchanged.
                    connectionStringsConfig.SectionInformation.ProtectSection(PROTECTED_PROVIDER_ALGORITHM);
                    connectionStringsConfig.SectionInformation.ForceSave = true;
                    config.Save(ConfigurationSaveMode.Modified, true);
                    // The section is refreshed so that ConfigurationManager reads the new value,
                    // not a cached one.
                    ConfigurationManager.RefreshSection("connectionStrings");
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure, including a lack of write access to the config file, is reported as
                // false rather than thrown.
                return false;
            }
        }

        /// <summary>
        /// Responsável por realizar a criptografia do App.Configs.
        /// </summary>
        /// <param name="key">Chave de acesso desejada.</param>
        /// <param name="value">Valor à ser criptografado.</param>
        /// <returns>True - Salvo e/ou configurado com sucesso. False - Não foi possível configurar.</returns>
        private static bool SaveInAppSettings(string key, string value)
        {
            try
            {
                GetOpenExeConfiguration(out System.Configuration.Configuration config);
                ConfigurationSection applicationSettingsConfig = config.AppSettings;
                if (applicationSettingsConfig.SectionInformation.IsProtected)
                    applicationSettingsConfig.SectionInformation.UnprotectSection();

                if (config.AppSettings.Settings.Count > 0)
                {
                    bool isKeyUpdated = false;
                    foreach (KeyValueConfigurationElement currentKey in config.AppSettings.Settings)
                    {
                        // Every element whose key matches is updated, and a new entry is added
                        // only when no element matched. This keeps keys unique.
                        if (currentKey.Key == key)
                        {
                            currentKey.Value = value;
                            isKeyUpdated = true;
                        }
                    }

                    if (!isKeyUpdated)
                        config.AppSettings.Settings.Add(new KeyValueConfigurationElement(key, value));
                }
                else
                    config.AppSettings.Settings.Add(new KeyValueConfigurationElement(key, value));

                if (!applicationSettingsConfig.SectionInformation.IsProtected)
                {
                    // The appSettings section is encrypted again before saving, in the same way as
                    // the connection strings.
                    applicationSettingsConfig.SectionInformation.ProtectSection(PROTECTED_PROVIDER_ALGORITHM);
                    applicationSettingsConfig.SectionInformation.ForceSave = true;
                    config.Save(ConfigurationSaveMode.Modified, true);
                    ConfigurationManager.RefreshSection("appSettings");
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
