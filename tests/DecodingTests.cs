using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Interfaces.Services.FileService;
using Phoenix.Application.Interfaces.Services.InterpreterLogsService;
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Application.Interfaces.Services.MapperLogService;
using Phoenix.Application.Interfaces.UseCases.Logs.DecodeRegistersUseCase;
using Phoenix.Application.UseCases.Logs.DecodeRegistersUseCase;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using Phoenix.Infrastructure.Data.Adapters.Services.FileService;
using Phoenix.Infrastructure.Data.Adapters.Services.InterpreterLogsService;
using Phoenix.Infrastructure.Data.Adapters.Services.MapperLogService;
using Xunit;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogId;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogType;

namespace Phoenix.Tests
{
    public class DecodingTests
    {
        private const long T0 = 1700000000000;

        // The decoding chain as 001's DependencyInjection.AddInfrastructure registers it (same
        // lifetimes). TODO(lead): use services.AddInfrastructure() once 001 compiles.
        private static ServiceProvider Provider() => new ServiceCollection()
            .AddTransient<IFileService, FileService>()
            .AddTransient<IInterpreterLogsService, InterpreterLogsService>()
            .AddTransient<IInterpreterFactoryExtraInfoService, InterpreterFactoryExtraInfoService>()
            .AddTransient<IMapperLogService, MapperLogService>()
            .AddTransient<IDEADecoderLogsUseCase, DEADecoderLogsUseCase>()
            .BuildServiceProvider();

        private static byte[] Record(EnumLogId id, int index, params byte[] payload)
            => LogsBusinessLogics.BuildLogById(id, payload, T0 + index);

        private static (List<DEALog> logs, int errors) Decode(params byte[][] parts)
        {
            using var provider = Provider();
            var logs = provider.GetService<IInterpreterLogsService>().Execute(parts.SelectMany(p => p).ToList(), out var errors);
            return (logs, errors);
        }

