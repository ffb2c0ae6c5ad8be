using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados da requisição de reset do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildResetRequestService : IDEABuildResetRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para resetar o equipamento.
        /// </summary>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest()
        {
            #region Implementation:

            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;
            const byte CMD_REQUEST_RESET_VERSION_DEA = (byte)'K';
            // The same framing as the other commands: start byte, 16-bit length (low byte first),
            // payload, checksum over the payload, end byte. The payload is the single byte 'K'.
            List<byte> cmdRequestResetData = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(new byte[] { CMD_REQUEST_RESET_VERSION_DEA }.Length & 0xFF), (byte)(new byte[] { CMD_REQUEST_RESET_VERSION_DEA }.Length >> 8) };
            cmdRequestResetData.AddRange(new byte[] { CMD_REQUEST_RESET_VERSION_DEA }.ToList());
            CheckSumUtils.AppendChecksum(ref cmdRequestResetData, new byte[] { CMD_REQUEST_RESET_VERSION_DEA });
            cmdRequestResetData.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            // The expected reply size is 0 for this command, unlike the other builders, which all
            // give a positive size.
            return new Tuple<byte[], int>(cmdRequestResetData.ToArray(), 0);
            #endregion
        }

        #endregion
    }
}
