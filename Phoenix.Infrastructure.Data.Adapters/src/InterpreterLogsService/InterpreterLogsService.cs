using Phoenix.Application.Interfaces.Services.InterpreterLogsService;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Application.Interfaces.Services.MapperLogService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using System;
using System.Collections.Generic;
using System.Linq;
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;

namespace Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService
{
    /// <summary>
    /// Responsável por separar o conteúdo de um arquivo de registros em logs e interpretar cada um.
    /// Cada registro: 5A | N | id | dados (N - 1 bytes) | timestamp (8 bytes, LE, ms) |
    /// contador de mudanças de data/hora | checksum baixo | checksum alto | A5.
    /// </summary>
    public sealed class InterpreterLogsService : IInterpreterLogsService
    {
        /// <summary>
        /// Distância do cabeçalho à cauda, além de N: tamanho, timestamp, contador e checksum.
        /// </summary>
        private const int SIZE_RECORD_WITHOUT_PAYLOAD = 13;

        private readonly IInterpreterFactoryExtraInfoService interpreterFactoryExtraInfoService;
        private readonly IMapperLogService mapperLogService;

        public InterpreterLogsService(
            IInterpreterFactoryExtraInfoService interpreterFactoryExtraInfoService,
            IMapperLogService mapperLogService
        )
        {
            this.interpreterFactoryExtraInfoService = interpreterFactoryExtraInfoService;
            this.mapperLogService = mapperLogService;
        }

        #region Methods

        /// <summary>
        /// Responsável por interpretar todos os registros do arquivo. Um registro cortado no fim do
        /// arquivo, de id desconhecido ou com checksum inválido conta como erro; este último
        /// permanece na lista com ValidChecksum falso.
        /// </summary>
        public List<DEALog> Execute(in List<byte> fileContent, out int quantityErrors)
        {
            quantityErrors = 0;
            var logs = new List<DEALog>();
            var start = 0;

            while (fileContent != null && (start = fileContent.IndexOf((byte)EPacketHeader.E_HEADER_BYTE, start)) != -1)
            {
                var end = start + 1 < fileContent.Count ? start + SIZE_RECORD_WITHOUT_PAYLOAD + fileContent[start + 1] : fileContent.Count;

                if (end >= fileContent.Count)
                {
                    quantityErrors++;
                    break;
                }

                // Sem a cauda na posição esperada o byte não inicia um registro.
                if (fileContent[end] != (byte)EPacketHeader.E_TAIL_BYTE)
                {
                    start++;
                    continue;
                }

                var log = InterpretLog(fileContent.GetRange(start, end - start + 1).ToArray(), ref quantityErrors);
                if (log != null) logs.Add(log);
                start = end + 1;
            }

            return logs;
        }

        private DEALog InterpretLog(byte[] record, ref int quantityErrors)
        {
            var payload = new List<byte>();
            var validChecksum = IsLogValid(ref record, ref payload);
            var sLog = GetLogById(record[(int)EPosPayload.E_POS_TYPE_ID_LOG + 1]);

            if (sLog == null)
            {
                quantityErrors++;
                return null;
            }

            var size = record[(int)EPosPayload.E_POS_SIZE_PAYLOAD + 1];
            var log = mapperLogService.GetLogTypeInstance(sLog.Value);
            log.Name = sLog.Value.Id;
            log.Type = sLog.Value.TypeLog;
            log.Timestamp = BitConverter.ToInt64(record, size + 2);
            log.DateTimeChangesCount = record[size + 10];
            log.ValidChecksum = validChecksum;

            if (!validChecksum) quantityErrors++;

            // O intérprete lê o registro a partir do byte de tamanho: [0]-N, [1]-id, [2..]-dados.
            var dataLog = record.Skip(1).ToList();
            IExtraInfoInterpreterService interpreter = interpreterFactoryExtraInfoService.GetInterpreterFactoryExtraInfo(log.Type);
            interpreter.AppendExtraInfo(ref log, ref dataLog);
            quantityErrors += interpreter.QuantityErrors;

            return log;
        }

        #endregion
    }
}
