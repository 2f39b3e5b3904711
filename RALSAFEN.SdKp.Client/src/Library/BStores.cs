using RALSAFEN.SdKp.Client.Api;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Xml;

namespace RALSAFEN.SdKp.Client.Library
{
    /// <summary>
    /// The store's calls to the invoicing service. Each returns the server's reply as text.
    /// </summary>
    public class BStores
    {
        public static string update_xml_url = "update/update.xml";

        public WebApi api = new WebApi();

        private static string ConfigFile => AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

        /// <summary>
        /// 0 when the config holds no store id.
        /// </summary>
        public int Storeid()
        {
            int.TryParse(Setting("storeid"), out int storeid);
            return storeid;
        }

        public string Skey()
        {
            return Setting("skey") ?? string.Empty;
        }

        /// <summary>
        /// "error" when the server can't be reached.
        /// </summary>
        public string Select(int storeid, string skey)
        {
            return Post("storeapi/select", "storeid", storeid.ToString(), "skey", skey) ?? "error";
        }

        public string bstoresConfig(int storeid, string keys)
        {
            return Post("storeapi/config", "storeid", storeid.ToString(), "keys", keys);
        }

        public string bstoresApplication(int storeid, string remarks)
        {
            return Post("storeapi/application", "storeid", storeid.ToString(), "remarks", remarks);
        }

        public string GetKprUser(int storeid)
        {
            return Post("storeapi/kprlist", "storeid", storeid.ToString()) ?? "0";
        }

        public string BindKprUser(int storeid, int uid, int status)
        {
            return Post("storeapi/kprbind", "storeid", storeid.ToString(), "uid", uid.ToString(), "status", status.ToString()) ?? "0";
        }

        public string GetRecharge(int storeid, string skey)
        {
            return Post("wxapi/recharge", "storeid", storeid.ToString(), "skey", skey) ?? "0";
        }

        public string SelectRechargeOrderStatus(int productid, int storeid, int quantity, string submitter_type)
        {
            return Post("wxapi/rechargestatus", "productid", productid.ToString(), "storeid", storeid.ToString(),
                "quantity", quantity.ToString(), "submitter_type", submitter_type) ?? "0";
        }

        /// <summary>
        /// Registers the store; on success the returned store id and key are kept in the config.
        /// </summary>
        public string Regist(Dictionary<string, string> data)
        {
            if (Storeid() > 0)
            {
                data["storeid"] = Storeid().ToString();
                data["skey"] = Skey();
            }
            string res = WebApi.Post(api.Address + "storeapi/regist", data);
            var reply = new { success = false, msg = string.Empty, storeid = 0, skey = string.Empty };
            try
            {
                reply = JsonConvert.DeserializeAnonymousType(res, reply);
            }
            catch { }
            if (reply != null && reply.success)
            {
                SaveSetting("storeid", reply.storeid.ToString());
                SaveSetting("skey", reply.skey);
            }
            return res;
        }

        /// <summary>
        /// old is this build's version, new the one in update.xml, path the start folder; true when
        /// new is newer.
        /// </summary>
        public bool Check_Updater(ref string version_old, ref string version_new, ref string path, string url)
        {
            version_old = typeof(BStores).Assembly.GetName().Version.ToString();
            path = AppDomain.CurrentDomain.BaseDirectory;
            var xml = new XmlDocument();
            using (var client = new WebClient())
            {
                xml.LoadXml(client.DownloadString(url ?? api.Address + update_xml_url));
            }
            version_new = xml.SelectSingleNode("//version").InnerText.Trim();
            return new Version(version_new) > new Version(version_old);
        }

        public void BackupAppConfig()
        {
            File.Copy(ConfigFile, ConfigFile + ".bak", true);
        }

        /// <summary>
        /// Puts the config saved before an update back, so the registration survives it.
        /// </summary>
        public void RestoreAppConfig()
        {
            if (File.Exists(ConfigFile + ".bak"))
            {
                File.Replace(ConfigFile + ".bak", ConfigFile, null);
            }
        }

        /// <summary>
        /// Reads one appSettings value from the program's config file as it is now, so values saved
        /// while the program runs are seen at once.
        /// </summary>
        public static string Setting(string key)
        {
            var xml = new XmlDocument();
            xml.Load(ConfigFile);
            return (xml.SelectSingleNode($"/configuration/appSettings/add[@key='{key}']") as XmlElement)?.GetAttribute("value");
        }

        /// <summary>
        /// Writes one appSettings value into the program's config file.
        /// </summary>
        public static void SaveSetting(string key, string value)
        {
            var xml = new XmlDocument();
            xml.Load(ConfigFile);
            var settings = xml.SelectSingleNode("/configuration/appSettings") ?? xml.DocumentElement.AppendChild(xml.CreateElement("appSettings"));
            var add = (XmlElement)settings.SelectSingleNode($"add[@key='{key}']") ?? (XmlElement)settings.AppendChild(xml.CreateElement("add"));
            add.SetAttribute("key", key);
            add.SetAttribute("value", value);
            // Written aside and moved into place, so a reader never sees a half-written file.
            xml.Save(ConfigFile + ".tmp");
            File.Replace(ConfigFile + ".tmp", ConfigFile, null);
        }

        private string Post(string path, params string[] fields)
        {
            var data = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                data[fields[i]] = fields[i + 1];
            }
            return WebApi.Post(api.Address + path, data);
        }
    }
}
