// Stand-in for the line PLC: Modbus TCP server, and the same as Modbus RTU (slave id 1) on a serial
// device path; keeps coils and registers 0..2047 and prints every write.
using System;
using System.Collections.Generic;
using System.IO;

namespace Bench
{
    public class PlcServer
    {
        public const int Size = 2048;
        readonly ModbusBank bank = new ModbusBank(Size, 0, Size, false);
        readonly TcpPort tcp = new TcpPort();
        readonly List<string> writes = new List<string>();
        FileStream serial;
        volatile int generation; // changes on Start/Stop; the serial loop of an older start ends

        public int Port => tcp.Port;

        public PlcServer()
        {
            bank.CoilWritten += (a, v) => Log($"PLC coil {a} = {v}");
            bank.RegisterWritten += (a, v) => Log($"PLC register {a} = {v}");
        }

        void Log(string line)
        {
            lock (writes) writes.Add(line);
            Console.WriteLine(line);
        }

        public void Start(int port = 1502, string serialPath = null)
        {
            int g = ++generation;
            tcp.Start(port, c => ServeTcp(c.GetStream()));
            if (serialPath != null)
            {
                serial = new FileStream(serialPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                var s = serial;
                TcpPort.Background(() =>
                {
                    try { Rtu.Serve(s, f => f[0] == 1 ? Rtu.Frame(1, bank.Handle(ModbusBank.Sub(f, 1, f.Length - 1))) : null, () => generation != g); }
                    catch { }
                });
            }
        }

        public void Stop()
        {
            generation++;
            tcp.Stop();
            try { serial?.Dispose(); } catch { }
            serial = null;
        }

        public bool Coil(int addr) { lock (bank.Sync) return bank.Coils[addr]; }
        public string[] Writes() { lock (writes) return writes.ToArray(); }

        // Modbus TCP: MBAP header (transaction, protocol 0, length, unit) + PDU.
        void ServeTcp(Stream s)
        {
            var head = new byte[7];
            while (ReadAll(s, head, 7))
            {
                int len = (head[4] << 8) | head[5];
                if (len < 2 || len > 260) return;
                var pdu = new byte[len - 1];
                if (!ReadAll(s, pdu, pdu.Length)) return;
                if (head[2] != 0 || head[3] != 0) continue;
                var r = bank.Handle(pdu);
                var o = new byte[7 + r.Length];
                Array.Copy(head, o, 4);
                o[4] = (byte)((r.Length + 1) >> 8); o[5] = (byte)(r.Length + 1); o[6] = head[6];
                Array.Copy(r, 0, o, 7, r.Length);
                s.Write(o, 0, o.Length);
            }
        }

        static bool ReadAll(Stream s, byte[] b, int n)
        {
            for (int got = 0, k; got < n; got += k)
                if ((k = s.Read(b, got, n - got)) <= 0) return false;
            return true;
        }
    }
}
