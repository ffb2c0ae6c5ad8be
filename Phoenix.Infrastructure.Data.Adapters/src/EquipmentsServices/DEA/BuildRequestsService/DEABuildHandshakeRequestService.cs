using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de handshake do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildHandshakeRequestService : IDEABuildHandshakeRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para acessar o equipamento.
        /// </summary>
        /// <param name="password">Senha de acesso informada.</param>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest(string password)
        {
            #region Implementation:

            const int TAM_COMANDO_RECEBER_RESPOSTA = 26;
            const byte CMD_REQUEST_HANDSHAKE_DAE = (byte)'B';
            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;

            // The payload is the command byte 'B' followed by one byte per password character. Its
            // length is therefore 1 plus the password length; an empty password gives a length of
            // 1.
            List<byte> cmdRequestHandshakeData = new List<byte> { CMD_REQUEST_HANDSHAKE_DAE };
            foreach (char passwordNumber in password)
            {
                // Each digit is sent as its numeric value, not its ASCII code, so '7' becomes
                // 0x07. For a character that is not a digit, GetNumericValue returns -1, which the
                // byte cast turns into 0xFF.
                cmdRequestHandshakeData.Add((byte)char.GetNumericValue(passwordNumber));
            }

            // Two length bytes, low then high, so a 4-digit password gives 0x05, 0x00.
            List<byte> cmdToSend = new List<byte>
            {
                CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR,
                (byte)(cmdRequestHandshakeData.Count & 0xFF), (byte)(cmdRequestHandshakeData.Count >> 8)
            };

            cmdToSend.AddRange(cmdRequestHandshakeData.ToList());
            // The checksum covers only the payload (command byte plus digits), not the start or
            // length bytes.
            CheckSumUtils.AppendChecksum(ref cmdToSend, cmdRequestHandshakeData.ToArray());
            cmdToSend.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdToSend.ToArray(), TAM_COMANDO_RECEBER_RESPOSTA);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se o equipamento aceitou os dados para se conectar.
        /// </summary>
        /// <param name="response">Resposta de requisição de handshake do equipamento.</param>
        /// <returns>True - Equipamento conectado com sucesso. False - Equipamento negou a senha de acesso.</returns>
        public bool IsHandshakeAccessValid(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            // A reply that fails validation is reported as a refused password, the same as a
            // nonzero status byte at index 1.
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Equipamento conectado com sucesso.
            return logResponse[1] == 0x00;

            #endregion
        }

        #endregion
    }
}
