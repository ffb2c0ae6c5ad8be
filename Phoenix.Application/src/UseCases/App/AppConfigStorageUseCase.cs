using Newtonsoft.Json;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.EncryptDecryptDataService;
using Phoenix.Application.Interfaces.UseCases.App;
using Phoenix.Core.Domain.Entities.AppConfig;
using Phoenix.Core.Domain.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Phoenix.Application.UseCases.App
{
    /// <summary>
    /// Classe responsável por gerenciar o armazenamento referente a configurações da aplicação.
    /// </summary>
    public class AppConfigStorageUseCase : IAppConfigStorageUseCase
    {
        //Instância da classe para gerenciamento do armazenamento da aplicação.
        private readonly IAppSettingsStorageService AppStorageService;
        //Instância da classe que realiza criptografia/decriptografia de dados.
        private readonly IEncryptDecryptDataService EncryptDecryptDataService;
        //Seção de armazenamento.
        private const ESectionStorage SECTION_EXTRACT_FILES = ESectionStorage.E_APP_SETTINGS;
        //Chave para armazenamento do diretório de usuário para extração de arquivos.
        private readonly string KEY_USER_DIRECTORY_ETRACT_FILES = ApplicationConfig.UserKeyDirectoryExtractFiles;

        /// <summary>
        /// Construtor padrão da classe.
        /// </summary>
        /// <param name="encryptDecryptDataService">Instância de criptografia/decriptografia de dados.</param>
        /// <param name="appStorageService">Instância da classe para gerenciar a forma de armazenamento dos arquivos da aplicação.</param>
        public AppConfigStorageUseCase(IEncryptDecryptDataService encryptDecryptDataService, IAppSettingsStorageService appStorageService)
        {
            // Both services are stored as given. Neither is checked for null here, so a missing
            // registration only shows up when a method is first used.
            AppStorageService = appStorageService;
            EncryptDecryptDataService = encryptDecryptDataService;
        }

        /// <summary>
        /// Grava o diretório de usuário para extração de arquivos.
        /// </summary>
        /// <param name="userDirectory">Diretório do usuário.</param>
        /// <returns></returns>
        public bool SaveUserDirectoryExtractFile(string userDirectory)
        {
            // An empty path is rejected instead of saved. An empty string is reserved to mean "no
            // directory configured" when the value is read back.
            if (string.IsNullOrEmpty(userDirectory))
                throw new AppException("O diretório de extração de usuário informado é nulo ou vazio.");
            // The value is saved in the app settings section under a key taken from the
            // application config. Saving again overwrites the earlier directory.
            return AppStorageService.Save(KEY_USER_DIRECTORY_ETRACT_FILES, userDirectory, ESectionStorage.E_APP_SETTINGS);
        }

        /// <summary>
        /// Recupera o diretório de usuário para extração de arquivos
        /// </summary>
        /// <returns></returns>
        public string RecoveryDirectoryExtractFile()
        {
            // Only AppException is caught here. Any other exception from storage still reaches the
            // caller.
            try
            {
                return AppStorageService.Recovery(KEY_USER_DIRECTORY_ETRACT_FILES, ESectionStorage.E_APP_SETTINGS);
            }
            catch (AppException)
            {
                // Callers get an empty string, never an exception, when the key cannot be
                // recovered. They must treat an empty string as "not set".
                return string.Empty;
            }
        }

        /// <summary>
        /// Verifica se existem arquivos no histórico.
        /// </summary>
        /// <returns></returns>
        public bool HasFilesInHistoryFiles()
        {
            //Verifica se a chave foi encontrada.
            if (!AppStorageService.IsKeyExists(ApplicationConfig.KeyToStorageHistoryExtractedFiles, ESectionStorage.E_APP_SETTINGS))
                return false;

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Retorna a lista com os caminhos dos arquivos do histórico, a partir do armazenamento atual da aplicação.
        /// </summary>
        /// <returns></returns>
        public async Task<List<string>> GetListHistoryFilesAsync()
        {
            //Executa a operação assíncrona.
            return await Task.Factory.StartNew(() =>
            {
                //Verifica se há arquivos em histórico.
                if (!HasFilesInHistoryFiles())
                    return null;

                //Recupera os dados do armazenamento da aplicação.
                var value = AppStorageService.Recovery(ApplicationConfig.KeyToStorageHistoryExtractedFiles, ESectionStorage.E_APP_SETTINGS);

                // Duplicates are removed first, and then paths whose files no longer exist are
                // dropped. For example, a stored list [a, a, b] where b was deleted returns [a].
                // This pruning is done only in the returned list; the stored history keeps every
                // entry.
                try
                {
                    //Converte os dados salvos.
                    return JsonConvert.DeserializeObject<List<string>>(value).Distinct().Where(f => File.Exists(f)).ToList(); //Remove possíveis repetições e caminhos onde os arquivos não existem mais.
                }
                catch (Exception)
                {
                    //Falha.
                    return null;
                }
            });
        }

        /// <summary>
        /// Salva ou adiciona os caminhos dos arquivos no histórico.
        /// </summary>
        /// <param name="listFilesPath">Lista de caminhos dos arquivos.</param>
        /// <returns></returns>
        public async Task<bool> SaveHistoryFilesAsync(List<string> listFilesPath)
        {
            // This runs on a worker thread. The existence check and the read-modify-write below
            // are not atomic, so two saves running at once can overwrite each other's additions.
            return await Task.Factory.StartNew(() =>
            {
                //Verifica se já há informações de histórico de arquivos coletados.
                if (!HasFilesInHistoryFiles())
                {
                    //Não há, salva a lista informada como novo histórico.
                    var value = JsonConvert.SerializeObject(listFilesPath);
                    EncryptDecryptDataService.Encrypt(value);
                    // This is the first save: the list is stored in the order given, with no
                    // removal of duplicates and no sorting. That cleanup only happens when the
                    // history is added to later.
                    return AppStorageService.Save(ApplicationConfig.KeyToStorageHistoryExtractedFiles, value, ESectionStorage.E_APP_SETTINGS);
                }
                else
                {
                    //Recupera os dados atualmente salvos.
                    var value = AppStorageService.Recovery(ApplicationConfig.KeyToStorageHistoryExtractedFiles, ESectionStorage.E_APP_SETTINGS);
                    // This catch covers deserializing, merging and saving. Any failure here leaves
                    // the stored history unchanged and the method returns false.
                    try
                    {
                        //Converte os caminhos já salvosos em uma lista, adiciona os novos caminhos, e depois salva a nova lista no armazenamento da aplicação.
                        var list = JsonConvert.DeserializeObject<List<string>>(value);
                        // JSON text such as "null" deserializes to a null list. This restarts the
                        // history from an empty list and does not throw.
                        if (list == null)
                            list = new List<string>();
                        // New paths are added to the old ones. A null listFilesPath makes AddRange
                        // throw, and that is caught below, so the call returns false.
                        list.AddRange(listFilesPath);
                        // Distinct compares paths exactly, character by character. The same file
                        // written with different case or different separators is kept twice.
                        list = list.Distinct().ToList();
                        // Sorting uses the default string comparer. The stored order is
                        // alphabetical, not the order the files were extracted in.
                        list.Sort();
                        value = JsonConvert.SerializeObject(list);
                        // The whole merged list replaces what was stored before, under the same
                        // key and section.
                        return AppStorageService.Save(ApplicationConfig.KeyToStorageHistoryExtractedFiles, value, ESectionStorage.E_APP_SETTINGS);
                    }
                    catch (Exception) { } //Erro.
                }
                // This is reached only when the merge fails. A failed merge returns false and
                // never throws.
                return false;
            });
        }
    }
}
