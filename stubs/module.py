#!/usr/bin/env python3
"""Module stand-in: plays a data-logger I/O module for Log Reader, since no device can be had here.

Not a product: a plain stand-in with its own made-up records. It answers

* on a serial line (a pseudo-terminal linked at --serial, default /dev/ttyUSB0), at each slave
  address given to --slave (default 1), as an M-7017mC-16: the two DCON requests of the COM
  search, then Modbus RTU for the status poll and the log read;
* with --tcp, on port 502 of the loopback address --ip (default 127.0.0.1), unit 1, Modbus TCP
  as the module named by --name (ET-2217CI has 8 channels, any other name 4).

Each module holds --records records, one second apart, and its own read position; --pace makes
each read of records take that many ms, as a slow line would. Frames with a bad CRC, and frames
for other addresses, get no answer. Runs until it is stopped (SIGTERM or Ctrl-C).
"""
import argparse
import os
import signal
import socketserver
import struct
import sys
import threading
import time
import tty

FIRST_TIME = 1600000000  # seconds since 1970 of the first record


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def with_crc(frame):
    return frame + struct.pack('<H', crc16(frame))


def words(value):
    """A 32-bit value as two registers, low word first."""
    return [value & 0xFFFF, value >> 16]


class Module:
    """Register map and records; each side has its own read position."""

    def __init__(self, records, channels, start_index, record_extra):
        self.records = records
        self.channels = channels
        self.start_index = start_index      # index of the oldest record
        self.record_extra = record_extra    # registers after the channel values
        self.position = start_index
        self.pace = 0
        self.lock = threading.Lock()

    def coil(self, address):
        return False  # serial coil 282: low word first; TCP coil 0x8C: scale by type

    def holding(self, address):
        for base, pair in self.pairs().items():
            if address in (base, base + 1):
                return pair[address - base]
        return 0

    def value(self, record, channel):
        """Channel 0 is negative (raw values from 0xFFFF down); the others count up."""
        if channel == 0:
            return 0xFFFF - record
        return (record * 100 + channel * 7) & 0x7FFF

    def record_registers(self, index):
        record = index - self.start_index
        if not 0 <= record < self.records:
            return [0] * (self.channels + self.record_extra)
        regs = [self.value(record, ch) for ch in range(self.channels)]
        regs += words(FIRST_TIME + record)
        if self.record_extra == 3:
            regs.append(record * 10 % 1000)  # milliseconds
        return regs

    def read_records(self, count):
        """Records from the read position on; moves the position past the whole ones returned."""
        size = self.channels + self.record_extra
        with self.lock:
            regs = []
            index = self.position
            while len(regs) < count:
                regs += self.record_registers(index)
                index += 1
            self.position += count // size
        time.sleep(self.pace / 1000)
        return regs[:count]


class SerialModule(Module):
    def __init__(self, records):
        # M-7017mC-16: 16 channels, seconds low and high; stored indexes from 100 on.
        super().__init__(records, 16, 100, 2)

    def pairs(self):
        """Holding register pairs: end index, start index, read position."""
        return {870: words(self.start_index + self.records), 898: words(self.start_index),
                872: words(self.position)}

    def input_registers(self, address, count):
        if address == 1000:
            return self.read_records(count)
        return [0] * count


class TcpModule(Module):
    TYPES = [5, 7, 8, 13, 9, 6, 10, 26]  # volt and milliamp type codes

    def __init__(self, records, name):
        channels = 8 if name == 'ET-2217CI' else 4
        super().__init__(records, channels, 0, 3)
        self.types = self.TYPES[:channels]
        self.name = name

    def pairs(self):
        """Holding register pairs: record count, read position."""
        return {870: words(self.records), 872: words(self.position)}

    def input_registers(self, address, count):
        if address == 0x1000:
            return self.read_records(count)
        if address == 0xD4:
            return (self.types + [0] * count)[:count]
        return [0] * count


def modbus_pdu(module, pdu):
    """Answers one Modbus request PDU; None for what the stand-in does not serve."""
    function = pdu[0]
    if function == 17:
        name = module.name.encode('ascii')
        return bytes([17, len(name)]) + name
    if function in (1, 3, 4) and len(pdu) >= 5:
        address, count = struct.unpack('>HH', pdu[1:5])
        if function == 1:
            bits = [module.coil(address + i) for i in range(count)]
            data = bytes(sum(1 << b for b in range(8) if i + b < count and bits[i + b])
                         for i in range(0, count, 8))
        else:
            regs = ([module.holding(address + i) for i in range(count)] if function == 3
                    else module.input_registers(address, count))
            data = struct.pack('>%dH' % count, *regs)
        return bytes([function, len(data)]) + data
    if function == 16 and len(pdu) >= 6:
        address, count = struct.unpack('>HH', pdu[1:5])
        regs = struct.unpack('>%dH' % count, pdu[6:6 + 2 * count])
        if address == 872 and count == 2:
            with module.lock:
                module.position = regs[0] | regs[1] << 16
        return pdu[:5]
    return None


