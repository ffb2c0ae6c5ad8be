using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de configuração de periféricos do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildConfigPeripheralsRequestService : IDEABuildConfigPeripheralsRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para configuração dos periféricos do equipamento.
        /// </summary>
        /// <param name="sConfigPeripherals">Periféricos instalados no equipamento.</param>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest(ref SConfigPeripherals sConfigPeripherals)
        {
            #region Implementation:

            // The device confirms with a 7-byte reply, as for the other settings.
            const int TAM_COMANDO_RECEBER_RESPOSTA = 7;
            const byte CMD_REQUEST_SET_PERIPHERALS_CONFIG_DEA = (byte)'J';
            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;

            // The payload is the command 'J' followed by one byte per peripheral, in the field order
            // of SConfigPeripherals: 0x01 installed, 0x00 not installed.
            List<byte> cmdRequestData = new List<byte>
            {
                CMD_REQUEST_SET_PERIPHERALS_CONFIG_DEA,
                (byte)(sConfigPeripherals.EDHInstaled ? 0x01 : 0x00),
                (byte)(sConfigPeripherals.EDLInstaled ? 0x01 : 0x00),
                (byte)(sConfigPeripherals.SPO2Instaled ? 0x01 : 0x00),
                (byte)(sConfigPeripherals.ECGInstaled ? 0x01 : 0x00),
                (byte)(sConfigPeripherals.FBRInstaled ? 0x01 : 0x00)
            };
            List<byte> cmdToSend = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(cmdRequestData.Count & 0xFF), (byte)(cmdRequestData.Count >> 8) };
            cmdToSend.AddRange(cmdRequestData.ToList());
            CheckSumUtils.AppendChecksum(ref cmdToSend, cmdRequestData.ToArray());
            cmdToSend.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdToSend.ToArray(), TAM_COMANDO_RECEBER_RESPOSTA);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se o equipamento aceitou a configuração dos periféricos.
        /// </summary>
        /// <param name="response">Resposta de requisição do equipamento.</param>
        /// <returns>True - Periféricos configurados. False - Não foi possível configurar os periféricos.</returns>
        public bool IsPeripheralsConfigured(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Periféricos configurados.
            return logResponse[1] == 0x00;

            #endregion
        }

        #endregion
    }
}
