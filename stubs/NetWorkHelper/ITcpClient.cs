// Stand-in for the NetWorkHelper library (not served by any registry here): only the members this program calls.
using System;
using System.Net.Sockets;
using System.Threading;
using NetWorkHelper.ICommond;

namespace NetWorkHelper.TCP
{
    /// <summary>
    /// TCP client that connects and reads on a background thread and reports through events.
    /// Events are raised on that thread. Each StartConnect begins a new generation; a worker
    /// from an older generation raises no more events once StopConnect has returned (an event
    /// already being raised at that moment still completes).
    /// </summary>
    public class ITcpClient : IDisposable
    {
        private const int ConnectTimeoutMs = 3000;
        private const int RetryDelayMs = 1000;

        private readonly object sync = new object();
        private readonly object sendSync = new object();
        private int generation;
        private Socket socket;
        private bool connected;
        private volatile bool isStart;
        private volatile bool isReconnection;

        /// <summary>Connect again after a failure or a lost connection.</summary>
        public bool IsReconnection
        {
            get { return isReconnection; }
            set { isReconnection = value; }
        }

        /// <summary>True from StartConnect until StopConnect, or until the worker gives up.</summary>
        public bool IsStart
        {
            get { return isStart; }
        }

        public string ServerIp { get; set; }

        public int ServerPort { get; set; }

        public event EventHandler<TcpClientStateEventArgs> OnStateInfo;

        public event EventHandler<TcpClientReceviceEventArgs> OnRecevice;

        public event EventHandler<TcpClientErrorEventArgs> OnErrorMsg;

        /// <summary>Starts connecting on a background thread; does nothing if already started.</summary>
        public void StartConnect()
        {
            lock (sync)
            {
                if (isStart)
                {
                    return;
                }
                isStart = true;
                int gen = ++generation;
                var worker = new Thread(() => Run(gen)) { IsBackground = true, Name = "ITcpClient" };
                worker.Start();
            }
        }

        /// <summary>
        /// Stops the worker and closes the socket without waiting for the worker to end,
        /// so it may be called from inside an event handler.
        /// </summary>
        public void StopConnect()
        {
            Socket old;
            lock (sync)
            {
                isStart = false;
                generation++;
                old = socket;
                socket = null;
                connected = false;
                // Wakes a worker waiting to retry.
                Monitor.PulseAll(sync);
            }
            CloseSocket(old);
        }

        /// <summary>Same as StopConnect; safe to call more than once.</summary>
        public void Dispose()
        {
            StopConnect();
        }

        /// <summary>Sends the bytes when connected, otherwise raises OnErrorMsg. Never throws.</summary>
        public void SendData(byte[] data)
        {
            try
            {
                lock (sendSync)
                {
                    Socket s;
                    lock (sync)
                    {
                        s = connected ? socket : null;
                    }
                    if (s == null)
                    {
                        RaiseError("未连接服务器，发送失败");
                        return;
                    }
                    s.Send(data ?? new byte[0]);
                }
            }
            catch (Exception ex)
            {
                RaiseError("发送失败：" + ex.Message);
            }
        }

        private bool IsCurrent(int gen)
        {
            lock (sync)
            {
                return gen == generation;
            }
        }

        private void Run(int gen)
        {
            byte[] buffer = new byte[4096];
            while (IsCurrent(gen))
            {
                var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                lock (sync)
                {
                    if (gen != generation)
                    {
                        s.Close();
                        return;
                    }
                    socket = s;
                }

                string failure;
                try
                {
                    IAsyncResult ar = s.BeginConnect(ServerIp, ServerPort, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeoutMs))
                    {
                        throw new TimeoutException("连接超时");
                    }
                    s.EndConnect(ar);
                    lock (sync)
                    {
                        if (gen != generation)
                        {
                            return;
                        }
                        connected = true;
                    }
                    RaiseState(gen, SocketState.Connected, "已连接服务器");

                    while (true)
                    {
                        int n = s.Receive(buffer);
                        if (n == 0)
                        {
                            break;
                        }
                        byte[] data = new byte[n];
                        Array.Copy(buffer, data, n);
                        if (!IsCurrent(gen))
                        {
                            return;
                        }
                        OnRecevice?.Invoke(this, new TcpClientReceviceEventArgs(data));
                    }
                    failure = null;
                }
                catch (Exception ex)
                {
                    failure = ex.Message;
                }

                if (!DropSocket(gen, s))
                {
                    return;
                }

                if (failure == null)
                {
                    RaiseState(gen, SocketState.Disconnect, "已断开服务器连接");
                }
                else
                {
                    RaiseError(gen, failure);
                    RaiseState(gen, IsReconnection ? SocketState.Reconnection : SocketState.Disconnect,
                        IsReconnection ? "连接失败，正在重连" : "连接失败");
                }

                // Handlers may have stopped this client or turned reconnection off.
                lock (sync)
                {
                    if (gen != generation)
                    {
                        return;
                    }
                    if (!isReconnection)
                    {
                        isStart = false;
                        generation++;
                        return;
                    }
                    Monitor.Wait(sync, RetryDelayMs);
                }
            }
        }

        // Closes this worker's socket; false when the worker is no longer current.
        private bool DropSocket(int gen, Socket s)
        {
            lock (sync)
            {
                if (gen != generation)
                {
                    return false;
                }
                connected = false;
                socket = null;
            }
            CloseSocket(s);
            return true;
        }

        private static void CloseSocket(Socket s)
        {
            if (s == null)
            {
                return;
            }
            try
            {
                s.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
                // Not connected yet or already closed.
            }
            s.Close();
        }

        private void RaiseState(int gen, SocketState state, string info)
        {
            if (IsCurrent(gen))
            {
                OnStateInfo?.Invoke(this, new TcpClientStateEventArgs(state, info));
            }
        }

        private void RaiseError(int gen, string message)
        {
            if (IsCurrent(gen))
            {
                RaiseError(message);
            }
        }

        private void RaiseError(string message)
        {
            OnErrorMsg?.Invoke(this, new TcpClientErrorEventArgs(message));
        }
    }
}
