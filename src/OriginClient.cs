/*
 * Wraps a NetWorkHelper ITcpClient as one numbered channel that sends hex-text Modbus frames and
 * reports replies as hex text. SendData turns the text into bytes, appends a CRC-16/Modbus
 * checksum low byte first, and sends under a lock. Received bytes become uppercase hex and are
 * raised through OnDataReceived with ChannelId. IsConnect follows the library's state messages and
 * errors, and frames are sent only while it is true. Disconnect disposes the inner client and
 * builds a new one, so Connect may be called again.
 */
using NetWorkHelper.ICommond;
using NetWorkHelper.TCP;
using System;
using System.Timers;
using System.Windows.Forms;
using NetWorkHelper;




namespace WELNOVIA
{
    public class OriginClient
    {
        // 通道标识，用于区分不同通道的通信
        public int ChannelId { get; private set; }

        /// <summary>
        /// Raised for each non-empty receive with the frame as uppercase hex and ChannelId.
        /// </summary>
        public event Action<string, int> OnDataReceived;

        public event Action<bool, int> OnConnectionStateChanged;
        public bool IsConnect { get; private set; } = false;

        private SocketState _connectState { get; set; }
        private ITcpClient _client { get; set; }
        private System.Timers.Timer _timer { get; set; }

        private object sendLock = new object();
        // 构造函数，初始化通道ID
        public OriginClient(int channelId)
        {
            ChannelId = channelId;
            InitializeClient();
        }


        private void InitializeClient()
        {
            // Handlers are attached to every new inner client, both from the constructor and after
            // Disconnect replaces it.
            _client = new ITcpClient() { IsReconnection = true };
            _client.OnStateInfo += Client_OnStateInfo;
            _client.OnRecevice += Client_OnRecevice;
            _client.OnErrorMsg += Client_OnErrorMsg;
        }





        /// <summary>
        /// 16进制字符串转字节数组
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        private static byte[] StrtoHexbyte(string hexstring)
        {
            //清除空格
            hexstring = hexstring.Replace(" ", "");
            //若字符个数为奇数补一个"0"
            if ((hexstring.Length % 2) != 0)
            {
                // An odd digit count makes the last single digit its own byte, so ABC gives AB 0C.
                byte[] returnBytes_ = new byte[(hexstring.Length + 1) / 2];

                for (int i = 0; i < (hexstring.Length - 1) / 2; i++)
                {
                    returnBytes_[i] = Convert.ToByte(hexstring.Substring(i * 2, 2), 16);
                }
                returnBytes_[returnBytes_.Length - 1] = Convert.ToByte(hexstring.Substring(hexstring.Length - 1, 1).PadLeft(2, '0'), 16);

                return returnBytes_;
            }
            byte[] returnBytes = new byte[hexstring.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                returnBytes[i] = Convert.ToByte(hexstring.Substring(i * 2, 2), 16);
            }
            return returnBytes;
        }


        private int Crc16_Modbus(byte[] modbusdata, int length)
        {
            int num;
            int i;
            // CRC-16/Modbus: start at FFFF, XOR in each byte, then shift right eight times, XORing
            // with A001 (40961) whenever the bit shifted out was 1. Shift binds tighter than XOR,
            // so the update is (reg_data >> 1) ^ 40961; the result stays within 16 bits.
            int reg_data = 65535;

            for (num = 0; num < length; num++)
            {
                reg_data ^= modbusdata[num] & 255;

                for (i = 0; i < 8; i++)
                {
                    if ((reg_data & 1) == 1)
                    {
                        reg_data = reg_data >> 1 ^ 40961;
                    }
                    else
                    {
                        reg_data >>= 1;
                    }
                }
            }
            return reg_data;
        }





