using System.Collections.Generic;
using System.Configuration;

namespace RALSAFEN.SdKp.Client.Library
{
    /// <summary>
    /// Keeps the store's device code skpbh-kpjh-plx in the config.
    /// </summary>
    public static class BCode
    {
        public static void Set(Dictionary<string, string> disc)
        {
            BStores.SaveSetting("bcode", $"{disc["skpbh"]}-{disc["kpjh"]}-{disc["plx"]}");
        }

        public static string Get()
        {
            return ConfigurationManager.AppSettings["bcode"] ?? string.Empty;
        }
    }
}
