// Stand-in for the NetWorkHelper library (not served by any registry here): only the members this program calls.
namespace NetWorkHelper
{
    /// <summary>Connection states reported by <see cref="TCP.ITcpClient"/>.</summary>
    public enum SocketState
    {
        /// <summary>Connected to the server.</summary>
        Connected,
        /// <summary>Waiting to connect again after a failure or a lost connection.</summary>
        Reconnection,
        /// <summary>Not connected and not trying again.</summary>
        Disconnect
    }
}
