using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Library;
using Newtonsoft.Json;

namespace RALSAFEN.SdKp.Client
{
    /// <summary>
    /// 充值. IconForm creates it once and shows it again and again, so closing only hides it.
    /// </summary>
    public class CzForm : FormCurrent
    {
        private BStores bll = new BStores();

        /// <summary>
        /// Kept for the form's lifetime, so later shows reuse the same order and sTime keeps its
        /// fetch time.
        /// </summary>
        public Store_Recharge_Order store_recharge_order { get; set; }

        public DateTime sTime { get; set; }

        /// <summary>
        /// Counts the payment choices, so a poll started for an earlier choice ends.
        /// </summary>
        private int choice = 0;

        public CzForm()
        {
            InitializeComponent();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the user is turned into a hide. Other reasons, such as application
            // exit, close the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Each time the window is shown, the order is fetched unless one is held already.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;
            // Every show starts on the payment choice panel.
            panel_qrcode.Visible = false;
            panel_cz.Visible = true;
            Task.Factory.StartNew(() =>
            {
                if (store_recharge_order == null)
                {
                    string result = bll.GetRecharge(bll.Storeid(), bll.Skey());
                    // A reply that is not a JSON object leaves the order null, and the next show
                    // tries again.
                    if (result.StartsWith("{"))
                    {
                        store_recharge_order = JsonConvert.DeserializeObject<Store_Recharge_Order>(result);
                        sTime = DateTime.Now;
                    }
                }
                Invoke(new Action(() =>
                {
                    if (store_recharge_order == null)
                    {
                        MessageBox.Show(string.Format("系统配置异常，请联系{0}官方处理！", Application.ProductName), "信息",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Hidden rather than closed, so the next show retries the fetch.
                        Hide();
                    }
                    else
                    {
                        lab_money.Text = string.Format("充值数量：{0}", store_recharge_order.quantity);
                    }
                }));
            });
        }

        private void btn_wx_Click(object sender, EventArgs e)
        {
            ShowQRCode("wxapi", "请用微信扫描二维码！", "wx");
        }

        private void btn_ap_Click(object sender, EventArgs e)
        {
            ShowQRCode("alipayapi", "请用支付宝扫描二维码！", "ap");
        }

        /// <summary>
        /// Shows the order's QR code and polls its status each second until it is paid, as BuyForm
        /// does.
        /// </summary>
        private void ShowQRCode(string api, string info, string submitter_type)
        {
            if (store_recharge_order == null)
                return;
            panel_cz.Visible = false;
            panel_qrcode.Visible = true;
            lab_info.Text = info;
            // The image is loaded from the API address plus the payment path plus the order's url.
            img_qrcode.ImageLocation = bll.api.Address + api + store_recharge_order.url;
            // The thread keeps this number and stops once another choice raises the counter.
            int current = Interlocked.Increment(ref choice);
            new Thread(() =>
            {
                // Polling ends with a newer choice, or once the window is hidden and two hours
                // have passed.
                while (current == choice && (Visible || DateTime.Now.AddHours(-2) <= sTime))
                {
                    var result = bll.SelectRechargeOrderStatus(store_recharge_order.productid, bll.Storeid(), store_recharge_order.quantity, submitter_type);
                    // A reply of "0", or one that is not a JSON object, counts as unpaid, and
                    // polling continues.
                    if (!result.Equals("0") && result.StartsWith("{") && JsonConvert.DeserializeObject<Store_Recharge_Order>(result).payed)
                    {
                        Invoke(new Action(() =>
                        {
                            MessageBox.Show(string.Format("充值成功，重启{0}就可以使用了。", Application.ProductName), "信息",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Ends the message loop of the UI thread that runs this callback.
                            Application.ExitThread();
                        }));
                        return;
                    }
                    Thread.Sleep(1000);
                }
            }) { IsBackground = true }.Start();
        }

        private void InitializeComponent()
        {
            this.panel_cz = new System.Windows.Forms.Panel();
            this.lab_money = new System.Windows.Forms.Label();
            this.btn_wx = new System.Windows.Forms.Button();
            this.btn_ap = new System.Windows.Forms.Button();
            this.panel_qrcode = new System.Windows.Forms.Panel();
            this.lab_info = new System.Windows.Forms.Label();
            this.img_qrcode = new System.Windows.Forms.PictureBox();
            this.panel_cz.SuspendLayout();
            this.panel_qrcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_qrcode)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_cz
            // 
            this.panel_cz.Controls.Add(this.lab_money);
            this.panel_cz.Controls.Add(this.btn_wx);
            this.panel_cz.Controls.Add(this.btn_ap);
            this.panel_cz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_cz.Name = "panel_cz";
            // 
            // lab_money
            // 
            this.lab_money.AutoSize = true;
            this.lab_money.Font = new System.Drawing.Font("宋体", 12F);
            this.lab_money.Location = new System.Drawing.Point(40, 40);
            this.lab_money.Name = "lab_money";
            this.lab_money.Text = "正在查询充值订单...";
            // 
            // btn_wx
            // 
            this.btn_wx.Location = new System.Drawing.Point(40, 110);
            this.btn_wx.Name = "btn_wx";
            this.btn_wx.Size = new System.Drawing.Size(130, 40);
            this.btn_wx.Text = "微信支付";
            this.btn_wx.Click += new System.EventHandler(this.btn_wx_Click);
            // 
            // btn_ap
            // 
            this.btn_ap.Location = new System.Drawing.Point(190, 110);
            this.btn_ap.Name = "btn_ap";
            this.btn_ap.Size = new System.Drawing.Size(130, 40);
            this.btn_ap.Text = "支付宝支付";
            this.btn_ap.Click += new System.EventHandler(this.btn_ap_Click);
            // 
            // panel_qrcode
            // 
            this.panel_qrcode.Controls.Add(this.lab_info);
            this.panel_qrcode.Controls.Add(this.img_qrcode);
            this.panel_qrcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_qrcode.Name = "panel_qrcode";
            this.panel_qrcode.Visible = false;
            // 
            // lab_info
            // 
            this.lab_info.AutoSize = true;
            this.lab_info.Location = new System.Drawing.Point(100, 12);
            this.lab_info.Name = "lab_info";
            this.lab_info.Text = "请扫描二维码！";
            // 
            // img_qrcode
            // 
            this.img_qrcode.Location = new System.Drawing.Point(80, 40);
            this.img_qrcode.Name = "img_qrcode";
            this.img_qrcode.Size = new System.Drawing.Size(200, 200);
            this.img_qrcode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // CzForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 260);
            this.Controls.Add(this.panel_qrcode);
            this.Controls.Add(this.panel_cz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CzForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "充值";
            this.panel_cz.ResumeLayout(false);
            this.panel_cz.PerformLayout();
            this.panel_qrcode.ResumeLayout(false);
            this.panel_qrcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_qrcode)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_cz;
        private System.Windows.Forms.Label lab_money;
        private System.Windows.Forms.Button btn_wx;
        private System.Windows.Forms.Button btn_ap;
        private System.Windows.Forms.Panel panel_qrcode;
        private System.Windows.Forms.Label lab_info;
        private System.Windows.Forms.PictureBox img_qrcode;
    }
}
