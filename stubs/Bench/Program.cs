// Stand-in for the bench around the operator program: starts the leak-tester gateway, the line PLC,
// the two network scanners and the MES on this machine, then takes operator commands from stdin.
using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Bench
{
    public static class Program
    {
        const string Help =
            "commands: leak <ch> <value> | pressure <ch> <value> | scan <n> <code> | help | quit";

        public static int Main(string[] args)
        {
            try { Console.OutputEncoding = new UTF8Encoding(false); } catch { }
            int testerPort = 9999, plcPort = 1502, scan1 = 51111, scan2 = 52222;
            string plcSerial = null, mesUrl = "http://127.0.0.1:8085/mes/";
            var tester = new TesterGateway();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i], v = i + 1 < args.Length ? args[++i] : throw new ArgumentException(a + " needs a value");
                    switch (a)
                    {
                        case "--tester-port": testerPort = int.Parse(v); break;
                        case "--plc-port": plcPort = int.Parse(v); break;
                        case "--plc-serial": plcSerial = v; break;
                        case "--scanner-ports":
                            var p = v.Split(',');
                            scan1 = int.Parse(p[0]); scan2 = int.Parse(p[1]); break;
                        case "--mes-url": mesUrl = v; break;
                        case "--leak":
                        case "--pressure":
                            foreach (var pair in v.Split(','))
                            {
                                var kv = pair.Split('=');
                                int ch = int.Parse(kv[0]);
                                float f = float.Parse(kv[1], CultureInfo.InvariantCulture);
                                if (a == "--leak") tester.SetLeak(ch, f); else tester.SetPressure(ch, f);
                            }
                            break;
                        default: throw new ArgumentException("unknown option " + a);
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("options: --tester-port N --plc-port N --plc-serial PATH --scanner-ports N,N " +
                                        "--mes-url URL --leak CH=V[,CH=V] --pressure CH=V[,CH=V]");
                return 2;
            }

            var plc = new PlcServer();
            var scanners = new ScannerServer();
            var mes = new MesServer();
            tester.Start(testerPort);
            Console.WriteLine($"tester gateway (slaves 1-4) on 127.0.0.1:{tester.Port}");
            plc.Start(plcPort, plcSerial);
            Console.WriteLine($"PLC Modbus TCP on 127.0.0.1:{plc.Port}" + (plcSerial != null ? $", Modbus RTU (slave 1) on {plcSerial}" : ""));
            scanners.Start(scan1, scan2);
            Console.WriteLine($"scanner 1 on 127.0.0.1:{scanners.Port(1)}, scanner 2 on 127.0.0.1:{scanners.Port(2)}");
            mes.Start(mesUrl);
            Console.WriteLine($"MES on {mes.Prefix}");
            for (int ch = 1; ch <= TesterGateway.Channels; ch++)
                Console.WriteLine($"tester {ch}: leak {tester.Leak(ch)}, pressure {tester.Pressure(ch)}");
            Console.WriteLine(Help);

            bool first = true;
            while (true)
            {
                string line = Console.ReadLine();
                if (line == null)
                {
                    if (first) Thread.Sleep(Timeout.Infinite); // no console: run until killed
                    break;
                }
                first = false;
                var w = line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0) continue;
                try
                {
                    if (w[0] == "quit" || w[0] == "exit") break;
                    else if (w[0] == "help") Console.WriteLine(Help);
                    else if ((w[0] == "leak" || w[0] == "pressure") && w.Length == 3)
                    {
                        int ch = int.Parse(w[1]);
                        float f = float.Parse(w[2], CultureInfo.InvariantCulture);
                        if (w[0] == "leak") tester.SetLeak(ch, f); else tester.SetPressure(ch, f);
                        Console.WriteLine($"tester {ch}: leak {tester.Leak(ch)}, pressure {tester.Pressure(ch)}");
                    }
                    else if (w[0] == "scan" && w.Length == 3)
                    {
                        int n = int.Parse(w[1]);
                        if (n < 1 || n > 2) throw new ArgumentException("scanner is 1 or 2");
                        Console.WriteLine($"scanner {n} sent {w[2]} to {scanners.Send(n, w[2])} client(s)");
                    }
                    else Console.WriteLine(Help);
                }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            mes.Stop(); scanners.Stop(); plc.Stop(); tester.Stop();
            return 0;
        }
    }
}
