using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.PortSerialService;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;

namespace Phoenix.Infrastructure.Data.Adapters.Services.PortSerialService
{
    /// <summary>
    /// Responsável pela conexão serial com o equipamento. A porta e os parâmetros da linha vêm das
    /// configurações da aplicação (appSettings do .config do programa).
    /// </summary>
    public sealed class PortSerialConnection : IPortSerialConnection
    {
        #region Properties

        private const string KEY_PORT_NAME = "SerialPortName";
        private const string KEY_BAUD_RATE = "SerialPortBaudRate";
        private const string KEY_PARITY = "SerialPortParity";
        private const string KEY_DATA_BITS = "SerialPortDataBits";
        private const string KEY_STOP_BITS = "SerialPortStopBits";
        private const string KEY_READ_TIMEOUT = "SerialPortReadTimeout";
        private const string KEY_WRITE_TIMEOUT = "SerialPortWriteTimeout";

        private readonly SerialPort SerialPort;

        #endregion

        #region Constructors

        /// <summary>
        /// Cria a conexão serial com os parâmetros configurados na aplicação.
        /// </summary>
        public PortSerialConnection(IAppSettingsStorageService appSettingsStorageService)
        {
            string Setting(string key) => appSettingsStorageService.Recovery(key, ESectionStorage.E_APP_SETTINGS);

            SerialPort = new SerialPort
            {
                PortName = Setting(KEY_PORT_NAME),
                BaudRate = int.Parse(Setting(KEY_BAUD_RATE)),
                Parity = (Parity)Enum.Parse(typeof(Parity), Setting(KEY_PARITY)),
                DataBits = int.Parse(Setting(KEY_DATA_BITS)),
                StopBits = (StopBits)Enum.Parse(typeof(StopBits), Setting(KEY_STOP_BITS)),
                ReadTimeout = int.Parse(Setting(KEY_READ_TIMEOUT)),
                WriteTimeout = int.Parse(Setting(KEY_WRITE_TIMEOUT))
            };
        }

        #endregion

        #region Methods

        public bool Open()
        {
            if (!SerialPort.IsOpen)
                SerialPort.Open();

            return SerialPort.IsOpen;
        }

        public void Close()
        {
            if (SerialPort.IsOpen)
                SerialPort.Close();
        }

        public bool IsConnectionOpened()
            => SerialPort.IsOpen;

        public string GetPortName()
            => SerialPort.PortName;

        public void SetPortName(string portName)
            => SerialPort.PortName = portName;

        /// <summary>
        /// Lista as portas seriais conectadas, ordenadas pelo nome.
        /// </summary>
        public List<string> GetSerialPortsPluggedOrderByName()
            => SerialPort.GetPortNames().OrderBy(portName => portName).ToList();

        /// <summary>
        /// Envia os dados ao equipamento. Os bytes ainda não lidos são descartados antes, para que
        /// a resposta lida em seguida seja a desta requisição.
        /// </summary>
        /// <returns>True - Todos os bytes foram escritos. False - Falha ao escrever na porta.</returns>
        public async Task<bool> SendRequestAsync(byte[] dataToSend)
        {
            #region Implementation:

            try
            {
                await Task.Run(() =>
                {
                    SerialPort.DiscardInBuffer();
                    SerialPort.Write(dataToSend, 0, dataToSend.Length);
                });
                return true;
            }
            catch (Exception)
            {
                return false;
            }

            #endregion
        }

        /// <summary>
        /// Lê exatamente a quantidade de bytes esperada.
        /// </summary>
        /// <returns>Os bytes lidos, ou null se o equipamento não respondeu dentro do tempo limite.</returns>
        public async Task<byte[]> ReadResponseAsync(int countBytesExpected)
        {
            #region Implementation:

            return await Task.Run(() =>
            {
                byte[] response = new byte[countBytesExpected];
                int countBytesRead = 0;
                try
                {
                    while (countBytesRead < countBytesExpected)
                        countBytesRead += SerialPort.Read(response, countBytesRead, countBytesExpected - countBytesRead);
                }
                catch (TimeoutException)
                {
                    return null;
                }
                return response;
            });

            #endregion
        }

        /// <summary>
        /// Acrescenta os bytes recebidos até que o equipamento pare de enviar (tempo limite de leitura).
        /// </summary>
        /// <returns>True - Algum byte foi recebido. False - Nenhum byte recebido.</returns>
        public async Task<bool> ReadResponseOfDataSizeUnknownAsync(List<byte> storageLogs)
        {
            #region Implementation:

            return await Task.Run(() =>
            {
                int countBefore = storageLogs.Count;
                byte[] buffer = new byte[SerialPort.ReadBufferSize];
                try
                {
                    while (true)
                    {
                        int countBytesRead = SerialPort.Read(buffer, 0, buffer.Length);
                        storageLogs.AddRange(buffer.Take(countBytesRead));
                    }
                }
                catch (TimeoutException) { }
                return storageLogs.Count > countBefore;
            });

            #endregion
        }

        public void Dispose()
            => SerialPort.Dispose();

        #endregion
    }
}
