// Stand-in for the store service the client calls over HTTP (the paths and replies the client's
// calls expect): stores, clerks, column settings and recharge orders are kept in memory and, when
// it is given a data file, in that file too: read at start, written after each change. A new
// store's use time ends at its registration, it is not enabled and not purchased, and every order
// is unpaid; only the test/ paths change that.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace SdKp.StubServer
{
    public class Store
    {
        public int storeid; public string skey, code, name, taxpayerno, bcode, linkman, phone, address, remarks;
        public DateTime created_time, sdkp_use_time;
        public bool enabled, purchased;
        public JObject config = new JObject();
    }

    public class Clerk { public int Uid; public string RealName, NickName; public int UserStatus, Storeid; }

    public class Order { public int productid, quantity, storeid; public string url; public bool payed; }

    public class StubServer
    {
        private readonly HttpListener listener = new HttpListener();
        public string Version;
        private readonly object _lock = new object();
        public readonly Dictionary<int, Store> Stores = new Dictionary<int, Store>();
        public readonly List<Clerk> Clerks = new List<Clerk>();
        public readonly Dictionary<int, Order> Orders = new Dictionary<int, Order>();
        public readonly Hub Hub = new Hub();
        private readonly JArray buyers;
        public string BaseUrl { get; }
        public string FilesFolder { get; }
        private readonly string dataFile;
        private static readonly HashSet<string> changes = new HashSet<string>
        {
            "storeapi/regist", "storeapi/application", "storeapi/kprbind", "store/kprjoin", "wxapi/setconfig", "wxapi/recharge", "test/pay", "test/enable", "test/purchase"
        };

        public StubServer(int port, string version, string dataFile = null)
        {
            Version = version;
            BaseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseUrl);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            FilesFolder = Path.Combine(dir, "files");
            buyers = JArray.Parse(File.ReadAllText(Path.Combine(dir, "buyers.json")));
            this.dataFile = dataFile;
            if (dataFile == null || !File.Exists(dataFile)) return;
            var data = JObject.Parse(File.ReadAllText(dataFile));
            foreach (var store in data["Stores"].ToObject<List<Store>>()) Stores[store.storeid] = store;
            Clerks.AddRange(data["Clerks"].ToObject<List<Clerk>>());
            foreach (var order in data["Orders"].ToObject<List<Order>>()) Orders[order.productid] = order;
        }

        /// <summary>
        /// Writes stores (with their column settings), clerks and orders to the data file.
        /// </summary>
        private void Save()
        {
            File.WriteAllText(dataFile, JsonConvert.SerializeObject(new { Stores = Stores.Values, Clerks, Orders = Orders.Values }, Formatting.Indented));
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch { return; }
                    // A thread a request: event streams and polls wait for a long time.
                    new Thread(() => Handle(context)) { IsBackground = true }.Start();
                }
            });
        }

        public void Stop()
        {
            Hub.Close();
            listener.Stop();
        }

        private void Handle(HttpListenerContext context)
        {
            var req = context.Request;
            string path = req.Url.AbsolutePath.Trim('/').ToLowerInvariant();
            NameValueCollection form = req.QueryString;
            try
            {
                if (path.StartsWith("signalr"))
                {
                    Hub.Handle(context, path.Substring(7).Trim('/'));
                    return;
                }
                if (req.HttpMethod == "POST" && path != "push")
                {
                    using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
                    {
                        var body = ParseForm(reader.ReadToEnd());
                        body.Add(req.QueryString);
                        form = body;
                    }
                }
                object reply;
                // OCR may fetch its image from this server, so it runs outside the lock.
                if (path == "storeapi/generalbasicfrombase64")
                    reply = Ocr(form);
                else
                    lock (_lock)
                    {
                        reply = Route(path, form, context);
                        if (dataFile != null && changes.Contains(path)) Save();
                    }
                if (reply is byte[] png)
                    Write(context, png, "image/png");
                else if (reply is string text)
                    Write(context, Encoding.UTF8.GetBytes(text), text.StartsWith("<") ? "text/html; charset=utf-8" : "text/plain; charset=utf-8");
                else if (reply != null)
                    Write(context, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply)), "application/json; charset=utf-8");
                else
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"{path}: {ex.Message}");
                try { context.Response.StatusCode = 500; context.Response.Close(); } catch { }
            }
        }

        /// <summary>
        /// Form fields of a urlencoded body.
        /// </summary>
        public static NameValueCollection ParseForm(string body)
        {
            var form = new NameValueCollection();
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                string Decode(string x) => Uri.UnescapeDataString(x.Replace('+', ' '));
                form.Add(Decode(kv[0]), kv.Length > 1 ? Decode(kv[1]) : "");
            }
            return form;
        }

        public static void Write(HttpListenerContext context, byte[] data, string type)
        {
            context.Response.ContentType = type;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        private Store Find(NameValueCollection form, bool withKey = false)
        {
            int.TryParse(form["storeid"], out int id);
            return Stores.TryGetValue(id, out Store s) && (!withKey || s.skey == form["skey"]) ? s : null;
        }

        private object Route(string path, NameValueCollection form, HttpListenerContext context)
        {
            Store store;
            switch (path)
            {
                case "storeapi/regist":
                    if (string.IsNullOrWhiteSpace(form["name"]) || string.IsNullOrWhiteSpace(form["taxpayerno"]))
                        return new { success = false, msg = "门店名称和纳税人识别号为必填项！" };
                    store = Find(form, true);
                    if (store == null)
                    {
                        int id = Stores.Count + 1;
                        store = new Store { storeid = id, skey = Guid.NewGuid().ToString("N"), code = "MD" + id.ToString("D6"), created_time = DateTime.UtcNow };
                        Stores[id] = store;
                    }
                    store.name = form["name"]; store.taxpayerno = form["taxpayerno"]; store.bcode = form["bcode"];
                    store.linkman = form["linkman"]; store.phone = form["phone"]; store.address = form["address"];
                    // The use time ends at registration, so the client's expiry check refuses.
                    store.sdkp_use_time = DateTime.UtcNow;
                    return new { success = true, msg = "注册成功", store.storeid, store.skey };
                case "storeapi/select":
                    store = Find(form, true);
                    if (store == null) return "0";
                    return new
                    {
                        store.storeid, store.name, store.code, bcname = store.name, store.address, store.phone, store.linkman, store.taxpayerno,
                        remark = store.remarks ?? "", state = 0, store.created_time, update_time = store.created_time,
                        bstoreOtherInfo = new[] { new { store.storeid, kpdz = 0, kpsj = 0, sksj = 0, store.skey, store.bcode, store.sdkp_use_time, sdkp_user_start_time = store.created_time, sdkp_user_end_time = store.sdkp_use_time } },
                        store.bcode, phone2 = "", nsrsbh = store.taxpayerno, nsrmc = store.name, emails = "", lastest_useage_bcode = store.bcode, lastest_useage_time = ""
                    };
                case "storeapi/config":
                    store = Find(form);
                    if (store == null) return new { success = false, message = "门店不存在" };
                    return new { success = true, message = "", data = new { store.enabled, store.purchased, purchasePrice = 99.0 } };
                case "storeapi/application":
                    store = Find(form);
                    if (store == null) return new { success = false, msg = "门店不存在" };
                    store.remarks = form["remarks"];
                    return new { success = true, msg = "提交成功" };
                case "storeapi/kprlist":
                    var clerks = Clerks.Where(x => x.Storeid.ToString() == form["storeid"]).ToList();
                    return clerks.Count == 0 ? "0" : clerks;
                case "storeapi/kprbind":
                    var clerk = Clerks.FirstOrDefault(x => x.Storeid.ToString() == form["storeid"] && x.Uid.ToString() == form["uid"]);
                    if (clerk == null) return new { success = false };
                    clerk.UserStatus = form["status"] == "1" ? 1 : 0;
                    return new { success = true };
                case "store/kprqrcode":
                    store = Find(form, true);
                    return store == null ? null : QRCode($"{BaseUrl}Store/KprJoin?storeid={store.storeid}&skey={store.skey}");
                case "store/kprjoin":
                    store = Find(form, true);
                    if (store == null) return null;
                    int uid = Clerks.Count + 1;
                    Clerks.Add(new Clerk { Uid = uid, RealName = form["name"] ?? "开票员" + uid, NickName = "kpr" + uid, Storeid = store.storeid });
                    return "<html><body><h3>已加入门店开票员，请等待商家绑定。</h3></body></html>";
                case "store/qrcode":
                case "store/sharesdkp":
                    store = Find(form, true);
                    if (store == null) return null;
                    string link = path == "store/qrcode" ? $"{BaseUrl}Store/Title?storeid={store.storeid}" : $"{BaseUrl}Store/QRCode?storeid={store.storeid}&skey={store.skey}";
                    return $"<html><head><meta charset=\"utf-8\"></head><body><h3>{System.Security.SecurityElement.Escape(store.name)}</h3>" +
                        $"<img src=\"data:image/png;base64,{Convert.ToBase64String(QRCode(link))}\"/><p>{System.Security.SecurityElement.Escape(link)}</p></body></html>";
                case "wxapi/getconfig":
                    store = Find(form);
                    if (store == null) return new { success = false, message = "门店不存在" };
                    var data = new JObject { ["storeid"] = store.storeid };
                    foreach (var key in new[] { "phone", "orderCode", "roomCode", "tableCode", "seatCode", "remarks" })
                    {
                        data[key + "Enable"] = store.config[key + "Enable"] ?? false;
                        data[key + "Prompt"] = store.config[key + "Prompt"] ?? "";
                        data[key + "MustCreate"] = store.config[key + "MustCreate"] ?? false;
                    }
                    return new { success = true, message = "", data };
                case "wxapi/setconfig":
                    var config = JObject.Parse(form["config"]);
                    if (!int.TryParse((string)config["storeid"], out int sid) || !Stores.TryGetValue(sid, out store))
                        return new { success = false, msg = "门店不存在" };
                    store.config = config;
                    return new { success = true, msg = "设置成功" };
                case "wxapi/recharge":
                    store = Find(form, true);
                    if (store == null) return "0";
                    var order = new Order { productid = Orders.Count + 1, quantity = 12, storeid = store.storeid };
                    order.url = "/qrcode?productid=" + order.productid;
                    Orders[order.productid] = order;
                    return order;
                case "wxapi/rechargestatus":
                    int.TryParse(form["productid"], out int pid);
                    return Orders.TryGetValue(pid, out order) && order.storeid.ToString() == form["storeid"] ? order : "0";
                case "wxapi/qrcode":
                case "alipayapi/qrcode":
                    int.TryParse(form["productid"], out pid);
                    return Orders.ContainsKey(pid) ? QRCode($"{BaseUrl}pay/{path.Split('/')[0]}/{pid}") : null;
                case "test/pay":
                    int.TryParse(form["productid"], out pid);
                    if (!Orders.TryGetValue(pid, out order)) return new { success = false };
                    order.payed = true;
                    return new { success = true };
                case "test/enable":
                case "test/purchase":
                    store = Find(form);
                    if (store == null) return new { success = false };
                    if (path == "test/enable") store.enabled = true; else store.purchased = true;
                    return new { success = true };
                case "storeapi/parsing":
                    return TextParser.Parse(form["txt"] ?? "");
                case "wxapi/scantitle":
                    var buyer = FindBuyer(form["scan_text"] ?? "");
                    return buyer == null ? new { success = false } : new { success = true, data = buyer };
                case "title/sim":
                    string keyword = form["keyword"] ?? "";
                    return buyers.Where(b => ((string)b["title"]).Contains(keyword)).Select(b => new
                    {
                        GmfMc = (string)b["title"], GmfDzdh = b["addr"] + " " + b["phone"], GmfYhzh = b["bank_type"] + " " + b["bank_no"], GmfNsrsbh = (string)b["tax_no"]
                    }).ToList();
                case "update/update.xml":
                    return $"<?xml version=\"1.0\" encoding=\"utf-8\"?><update><version>{Version}</version></update>";
                case "push":
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        return new { success = Hub.Route(JObject.Parse(reader.ReadToEnd())) > 0 };
                    }
            }
            if (path.StartsWith("files/"))
            {
                string file = Path.Combine(FilesFolder, path.Substring(6));
                return File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
            return null;
        }

        /// <summary>
        /// Digits name a buyer by id or tax number; a URL names one by its last id or tax number.
        /// </summary>
        private JToken FindBuyer(string text)
        {
            string key = Regex.Match(text.Trim(), @"[0-9A-Za-z]+$").Value;
            return buyers.FirstOrDefault(b => (string)b["id"] == key || string.Equals((string)b["tax_no"], key, StringComparison.OrdinalIgnoreCase));
        }

        private static byte[] QRCode(string text)
        {
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            {
                return new PngByteQRCode(data).GetGraphic(8);
            }
        }

        /// <summary>
        /// Hands the image to tesseract; each recognised line is one words_result item.
        /// </summary>
        private object Ocr(NameValueCollection form)
        {
            byte[] image;
            if (!string.IsNullOrEmpty(form["url"]))
            {
                using (var client = new WebClient()) image = client.DownloadData(form["url"]);
            }
            else if (!string.IsNullOrEmpty(form["base64"]))
                image = Convert.FromBase64String(form["base64"]);
            else
                return new { success = false, message = "没有图片" };
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, image);
            try
            {
                var start = new ProcessStartInfo("tesseract", $"\"{file}\" stdout -l chi_sim+eng --psm 6")
                {
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8
                };
                string text;
                using (var process = Process.Start(start))
                {
                    text = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }
                var lines = text.Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
                return new { success = true, message = "", data = new { words_result_num = lines.Count, type = 0, words_result = lines.Select(x => new { words = x }) } };
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
