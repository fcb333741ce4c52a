/*
 * Runs a TCP client for a network barcode scanner on its own thread: it connects, reads ASCII
 * bytes, cuts them into codes and passes codes, status texts and error texts to three callbacks.
 * The read loop and SendStartCommand share the connection and stream fields, and SendStartCommand
 * writes only while a stream is set. Callbacks go through the SynchronizationContext captured in
 * the constructor.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WELNOVIA
{
    /// <summary>
    /// 网口扫码枪客户端：连接扫码枪，断线自动重连，收到的条码(以回车换行结束，或满条码长度)交给onCode。
    /// 回调在创建本对象的线程(界面线程)上执行。
    /// </summary>
    public class SaomaClient
    {
        private readonly string ip;
        private readonly int port;
        private readonly int codeLength;
        private readonly Action<string> onCode;
        private readonly Action<string> onError;
        private readonly Action<string> onStatus;
        private readonly SynchronizationContext context;
        private TcpClient client;
        private NetworkStream stream;

        public SaomaClient(string ip, int port, int codeLength, Action<string> onCode, Action<string> onError, Action<string> onStatus)
        {
            this.ip = ip;
            this.port = port;
            this.codeLength = codeLength;
            this.onCode = onCode;
            this.onError = onError;
            this.onStatus = onStatus;
            // Null when the object is built on a thread without a context; Raise then calls the
            // callbacks directly on the reader thread.
            context = SynchronizationContext.Current;
        }

        /// <summary> 连接并接收条码，断线后每3秒重连 </summary>
        public void Connect()
        {
            // A background thread, so the loop does not keep the process alive; each call starts
            // one more loop.
            new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run()
        {
            while (true)
            {
                try
                {
                    client = new TcpClient();
                    client.Connect(ip, port);
                    stream = client.GetStream();
                    Raise(onStatus, "扫码枪已连接");
                    Receive();
                    Raise(onStatus, "扫码枪连接断开");
                }
                catch (Exception ex)
                {
                    Raise(onStatus, "扫码枪连接失败");
                    Raise(onError, "扫码枪连接异常:" + ex.Message);
                }
                // Reached after both a clean close and a failure; clearing stream makes
                // SendStartCommand a no-op until the next connect.
                client?.Close();
                stream = null;
                Thread.Sleep(3000);
            }
        }

        private void Receive()
        {
            StringBuilder text = new StringBuilder();
            byte[] buffer = new byte[1024];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                text.Append(Encoding.ASCII.GetString(buffer, 0, n));
                while (true)
                {
                    string s = text.ToString();
                    // E.g. "AB\r\nCD": end 2 gives code "AB" and removes 3 chars, and the leftover
                    // "\n" then yields an empty code, which is skipped. With codeLength 2, "CD" is
                    // cut off as a code; with 0 or 3 it waits for more bytes.
                    int end = s.IndexOfAny(new[] { '\r', '\n' });
                    int used = end + 1;
                    if (end < 0 && (codeLength <= 0 || s.Length < codeLength)) break;
                    if (end < 0) end = used = codeLength;
                    text.Remove(0, used);
                    string code = s.Substring(0, end);
                    if (code.Length > 0) Raise(onCode, code);
                }
            }
        }

        /// <summary> 发送开启读码指令 </summary>
        public void SendStartCommand()
        {
            try
            {
                byte[] start = Encoding.ASCII.GetBytes("start");
                // Sends the five bytes with no line ending.
                stream?.Write(start, 0, start.Length);
            }
            catch (Exception ex)
            {
                Raise(onError, "扫码枪发送异常:" + ex.Message);
            }
        }

        private void Raise(Action<string> action, string text)
        {
            if (context != null)
                context.Post(_ => action(text), null);
            else
                action(text);
        }
    }
}
