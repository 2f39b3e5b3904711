using System.Collections.Generic;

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
            return BStores.Setting("bcode") ?? string.Empty;
        }
    }
}
