using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de redefinição de senha de acesso do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildChangePasswordRequestService : IDEABuildChangePasswordRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para redefinição da senha de acesso do equipamento.
        /// </summary>
        /// <param name="newPassword">Nova senha de acesso.</param>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest(string newPassword)
        {
            #region Implementation:

            // The device confirms with a 7-byte reply, as for the other settings.
            const int TAM_COMANDO_RECEBER_RESPOSTA = 7;
            const byte CMD_REQUEST_SET_PASSWORD_DEA = (byte)'I';
            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;

            // The payload is the command 'I' followed by one byte per password digit, encoded as
            // the handshake encodes it: '7' becomes 0x07 and a non-digit becomes 0xFF.
            List<byte> cmdRequestData = new List<byte> { CMD_REQUEST_SET_PASSWORD_DEA };
            foreach (char passwordNumber in newPassword)
                cmdRequestData.Add((byte)char.GetNumericValue(passwordNumber));
            List<byte> cmdToSend = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(cmdRequestData.Count & 0xFF), (byte)(cmdRequestData.Count >> 8) };
            cmdToSend.AddRange(cmdRequestData.ToList());
            CheckSumUtils.AppendChecksum(ref cmdToSend, cmdRequestData.ToArray());
            cmdToSend.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdToSend.ToArray(), TAM_COMANDO_RECEBER_RESPOSTA);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se o equipamento aceitou a nova senha de acesso.
        /// </summary>
        /// <param name="response">Resposta de requisição do equipamento.</param>
        /// <returns>True - Senha de acesso redefinida. False - Não foi possível redefinir a senha de acesso.</returns>
        public bool IsPassswordConfigured(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Senha de acesso redefinida.
            return logResponse[1] == 0x00;

            #endregion
        }

        #endregion
    }
}
