using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de configuração de idioma do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildConfigLanguageRequestService : IDEABuildConfigLanguageRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para configuração do idioma do equipamento.
        /// </summary>
        /// <param name="elanguage">Idioma à ser configurado.</param>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest(LogsBusinessLogics.EnumLanguage elanguage)
        {
            #region Implementation:

            // The device confirms with a 7-byte reply, as for the other settings.
            const int TAM_COMANDO_RECEBER_RESPOSTA = 7;
            const byte CMD_REQUEST_SET_LANGUAGE_DEA = (byte)'E';
            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;

            // The payload is the command 'E' followed by the EnumLanguage byte value.
            List<byte> cmdRequestData = new List<byte> { CMD_REQUEST_SET_LANGUAGE_DEA, (byte)elanguage };
            List<byte> cmdToSend = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(cmdRequestData.Count & 0xFF), (byte)(cmdRequestData.Count >> 8) };
            cmdToSend.AddRange(cmdRequestData.ToList());
            CheckSumUtils.AppendChecksum(ref cmdToSend, cmdRequestData.ToArray());
            cmdToSend.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdToSend.ToArray(), TAM_COMANDO_RECEBER_RESPOSTA);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se o equipamento aceitou a configuração do idioma.
        /// </summary>
        /// <param name="response">Resposta de requisição do equipamento.</param>
        /// <returns>True - Idioma configurado. False - Não foi possível configurar o idioma.</returns>
        public bool IsLanguageConfigured(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Idioma configurado.
            return logResponse[1] == 0x00;

            #endregion
        }

        #endregion
    }
}
