using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de configuração de data e hora do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildConfigDateTimeRequestService : IDEABuildConfigDateTimeRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para configuração de data e hora do equipamento.
        /// </summary>
        /// <param name="dateTime">Data e hora à serem configuradas.</param>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest(DateTime dateTime)
        {
            #region Implementation:

            // The device confirms with a 7-byte reply, as for the other settings.
            const int TAM_COMANDO_RECEBER_RESPOSTA = 7;
            const byte CMD_REQUEST_SET_DATETIME_DEA = (byte)'C';
            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;

            // The payload is the command 'C' followed by the date and time fields in order: year
            // (two bytes, low byte first), month, day, hour, minute and second.
            List<byte> cmdRequestData = new List<byte>
            {
                CMD_REQUEST_SET_DATETIME_DEA,
                HandleBytesUtils.GetLowByte(dateTime.Year),
                HandleBytesUtils.GetHighByte(dateTime.Year),
                (byte)dateTime.Month,
                (byte)dateTime.Day,
                (byte)dateTime.Hour,
                (byte)dateTime.Minute,
                (byte)dateTime.Second
            };
            List<byte> cmdToSend = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(cmdRequestData.Count & 0xFF), (byte)(cmdRequestData.Count >> 8) };
            cmdToSend.AddRange(cmdRequestData.ToList());
            CheckSumUtils.AppendChecksum(ref cmdToSend, cmdRequestData.ToArray());
            cmdToSend.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdToSend.ToArray(), TAM_COMANDO_RECEBER_RESPOSTA);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se o equipamento aceitou a configuração de data e hora.
        /// </summary>
        /// <param name="response">Resposta de requisição do equipamento.</param>
        /// <returns>True - Data e hora configuradas. False - Não foi possível configurar a data e hora.</returns>
        public bool IsDateTimeConfigured(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Data e hora configuradas.
            return logResponse[1] == 0x00;

            #endregion
        }

        #endregion
    }
}
