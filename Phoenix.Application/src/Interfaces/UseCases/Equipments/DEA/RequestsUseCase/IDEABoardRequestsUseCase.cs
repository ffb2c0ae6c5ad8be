using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using System;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.UseCases.Equipments.DEA.RequestsUseCase
{
    /// <summary>
    /// Sends each command frame to the board and checks its reply.
    /// </summary>
    public interface IDEABoardRequestsUseCase
    {
        /// <summary>
        /// Comando realiza um reset na placa.
        /// </summary>
        Task<bool> ResetRequestAsync();

        /// <summary>
        /// Comando para solicitar a placa o acesso do usuário.
        /// </summary>
        Task<bool> HandshakeRequestAsync(string password);

        /// <summary>
        /// Comando para realizar o download dos arquivos existente na placa até o momento.
        /// </summary>
        Task<bool> DownloadRequestAsync();

        /// <summary>
        /// Realiza a configuração de data e hora da placa.
        /// </summary>
        Task<bool> ConfigDateTimeAsync(DateTime dateTime);

        /// <summary>
        /// Realizar reset de configuração da placa.
        /// </summary>
        Task<bool> SetFactoryModeResetAsync();

        /// <summary>
        /// Alterar senha de acesso da placa.
        /// </summary>
        Task<bool> ChangePasswordAsync(string newPassword);

        /// <summary>
        /// Habilita ou desabilita o modo de manutenção da placa.
        /// </summary>
        Task<bool> SetMaintenceModeAsync(bool activeMode);

        /// <summary>
        /// Definir idioma da placa.
        /// </summary>
        Task<bool> SetLanguageAsync(EnumLanguage language);

        /// <summary>
        /// Configurar periféricos da placa.
        /// </summary>
        Task<bool> SetConfigPeripheralsAsync(SConfigPeripherals sConfigPeripherals);

        /// <summary>
        /// Configurar protocolo de tratamento da placa.
        /// </summary>
        Task<bool> SetTreatmentProtocolPatientsAsync(PatientsLevelsShock patientsLevelsShock);

        /// <summary>
        /// Obter estatísticas de utilização da placa.
        /// </summary>
        Task<SEquipmentStatistics> GetStatisticsAsync();
    }
}
