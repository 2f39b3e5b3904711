/*
 * Reads boolean and URL switches from the application's appSettings on first access and caches
 * each result in a static field, so later reads never go back to the configuration. The boolean
 * switches accept only the exact lowercase strings "on", "true", "1" or "yes", so "On" or "TRUE"
 * reads as false. CheckPan alone treats a missing or empty setting as true; every other switch
 * defaults to false.
 */
using System;
using System.Linq;
using System.Configuration;

namespace RALSAFEN.SdKp.Client.Api
{
    public static class CommonTools
    {
        static bool? _CheckPan = null;
        public static bool CheckPan
        {
            get 
            {
                if (!_CheckPan.HasValue)
                {
                    var v = System.Configuration.ConfigurationManager.AppSettings["CheckPan"];
                    // A missing key and an empty value both give true, so the check stays on
                    // unless the setting holds some other text such as "off".
                    _CheckPan = string.IsNullOrEmpty(v) || v == "on" || v == "true" || v == "1" || v == "yes";
                }
                return _CheckPan.Value; 
            }
        }
        static bool? _Debug = null;
        public static bool Debug {
            get {
                if (!_Debug.HasValue)
                {
                    var v = System.Configuration.ConfigurationManager.AppSettings["Debug"];
                    _Debug = v == "on" || v == "true" || v == "1" || v == "yes";
                }
                return _Debug.Value; 
            } 
        }

        static bool? _BinaryParsing = null;
        public static bool BinaryParsing {
            get {
                if (!_BinaryParsing.HasValue)
                {
                    var v = System.Configuration.ConfigurationManager.AppSettings["Server_BinaryParsing"];
                    _BinaryParsing = v == "on" || v == "true" || v == "1" || v == "yes";
                }
                return _BinaryParsing.Value;
            } 
        }
        static bool? _CheckUpdate = null;
        public static bool CheckUpdate
        {
            get
            {
                if (!_CheckUpdate.HasValue)
                {
                    var v = System.Configuration.ConfigurationManager.AppSettings["CheckUpdate"];
                    _CheckUpdate = v == "on" || v == "true" || v == "1" || v == "yes";
                }
                return _CheckUpdate.Value;
            }
        }

        static bool? _IEControls = null;
        public static bool BaiWang_IEControls
        {
            get
            {
                if (!_IEControls.HasValue)
                {
                    var v = System.Configuration.ConfigurationManager.AppSettings["BaiWang_IEControls"];
                    _IEControls = v == "on" || v == "true" || v == "1" || v == "yes";
                }
                return _IEControls.Value;
            }
        }
        static string _IEControlsURL = null;
        public static string BaiWang_IEControlsURL
        {
            get
            {
                if (_IEControlsURL == null)
                {
                    // A missing key becomes an empty string, which is non-null, so the lookup
                    // still runs only once.
                    _IEControlsURL = System.Configuration.ConfigurationManager.AppSettings["BaiWang_IEControlsURL"] ?? string.Empty;
                    var a= _IEControlsURL.IndexOf("#");
                    var b = _IEControlsURL.IndexOf("?");
                    if (a > -1 || b>-1)
                        _IEControlsURL = _IEControlsURL.Substring(0, (a > -1 && b > -1) ? Math.Min(a, b) : Math.Max(a, b));
                    _IEControlsURL = _IEControlsURL.ToLower().Replace("https://", "http://");
                }
                return _IEControlsURL;
            }
        }
    }
}
