/*
 * Process-wide logger reached through Instance: each call appends one line with a millisecond
 * timestamp and bracketed level to the day's file. A write error never reaches the caller, and one
 * lock orders writes and ClearOldLogs.
 */
using System;
using System.IO;

namespace WELNOVIA
{
    /// <summary>
    /// 日志：每天一个文件(Log\yyyy-MM-dd.log)，每条一行，带时间和级别。
    /// </summary>
    public class mxlLog
    {
        public static mxlLog Instance { get; } = new mxlLog();

        /// <summary> 日志文件夹，在程序目录下 </summary>
        public string LogPath { get; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        private readonly object writeLock = new object();

        private mxlLog() { }

        public void Info(string message) => Write("INFO", message);

        public void Warning(string message) => Write("WARNING", message);

        public void Error(string message) => Write("ERROR", message);

        public void Error(string message, Exception ex) => Write("ERROR", message + " " + ex);

        private void Write(string level, string message)
        {
            try
            {
                lock (writeLock)
                {
                    Directory.CreateDirectory(LogPath);
                    // The day comes from the moment of each call, so entries written after
                    // midnight go to a new file.
                    string file = Path.Combine(LogPath, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                    // Line breaks become spaces, so "a\r\nb" turns into "a  b" and an entry,
                    // including an exception's stack trace, stays on one line for Warning to
                    // filter.
                    File.AppendAllText(file, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message.Replace("\r", " ").Replace("\n", " ")}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
                // 日志写入失败不影响程序运行
            }
        }

        /// <summary> 删除超过days天的日志文件 </summary>
        public void ClearOldLogs(int days)
        {
            lock (writeLock)
            {
                if (!Directory.Exists(LogPath)) return;
                foreach (string file in Directory.GetFiles(LogPath, "*.log"))
                {
                    // Goes by last write time, not the file name: days 7 removes files untouched
                    // for over 7 days, while days 0 removes every file last written before the
                    // call, today's included.
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-days))
                        File.Delete(file);
                }
            }
        }
    }
}
