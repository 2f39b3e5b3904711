/*
 * Restarts the client: a disposed form triggers a full Windows Forms application restart, and a
 * live form reloads itself in place.
 */
using System.Windows.Forms;

namespace RALSAFEN.SdKp.Client
{
    public sealed class ApplicationEx
    {
        /// <summary>
        /// 重启程序
        /// </summary>
        public static void Restart(IconForm form)
        {
            if (form.IsDisposed)
            {
                Application.Restart();
            }
            else
            {
                form.ReLoad();
            }
        }
    }
}