        public void Connect(string connectinterval, string ipaddress, string port)
        {
            try
            {
                // Does nothing while the inner client is already started. connectinterval is in
                // seconds, so "2" gives a 2000 ms timer.
                if (!_client.IsStart)
                {
                    _client.IsReconnection = true;
                    int connectInterval = int.Parse(connectinterval);
                    this._timer = new System.Timers.Timer()
                    {
                        Interval = 1000 * connectInterval,
                    };
                    _timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
                    _timer.Start();
                    _client.ServerIp = ipaddress;
                    _client.ServerPort = int.Parse(port);
                    _client.StartConnect();
                }
            }
            catch (Exception ex)
            {

                // Errors are shown, the channel is torn down, and the exception is rethrown to the
                // caller.
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                this.Disconnect();
                throw;
            }

        }
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }
        private void Client_OnErrorMsg(object sender, TcpClientErrorEventArgs e)
        {
            IsConnect = false;
            OnConnectionStateChanged?.Invoke(IsConnect, ChannelId);
        }
        private void Client_OnRecevice(object sender, TcpClientReceviceEventArgs e)
        {

            int length = e.Data.Length;
            if (length > 0)
            {
                string str = "";
                for (int i = 0; i < length; i++)
                {
                    // Each byte becomes two uppercase hex digits, so bytes 03 01 01 45 give
                    // 03010145, the text ModbusTCP_28 matches on.
                    str += e.Data[i].ToString("X2");
                }

                OnDataReceived?.Invoke(str, ChannelId);
            }
        }

        private void Client_OnStateInfo(object sender, TcpClientStateEventArgs e)
        {
            this._connectState = e.State;

            // State comes from the library's message text. Text containing 已断开服务器连接 (disconnected
            // from the server) tears the channel down, 已连接 (connected) sets IsConnect, and any
            // other message clears it.
            if (e.StateInfo.Contains("已断开服务器连接"))
            {
                this.Disconnect();
            }
            else if (e.StateInfo.Contains("已连接"))
            {
                IsConnect = true;
                OnConnectionStateChanged?.Invoke(IsConnect, ChannelId);
            }
            else
            {
                IsConnect = false;
                OnConnectionStateChanged?.Invoke(IsConnect, ChannelId);
            }
        }

        // 使用锁确保线程安全
        public void SendData(string sendMsg)
        {
            // Frames are dropped without notice when the text is blank or the channel is not
            // connected.
            if (!string.IsNullOrWhiteSpace(sendMsg) && IsConnect)
            {
                try
                {

                    byte[] bytes = StrtoHexbyte(sendMsg);
                    int crc = this.Crc16_Modbus(bytes, bytes.Length);
                    // Convert.ToString with base 16 gives lowercase digits without padding, so
                    // single digits get a leading zero. The low byte is appended first, and the
                    // whole text, CRC included, is parsed again into the frame.
                    string crcHigh = Convert.ToString((crc >> 8) & 255, 16);
                    string crcLow = Convert.ToString(crc & 255, 16);

                    if (crcHigh.Length == 1)
                    {
                        crcHigh = "0" + crcHigh;
                    }
                    if (crcLow.Length == 1)
                    {
                        crcLow = "0" + crcLow;
                    }
                    sendMsg = sendMsg + crcLow + crcHigh;
                    byte[] frame = OriginClient.StrtoHexbyte(sendMsg);
                    if (this._client != null)
                    {
                        // The lock keeps sends from the polling thread and from UI writes from
                        // overlapping on the same client.
                        lock (sendLock)
                        {
                            this._client?.SendData(frame);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    MessageBox.Show(ex.StackTrace);
                    throw;
                }
            }

        }
        public void Disconnect()
        {
            if (this._timer != null)
            {
                this._timer.Stop();
                this._timer.Dispose();
                this._timer = null;
            }
            if (this._client != null)
            {
                // After the old client is stopped and disposed, a fresh one with reconnection
                // enabled takes its place. Listeners always get a false state change, even when
                // already disconnected.
                this._client.IsReconnection = false;
                this._client.StopConnect();
                this._client.Dispose();
                // 已释放的客户端不再使用，下次Connect用新的客户端
                InitializeClient();
            }
            IsConnect = false;
            OnConnectionStateChanged?.Invoke(IsConnect, ChannelId);

        }

        public void Dispose()
        {
            Disconnect();
        }

    }
}
