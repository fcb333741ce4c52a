/*
 * Handles MES calls over HTTP. Check-in, check-out and start-up init each build an anonymous
 * object and pass it to MESPost. MESPost serializes the object to JSON, posts it to m_MESUrl plus
 * the method name, and parses the JSON reply. Each call returns a (success, message) pair instead
 * of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WELNOVIA
{
    public partial class Form1
    {
        #region MES
        /// <summary> MES入站，返回(是否成功, MES返回信息或错误信息) </summary>
        private (bool, string) ruzhan(string code, string actionName, string tools)
        {
            return MESPost("checkin", new { code, action = actionName, tools });
        }

        /// <summary> MES出站，上传检测结果 </summary>
        private (bool, string) chuzhan(int ch, string code, string actionName, string tools, string flowId, bool result)
        {
            // The result is sent as the string OK or NG, not as a bool.
            return MESPost("checkout", new { channel = ch, code, action = actionName, tools, flowId, result = result ? "OK" : "NG" });
        }

        /// <summary> MES初始化：MES接受本工站的工序和治具才可上线 </summary>
        private bool BRIREREN_Init()
        {
            (bool success, string message) = MESPost("init", new { action = m_ActionName, tools = m_Tools });
            if (!success)
                mxlLog.Instance.Warning("MES初始化失败:" + message);
            return success;
        }

        private (bool, string) MESPost(string method, object body)
        {
            try
            {
                // Plain concatenation, so m_MESUrl must end with a slash: a base ending in mes/
                // plus checkin gives mes/checkin.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(m_MESUrl + method);
                request.Method = "POST";
                request.ContentType = "application/json";
                // Timeout is 5000 ms; a timeout throws and lands in the catch below.
                request.Timeout = 5000;
                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    JObject answer = JObject.Parse(reader.ReadToEnd());
                    // Success only when result is exactly OK; a reply without a message field
                    // yields null as the message.
                    return ((string)answer["result"] == "OK", (string)answer["message"]);
                }
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error($"MES {method} 调用失败:{ex.Message}");
                return (false, ex.Message);
            }
        }
        #endregion
    }
}
