/*
 * Shows a dialog for asking to become a formal user. The constructor reads the store name from the
 * parent form's disc dictionary, and the OK button sends the storeid and remarks through BStores,
 * then reads a JSON reply with success and msg. On success the dialog closes; otherwise the error
 * label shows the reply's message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Library;
using RALSAFEN.SdKp.Client.Api;
using Newtonsoft.Json;

namespace RALSAFEN.SdKp.Client
{
    public partial class VipApplication : FormCurrent
    {
        public VipApplication(IconForm form)
        {
            InitializeComponent();
            _Form = form;
            string store;
            if (form.disc.TryGetValue("name", out store))
            {
                lab_bstores.Text = store;
                Graphics g = this.CreateGraphics();
                var size = g.MeasureString(store, lab_bstores.Font).ToSize();
                g.Dispose();
                // Moves lab_tr to sit just after the measured name, e.g. Left 105 plus width 60
                // gives X 165.
                lab_tr.Location = new System.Drawing.Point(size.Width + lab_bstores.Left, lab_tr.Location.Y);
            }
        }

        IconForm _Form = null;
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            string storeid;
            // Without a storeid entry, clicking does nothing.
            if (_Form.disc.TryGetValue("storeid", out storeid))
            {
                BStores bstores = new BStores();
                // def sets the shape the JSON is read into.
                var def = new { success = false, msg = string.Empty };
                var rett = def;
                try
                {
                    // Any exception here, including a non-numeric storeid, shows the busy message.
                    var ret = bstores.bstoresApplication(Convert.ToInt32(storeid), txt_remarks.Text);
                    rett = JsonConvert.DeserializeAnonymousType(ret, def);
                    if (rett.success)
                    {
                        MessageBox.Show("提交成功，我们将尽快为您办理，谢谢！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    else
                    {
                        lab_err.Text = rett.msg;
                        lab_err.Visible = true;
                    }
                }
                catch
                {
                    lab_err.Text = "服务器太忙，请稍后再试！";
                    lab_err.Visible = true;
                }
            }
        }
    }
}
