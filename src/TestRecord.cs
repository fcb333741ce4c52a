/*
 * Builds one text line per finished test on a channel from the current values of a ModbusTCP_28
 * client and keeps the lines until Reset. Set Code before calling AddRecord, since each line
 * copies it as it is at that moment. TestTime only holds two time strings.
 */
using System;
using System.Collections.Generic;

namespace WELNOVIA
{
    /// <summary>
    /// 一个通道的检测记录：每次检测完成记录一行，零件结束时写入TXT。
    /// </summary>
    public class TestRecord
    {
        public string Code = "";
        private readonly ModbusTCP_28 client;
        private readonly List<string> records = new List<string>();

        public TestRecord(ModbusTCP_28 client)
        {
            this.client = client;
        }

        /// <summary> 从仪器读取本次检测的数据，添加一行记录 </summary>
        public void AddRecord()
        {
            // Each time register is divided by 10 and shown in seconds, so 25 reads as 2.5s;
            // register 41 equal to 1 gives OK, and any other value gives NG.
            records.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 条形码 " + Code +
                " 充气时间" + (client.ArrRegister[6] / 10.0) + "s" +
                " 平衡时间" + (client.ArrRegister[7] / 10.0) + "s" +
                " 测试时间" + (client.ArrRegister[8] / 10.0) + "s" +
                " 排气时间" + (client.ArrRegister[9] / 10.0) + "s" +
                " 测试压力" + client.readFloatF2(57) +
                " 泄漏量" + client.readFloatF2(38) +
                " 结果" + (client.ArrRegister[41] == 1 ? "OK" : "NG"));
        }

        public string GetRecordList()
        {
            return string.Join(Environment.NewLine, records);
        }

        public void Reset()
        {
            records.Clear();
            Code = "";
        }
    }

    /// <summary> 一次检测的开始和结束时间 </summary>
    public class TestTime
    {
        public string startTime;
        public string stopTime;
    }
}
