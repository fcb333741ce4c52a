// Stand-in for the TCP serial gateway of the four leak testers: Modbus RTU frames (with CRC) for
// slave ids 1-4, each tester with its own coils (0 start, 1 reset, 2 running) and holding
// registers 1000..1099, running a test through its stages when started.
using System;
using System.Threading;

namespace Bench
{
    public class TesterGateway
    {
        public const int Channels = 4;
        static readonly string[] StageNames = { "idle", "prepare", "fill", "balance", "test", "exhaust" };

        readonly ModbusBank[] banks = new ModbusBank[Channels];
        readonly float[] leak = new float[Channels];
        readonly float[] pressure = new float[Channels];
        readonly DateTime[] stageStart = new DateTime[Channels];
        readonly double[] stageSeconds = new double[Channels];
        readonly TcpPort tcp = new TcpPort();
        volatile int generation; // changes on Start/Stop; loops of an older start end

        public int Port => tcp.Port;

        public TesterGateway(float defaultLeak = 1.5f, float defaultPressure = 300f)
        {
            for (int i = 0; i < Channels; i++)
            {
                int ch = i + 1;
                banks[i] = new ModbusBank(32, 1000, 100, true);
                banks[i].CoilWritten += (a, v) => OnCoil(ch, a, v);
                leak[i] = defaultLeak;
                pressure[i] = defaultPressure;
            }
        }

        public void Start(int port = 9999)
        {
            int g = ++generation;
            tcp.Start(port, c => Rtu.Serve(c.GetStream(), Answer, () => generation != g));
            TcpPort.Background(() => { while (generation == g) { Tick(); Thread.Sleep(50); } });
        }

        public void Stop()
        {
            generation++;
            tcp.Stop();
        }

        byte[] Answer(byte[] frame)
        {
            int slave = frame[0];
            if (slave < 1 || slave > Channels) return null; // nobody on the bus answers
            return Rtu.Frame((byte)slave, banks[slave - 1].Handle(ModbusBank.Sub(frame, 1, frame.Length - 1)));
        }

        ModbusBank Bank(int ch)
        {
            if (ch < 1 || ch > Channels) throw new ArgumentOutOfRangeException(nameof(ch));
            return banks[ch - 1];
        }

        public void SetLeak(int ch, float value) { Bank(ch); lock (banks[ch - 1].Sync) leak[ch - 1] = value; }
        public void SetPressure(int ch, float value) { Bank(ch); lock (banks[ch - 1].Sync) pressure[ch - 1] = value; }
        public float Leak(int ch) { lock (Bank(ch).Sync) return leak[ch - 1]; }
        public float Pressure(int ch) { lock (Bank(ch).Sync) return pressure[ch - 1]; }

        /// <summary>Copy of the tester's registers; index i = holding register 1000 + i.</summary>
        public ushort[] Registers(int ch) { var b = Bank(ch); lock (b.Sync) return (ushort[])b.Regs.Clone(); }
        public bool[] Coils(int ch) { var b = Bank(ch); lock (b.Sync) return (bool[])b.Coils.Clone(); }
        public void SetRegister(int ch, int index, ushort value) { var b = Bank(ch); lock (b.Sync) b.Regs[index] = value; }

        /// <summary>Float kept in regs[i] (low word) and regs[i + 1] (high word).</summary>
        public static float ReadFloat(ushort[] regs, int i) =>
            BitConverter.ToSingle(BitConverter.GetBytes((uint)(regs[i + 1] << 16 | regs[i])), 0);

        public static void WriteFloat(ushort[] regs, int i, float v)
        {
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(v), 0);
            regs[i] = (ushort)bits;
            regs[i + 1] = (ushort)(bits >> 16);
        }

        void OnCoil(int ch, int addr, bool value)
        {
            var b = banks[ch - 1];
            string msg = null;
            lock (b.Sync)
            {
                if (addr == 0 && value && !b.Coils[2])
                {
                    b.Coils[2] = true;
                    b.Regs[41] = 0;
                    WriteFloat(b.Regs, 38, 0);
                    WriteFloat(b.Regs, 57, 0);
                    EnterStage(ch, 1);
                    msg = $"tester {ch} test started";
                }
                else if (addr == 1 && value && b.Coils[2])
                {
                    b.Coils[2] = false;
                    b.Regs[34] = 0;
                    msg = $"tester {ch} reset, test stopped";
                }
            }
            if (msg != null) Console.WriteLine(msg);
        }

        // Called with the bank locked.
        void EnterStage(int ch, int stage)
        {
            var r = banks[ch - 1].Regs;
            r[34] = (ushort)stage;
            stageStart[ch - 1] = DateTime.UtcNow;
            stageSeconds[ch - 1] = stage == 1 ? 0.5 : Math.Max(0.5, r[4 + stage] / 10.0); // 6..9 for 2..5
        }

        void Tick()
        {
            for (int ch = 1; ch <= Channels; ch++)
            {
                var b = banks[ch - 1];
                string msg = null;
                lock (b.Sync)
                {
                    if (!b.Coils[2]) continue;
                    var r = b.Regs;
                    int stage = r[34];
                    double t = (DateTime.UtcNow - stageStart[ch - 1]).TotalSeconds, d = stageSeconds[ch - 1];
                    float p = pressure[ch - 1];
                    if (stage == 2) WriteFloat(r, 57, (float)(p * Math.Min(1.0, t / d))); // filling up
                    else if (stage == 3 || stage == 4) WriteFloat(r, 57, p);
                    if (stage == 4) WriteFloat(r, 38, leak[ch - 1]);
                    if (t < d) continue;
                    if (stage == 4)
                    {
                        // The verdict is known once the test stage ends and stands through exhaust.
                        float l = ReadFloat(r, 38), pr = ReadFloat(r, 57);
                        bool ok = Within(l, r, 21) && Within(pr, r, 13);
                        r[41] = (ushort)(ok ? 1 : 2);
                        msg = $"tester {ch} result {(ok ? "OK" : "NG")} (leak {l}, pressure {pr}), ";
                    }
                    if (stage < 5)
                    {
                        EnterStage(ch, stage + 1);
                        msg += $"tester {ch} stage {stage + 1} ({StageNames[stage + 1]})";
                    }
                    else
                    {
                        r[34] = 0;
                        b.Coils[2] = false;
                        msg = $"tester {ch} test finished";
                    }
                }
                if (msg != null) Console.WriteLine(msg);
            }
        }

        // Limit pair: upper float at i, lower at i + 2; both 0 means not checked.
        static bool Within(float v, ushort[] r, int i)
        {
            float up = ReadFloat(r, i), low = ReadFloat(r, i + 2);
            if (up == 0 && low == 0) return true;
            return v <= up && v >= low;
        }
    }
}
