using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Interfaces.Services.PortSerialService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using Phoenix.Core.Domain.Validation;
using System;
using System.Threading.Tasks;

namespace Phoenix.Application.UseCases.Equipments.DEA.RequestsUseCase
{
    /// <summary>
    /// Classe de requisição ao equipamento DEA.
    /// </summary>
    public sealed class DEABoardRequestsUseCase : Interfaces.UseCases.Equipments.DEA.RequestsUseCase.IDEABoardRequestsUseCase
    {
        //Conexão com a porta serial.
        private readonly IPortSerialConnection SerialConnection;
        //Classe que constrói o pacote de dados para o reset do equipamento.
        private readonly IDEABuildResetRequestService DEABuildResetRequestService;
        //Classe que constrói o pacote de dados para o handshake do equipamento.
        private readonly IDEABuildHandshakeRequestService DEABuildHandshakeRequestService;
        //Classe que constrói o pacote de dados para o download do equipamento.
        private readonly IDEABuildDownloadRequestService DEABuildDownloadRequestService;
        //Classe que constrói o pacote de dados para a configuração de data e hora.
        private readonly IDEABuildConfigDateTimeRequestService DEABuildConfigDateTimeRequestService;
        //Classe que constrói o pacote de dados para configuração do equipamento no modo de fábrica.
        private readonly IDEABuildFactoryResetRequestService DEABuildFactoryResetRequestService;
        //Classe que constrói o pacote de dados para redefinição de senha de acesso.
        private readonly IDEABuildChangePasswordRequestService DEABuildChangePasswordRequestService;
        //Classe que constrói o pacote de dados para configurar o modo de manutenção.
        private readonly IDEABuildMaintenanceModeRequestService DEABuildMaintenanceModeRequestService;
        //Classe que constrói o pacote de dados para configurar o idioma.
        private readonly IDEABuildConfigLanguageRequestService DEABuildConfigLanguageRequestService;
        //Classe que constrói o pacote de dados para configurar o protocolo de tratamento.
        private readonly IDEABuildTreatmentProtocolRequestService DEABuildTreatmentProtocolRequestService;
        //Classe que constrói o pacote de dados para obter as estatítisticas de uso do equipamento.
        private readonly IDEABuildGetStatisticsRequestService DEABuildGetStatisticsRequestService;
        //Classe que constrói o pacote de dados para configurar periféricos.
        private readonly IDEABuildConfigPeripheralsRequestService DEABuildConfigPeripheralsRequestService;

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        /// <param name="serialConnection">Instância para conexão com a porta serial.</param>
        /// <param name="deaBuildResetRequestService">Instância para o reset do equipamento.</param>
        /// <param name="deaBuildDownloadRequestService">Instância para o download do equipamento.</param>
        /// <param name="deaBuildHandshakeRequestService">Instância para o handshake do equipamento.</param>
        /// <param name="deaBuildConfigDateTimeRequestService">Instância para a configuração de data e hora.</param>
        /// <param name="deaBuildFactoryResetRequestService">Instância para configuração do equipamento no modo de fábrica.</param>
        /// <param name="deaBuildChangePasswordRequestService">Instância para redefinição de senha de acesso.</param>
        /// <param name="deaBuildMaintenanceModeRequestService">Instância para configurar o modo de manutenção.</param>
        /// <param name="deaBuildConfigLanguageRequestService">Instância para configurar o idioma.</param>
        /// <param name="deaBuildTreatmentProtocolRequestService">Instância para configurar o protocolo de tratamento.</param>
        /// <param name="deaBuildGetStatisticsRequestService">Instância para obter as estatítisticas de uso do equipamento.</param>
        /// <param name="deaBuildConfigPeripheralsRequestService">Instância para configurar periféricos.</param>
        public DEABoardRequestsUseCase(IPortSerialConnection serialConnection, 
            IDEABuildResetRequestService deaBuildResetRequestService,
            IDEABuildDownloadRequestService deaBuildDownloadRequestService,
            IDEABuildHandshakeRequestService deaBuildHandshakeRequestService,
            IDEABuildConfigDateTimeRequestService deaBuildConfigDateTimeRequestService,
            IDEABuildFactoryResetRequestService deaBuildFactoryResetRequestService,
            IDEABuildChangePasswordRequestService deaBuildChangePasswordRequestService,
            IDEABuildMaintenanceModeRequestService deaBuildMaintenanceModeRequestService,
            IDEABuildConfigLanguageRequestService deaBuildConfigLanguageRequestService,
            IDEABuildTreatmentProtocolRequestService deaBuildTreatmentProtocolRequestService,
            IDEABuildGetStatisticsRequestService deaBuildGetStatisticsRequestService,
            IDEABuildConfigPeripheralsRequestService deaBuildConfigPeripheralsRequestService
            )
        {
            // Every request method below sends through this one connection, so only one exchange
            // should run at a time. Otherwise one call could read bytes meant for another call's
            // request.
            SerialConnection = serialConnection;
            // The reset request only sends bytes and never reads a reply. This means success says
            // the packet was written, not that the device entered extraction mode.
            DEABuildResetRequestService = deaBuildResetRequestService;
            DEABuildDownloadRequestService = deaBuildDownloadRequestService;
            // The handshake builder does two jobs: it encodes the password and it checks the
            // device's reply. Changing one side without the other breaks access.
            DEABuildHandshakeRequestService = deaBuildHandshakeRequestService;
            DEABuildConfigDateTimeRequestService = deaBuildConfigDateTimeRequestService;
            DEABuildFactoryResetRequestService = deaBuildFactoryResetRequestService; 
            DEABuildChangePasswordRequestService = deaBuildChangePasswordRequestService;
            DEABuildMaintenanceModeRequestService = deaBuildMaintenanceModeRequestService;
            DEABuildConfigLanguageRequestService = deaBuildConfigLanguageRequestService;
            DEABuildTreatmentProtocolRequestService = deaBuildTreatmentProtocolRequestService;
            DEABuildGetStatisticsRequestService = deaBuildGetStatisticsRequestService;
            DEABuildConfigPeripheralsRequestService = deaBuildConfigPeripheralsRequestService;
        }

