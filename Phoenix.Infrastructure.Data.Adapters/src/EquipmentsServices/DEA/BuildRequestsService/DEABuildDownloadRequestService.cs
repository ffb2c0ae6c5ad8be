using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados da requisição de download dos registros do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildDownloadRequestService : IDEABuildDownloadRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para o download dos registros do equipamento.
        /// </summary>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest()
        {
            #region Implementation:

            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;
            const byte CMD_REQUEST_LOGS_DOWNLOAD_DEA = (byte)'G';
            // The payload is the single byte 'G'. The board answers with the YModem batch, not
            // with a reply frame, so no reply size is given.
            List<byte> cmdRequestDownloadData = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(new byte[] { CMD_REQUEST_LOGS_DOWNLOAD_DEA }.Length & 0xFF), (byte)(new byte[] { CMD_REQUEST_LOGS_DOWNLOAD_DEA }.Length >> 8) };
            cmdRequestDownloadData.AddRange(new byte[] { CMD_REQUEST_LOGS_DOWNLOAD_DEA }.ToList());
            CheckSumUtils.AppendChecksum(ref cmdRequestDownloadData, new byte[] { CMD_REQUEST_LOGS_DOWNLOAD_DEA });
            cmdRequestDownloadData.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdRequestDownloadData.ToArray(), 0);
            #endregion
        }

        #endregion
    }
}