def rtu_frame_length(buffer):
    """Length of the RTU or DCON frame at the buffer's start, or 0 while it is incomplete."""
    if len(buffer) < 2:
        return 0
    function = buffer[1]
    if function == 0x46:
        length = 5
    elif function in (1, 3, 4):
        length = 8
    elif function == 16:
        if len(buffer) < 7:
            return 0
        length = 9 + buffer[6]
    else:
        return -1
    return length if len(buffer) >= length else 0


def dcon_reply(slave, command):
    if command == 0x00:   # module name: M-7017mC-16
        return with_crc(bytes([slave, 0x46, 0x00, 0x00, 0x70, 0x17, 0x40, 0x0A, 0xBD]))
    if command == 0x20:   # firmware 2.0
        return with_crc(bytes([slave, 0x46, 0x20, 0xA0, 0x02, 0x00]))
    return None


def open_serial(link):
    """A pseudo-terminal in raw mode, its line linked at link; returns the controlling side."""
    master, slave_fd = os.openpty()
    tty.setraw(slave_fd)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave_fd), link)
    return master


def serve_serial(master, modules):
    """Answers the frames for each slave address in modules, the map of address to module."""
    buffer = b''
    while True:
        buffer += os.read(master, 512)
        while True:
            length = rtu_frame_length(buffer)
            if length < 0:
                buffer = b''
            if length <= 0:
                break
            frame, buffer = buffer[:length], buffer[length:]
            slave = frame[0]
            if slave not in modules or crc16(frame[:-2]) != struct.unpack('<H', frame[-2:])[0]:
                continue
            if frame[1] == 0x46:
                reply = dcon_reply(slave, frame[2])
            else:
                pdu = modbus_pdu(modules[slave], frame[1:-2])
                reply = with_crc(bytes([slave]) + pdu) if pdu else None
            if reply:
                os.write(master, reply)


def serve_tcp(module, ip):
    class Handler(socketserver.BaseRequestHandler):
        def handle(self):
            stream = self.request.makefile('rb')
            while True:
                header = stream.read(7)
                if len(header) < 7:
                    return
                transaction, _, length, unit = struct.unpack('>HHHB', header)
                pdu = stream.read(length - 1)
                if unit != 1:
                    continue
                reply = modbus_pdu(module, pdu)
                if reply:
                    self.request.sendall(struct.pack('>HHHB', transaction, 0, len(reply) + 1, unit) + reply)

    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer((ip, 502), Handler)
    server.daemon_threads = True
    threading.Thread(target=server.serve_forever, daemon=True).start()


def main():
    parser = argparse.ArgumentParser(description=__doc__.split('\n')[0])
    parser.add_argument('--serial', default='/dev/ttyUSB0', help="link for the serial line ('' for none)")
    parser.add_argument('--slave', type=int, nargs='+', default=[1], help='slave addresses on the serial line')
    parser.add_argument('--records', type=int, default=20)
    parser.add_argument('--tcp', action='store_true', help='also answer Modbus TCP on port 502')
    parser.add_argument('--ip', default='127.0.0.1', help='loopback address of the TCP side')
    parser.add_argument('--name', default='ET-2217CI', help='module name on the TCP side')
    parser.add_argument('--pace', type=int, default=0, help='ms that each read of records takes')
    args = parser.parse_args()

    tcp_module = TcpModule(args.records, args.name)
    serial_modules = {slave: SerialModule(args.records) for slave in args.slave}
    for module in [tcp_module, *serial_modules.values()]:
        module.pace = args.pace
    if args.tcp:
        serve_tcp(tcp_module, args.ip)
    if args.serial:
        threading.Thread(target=serve_serial, daemon=True,
                         args=(open_serial(args.serial), serial_modules)).start()

    def stop(*_):
        if args.serial and os.path.islink(args.serial):
            os.remove(args.serial)
        sys.exit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print('ready', flush=True)
    while True:
        signal.pause()


if __name__ == '__main__':
    main()