        [Fact]
        public void An_extracted_log_file_is_decoded_into_records_with_their_extra_information()
        {
            var autoTest = new byte[16];
            for (var i = 1; i < 13; i++) autoTest[i] = 1; // byte 0 (SpO2 in SAutoTest) failed
            var ecg = Enumerable.Range(0, 125).SelectMany(i => BitConverter.GetBytes((ushort)(i * 16))).ToArray();
            var shock = Record(E_LOG_ID_SHOCK_DELIVERED, 8, 150, 0);
            shock[shock.Length - 3] ^= 0xFF;
            var file = new[]
            {
                Record(E_LOG_ID_FILE_NAME, 0, Encoding.ASCII.GetBytes("230415AB")),
                Record(E_LOG_ID_EQUIPMENT_SERIAL, 1, Encoding.ASCII.GetBytes("AB123\01")),
                Record(E_LOG_ID_SYSTEM_ON, 2),
                Record(E_LOG_ID_AUTOTEST, 3, autoTest),
                Record(E_LOG_ID_PADDLES_CONNECTED, 4, 3),
                Record(E_LOG_ID_PATIENT_IMPEDANCE, 5, 0xA1, 0x13),
                Record(E_LOG_ID_ECG_SAMPLE, 6, ecg),
                Record(E_LOG_ID_POWER_SUPPLY_FAILED, 7, 0, 1, 0, 0, 0),
                shock,
            }.SelectMany(r => r).ToArray();
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, file);
            try
            {
                using var provider = Provider();
                var logs = provider.GetService<IDEADecoderLogsUseCase>().ExecuteAsync(path);

                Assert.Equal(new[] { E_LOG_TYPE_FILE_INFO, E_LOG_TYPE_EQUIPMENT_INFO, E_LOG_TYPE_SINGLE, E_LOG_TYPE_AUTOTEST_RUN, E_LOG_TYPE_STATUS,
                                     E_LOG_TYPE_PATIENT_IMPEDANCE, E_LOG_TYPE_ECG_SAMPLE, E_LOG_TYPE_POWER_SUPPLY_FAILED, E_LOG_TYPE_SHOCK_ENERGY },
                             logs.Select(l => l.Type).ToArray());
                Assert.Equal(Enumerable.Range(0, 9).Select(i => T0 + i), logs.Select(l => l.Timestamp));
                Assert.Equal(E_LOG_ID_SYSTEM_ON, logs[2].Name);
                Assert.Equal(8, logs.Count(l => l.ValidChecksum));
                Assert.False(logs[8].ValidChecksum);

                Assert.Equal("230415AB", ((DEAFileExtraInfo)logs[0].ExtraInformation).FileName);
                var equipment = (DEAEquipmentExtraInfo)logs[1].ExtraInformation;
                Assert.Equal(("AB123", EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA), (equipment.EquipmentSerial, equipment.EquipmentType));
                Assert.Null(logs[2].ExtraInformation);
                var test = (DEAAutoTestExtraInfo)logs[3].ExtraInformation;
                Assert.False(test.Spo2);
                Assert.True(test.Fbr && test.Battery && test.PheripheralData);
                Assert.Equal(3, ((DEAStatusExtraInfo)logs[4].ExtraInformation).Status);
                Assert.Equal(50.25, ((DEAPatientImpedanceExtraInfo)logs[5].ExtraInformation).PatientImpedance);
                var samples = ((DEAEcgSamples)logs[6]).ExtraInformation.EcgSample;
                Assert.Equal(125, samples.Count);
                Assert.Equal(new KeyValuePair<int, ushort>(124, 1984), samples[124]);
                var power = (DEAPowerSupplyFailedExtraInfo)logs[7].ExtraInformation;
                Assert.True(power.Ps_3V3Pg && !power.Ps_3V3BkpPg && !power.Ps_12VPg);
                Assert.Equal(150, ((DEAShockDeliveredExtraInfo)logs[8].ExtraInformation).ShockEnergy);

                provider.GetService<IInterpreterLogsService>().Execute(file.ToList(), out var errors);
                Assert.Equal(1, errors);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Records_are_split_at_their_edges_and_unknown_or_cut_ones_are_counted()
        {
            // A 0x5A whose tail is not where its size says is no record; payload bytes equal to the
            // header and tail stay inside their record.
            var (logs, errors) = Decode(new byte[] { 0x00, 0x5A, 0x01, 0x00 },
                                        Record(E_LOG_ID_PATIENT_IMPEDANCE, 0, 0x5A, 0xA5),
                                        Record((EnumLogId)0x01, 1),
                                        Record(E_LOG_ID_SYSTEM_OFF, 2),
                                        Record(E_LOG_ID_SYSTEM_ON, 3).Take(10).ToArray());

            Assert.Equal(new[] { E_LOG_ID_PATIENT_IMPEDANCE, E_LOG_ID_SYSTEM_OFF }, logs.Select(l => l.Name).ToArray());
            Assert.Equal(0xA55A / 100.0, ((DEAPatientImpedanceExtraInfo)logs[0].ExtraInformation).PatientImpedance);
            Assert.Equal(2, errors);
            Assert.Empty(Decode().logs);
        }

        [Fact]
        public void Payloads_that_break_their_form_are_flagged_and_counted()
        {
            var (logs, errors) = Decode(Record(E_LOG_ID_EQUIPMENT_SERIAL, 0, Encoding.ASCII.GetBytes("AB123\01\0")),
                                        Record(E_LOG_ID_EQUIPMENT_SERIAL, 1, Encoding.ASCII.GetBytes("AB123")),
                                        Record(E_LOG_ID_FILE_NAME, 2, 0, 0, 0),
                                        Record(E_LOG_ID_PADDLES_CONNECTED, 3, 4),
                                        Record(E_LOG_ID_FBR_FEEDBACK_SENT, 4, 34),
                                        Record(E_LOG_ID_BUTTON_PRESSED, 5, 1, 0, 0));

            Assert.Equal(6, logs.Count);
            Assert.Null(logs[0].ExtraInformation);
            Assert.Null(logs[1].ExtraInformation);
            var fileName = (DEAFileExtraInfo)logs[2].ExtraInformation;
            Assert.True(fileName.UnableToParse && fileName.FileName == "");
            Assert.True(((DEAStatusExtraInfo)logs[3].ExtraInformation).UnableToParse);
            Assert.False(((DEAStatusExtraInfo)logs[4].ExtraInformation).UnableToParse);
            Assert.Null(logs[5].ExtraInformation);
            Assert.Equal(5, errors);
        }
    }
}
