using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de modo manutenção do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildMaintenanceModeRequestService : IDEABuildMaintenanceModeRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para configuração do modo manutenção do equipamento.
        /// </summary>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest(bool activeMode)
        {
            #region Implementation:

            // A 7-byte reply is expected. This is much shorter than the 26 bytes used for the
            // handshake and statistics replies.
            const int TAM_COMANDO_RECEBER_RESPOSTA = 7;
            const byte CMD_REQUEST_SET_CONFIG_BLOCKED_DEA = (byte)'H';
            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;

            // The payload is two bytes: the command 'H' and a flag, 0x01 to turn maintenance mode
            // on and 0x00 to turn it off.
            List<byte> cmdRequestMaintenanceModeData = new List<byte> { CMD_REQUEST_SET_CONFIG_BLOCKED_DEA, (byte)(activeMode ? 0x01 : 0x00) };
            // With a two-byte payload, the length field is always 0x02, 0x00.
            List<byte> cmdToSend = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(cmdRequestMaintenanceModeData.Count & 0xFF), (byte)(cmdRequestMaintenanceModeData.Count >> 8) };
            cmdToSend.AddRange(cmdRequestMaintenanceModeData.ToList());
            // The checksum is computed over the command and flag bytes only.
            CheckSumUtils.AppendChecksum(ref cmdToSend, cmdRequestMaintenanceModeData.ToArray());
            cmdToSend.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdToSend.ToArray(), TAM_COMANDO_RECEBER_RESPOSTA);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se o equipamento aceitou a mudança para o modo manutenção.
        /// </summary>
        /// <param name="response">Resposta de requisição do equipamento.</param>
        /// <returns>True - Equipamento alterado para o modo manutenção. False - Não foi possível alterar para o modo manutenção.</returns>
        public bool IsMaintenanceModeConfigured(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            // The status byte at index 1 must be zero for the mode change to count as applied. Any
            // validation failure also returns false.
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Equipamento alterado para o modo manutenção.
            return logResponse[1] == 0x00;

            #endregion
        }

        #endregion
    }
}