        /// <summary>
        /// Requisita a entrada do equipamento no modo de extração do firmware.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> ResetRequestAsync()
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildResetRequestService.BuildRequest();

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao solicitar a entrada do equipamento no modo de extração de dados.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Executa a proposta de handshake a partir de uma senho do osciloscópio informada.
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public async Task<bool> HandshakeRequestAsync(string password)
        {
            // The password is checked before any bytes are built or sent. A null or empty password
            // never reaches the serial link and fails at once with a clear message.
            if (string.IsNullOrEmpty(password))
                throw new AppException("A senha informada é nula ou está vazia.");

            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildHandshakeRequestService.BuildRequest(password);

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao solicitar acesso para extração de dados.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // A null reply means the read got nothing back. For the handshake, a wrong password is
            // one likely cause, so the message suggests checking it and does not report a link
            // fault.
            if (responseData == null)
                throw new AppException("Falha ao solicitar acesso para extração de dados! Não houve resposta do equipamento. A senha informada pode não ser a senha correta.");

            //Verifica se o handshake retornado é válido.
            if (!DEABuildHandshakeRequestService.IsHandshakeAccessValid(ref responseData))
                throw new AppException("Acesso negado.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Requisita o download de dodos do equipamento.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DownloadRequestAsync()
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildDownloadRequestService.BuildRequest();

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao solicitar a extração de dados ao equipamento.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Configura data e hora do equipamento.
        /// </summary>
        /// <param name="dateTime">Data e hora informadas.</param>
        /// <returns></returns>
        public async Task<bool> ConfigDateTimeAsync(DateTime dateTime)
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildConfigDateTimeRequestService.BuildRequest(dateTime);

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar configurar data e hora do equipamento.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // Each method with a reply follows the same order: build, send, read, then validate. A
            // failed send throws before any read starts, so the device is never polled for a reply
            // to a packet it never got.
            if (responseData == null)
                throw new AppException("Falha ao configurar data e hora! Não houve resposta do equipamento.");

            //Verifica se a data e hora foram configuradas.
            if (!DEABuildConfigDateTimeRequestService.IsDateTimeConfigured(ref responseData))
                throw new AppException("Não foi possível configurar a data e hora informadas. Verifique se a data e/ou hor estão corretas.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Configura o modo factory.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SetFactoryModeResetAsync()
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildFactoryResetRequestService.BuildRequest();

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar definir modo de fábrica.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // Without this check, the validator below would be handed a null buffer. No reply is
            // reported separately from a reply that was received but rejected.
            if (responseData == null)
                throw new AppException("Falha ao definir modo de fábrica! Não houve resposta do equipamento.");

            //Verifica a resposta do equipamento.
            if (!DEABuildFactoryResetRequestService.IsFactoryResetConfigured(ref responseData))
                throw new AppException("Não foi possível definir o modo de fábrica. Verifique a estabilidade da conexão com o equipamento.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Recebe uma nova senha de acesso e comunica o equipamento para que seja realizada a alteração.
        /// </summary>
        /// <param name="newPassword">Nova senha.</param>
        /// <returns></returns>
        public async Task<bool> ChangePasswordAsync(string newPassword)
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildChangePasswordRequestService.BuildRequest(newPassword);

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar redefinir as credenciais de acesso ao equipamento.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // This method does not check the new password before building the request. Null or
            // empty input goes to the change-password builder as it is, unlike the handshake,
            // which rejects it first.
            if (responseData == null)
                throw new AppException("Falha ao redefinir as credenciais de acesso ao equipamento! Não houve resposta do equipamento.");

            //Verifica se a senha foi redefinida.
            if (!DEABuildChangePasswordRequestService.IsPassswordConfigured(ref responseData))
                throw new AppException("Não foi possível redefinir as credenciais de acesso ao equipamento. Verifique a estabilidade da conexão com o equipamento.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Configura o modo de manutenção.
        /// </summary>
        /// <param name="activeMode">Se true ativa o modo de manutenção se e somente se o estado atual for false.</param>
        /// <returns></returns>
        public async Task<bool> SetMaintenceModeAsync(bool activeMode)
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildMaintenanceModeRequestService.BuildRequest(activeMode);

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar configurar o modo de manutenção.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // The expected byte count comes from the same builder that encoded the maintenance
            // request. A request and its reply length are always taken from one place.
            if (responseData == null)
                throw new AppException("Falha ao configurar o modo de manutenção! Não houve resposta do equipamento.");

            //Verifica se o modo de manutenção foi configurado.
            if (!DEABuildMaintenanceModeRequestService.IsMaintenanceModeConfigured(ref responseData))
                throw new AppException("Não foi possível configurar o modo de manutenção. Verifique a estabilidade da conexão com o equipamento.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Configura o idioma do equipamento.
        /// </summary>
        /// <param name="language">Idioma.</param>
        /// <returns></returns>
        public async Task<bool> SetLanguageAsync(Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics.EnumLanguage language)
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildConfigLanguageRequestService.BuildRequest(language);

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar configurar o idioma do equipamento.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // The language value is passed to the builder as it is. Any mapping from the enum to
            // device bytes, and any check that the value is in range, happens in the builder.
            if (responseData == null)
                throw new AppException("Falha ao configurar o idioma do equipamento! Não houve resposta do equipamento.");

            //Verifica se o idioma foi configurado.
            if (!DEABuildConfigLanguageRequestService.IsLanguageConfigured(ref responseData))
                throw new AppException("Não foi possível configurar o idioma do equipamento. Verifique a estabilidade da conexão com o equipamento.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Configura os parâmetros dos periféricos.
        /// </summary>
        /// <param name="sConfigPeripherals">Parâmetros dos periféricos.</param>
        /// <returns></returns>
        public async Task<bool> SetConfigPeripheralsAsync(Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService.SConfigPeripherals sConfigPeripherals)
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildConfigPeripheralsRequestService.BuildRequest(ref sConfigPeripherals);

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar configurar os parâmetros dos periféricos informados.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // The peripheral settings struct is passed by ref to the builder. Any change the
            // builder makes to it is made to this method's local copy only, so the caller never
            // sees it.
            if (responseData == null)
                throw new AppException("Falha ao configurar os parâmetros dos periféricos informados! Não houve resposta do equipamento.");

            //Verifica se os periféricos foram configurados.
            if (!DEABuildConfigPeripheralsRequestService.IsPeripheralsConfigured(ref responseData))
                throw new AppException("Não foi possível configurar os parâmetros dos periféricos informados. Verifique a estabilidade da conexão com o equipamento.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Configura o protocolo de tratamento.
        /// </summary>
        /// <param name="patientsLevelsShock">Níveis de choque por paciente.</param>
        /// <returns></returns>
        public async Task<bool> SetTreatmentProtocolPatientsAsync(PatientsLevelsShock patientsLevelsShock)
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildTreatmentProtocolRequestService.BuildRequest(patientsLevelsShock);

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar configurar os níveis de tratamento de choque informados.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // A reply that arrives but fails validation gives a different error from no reply at
            // all. A user can tell a silent device from one that answered but rejected the shock
            // levels.
            if (responseData == null)
                throw new AppException("Falha ao configurar os níveis de tratamento de choque informados! Não houve resposta do equipamento.");

            //Verifica se os níveis de choque foram configurados.
            if (!DEABuildTreatmentProtocolRequestService.IsLevelsShocksConfigured(ref responseData))
                throw new AppException("Não foi possível configurar os níveis de tratamento de choque informados. Verifique a estabilidade da conexão com o equipamento.");

            //Sucesso.
            return true;
        }

        /// <summary>
        /// Obtém as estatísticas de usabilidade do equipamento.
        /// </summary>
        /// <returns></returns>
        public async Task<Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService.SEquipmentStatistics> GetStatisticsAsync()
        {
            //Obtém o pacote de dados.
            var (arrayBytes, countBytesExpected) = DEABuildGetStatisticsRequestService.BuildRequest();

            //Envia a requisição serial ao equipamento, e verifica o sucesso da operação.
            if (!await SerialConnection.SendRequestAsync(arrayBytes))
                throw new AppException("Falha ao tentar obter estatísticas de usabilildade do equipamento.");

            //Aguarda o retorno do equipamento.
            var responseData = await SerialConnection.ReadResponseAsync(countBytesExpected);
            // Statistics are decoded only after the reply passes validation. The same buffer is
            // checked first and then parsed, so the decoder is never given a reply that failed the
            // check.
            if (responseData == null)
                throw new AppException("Falha ao obter estatísticas de usabilildade do equipamento! Não houve resposta do equipamento.");

            //Verifica se as estatísticas retornadas são válidas.
            if (!DEABuildGetStatisticsRequestService.IsValidStatistics(ref responseData))
                throw new AppException("Não foi possível obter estatísticas de usabilildade do equipamento. Verifique a estabilidade da conexão com o equipamento.");

            //Sucesso.
            return DEABuildGetStatisticsRequestService.GetStatistics(ref responseData);
        }
    }
}
