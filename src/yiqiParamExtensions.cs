/*
 * Flattens a yiqiParam into 23 ints, one per register word, in the order the summary lists.
 */
using System;
using System.Collections.Generic;
using WELNOVIA;

namespace Yiqi
{
    public static class yiqiParamExtensions
    {
        /// <summary>
        /// 按仪器寄存器1006起的顺序排列参数：7个时间(1006-1012)，6个上下限浮点数(1013-1024)，
        /// 工件体积(1025-1026)，压力单位(1027)，泄漏单位(1028)。浮点数低字在前。
        /// </summary>
        public static int[] GetArray(this yiqiParam p)
        {
            List<int> values = new List<int> { p.fulltime, p.balantime, p.testtime1, p.exhausttime, p.delaytime1, p.delaytime2, p.relievedelay };
            foreach (float f in new[] { p.fptoplimit, p.fplowlimit, p.balanpremax, p.balanpremin, p.leaktoplimit, p.leaklowlimit, p.evolume })
            {
                // Takes the float's raw bit pattern: 1.0f is 0x3F800000, so 0x0000 is added and
                // then 0x3F80.
                int bits = BitConverter.ToInt32(BitConverter.GetBytes(f), 0);
                values.Add(bits & 0xFFFF);
                values.Add((bits >> 16) & 0xFFFF);
            }
            values.Add(p.punit);
            values.Add(p.lunit);
            return values.ToArray();
        }
    }
}
