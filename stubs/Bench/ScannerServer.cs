// Stand-in for the two network barcode scanners (TCP servers on Saoma_Port1/2): a code is sent to
// the connected client(s) with CR LF; text the client sends (the "start" trigger) is printed.
using System;
using System.Text;

namespace Bench
{
    public class ScannerServer
    {
        readonly TcpPort[] ports = { new TcpPort(), new TcpPort() };

        public void Start(int port1 = 51111, int port2 = 52222)
        {
            for (int i = 0; i < 2; i++)
            {
                int n = i + 1;
                ports[i].Start(i == 0 ? port1 : port2, c =>
                {
                    var s = c.GetStream();
                    var b = new byte[1024];
                    int k;
                    while ((k = s.Read(b, 0, b.Length)) > 0)
                    {
                        string text = Encoding.UTF8.GetString(b, 0, k).TrimEnd('\r', '\n');
                        Console.WriteLine($"scanner {n} received: {text}");
                    }
                });
            }
        }

        public void Stop() { foreach (var p in ports) p.Stop(); }

        public int Port(int n) => ports[n - 1].Port;

        /// <summary>Sends code + CR LF to every client of scanner n; returns how many got it.</summary>
        public int Send(int n, string code)
        {
            var data = Encoding.UTF8.GetBytes(code + "\r\n");
            int sent = 0;
            foreach (var c in ports[n - 1].Clients)
            {
                try { c.GetStream().Write(data, 0, data.Length); sent++; } catch { }
            }
            return sent;
        }
    }
}
