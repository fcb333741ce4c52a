/*
 * Polls one Modbus device over TCP and keeps local copies of its coil and register values. The
 * constructor derives a one-byte slave address from the channel number and creates an
 * OriginClient. Connect opens the link and subscribes Slot_DataReceived, and Start launches a
 * background thread that repeatedly sends a coil read and a register read. Replies arrive through
 * the client event, are matched by address and function code, and are decoded into ArrCoil and
 * ArrRegister, which readFloat and readFloatF2 read from. Write methods build frames as hex text
 * and send them at once; the client appends the CRC.
 */
using EasyModbus;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class ModbusTCP_28
    {
        private Thread RunThread;
        public OriginClient chxclient;
        public string IP;
        /// <summary>
        /// Channel number as four uppercase hex digits. Frames use only the last two, the low byte,
        /// as slave address: channel 3 gives 0003 and address 03, channel 300 gives 012C and
        /// address 2C.
        /// </summary>
        private string CHX4;

        /// <summary>
        /// Set true whenever any data arrives from the client, and false by the polling loop when
        /// the link is down or a poll throws. It therefore reflects recent traffic, not whether the
        /// thread runs.
        /// </summary>
        public bool isRunning { get; set; }

        /// <summary>
        /// 输出线圈
        /// </summary>
        public bool[] ArrCoil = new bool[10];

        /// <summary>
        /// 数据寄存器
        /// </summary>
        public uint[] ArrRegister = new uint[100];

        /// <summary>
        /// Loop flag for run. Start sets it and Stop clears it; the thread leaves after its current
        /// iteration.
        /// </summary>
        public bool isthread = true;

        // 资源释放状态
        private bool disposed = false;

        public ModbusTCP_28(int CH)
        {
            isRunning = false;
            CHX4 = CH.ToString("X4");
            for (int i = 0; i < ArrCoil.Length; i++)
            {
                ArrCoil[i] = false;
            }

            for (int i = 0; i < ArrRegister.Length; i++)
            {
                ArrRegister[i] = 0;
            }
            // The client is created once here; Connect reuses this instance.
            chxclient = new OriginClient(CH);
        }

        public void Connect(string ip)
        {
            try
            {
                IP = ip;

                // The handler is removed before reconnecting so repeated Connect calls never
                // subscribe Slot_DataReceived twice and parse each reply more than once.
                // OriginClient.Disconnect also replaces its inner TCP client, which lets the
                // following Connect start afresh.
                if (chxclient != null)
                {
                    chxclient.OnDataReceived -= Slot_DataReceived;
                    chxclient.Disconnect();
                }

                // Arguments are the reconnect timer interval in seconds, the device IP and the TCP
                // port, as OriginClient.Connect reads them. Errors it rethrows are caught and
                // logged below, so this method does not throw.
                chxclient.Connect("2000", IP, "9999");
                chxclient.OnDataReceived += Slot_DataReceived;
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}]重连失败: {ex.Message}");
            }
        }

        public void Disconnect()
        {
            if (chxclient.IsConnect)
                chxclient.Disconnect();
        }

        public void Start()
        {
            // A second Start while the thread is alive does nothing; after Stop, a new thread
            // replaces the old one.
            if (RunThread == null || !RunThread.IsAlive)
            {
                isthread = true;
                RunThread = new Thread(() =>
                {
                    // The half-second delay gives the connection time to come up before the first
                    // poll.
                    Thread.Sleep(500);
                    run();
                });
                RunThread.IsBackground = true;
                RunThread.Start();
            }
        }

        #region 资源释放支持方法

        // 析构函数 (Finalizer)
        ~ModbusTCP_28()
        {
            Dispose(false);
        }

        # endregion






        private void run()
        {
            // A connected cycle waits 250 ms, sends a coil read, waits 250 ms and sends a register
            // read, about 500 ms in all. num adds another 250 ms to each of the first two
            // connected cycles. Replies are not awaited here; Slot_DataReceived parses them when
            // they arrive.
            int num = 2;
            while (isthread)
            {
                try
                {
                    if (chxclient.IsConnect)
                    {
                        if (num > 0)
                        {
                            num--;
                            Thread.Sleep(250);
                        }
                        Thread.Sleep(250);
                        readCoil();
                        Thread.Sleep(250);

                        readRegister();
                    }
                    else
                    {
                        isRunning = false;
                    }
                }
                catch
                {
                    // Any exception in a cycle is logged with the connection state, clears
                    // isRunning, and pauses one second before the next try, keeping the loop
                    // alive.
                    mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}]-[读取] 异常: {chxclient.IsConnect}");

                    // 给系统喘息的机会
                    isRunning = false;
                    Thread.Sleep(1000);
                }
            }
        }

        public void Stop()
        {
            isthread = false;
            if (RunThread != null && RunThread.IsAlive)
            {
                // Join waits at most one second. A thread still sleeping keeps running until it
                // next checks isthread, and as a background thread it never holds the process
                // open.
                RunThread.Join(1000);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Only an explicit Dispose stops the
        /// thread and closes the client; from the finalizer nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Stop();
                    Disconnect();
                    if (chxclient != null)
                    {
                        chxclient?.Dispose();

                    }
                }
                disposed = true;
            }
        }

        private void Slot_DataReceived(string str, int idata)
        {
            isRunning = true;
            // str is the whole received frame as uppercase hex. Its first four characters are
            // slave address and function code, such as 0301 for a coil reply from address 03 or
            // 0303 for a register reply. Other frames only set isRunning.
            if (str.Length > 6 && str.Substring(0, 4) == CHX4.Substring(2, 2) + "01")
            {
                ParseCoilResponse(str, ref ArrCoil);
            }
            else if (str.Length > 6 && str.Substring(0, 4) == CHX4.Substring(2, 2) + "03")
            {
                ParseRegisterResponse(str, ref ArrRegister);
            }
        }

        /// <summary>
        /// 解析线圈响应报文
        /// </summary>
        private void ParseCoilResponse(string response, ref bool[] targetArray)
        {
            try
            {
                if (response.Length < 6 || !response.StartsWith(CHX4.Substring(2, 2) + "01")) return;

                // 获取字节数
                int byteCount = Convert.ToInt32(response.Substring(4, 2), 16);

                // 解析线圈状态（每字节从低位到高位）
                int pos = 6;
                // Coils are packed eight per byte, least significant bit first. Only as many bytes
                // as the count field gives are read, so the trailing CRC is never decoded. Data
                // byte 45 (binary 01000101) sets coils 0, 2 and 6 and clears the rest of 0 to 7;
                // bits past index 9 are dropped.
                for (int i = 0; i < byteCount; i++)
                {
                    if (pos + 2 > response.Length) break;

                    byte value = Convert.ToByte(response.Substring(pos, 2), 16);
                    pos += 2;

                    for (int bit = 0; bit < 8; bit++)
                    {
                        int idx = i * 8 + bit;
                        if (idx >= targetArray.Length) break;

                        // 从LSB到MSB依次读取位
                        targetArray[idx] = (value & (1 << bit)) != 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("解析线圈状态出错: " + ex.Message);
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] 解析线圈状态出错", ex);
            }
        }


        /// <summary>
        /// 解析寄存器响应报文
        /// </summary>
        private void ParseRegisterResponse(string response, ref uint[] targetArray)
        {
            try
            {
                // A reply to the 61-register read in readRegister is 3 header bytes, 122 data
                // bytes and 2 CRC bytes, 254 hex characters, so frames under 250 characters are
                // ignored.
                if (response.Length < 250 || !response.StartsWith(CHX4.Substring(2, 2) + "03")) return;
                // 跳过报文头 (从站地址(1字节)+功能码(1字节)+字节数(1字节))
                int pos = 6;
                int i = 0;

                // 逐个读取寄存器值
                while (pos + 4 <= response.Length && i < targetArray.Length)
                {
                    // Each register is four hex digits, high byte first: 01F4 becomes 500.
                    // ArrRegister[0] holds the first register requested.
                    targetArray[i++] = Convert.ToUInt32(response.Substring(pos, 4), 16);
                    pos += 4;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("解析寄存器值出错: " + ex.Message);
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] 解析寄存器值出错", ex);
            }
        }

        /// <summary>
        /// 发送读线圈状态指令 (功能码01)
        /// </summary>
        public void readCoil()
        {
            if (!chxclient.IsConnect) return;
            // Function 01 from coil 0, quantity 7, which fits in the one data byte the parser
            // spreads over ArrCoil[0] to ArrCoil[6].
            chxclient?.SendData(CHX4.Substring(2, 2) + " 01 00 00 00 07");

        }

        /// <summary>
        /// 发送读数据寄存器指令 (功能码03)
        /// </summary>
        private void readRegister()
        {
            if (!chxclient.IsConnect) return;
            // Function 03 from register 03E8 (1000), quantity 3D (61), so ArrRegister[k] holds
            // register 1000 + k.
            chxclient?.SendData(CHX4.Substring(2, 2) + " 03 03 E8 00 3D ");
        }

        /// <summary>
        /// 读取单个浮点数值 (连续两个寄存器)
        /// </summary>
        public string readFloat(int index)
        {
            try
            {
                // The lower index holds the low word and the next index the high word.
                // ArrRegister[i] = 0 and ArrRegister[i + 1] = 0x3F80 give 1. An index outside 0 to
                // 98 throws, is logged, and "0" is returned.
                ushort low = (ushort)ArrRegister[index];
                ushort high = (ushort)ArrRegister[index + 1];

                float fullValue = ModbusTCP_28.TwoUInt16ToFloat(high, low);

                return fullValue.ToString();
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] 解析浮点数出错", ex);
            }
            return "0";
        }

        public string readFloatF2(int index)
        {
            try
            {
                ushort low = (ushort)ArrRegister[index];
                ushort high = (ushort)ArrRegister[index + 1];

                float fullValue = ModbusTCP_28.TwoUInt16ToFloat(high, low);
                // Same word order as readFloat, formatted with two decimals in the current
                // culture, so 3.14159 gives 3.14.
                return fullValue.ToString("F2");
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] 解析浮点数出错", ex);
            }
            return "0";
        }

        /// <summary>
        /// 写入单个线圈状态 (功能码05)
        /// </summary>
        public void writeCoil(string straddress, bool bdata)
        {
            if (!chxclient.IsConnect) return;
            try
            {
                // straddress is decimal text. "10" becomes 000A and, with bdata true and address
                // 03, the frame 03 05 00 0A FF 00; FF00 turns the coil on and 0000 off, as
                // function 05 requires. Non-numeric text shows a message box and is logged.
                int iaddress = Convert.ToInt32(straddress);
                string address = iaddress.ToString("X4");
                if (bdata)
                {
                    chxclient?.SendData(CHX4.Substring(2, 2) + " 05 " + address.Substring(0, 2) + " " + address.Substring(2, 2) + " FF 00");
                }
                else
                {
                    chxclient?.SendData(CHX4.Substring(2, 2) + " 05 " + address.Substring(0, 2) + " " + address.Substring(2, 2) + " 00 00");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("输入错误: " + ex.Message);

                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] writeCoil输入错误", ex);
            }
        }

        /// <summary>
        /// 写入单个保持寄存器 (功能码06)
        /// </summary>
        public void writeRegister(int address, int value)
        {
            if (!chxclient.IsConnect) return;
            try
            {
                // 构建报文: 功能码06 + 地址(2字节) + 值(2字节)
                string hexAddress = address.ToString("X4");
                // The cast keeps the low 16 bits, so -1 is written as FFFF.
                string hexValue = ((ushort)value).ToString("X4");
                string cmd = CHX4.Substring(2, 2) + " 06 " +
                             hexAddress.Substring(0, 2) + " " +
                             hexAddress.Substring(2, 2) + " " +
                             hexValue.Substring(0, 2) + " " +
                             hexValue.Substring(2, 2);

                chxclient?.SendData(cmd);
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入错误: " + ex.Message);
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] writeRegister输入错误", ex);

            }
        }

        /// <summary>
        /// 写入多个保持寄存器 (功能码10)
        /// </summary>
        public void writeRegisters(int address, int[] values)
        {
            if (!chxclient.IsConnect || values == null || values.Length == 0) return;
            try
            {
                string startAddress = address.ToString("X4");
                int count = values.Length; // 寄存器数量
                int byteCount = count * 2; // 字节总数

                // Quantity is two bytes and byte count one. Address 100 with values {1, 2} gives
                // 03 10 00 64 00 02 04 00 01 00 02, each value cast to ushort and sent high byte
                // first.
                string cmd = CHX4.Substring(2, 2) + " 10 " +
                             startAddress.Substring(0, 2) + " " +
                             startAddress.Substring(2, 2) + " " +
                             string.Format("{0:X2} {1:X2} ", count >> 8, count & 0xFF) +
                             string.Format("{0:X2} ", byteCount);

                foreach (int val in values)
                {
                    ushort value = (ushort)val;
                    cmd += string.Format("{0:X2} {1:X2} ", value >> 8, value & 0xFF);
                }

                Console.WriteLine("多个保持寄存器 writeRegisters(): " + cmd);
                chxclient?.SendData(cmd.Replace(" ", ""));
            }
            catch (Exception ex)
            {
                Console.WriteLine("写入多寄存器失败: " + ex.Message);
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] 写入多寄存器失败", ex);
            }
        }

        /// <summary>
        /// 写入单个浮点数 (两个连续寄存器) - 使用功能码16
        /// </summary>
        public void writeFloat(int address, float value)
        {
            if (!chxclient.IsConnect) return;
            try
            {
                // 将浮点数转换为两个16位寄存器值
                byte[] bytes = BitConverter.GetBytes(value); // 取IEEE754浮点数的机器字节序
                // With the little-endian BitConverter, bytes 0 and 1 are the float's low 16 bits
                // and bytes 2 and 3 its high bits. The low word goes to the lower address, the
                // order readFloat reads back, so 1.0 (bits 3F800000) is sent as 0000 3F80.
                ushort highRegister = BitConverter.ToUInt16(bytes, 2);
                ushort lowRegister = BitConverter.ToUInt16(bytes, 0);

                string hexAddress = address.ToString("X4");

                // 使用多写命令(10)写入两个寄存器
                string cmd = string.Format("{0} 10 {1} {2} 00 02 04 {3:X2}{4:X2} {5:X2}{6:X2}",
                    CHX4.Substring(2, 2),
                    hexAddress.Substring(0, 2),
                    hexAddress.Substring(2, 2),
                    (byte)(lowRegister >> 8), (byte)lowRegister,
                    (byte)(highRegister >> 8), (byte)highRegister
                );
                chxclient?.SendData(cmd);
            }
            catch (Exception ex)
            {
                MessageBox.Show("写入浮点数失败: " + ex.Message);

                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] 写入浮点数失败", ex);

            }
        }




        /// <summary>
        /// 写入连续浮点数组
        /// </summary>
        public void writeFloats(int address, float[] values)
        {
            if (!chxclient.IsConnect || values == null || values.Length == 0) return;
            try
            {
                string startAddress = address.ToString("X4");
                int floatCount = values.Length; // 浮点个数
                // Each float takes two registers and four bytes, so three floats give quantity 00
                // 06 and byte count 0C. Every float is appended low word then high word, as in
                // writeFloat.
                int registerCount = floatCount * 2; // 寄存器总数

                string cmd = CHX4.Substring(2, 2) + " 10 " +
                             startAddress.Substring(0, 2) + " " +
                             startAddress.Substring(2, 2) + " " +
                             string.Format("{0:X2} {1:X2} ", registerCount >> 8, registerCount & 0xFF) +
                             string.Format("{0:X2}", registerCount * 2); // 字节数=寄存器数*2

                foreach (float val in values)
                {
                    // 转换为两个 UInt16 值
                    byte[] bytes = BitConverter.GetBytes(val);

                    ushort low = BitConverter.ToUInt16(bytes, 0);
                    ushort high = BitConverter.ToUInt16(bytes, 2);

                    cmd += $" {low >> 8:X2}{low & 0xFF:X2} {high >> 8:X2}{high & 0xFF:X2}";
                }

                chxclient?.SendData(cmd);
            }
            catch (Exception ex)
            {
                Console.WriteLine("写入多浮点数失败: " + ex.Message);
                mxlLog.Instance.Error($"ModbusTCP_28[{CHX4}] 写入多浮点数失败", ex);
            }
        }




        #region 数据转换工具方法

        // 将两个16位整数转换为一个浮点数
        public static float TwoUInt16ToFloat(ushort high, ushort low)
        {
            // 1. 组合成32位整数（保持原始位模式）
            int combined = (high << 16) | (low & 0xFFFF);

            // 2. 将整数的字节直接解释为IEEE 754浮点数
            byte[] bytes = BitConverter.GetBytes(combined);
            // high is promoted to int before shifting, so a high word of 8000 or more yields a
            // negative int with its bits intact. GetBytes and ToSingle share one byte order, so
            // the 32 bits become the float unchanged: high 4120 with low 0 gives 10.
            float result = BitConverter.ToSingle(bytes, 0);
            return result;
        }

        #endregion
    }
}
