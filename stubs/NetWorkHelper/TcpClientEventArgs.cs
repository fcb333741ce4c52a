// Stand-in for the NetWorkHelper library (not served by any registry here): only the members this program calls.
using System;

namespace NetWorkHelper.ICommond
{
    /// <summary>A connection state change and its text.</summary>
    public class TcpClientStateEventArgs : EventArgs
    {
        public TcpClientStateEventArgs(SocketState state, string stateInfo)
        {
            State = state;
            StateInfo = stateInfo;
        }

        public SocketState State { get; }

        public string StateInfo { get; }
    }

    /// <summary>Bytes received in one read.</summary>
    public class TcpClientReceviceEventArgs : EventArgs
    {
        public TcpClientReceviceEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }

    /// <summary>A connection or send error.</summary>
    public class TcpClientErrorEventArgs : EventArgs
    {
        public TcpClientErrorEventArgs(string errorMsg)
        {
            ErrorMsg = errorMsg;
        }

        public string ErrorMsg { get; }
    }
}
