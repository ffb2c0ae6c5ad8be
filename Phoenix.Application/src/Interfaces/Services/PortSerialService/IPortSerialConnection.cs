/*
 * Declares a disposable serial port connection. The port name is read or set, and the port is
 * opened and closed. Bytes are sent, and are read either by an expected count or, when the size is
 * unknown, into a list supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.Services.PortSerialService
{
    public interface IPortSerialConnection : IDisposable
    {
        bool Open();
        void Close();
        bool IsConnectionOpened();
        string GetPortName();
        void SetPortName(string portName);
        List<string> GetSerialPortsPluggedOrderByName();
        Task<bool> SendRequestAsync(byte[] dataToSend);
        Task<byte[]> ReadResponseAsync(int countBytesExpected);
        Task<bool> ReadResponseOfDataSizeUnknownAsync(List<byte> storageLogs);
    }
}
