using System.Configuration;
using System.Windows.Forms;

namespace RALSAFEN.SdKp.Client
{
    /// <summary>
    /// Base of every window: the product settings read from App.config.
    /// </summary>
    public class FormCurrent : Form
    {
        public string ProjectName => ConfigurationManager.AppSettings["ProjectName"];

        public string Hotline => ConfigurationManager.AppSettings["Hotline"];

        public bool ShowOnlinePayFor
        {
            get
            {
                var v = ConfigurationManager.AppSettings["ShowOnlinePayFor"];
                // Only these four lowercase values turn it on. "On", "TRUE" or a missing key give
                // false.
                return v == "on" || v == "true" || v == "1" || v == "yes";
            }
        }

        public string Update_xml_url => ConfigurationManager.AppSettings["Update_xml_url"];

        /// <summary>
        /// A missing key reads as null, which gives false.
        /// </summary>
        public bool Custom_update_xml_url => !string.IsNullOrEmpty(Update_xml_url);
    }
}
