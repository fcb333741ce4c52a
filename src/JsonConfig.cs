/*
 * Keeps settings as top-level keys of one JSON object file with no cache. Every read parses the
 * whole file, and every write loads it, changes one key and rewrites it indented.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WELNOVIA
{
    /// <summary>
    /// 读写json配置文件。每次SetValue立即写回文件；键或文件不存在时GetValue返回默认值。
    /// </summary>
    public class JsonConfig
    {
        /// <summary>
        /// Static, so one lock covers every JsonConfig in the process, whatever file it uses; Load
        /// takes it again from inside SetValue, which C# locks allow on the same thread.
        /// </summary>
        private static readonly object fileLock = new object();
        private readonly string file;

        public JsonConfig(string file)
        {
            this.file = file;
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            try
            {
                JToken token = Load()[key];
                if (token == null || token.Type == JTokenType.Null)
                    return defaultValue;
                // Text that cannot convert to T throws here and ends in the catch, which returns
                // the default.
                return token.ToObject<T>();
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public void SetValue(string key, object value)
        {
            lock (fileLock)
            {
                // Holding the lock from load to write keeps two concurrent SetValue calls from
                // dropping each other's keys; a file that is not valid JSON throws to the caller
                // here.
                JObject obj = Load();
                obj[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                File.WriteAllText(file, obj.ToString(Formatting.Indented));
            }
        }

        private JObject Load()
        {
            lock (fileLock)
            {
                if (!File.Exists(file))
                    return new JObject();
                return JObject.Parse(File.ReadAllText(file));
            }
        }
    }
}
