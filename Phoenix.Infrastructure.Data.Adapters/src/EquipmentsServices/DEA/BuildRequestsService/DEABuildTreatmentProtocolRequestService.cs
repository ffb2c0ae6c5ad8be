using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using Phoenix.Application.Utils;
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.EquipmentsServices.DEA.BuildRequestsService
{
    /// <summary>
    /// Responsável por montar os dados de requisição de protocolo de tratamento do DAE portátil a ser enviado.
    /// </summary>
    public sealed class DEABuildTreatmentProtocolRequestService : IDEABuildTreatmentProtocolRequestService
    {
        #region Methods

        /// <summary>
        /// Responsável por montar os dados de requisição para configuração do protocolo de tratamento do equipamento.
        /// </summary>
        /// <param name="patientsLevelsShock">Dados de níveis dos choques à serem configurados.</param>
        /// <returns>Tupla.Item1 - Dados montados. Tupla.Item2 - Tamanho esperado na resposta do equipamento.</returns>
        public Tuple<byte[], int> BuildRequest(PatientsLevelsShock patientsLevelsShock)
        {
            #region Implementation:

            // The device confirms the protocol with a 7-byte reply.
            const int TAM_COMANDO_RECEBER_RESPOSTA = 7;
            const byte CMD_REQUEST_SET_PROTOCOL_ENERGY_DEA = (byte)'F';
            const byte CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR = 0x5A;
            const byte CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR = 0xA5;

            // The payload is 22 bytes. It starts with the command 'F'. Then come the nine shock
            // energies, two bytes each with the low byte first, in the order newborn, infant,
            // adult and shocks one to three. Last come one byte per group for ToBeConfigured, in
            // the same group order. Moving any entry changes which energy the device assigns to
            // which patient and shock.
            List<byte> cmdRequestTreatmentProtocol = new List<byte>
            {
                CMD_REQUEST_SET_PROTOCOL_ENERGY_DEA,
                HandleBytesUtils.GetLowByte(patientsLevelsShock.NewbornPatient.ShockOne),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.NewbornPatient.ShockOne),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.NewbornPatient.ShockTwo),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.NewbornPatient.ShockTwo),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.NewbornPatient.ShockThree),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.NewbornPatient.ShockThree),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Infant.ShockOne),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.Infant.ShockOne),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Infant.ShockTwo),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.Infant.ShockTwo),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Infant.ShockThree),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.Infant.ShockThree),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Adult.ShockOne),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.Adult.ShockOne),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Adult.ShockTwo),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.Adult.ShockTwo),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Adult.ShockThree),
                HandleBytesUtils.GetHighByte(patientsLevelsShock.Adult.ShockThree),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.NewbornPatient.ToBeConfigured),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Infant.ToBeConfigured),
                HandleBytesUtils.GetLowByte(patientsLevelsShock.Adult.ToBeConfigured)
            };
            // With 22 payload bytes, the length field is 0x16, 0x00.
            List<byte> cmdToSend = new List<byte> { CMD_REQUEST_INICIO_PROTOCOLO_COMANDO_ENVIAR, (byte)(cmdRequestTreatmentProtocol.Count & 0xFF), (byte)(cmdRequestTreatmentProtocol.Count >> 8) };
            cmdToSend.AddRange(cmdRequestTreatmentProtocol.ToList());
            // The checksum is taken over all 22 payload bytes, so it must be computed after the
            // list is complete.
            CheckSumUtils.AppendChecksum(ref cmdToSend, cmdRequestTreatmentProtocol.ToArray());
            cmdToSend.Add(CMD_REQUEST_FIM_PROTOCOLO_COMANDO_ENVIAR);
            return new Tuple<byte[], int>(cmdToSend.ToArray(), TAM_COMANDO_RECEBER_RESPOSTA);
            #endregion
        }

        /// <summary>
        /// Responsável por verificar se o equipamento aceitou a configuração do protocolo de tratamento do equipamento.
        /// </summary>
        /// <param name="response">Resposta de requisição do equipamento.</param>
        /// <returns>True - Protocolo de tratamento configurado. False - Não foi possível configurar o protocolo de tratamento.</returns>
        public bool IsLevelsShocksConfigured(ref byte[] response)
        {
            #region Implementation:

            List<byte> logResponse = new List<byte>();
            // The status byte at index 1 must be zero for the new shock levels to be accepted.
            if (!LogsBusinessLogics.IsLogValid(ref response, ref logResponse))
                return false;

            // Treatment protocol settings aceitas.
            return logResponse[1] == 0x00;

            #endregion
        }

        #endregion
    }
}
