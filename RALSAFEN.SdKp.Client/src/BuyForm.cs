/*
 * Runs the first-purchase payment window. On load, a background task reads the store's config and,
 * if purchase is enabled and not yet done, shows the price and fetches a recharge order. Clicking
 * a payment link shows a QR code built from the server address and the order URL, then starts a
 * BackgroundWorker that polls the order status every second. Closing the window only hides it, so
 * polling and the order survive a reopen; sTime, shared by the load task, the WeChat click and the
 * worker, starts the two-hour limit after which a hidden window closes itself.
 */
using System;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Library;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace RALSAFEN.SdKp.Client
{
    /// <summary>
    /// 首充
    /// </summary>
    public partial class BuyForm : FormCurrent
    {
        public BuyForm()
        {
            InitializeComponent();
            bll = new BStores();
        }

        private BStores bll = null;

        /// <summary>
        /// Start of the two-hour window checked by Payment_DoWork; it is set when an order is
        /// fetched, or by the WeChat click or the end of loading if it is still default.
        /// </summary>
        public DateTime sTime { get; set; }

        /// <summary>
        /// Replaced on each payment-link click after disposing the previous instance.
        /// </summary>
        private BackgroundWorker backgroundWorker { get; set; }

        /// <summary>
        /// 先启动支付后再次打开，充值订单不变
        /// </summary>
        public Store_Recharge_Order store_recharge_order { get; set; }

        private void img_wx_Click(object sender, EventArgs e)
        {
            panel_cz.Visible = false;
            panel_qrcode.Visible = true;
        }

        private void img_ap_Click(object sender, EventArgs e)
        {
            panel_cz.Visible = false;
            panel_qrcode.Visible = true;
        }

        /// <summary>
        /// A close command from the title bar or the system menu arrives as WM_SYSCOMMAND with
        /// SC_CLOSE; hiding instead of closing keeps the form, its order and its polling worker
        /// alive, and all other messages go to the base handler.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;

            // 控制系统右键菜单
            if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == SC_CLOSE)
            {
                this.Hide();
            }
            else base.WndProc(ref m);
        }

        /// <summary>
        /// Does nothing until the load task has produced an order.
        /// </summary>
        private void panel_repeater_link_go_Click(object sender, EventArgs e)
        {
            if (store_recharge_order != null)
            {
                panel_cz.Visible = false;
                panel_qrcode.Visible = true;
                lab_info.Text = "请用微信扫描二维码！";
                // The QR image comes from the server, e.g. Address "A/" and url "/x" give
                // "A/wxapi/x".
                string url = bll.api.Address + "wxapi" + store_recharge_order.url;
                img_qrcode.ImageLocation = url;

                if (sTime == default(DateTime))
                    sTime = DateTime.Now;
                if (backgroundWorker != null)
                    backgroundWorker.Dispose();
                backgroundWorker = new BackgroundWorker();
                //注册DoWork事件，该事件工作在非UI线程完成。 
                backgroundWorker.DoWork += Payment_DoWork;
                // "wx" is passed through to SelectRechargeOrderStatus as the submitter type.
                backgroundWorker.RunWorkerAsync("wx");
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Same flow as the WeChat link with "alipayapi" and "ap", but it leaves sTime as the load
        /// task set it.
        /// </summary>
        private void panel_repeater_link_go2_Click(object sender, EventArgs e)
        {
            if (store_recharge_order != null)
            {
                panel_cz.Visible = false;
                panel_qrcode.Visible = true;
                lab_info.Text = "请用支付宝扫描二维码！";
                string url = bll.api.Address + "alipayapi" + store_recharge_order.url;
                img_qrcode.ImageLocation = url;
                if (backgroundWorker != null)
                    backgroundWorker.Dispose();
                backgroundWorker = new BackgroundWorker();
                //注册DoWork事件，该事件工作在非UI线程完成。 
                backgroundWorker.DoWork += Payment_DoWork;
                backgroundWorker.RunWorkerAsync("ap");
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// 开始支付
        /// </summary>
        private void Payment_DoWork(object sender, DoWorkEventArgs e)
        {
            string Submitter_type = e.Argument as string;

            while (true)
            {
                // 窗口未激活，且已经关闭超过2小时则关闭
                if (!Visible && DateTime.Now.AddHours(-2) > sTime)
                {
                    Invoke(new Action(() =>
                    {
                        Close();
                    }));
                    // Sleeps 1,000,000 ms (about 16.7 minutes) before leaving the loop.
                    Thread.Sleep(1000000);
                    return;
                }

                var result = bll.SelectRechargeOrderStatus(store_recharge_order.productid, bll.Storeid(), store_recharge_order.quantity, Submitter_type);
                // A result of "0" or one that is not a JSON object counts as unpaid, and polling
                // continues.
                if (!result.Equals("0") && result.StartsWith("{"))
                {
                    var recharge_order = JsonConvert.DeserializeObject<Store_Recharge_Order>(result);
                    if (recharge_order.payed)
                    {
                        Invoke(new Action(() =>
                        {
                            MessageBox.Show(string.Format("充值成功，重启{0}就可以使用了。", Application.ProductName), "信息",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // Runs only after the user dismisses the message, ending the UI
                            // thread's message loop.
                            Application.ExitThread();
                        }));
                        // After this roughly 16.7-minute sleep the loop carries on polling.
                        Thread.Sleep(1000000);
                    }
                }

                Thread.Sleep(1000);
            }
        }

        private void BuyForm_Load(object sender, EventArgs e)
        {
            // Network calls run on a thread-pool task; the final form updates are marshalled back
            // with Invoke.
            Task.Factory.StartNew(() =>
            {
                // This typed default is both the deserialization template and the fallback; with
                // success false, nothing below runs and no order is fetched.
                var data = new { success = false, data = new { enabled = false, purchased = false, purchasePrice = -1.0d }, message = "" };
                var data2 = data;
                try
                {
                    string result1 = bll.bstoresConfig(bll.Storeid(), "enabled,purchased,purchasePrice");
                    data = JsonConvert.DeserializeAnonymousType(result1, data);
                }
                catch
                {
                    // Any request or parse exception restores the default, which leads to the
                    // configuration error message.
                    data = data2;
                }
                if (data.success)
                {
                    if (data.data != null && data.data.enabled)
                    {
                        if (data.data.purchased)
                        {
                            this.UseWaitCursor = false;
                            MessageBox.Show("您已经首充过了，请勿重复操作，重启软件即可使用！", "信息",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.Close();
                            return;
                        }
                        //如果是首次显示金额
                        lab_money.Text = data.data.purchasePrice.ToString("C");
                        // A reopened window reuses the order it already holds instead of
                        // requesting a new one.
                        if (store_recharge_order == null)
                        {
                            //查询充值订单
                            var storeid = bll.Storeid();
                            var skey = bll.Skey();
                            sTime = DateTime.Now;
                            string result2 = bll.GetRecharge(storeid, skey);
                            if (result2.StartsWith("{"))
                            {
                                store_recharge_order = JsonConvert.DeserializeObject<Store_Recharge_Order>(result2);
                            }
                        }
                    }
                }
                // Without an order the window reports a configuration error and closes; otherwise
                // panel_mask, which covered the form while loading, is hidden.
                Invoke(new Action(() =>
                {
                    if (store_recharge_order == null)
                    {
                        this.UseWaitCursor = false;
                        MessageBox.Show(string.Format("系统配置异常，请联系{0}官方处理！", Application.ProductName), "信息",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                    }
                    else
                    {
                        if (sTime == default(DateTime))
                            sTime = DateTime.Now;
                        panel_mask.Visible = false;
                        this.UseWaitCursor = false;
                    }
                }));
            });
        }
    }
}
