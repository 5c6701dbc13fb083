// Stand-in for the Modbus.Device part of the NModbus4 package, which no package registry
// reachable here serves. Only the members that the program calls, written from its calls:
// Modbus TCP over a TcpClient and Modbus RTU over a SerialPort, real requests and replies.
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;

namespace Modbus.Device
{
    /// <summary>
    /// ReadTimeout here is only a stored number, applied to the stream or port at each request, so
    /// the default of 1000 replaces the port's own timeout every time; in NModbus4 the property
    /// reads and writes the underlying stream's timeout directly.
    /// </summary>
    public class ModbusTransport
    {
        /// <summary>Extra attempts after a failed request.</summary>
        public int Retries { get; set; }

        /// <summary>How long to wait for a reply, in ms.</summary>
        public int ReadTimeout { get; set; }
    }

    public abstract class ModbusMaster : IDisposable
    {
        private readonly ModbusTransport transport = new ModbusTransport { Retries = 3, ReadTimeout = 1000 };

        public ModbusTransport Transport
        {
            get { return transport; }
        }

        public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Request(slaveAddress, new byte[] { 1, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) });
            bool[] coils = new bool[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                coils[i] = (reply[2 + i / 8] & (1 << (i % 8))) != 0;
            return coils;
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(3, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(4, slaveAddress, startAddress, numberOfPoints);
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] pdu = new byte[6 + data.Length * 2];
            pdu[0] = 16;
            pdu[1] = Hi(startAddress);
            pdu[2] = Lo(startAddress);
            pdu[3] = Hi((ushort)data.Length);
            pdu[4] = Lo((ushort)data.Length);
            pdu[5] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                pdu[6 + i * 2] = Hi(data[i]);
                pdu[7 + i * 2] = Lo(data[i]);
            }
            Request(slaveAddress, pdu);
        }

        public abstract void Dispose();

        /// <summary>Sends one request PDU and returns the reply PDU.</summary>
        protected abstract byte[] Exchange(byte slaveAddress, byte[] pdu);

        /// <summary>Reads exactly count bytes, or throws when the stream ends first.</summary>
        protected static byte[] ReadExactly(Func<byte[], int, int, int> read, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
            {
                int n = read(buffer, done, count - done);
                if (n <= 0)
                    throw new IOException("The connection closed before the reply was complete.");
                done += n;
            }
            return buffer;
        }

        private ushort[] ReadRegisters(byte function, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Request(slaveAddress, new byte[] { function, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) });
            if (reply[1] != numberOfPoints * 2)
                throw new IOException("The reply holds " + reply[1] / 2 + " registers, not " + numberOfPoints + ".");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((reply[2 + i * 2] << 8) | reply[3 + i * 2]);
            return registers;
        }

        private byte[] Request(byte slaveAddress, byte[] pdu)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    byte[] reply = Exchange(slaveAddress, pdu);
                    // A module's exception reply throws InvalidOperationException here, where
                    // NModbus4 throws its SlaveException. In this stub that exception is also
                    // caught and retried like any other failure, until Retries extra attempts have
                    // been used.
                    if (reply[0] == (pdu[0] | 0x80))
                        throw new InvalidOperationException("The module answered with exception code " + reply[1] + ".");
                    if (reply[0] != pdu[0])
                        throw new IOException("The reply is for function " + reply[0] + ", not " + pdu[0] + ".");
                    return reply;
                }
                catch (Exception) when (attempt < Transport.Retries)
                {
                }
            }
        }

        private static byte Hi(ushort value)
        {
            return (byte)(value >> 8);
        }

        private static byte Lo(ushort value)
        {
            return (byte)value;
        }
    }

    public class ModbusIpMaster : ModbusMaster
    {
        private readonly TcpClient client;
        private ushort transactionId;

        private ModbusIpMaster(TcpClient client)
        {
            this.client = client;
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(tcpClient);
        }

        public override void Dispose()
        {
            client.Close();
        }

        /// <summary>MBAP header: transaction id, protocol 0, length of unit id and PDU, unit id.</summary>
        protected override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = Transport.ReadTimeout;
            transactionId++;
            byte[] frame = new byte[7 + pdu.Length];
            frame[0] = (byte)(transactionId >> 8);
            frame[1] = (byte)transactionId;
            frame[4] = (byte)((pdu.Length + 1) >> 8);
            frame[5] = (byte)(pdu.Length + 1);
            frame[6] = slaveAddress;
            Array.Copy(pdu, 0, frame, 7, pdu.Length);
            stream.Write(frame, 0, frame.Length);

            byte[] header = ReadExactly(stream.Read, 7);
            if (((header[0] << 8) | header[1]) != transactionId || header[6] != slaveAddress)
                throw new IOException("The reply does not match the request.");
            return ReadExactly(stream.Read, ((header[4] << 8) | header[5]) - 1);
        }
    }

    public class ModbusSerialMaster : ModbusMaster
    {
        private readonly SerialPort port;

        private ModbusSerialMaster(SerialPort port)
        {
            this.port = port;
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(serialPort);
        }

        public override void Dispose()
        {
            port.Close();
        }

        /// <summary>RTU frame: slave address, PDU, then the CRC-16 low byte first.</summary>
        protected override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = slaveAddress;
            Array.Copy(pdu, 0, frame, 1, pdu.Length);
            AppendCrc(frame);
            port.ReadTimeout = Transport.ReadTimeout;
            port.DiscardInBuffer();
            port.Write(frame, 0, frame.Length);

            byte[] head = ReadExactly(port.Read, 3);
            int rest;
            if ((head[1] & 0x80) != 0)
                rest = 2;
            else if (head[1] <= 4)
                rest = head[2] + 2;
            else
                rest = 5;
            byte[] tail = ReadExactly(port.Read, rest);
            byte[] reply = new byte[3 + rest];
            head.CopyTo(reply, 0);
            tail.CopyTo(reply, 3);
            ushort crc = Crc(reply, reply.Length - 2);
            if (reply[reply.Length - 2] != (byte)crc || reply[reply.Length - 1] != (byte)(crc >> 8))
                throw new IOException("The reply's CRC is wrong.");
            if (reply[0] != slaveAddress)
                throw new IOException("The reply is from slave " + reply[0] + ", not " + slaveAddress + ".");
            byte[] replyPdu = new byte[reply.Length - 3];
            Array.Copy(reply, 1, replyPdu, 0, replyPdu.Length);
            return replyPdu;
        }

        private static void AppendCrc(byte[] frame)
        {
            ushort crc = Crc(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
        }

        /// <summary>CRC-16/MODBUS: start 0xFFFF, reflected polynomial 0xA001.</summary>
        private static ushort Crc(byte[] buffer, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= buffer[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
