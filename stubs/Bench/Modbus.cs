// Stand-in support for the Modbus devices (leak testers behind their serial gateway, line PLC):
// one device's coils and holding registers answering function codes 01, 03, 05, 06 (and 10 where
// allowed), Modbus RTU framing with CRC16, and a small TCP listener shared by the stand-ins.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Bench
{
    public class ModbusBank
    {
        public readonly object Sync = new object();
        public readonly bool[] Coils;
        public readonly ushort[] Regs;
        readonly int regBase;
        readonly bool allowMultiple;

        /// <summary>Raised after a coil write (address, value), outside the lock.</summary>
        public event Action<int, bool> CoilWritten;
        /// <summary>Raised after a register write (address, value), outside the lock.</summary>
        public event Action<int, ushort> RegisterWritten;

        public ModbusBank(int coilCount, int registerBase, int registerCount, bool allowWriteMultiple)
        {
            Coils = new bool[coilCount];
            Regs = new ushort[registerCount];
            regBase = registerBase;
            allowMultiple = allowWriteMultiple;
        }

        static int U16(byte[] p, int i) => (p[i] << 8) | p[i + 1];
        static byte[] Exception(byte fc, byte code) => new byte[] { (byte)(fc | 0x80), code };

        /// <summary>Answers one request PDU (function code + data); returns the answer PDU.</summary>
        public byte[] Handle(byte[] p)
        {
            byte fc = p[0];
            var coilWrites = new List<KeyValuePair<int, bool>>();
            var regWrites = new List<KeyValuePair<int, ushort>>();
            byte[] answer;
            lock (Sync)
                answer = Apply(p, fc, coilWrites, regWrites);
            foreach (var w in coilWrites) CoilWritten?.Invoke(w.Key, w.Value);
            foreach (var w in regWrites) RegisterWritten?.Invoke(w.Key, w.Value);
            return answer;
        }

        byte[] Apply(byte[] p, byte fc, List<KeyValuePair<int, bool>> cw, List<KeyValuePair<int, ushort>> rw)
        {
            if (fc != 1 && fc != 3 && fc != 5 && fc != 6 && !(fc == 0x10 && allowMultiple))
                return Exception(fc, 1);
            if (p.Length < 5) return Exception(fc, 3);
            int a = U16(p, 1), n = U16(p, 3);
            switch (fc)
            {
                case 1:
                    {
                        if (n < 1 || n > 2000) return Exception(fc, 3);
                        if (a + n > Coils.Length) return Exception(fc, 2);
                        var r = new byte[2 + (n + 7) / 8];
                        r[0] = fc; r[1] = (byte)((n + 7) / 8);
                        for (int i = 0; i < n; i++)
                            if (Coils[a + i]) r[2 + i / 8] |= (byte)(1 << (i % 8));
                        return r;
                    }
                case 3:
                    {
                        a -= regBase;
                        if (n < 1 || n > 125) return Exception(fc, 3);
                        if (a < 0 || a + n > Regs.Length) return Exception(fc, 2);
                        var r = new byte[2 + 2 * n];
                        r[0] = fc; r[1] = (byte)(2 * n);
                        for (int i = 0; i < n; i++)
                        {
                            r[2 + 2 * i] = (byte)(Regs[a + i] >> 8);
                            r[3 + 2 * i] = (byte)Regs[a + i];
                        }
                        return r;
                    }
                case 5:
                    if (n != 0xFF00 && n != 0) return Exception(fc, 3);
                    if (a >= Coils.Length) return Exception(fc, 2);
                    Coils[a] = n == 0xFF00;
                    cw.Add(new KeyValuePair<int, bool>(a, Coils[a]));
                    return Sub(p, 0, 5);
                case 6:
                    if (a - regBase < 0 || a - regBase >= Regs.Length) return Exception(fc, 2);
                    Regs[a - regBase] = (ushort)n;
                    rw.Add(new KeyValuePair<int, ushort>(a, (ushort)n));
                    return Sub(p, 0, 5);
                default: // 0x10
                    {
                        if (p.Length < 6 || n < 1 || n > 123 || p[5] != 2 * n || p.Length < 6 + 2 * n) return Exception(fc, 3);
                        int o = a - regBase;
                        if (o < 0 || o + n > Regs.Length) return Exception(fc, 2);
                        for (int i = 0; i < n; i++)
                        {
                            Regs[o + i] = (ushort)U16(p, 6 + 2 * i);
                            rw.Add(new KeyValuePair<int, ushort>(a + i, Regs[o + i]));
                        }
                        return Sub(p, 0, 5);
                    }
            }
        }

        public static byte[] Sub(byte[] b, int off, int len)
        {
            var r = new byte[len];
            Array.Copy(b, off, r, 0, len);
            return r;
        }
    }

    /// <summary>Modbus RTU framing: CRC16 (poly 0xA001, init 0xFFFF, low byte first).</summary>
    public static class Rtu
    {
        public static int Crc(IList<byte> b, int off, int len)
        {
            int crc = 0xFFFF;
            for (int k = off; k < off + len; k++)
            {
                crc ^= b[k];
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        /// <summary>slave + pdu + CRC (low byte first).</summary>
        public static byte[] Frame(byte slave, byte[] pdu)
        {
            var f = new byte[pdu.Length + 3];
            f[0] = slave;
            Array.Copy(pdu, 0, f, 1, pdu.Length);
            int crc = Crc(f, 0, pdu.Length + 1);
            f[f.Length - 2] = (byte)crc;
            f[f.Length - 1] = (byte)(crc >> 8);
            return f;
        }

        /// <summary>Takes the next whole request frame with a good CRC from buf (including slave and
        /// CRC), dropping bytes that do not start one; null when more bytes are needed.</summary>
        public static byte[] Next(List<byte> buf)
        {
            while (buf.Count >= 4)
            {
                int len;
                switch (buf[1])
                {
                    case 1: case 2: case 3: case 4: case 5: case 6: len = 8; break;
                    case 15: case 16: len = buf.Count < 7 ? 0 : 9 + buf[6]; break;
                    default: len = -1; break;
                }
                if (len == 0 || (len > 0 && buf.Count < len)) return null;
                if (len > 0 && Crc(buf, 0, len - 2) == (buf[len - 2] | (buf[len - 1] << 8)))
                {
                    var f = buf.GetRange(0, len).ToArray();
                    buf.RemoveRange(0, len);
                    return f;
                }
                buf.RemoveAt(0);
            }
            return null;
        }

        /// <summary>Reads RTU frames from a stream and hands each to answer; a pause of more than
        /// 100 ms between bytes ends a partial frame (RTU frames are separated by silence).</summary>
        public static void Serve(System.IO.Stream s, Func<byte[], byte[]> answer, Func<bool> stopped)
        {
            var buf = new List<byte>();
            var rd = new byte[512];
            var last = DateTime.UtcNow;
            int n;
            while ((n = s.Read(rd, 0, rd.Length)) > 0)
            {
                if (stopped()) return;
                // Standard Modbus RTU ends a frame after a silence of 3.5 character times. This
                // reader only drops a partial frame after more than 100 ms between reads, and
                // otherwise finds frames by length and CRC.
                if ((DateTime.UtcNow - last).TotalMilliseconds > 100) buf.Clear();
                last = DateTime.UtcNow;
                for (int i = 0; i < n; i++) buf.Add(rd[i]);
                byte[] f;
                while ((f = Next(buf)) != null)
                {
                    var r = answer(Sub(f, 0, f.Length - 2));
                    if (r != null) { s.Write(r, 0, r.Length); s.Flush(); }
                }
            }
        }

        static byte[] Sub(byte[] b, int off, int len) => ModbusBank.Sub(b, off, len);
    }

    /// <summary>TCP listener on 127.0.0.1 serving each client on its own thread.</summary>
    public class TcpPort
    {
        TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();
        public int Port { get; private set; }

        public void Start(int port, Action<TcpClient> serve)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var l = listener;
            Background(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); } catch { return; }
                    c.NoDelay = true;
                    lock (clients) clients.Add(c);
                    Background(() =>
                    {
                        try { serve(c); } catch { }
                        lock (clients) clients.Remove(c);
                        c.Close();
                    });
                }
            });
        }

        public TcpClient[] Clients { get { lock (clients) return clients.ToArray(); } }

        public void Stop()
        {
            try { listener?.Stop(); } catch { }
            foreach (var c in Clients) c.Close();
        }

        public static void Background(ThreadStart body) => new Thread(body) { IsBackground = true }.Start();
    }
}
