using System;

namespace RALSAFEN.SdKp.Client.Library
{
    public static class HttpHelper
    {
        /// <summary>
        /// Uri.EscapeDataString throws on null text. A space becomes %20, not a plus sign.
        /// </summary>
        public static string Encode(string text)
        {
            return Uri.EscapeDataString(text);
        }
    }
}
