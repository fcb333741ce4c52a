// Stand-in for the MES: HTTP POST of JSON to <prefix>init, <prefix>checkin and <prefix>checkout,
// answered with {"result": "OK"|"NG", "message": "..."}; keeps which codes are checked in and the
// last check-out result of each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bench
{
    public class MesServer
    {
        HttpListener listener;
        readonly HashSet<string> checkedIn = new HashSet<string>();
        readonly Dictionary<string, string> results = new Dictionary<string, string>();

        public string Prefix { get; private set; }

        public void Start(string prefix = "http://127.0.0.1:8085/mes/")
        {
            if (!prefix.EndsWith("/")) prefix += "/";
            Prefix = prefix;
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            var l = listener;
            TcpPort.Background(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = l.GetContext(); } catch { return; }
                    try { Serve(ctx); } catch (Exception e) { Console.WriteLine("MES error: " + e.Message); }
                }
            });
        }

        public void Stop() { try { listener?.Close(); } catch { } }

        /// <summary>Last check-out result ("OK"/"NG") of the code, or null.</summary>
        public string Result(string code) { lock (checkedIn) return results.TryGetValue(code, out var r) ? r : null; }

        void Serve(HttpListenerContext ctx)
        {
            string op = ctx.Request.Url.AbsolutePath.Substring(new Uri(Prefix).AbsolutePath.Length).Trim('/');
            string body;
            using (var rd = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = rd.ReadToEnd();
            int status = 200;
            string answer;
            if (ctx.Request.HttpMethod != "POST") { status = 405; answer = Answer(false, "只接受 POST"); }
            else if (op != "init" && op != "checkin" && op != "checkout") { status = 404; answer = Answer(false, "未知接口 " + op); }
            else
            {
                JObject req = null;
                try { req = JObject.Parse(body); } catch { }
                answer = req == null ? Answer(false, "请求不是 JSON 对象") : Handle(op, req);
            }
            Console.WriteLine($"MES {op} {body} -> {answer}");
            var bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Answer(bool ok, string message) =>
            JsonConvert.SerializeObject(new { result = ok ? "OK" : "NG", message });

        static string Text(JObject o, string key) => (o[key] as JValue)?.Value?.ToString() ?? "";

        string Handle(string op, JObject req)
        {
            string code = Text(req, "code"), action = Text(req, "action"), tools = Text(req, "tools");
            if (op == "init")
            {
                if (action.Length == 0) return Answer(false, "action 为空");
                if (tools.Length == 0) return Answer(false, "tools 为空");
                return Answer(true, "初始化成功");
            }
            if (code.Length == 0) return Answer(false, "条码为空");
            lock (checkedIn)
            {
                if (op == "checkin")
                {
                    if (results.TryGetValue(code, out var last) && last == "OK")
                        return Answer(false, "条码 " + code + " 已出站 OK，不能再入站");
                    checkedIn.Add(code);
                    return Answer(true, "入站成功");
                }
                string result = Text(req, "result");
                if (result != "OK" && result != "NG") return Answer(false, "result 须为 OK 或 NG");
                if (!checkedIn.Contains(code)) return Answer(false, "未入站");
                results[code] = result;
                return Answer(true, "出站成功 " + result);
            }
        }
    }
}
