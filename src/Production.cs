/*
 * Tracks OK and NG part counts and saves them to a JSON file through JsonConfig so they survive
 * restarts; each change runs under a lock and rewrites both keys.
 */
using System;

namespace WELNOVIA
{
    /// <summary>
    /// 产量计数(OK/NG)，每次变化写入产量文件，启动时读回。
    /// </summary>
    public class Production
    {
        private readonly object countLock = new object();
        private readonly JsonConfig file;
        private int ok;
        private int ng;

        public Production(string fileName)
        {
            file = new JsonConfig(fileName);
            // A missing file or key, or a value that is not an int, starts the count at 0.
            ok = file.GetValue<int>("OK", 0);
            ng = file.GetValue<int>("NG", 0);
        }

        public void AddOK()
        {
            lock (countLock) { ok++; Save(); }
        }

        public void AddNG()
        {
            lock (countLock) { ng++; Save(); }
        }

        public void Clear()
        {
            lock (countLock) { ok = 0; ng = 0; Save(); }
        }

        public int GetTotal() => ok + ng;

        public int GetOK() => ok;

        public int GetNG() => ng;

        /// <summary> 良率百分比，保留两位小数；没有产量时为0 </summary>
        public double GetOKRate()
        {
            int total = GetTotal();
            // E.g. 2 OK and 1 NG: 200.0 / 3 = 66.666…, rounded to 66.67; the 100.0 keeps the
            // division in floating point.
            return total == 0 ? 0 : Math.Round(ok * 100.0 / total, 2);
        }

        private void Save()
        {
            file.SetValue("OK", ok);
            file.SetValue("NG", ng);
        }
    }
}
