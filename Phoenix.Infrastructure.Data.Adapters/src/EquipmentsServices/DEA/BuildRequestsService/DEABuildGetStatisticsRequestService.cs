using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de estatísticas do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildGetStatisticsRequestService : IDEABuildGetStatisticsRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para estatísticas do equipamento.
        /// </summary>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest()
        {
            #region Implementation:

            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;
            const int CMD_GET_STATISTICS_NUMBER_BYTES = 26;
            const byte CMD_REQUEST_GET_STATISTICS_DAE = (byte)'K';
            // The frame is a 0x5A start byte, the payload length as two bytes (low byte first),
            // the payload, the checksum over the payload only, then a 0xA5 end byte. Here the
            // payload is the single byte 'K', so the length bytes are 0x01, 0x00.
            List<byte> cmdRequestStatisticsData = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(new byte[] { CMD_REQUEST_GET_STATISTICS_DAE }.Length & 0xFF), (byte)(new byte[] { CMD_REQUEST_GET_STATISTICS_DAE }.Length >> 8) };
            cmdRequestStatisticsData.AddRange(new byte[] { CMD_REQUEST_GET_STATISTICS_DAE }.ToList());
            CheckSumUtils.AppendChecksum(ref cmdRequestStatisticsData, new byte[] { CMD_REQUEST_GET_STATISTICS_DAE });
            cmdRequestStatisticsData.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            // 26 is the number of reply bytes the caller should wait for. It is not the length of
            // this request.
            return new Tuple<byte[], int>(cmdRequestStatisticsData.ToArray(), CMD_GET_STATISTICS_NUMBER_BYTES);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se a requisição de estatísticas é válida.
        /// </summary>
        /// <param name="response">Resposta de requisição de estatísticas do equipamento.</param>
        /// <returns>True - Requisição de estatísticas aceita. False - Requisição de estatísticas não aceita.</returns>
        public bool IsValidStatistics(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            // IsLogValid fills logResponse from the raw reply. Index 1 is the status byte, and
            // zero means the device accepted the request.
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Requisição aceita.
            return logResponse[1] == 0x00;

            #endregion
        }

        /// <summary>
        /// Responsável por obter as estatísticas requisitadas.
        /// </summary>
        /// <param name="response">Resposta de requisição de estatísticas do equipamento.</param>
        /// <returns>Estatísticas do equipamento e de seus usos.</returns>
        public SEquipmentStatistics GetStatistics(ref byte[] response)
        {
            #region Implementation:

            // The header, length, command and status bytes are dropped, so the counters start at
            // index 0 of this list. A reply shorter than 22 bytes throws when the fields are indexed.
            List<byte> responseStatistics = response.Skip(4).ToList();

            // The counters are packed back to back: shocks at 0–1, charges at 2–5, delivered
            // energy at 6–9, internally discharged energy at 10–13, usage time at 14–17. Each one
            // is passed to the helper from its highest index down to its lowest.
            return new SEquipmentStatistics
            {
                TotalShocks = (ushort)HandleBytesUtils.GetWord(responseStatistics[1], responseStatistics[0]),
                TotalCharges = (uint)HandleBytesUtils.GetInt(responseStatistics[5], responseStatistics[4], responseStatistics[3], responseStatistics[2]),
                TotalEnergyDelivered = (uint)HandleBytesUtils.GetInt(responseStatistics[9], responseStatistics[8], responseStatistics[7], responseStatistics[6]),
                TotalEnergyInternallyDischarged = (uint)HandleBytesUtils.GetInt(responseStatistics[13], responseStatistics[12], responseStatistics[11], responseStatistics[10]),
                TotalUsageTime = (uint)HandleBytesUtils.GetInt(responseStatistics[17], responseStatistics[16], responseStatistics[15], responseStatistics[14])
            };

            #endregion
        }

        #endregion
    }
}
