/*
 * Runs the program's tray icon. On load it ends any running process named "bwkp" and deletes its
 * file. It then looks up the store record on a worker task and, back on the UI thread, fills the
 * disc dictionary, picks which payment menu items to show, sets the tray text and balloons, and
 * opens the live channel and the invoice list. ReLoad and MBXX run the same lookup again; MBXX
 * compares sdkpUsedEndTime before and after it to report an extension. The menu handlers open web
 * pages or other forms, and Exit writes the list's entries to a file before ending the message
 * loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Api;
using RALSAFEN.SdKp.Client.Library;
using FlaUI.Core;
using FlaUI.UIA3;
using Newtonsoft.Json;
using RestSharp;
using Microsoft.AspNet.SignalR.Client;
using System.Reflection;
using System.Data;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Linq;
using System.Media;
using System.IO.Ports;
using Application = System.Windows.Forms.Application;
using System.Collections.Generic;

namespace RALSAFEN.SdKp.Client
{
    public class IconForm : FormEx
    {
        /// <summary>
        /// Static, so it is shared by every IconForm in the process. OpenChatAndInvoice closes the
        /// previous channel before replacing it, so a reload does not leave the older one open.
        /// </summary>
        private static ChatClient1 Client = null;
        private MethodInfo ShowContextMenuMethodInfo;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mi_bjqr;
        private ToolStripMenuItem mi_showiv;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mi_reconnect;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mi_about;
        private ToolStripMenuItem mi_exit;
        private ToolStripMenuItem mi_cz;
        /// <summary>
        /// Created once in the constructor and then reused: the start signal, the tray click and
        /// the menu all call Show on this same instance.
        /// </summary>
        public InvoiceList invoiceList = null;
        private ToolStripMenuItem mi_share;
        private ToolStripMenuItem mi_bdkpr;
        private ToolStripMenuItem mi_config;
        public CzForm czForm = null;

        private ToolStripMenuItem mi_vip_application;
        private ToolStripMenuItem mi_sc;
        /// <summary>
        /// Local-time end of the usage period from the last lookup that got past the registration
        /// and config checks. Until then it stays at default(DateTime). MBXX reads it before and
        /// after a lookup to work out how many days were added.
        /// </summary>
        public DateTime sdkpUsedEndTime = default(DateTime);
        private IContainer components = null;

        public IconForm()
        {
            InitializeComponent();
            // Turns off the WinForms debug check on cross-thread control access. The worker-task
            // code in this class still sends its UI work through Invoke.
            CheckForIllegalCrossThreadCalls = false;

            invoiceList = new InvoiceList();
            czForm = new CzForm();

            // A timeout of -1 and executeOnlyOnce false keep the wait registered. OnProgramStarted
            // therefore runs on every signal of Program.ProgramStarted, not only the first, and
            // shows the invoice list each time.
            ThreadPool.RegisterWaitForSingleObject(Program.ProgramStarted, OnProgramStarted, null, -1, false);
            ShowContextMenuMethodInfo = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
        }

        private void OnProgramStarted(object state, bool timedOut)
        {
            // The callback arrives on a pool thread, so it re-enters itself on the UI thread
            // before touching invoiceList.
            if (InvokeRequired)
            {
                Invoke(new WaitOrTimerCallback(OnProgramStarted), state, timedOut);
                return;
            }
            invoiceList.Show();
        }
        
        /// <summary>
        /// Repeats the startup lookup with andOpenChat true, so the live channel is rebuilt. The
        /// invoice list config is reloaded only after the lookup and its UI work have finished.
        /// </summary>
        public void ReLoad()
        {
            IconForm_InitMenu(true, ()=> {
                invoiceList.Load_Config();
            }, CommonTools.CheckPan);
        }
        /// <summary>
        /// r picks the kind of message. If r contains "share", xx is shown only after a fresh
        /// lookup, with the extension it produced added. Otherwise a keyword in r picks the caption
        /// and icon.
        /// </summary>
        public void MBXX(string xx, string r)
        {
            if (r.Contains("share"))
            {
                // Taken before the lookup. The lookup's UI step overwrites sdkpUsedEndTime before
                // the continuation runs this lambda.
                DateTime startDateTime = sdkpUsedEndTime.AddSeconds(0);
                IconForm_InitMenu(false, ()=> {
                    DateTime endDateTime = sdkpUsedEndTime.AddSeconds(0);
                    // For example, if the end moved from 10 days ahead to 40 days ahead, days is
                    // 30 and the extension line is added. If the lookup stopped early and did not
                    // update the end time, days is 0 and only the end-date line is added.
                    int days = (int)(endDateTime - startDateTime).TotalDays;
                    string strDayAppend = days > 0 ? $"为您延期{days}天：" : "";
                    strDayAppend += endDateTime.ToString("yyyy/MM/dd") + "到期";
                    xx = xx + Environment.NewLine + strDayAppend;
                    MessageBox.Show(xx, "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }, true);
            }
            else
            {
                Invoke(new Action(()=> {
                    // The match must be found after the first character of r, because a keyword at
                    // index 0 returns 0, which fails the > 0 test. The checks run in order, Error,
                    // Question, Warning, so the first one found wins. The OKCancel result of the
                    // question box is not read.
                    if (r.IndexOf("Error", StringComparison.OrdinalIgnoreCase) > 0)
                        MessageBox.Show(xx, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else if (r.IndexOf("Question", StringComparison.OrdinalIgnoreCase) > 0)
                        MessageBox.Show(xx, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    else if (r.IndexOf("Warning", StringComparison.OrdinalIgnoreCase) > 0)
                        MessageBox.Show(xx, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    else
                        MessageBox.Show(xx, "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }));
            }
            
        }
        private void IconForm_Load(object sender, EventArgs e)
        {
            // Each process with this name is ended and its executable is deleted. Any failure,
            // such as access denied or a process that has already exited, is ignored, and the loop
            // moves on.
            foreach (var p in Process.GetProcessesByName("bwkp"))
            {
                try
                {
                    string fileName = p.MainModule.FileName;
                    p.Kill();
                    File.Delete(fileName);
                }
                catch { }
            }

            
            showBalloonTipNotify("提示", $"正在连接{ProjectName}服务.", ToolTipIcon.None, false, 200);
            Check_Updater(true);
            // Same sequence as ReLoad: look up the store, open the channel and the list, then load
            // the list config.
            IconForm_InitMenu(true, ()=> {
                invoiceList.Load_Config();
            }, CommonTools.CheckPan);
        }

        /// <summary>
        /// storeid and skey are read on the calling thread, and the query runs on a worker task.
        /// Every control change goes through Invoke. The action always runs last, in a continuation,
        /// even when the check throws and after the early returns inside the UI lambda, because
        /// those returns only leave that lambda.
        /// </summary>
        private void IconForm_InitMenu(bool andOpenChat = false, Action action = null, bool checkPan = true)
        {
            int storeid = bll.Storeid();
            string skey = bll.Skey();
            Task.Factory.StartNew(()=> {
                
                string res = bll.Select(storeid, skey);
                // "0" means the store is not registered. Any other text that does not start with
                // "{" is treated as a failure: "error" gets a cannot-connect text, and anything
                // else is shown exactly as received.
                if (res.Equals("0") || !res.StartsWith("{"))
                {
                    Invoke(new Action(()=> {
                        if (res.Equals("0"))
                        {
                            showBalloonTipNotify("警告", $"你的门店信息未登记，请联系{ ProjectName }官方处理！", ToolTipIcon.Warning);
                        }
                        else
                        {
                            showBalloonTipNotify("异常", res.Equals("error") ? $"无法连接{ ProjectName }服务" : res, ToolTipIcon.Error);
                        }
                    }));
                    
                }
                else
                {
                    // A template for Json.NET's anonymous-type deserialization. Fields missing
                    // from the JSON keep these defaults, for example state 0 and an empty
                    // bstoreOtherInfo array.
                    var resObj = new { storeid = 0, name = "", code = "", bcname = "", address = "", phone = "", linkman = "", taxpayerno = "", remark = "", state = 0, created_time = default(DateTime), update_time = default(DateTime), bstoreOtherInfo = new[] { new { storeid = 0, kpdz = 0, kpsj = 0, sksj = 0, skey = "", bcode = "", sdkp_use_time = default(DateTime), sdkp_user_start_time = default(DateTime), sdkp_user_end_time = default(DateTime) } }, bcode = "", phone2 = "", nsrsbh = "", nsrmc = "", emails = "", lastest_useage_bcode = "", lastest_useage_time = "" };
                    resObj = JsonConvert.DeserializeAnonymousType(res, resObj);
                    Invoke(new Action(() =>
                    {

                        // disc is written only on the UI thread, inside Invoke, so the forms that
                        // later read it see the values from the same lookup.
                        disc["storeid"] = resObj.storeid.ToString();
                        disc["name"] = resObj.name;
                        disc["code"] = resObj.code;
                        disc["bcname"] = resObj.bcname;
                        disc["address"] = resObj.address;
                        disc["phone"] = resObj.phone;
                        disc["linkman"] = resObj.linkman;
                        disc["taxpayerno"] = resObj.taxpayerno;
                        // An nsrmc value that is already set is kept. Only a missing or empty one
                        // falls back to the taxpayer number.
                        if (!disc.ContainsKey("nsrmc") || string.IsNullOrEmpty(disc["nsrmc"]))
                        {
                            disc["nsrmc"] = disc["taxpayerno"];
                        }
                        disc["state"] = resObj.state.ToString();

                        if (!string.IsNullOrEmpty(resObj.bcode))
                        {
                            // For example, "A12345-2-11" splits into three parts whose first part
                            // has six characters. It gives skpbh "A12345", kpjh "2" and plx "11".
                            // Values already in disc are not overwritten by the server's parts.
                            string[] arrBcode = resObj.bcode.Split('-');
                            if (arrBcode.Length == 3 && arrBcode[0].Length > 5 && arrBcode[1].Length > 0 && arrBcode[2].Length > 0)
                            {
                                if (!disc.ContainsKey("skpbh"))
                                {
                                    disc["skpbh"] = arrBcode[0];
                                }
                                if (!disc.ContainsKey("kpjh"))
                                {
                                    disc["kpjh"] = arrBcode[1];
                                }
                                if (!disc.ContainsKey("plx"))
                                {
                                    disc["plx"] = arrBcode[2];
                                }

                                // Reached only when the bcode has the three-part shape. A
                                // malformed or empty bcode leaves BCode unchanged.
                                BCode.Set(disc);
                            }

                        }
                        // Unless plx is "11", a missing server bcode or one that differs from
                        // BCode.Get() opens registration instead. In that case invoiceList.disc is
                        // not set and neither the channel nor the list is opened.
                        if ((!disc.ContainsKey("plx") || !disc["plx"].Equals("11")) && (resObj.bcode == null || resObj.bcode != BCode.Get()))
                        {
                            if (!disc.ContainsKey("name"))
                            {
                                disc["name"] = disc["nsrmc"];
                            }
                            if (!disc.ContainsKey("bcname"))
                            {
                                disc["bcname"] = disc["nsrmc"];
                            }
                            if (disc.ContainsKey("nsrsbh"))
                            {
                                disc["taxpayerno"] = disc["nsrsbh"];
                            }
                            RegistStore iv = new RegistStore();
                            // RegistStore gets false when the server has no bcode. Otherwise it
                            // gets whether the bcode ends with "-0-x".
                            if (resObj.bcode == null)
                            {
                                iv.SetDataText(disc, "bcode", false);
                            }
                            else
                            {
                                iv.SetDataText(disc, "bcode", resObj.bcode.EndsWith("-0-x"));
                            }
                            iv.Show();
                            return;
                        }
                        invoiceList.disc = disc;
                        if (resObj.bstoreOtherInfo.Length != 0)
                        {
                            // Only the first entry is checked, and it must carry this client's own
                            // storeid and skey. A mismatch shows a warning and stops here, so the
                            // channel and the invoice list are not opened.
                            if (resObj.bstoreOtherInfo[0].storeid.Equals(storeid) && resObj.bstoreOtherInfo[0].skey.Equals(skey))
                            {
                                // 配置初始正常
                            }
                            else
                            {
                                // 配置初始化失败
                                showBalloonTipNotify("警告", $"系统配置异常，请联系{ProjectName}官方处理！", ToolTipIcon.Warning);
                                return;
                            }
                        }
                        string tip = "";

                        // nowtime
                        DateTime nowTime = DateTime.Now.ToLocalTime();
                        // endtime
                        DateTime endTime = resObj.bstoreOtherInfo[0].sdkp_use_time;
                        // createdtime
                        DateTime createdTime = TimeZone.CurrentTimeZone.ToLocalTime(resObj.created_time);

                        // Both server times are converted to local time so that they can be
                        // compared with nowTime and shown in the user's clock.
                        endTime = TimeZone.CurrentTimeZone.ToLocalTime(endTime);

                        // Saved for MBXX. It is set before the expiry checks, so it is updated
                        // even when the period has already run out.
                        sdkpUsedEndTime = endTime.AddSeconds(0);

                        string sEndTime = endTime.ToString("yyyy/MM/dd HH:mm");
                        // 获取是否正式用户
                        var responsePurchased = new { success = false, data = new { enabled = false, purchased = false, purchasePrice = -1.0 }, message = String.Empty };
                        var anonymousType = responsePurchased;
                        try
                        {
                            string res_config = bll.bstoresConfig(resObj.storeid, "enabled,purchased,purchasePrice");
                            // Any failure, whether in the request or in parsing, leaves the
                            // defaults: success false and purchasePrice -1. An expired store then
                            // takes the plain recharge branch.
                            responsePurchased = JsonConvert.DeserializeAnonymousType(res_config, anonymousType);
                        }
                        catch
                        {
                            responsePurchased = anonymousType;
                        }

                        // 使用时间已到期
                        if (endTime < nowTime)
                        {
                            if (responsePurchased.success)
                            {
                                if (resObj.state == 0)
                                {
                                    if (responsePurchased.data != null && responsePurchased.data.enabled)
                                    {
                                        if (ShowOnlinePayFor)
                                        {
                                            if (responsePurchased.data.purchased)
                                            {
                                                // Menu items are only ever set visible in this
                                                // method, never hidden again, so an item shown by
                                                // one lookup stays visible after a later ReLoad.
                                                mi_cz.Visible = true;
                                            }
                                            else
                                            {
                                                mi_sc.Visible = true;
                                            }
                                            tip = "你的门店使用时间已到期（" + sEndTime + "），请充值！";

                                        }
                                        else
                                        {
                                            tip = $"你的门店使用时间已到期（{sEndTime}），请联系{ProductName}充值！";
                                        }
                                    }
                                    else
                                    {
                                        mi_vip_application.Visible = true;
                                        tip = "你的门店使用时间已到期（" + sEndTime + "），请申请成为正式用户！";
                                    }
                                }
                                else
                                {
                                    if (ShowOnlinePayFor)
                                    {
                                        mi_cz.Visible = true;
                                        tip = "你的门店使用时间已到期（" + sEndTime + "），请充值！";
                                    }
                                    else
                                    {
                                        tip = $"你的门店使用时间已到期（{sEndTime}），请联系{ProductName}充值！";
                                    }
                                }
                            }
                            else
                            {
                                if (ShowOnlinePayFor)
                                {
                                    mi_cz.Visible = true;
                                    tip = "你的门店使用时间已到期（" + sEndTime + "），请充值！";
                                }
                                else
                                {
                                    tip = $"你的门店使用时间已到期（{sEndTime}），请联系{ProductName}充值！";
                                }
                            }
                        }
                        else
                        {
                            // Before the end time, state 0 shows the same first-charge, recharge
                            // or VIP choice, but only when ShowOnlinePayFor is true, and it adds
                            // no warning tip. Only the tray text changes.
                            if (resObj.state.Equals(0))
                            {
                                if (ShowOnlinePayFor)
                                {
                                    #region 显示首充、充值菜单
                                    if (responsePurchased.success)
                                    {
                                        if (responsePurchased.data != null && responsePurchased.data.enabled)
                                        {
                                            if (responsePurchased.data.purchased)
                                            {
                                                mi_cz.Visible = true;
                                            }
                                            else
                                            {
                                                mi_sc.Visible = true;
                                            }
                                        }
                                        else
                                        {
                                            mi_vip_application.Visible = true;
                                        }
                                    }
                                    else
                                    {
                                        mi_cz.Visible = true;
                                    }
                                    #endregion
                                }
                                // Whole days are truncated. For example, 2.5 days left gives 2 and
                                // the "days remaining" text. 0.4 days left gives 0, and the text
                                // gives today's HH:mm end instead.
                                int days = (int)(endTime - nowTime).TotalDays;
                                if (days < 0)
                                {
                                    tip = "你的门店审核未通过！（" + sEndTime + "到期）";
                                }
                                else
                                {
                                    if (days > 0)
                                    {
                                        setNotifyIconText("信息", $"{ProjectName}已启动，你可以快速开票！（试用期剩" + days + "天）");
                                    }
                                    else
                                    {
                                        setNotifyIconText("信息", $"{ProjectName}已启动，你可以快速开票！（试用期今天" + endTime.ToString("HH:mm") + "到期）");
                                    }
                                    
                                }
                            }
                            else
                            {
                                if (ShowOnlinePayFor)
                                {
                                    mi_cz.Visible = true;
                                }
                                setNotifyIconText("信息", $"{ProjectName}已启动，你可以快速开票！（{ sEndTime}到期）");
                            }
                        }
                        // A non-empty tip means the period has expired and is shown as a warning.
                        // Otherwise the balloon repeats the title and text just stored by
                        // setNotifyIconText.
                        if (!string.IsNullOrEmpty(tip))
                        {
                            showBalloonTipNotify("警告", tip, ToolTipIcon.Warning, false);
                        }
                        else
                        {
                            notifyIcon1.ShowBalloonTip(1000);
                        }
                        // With andOpenChat false, as MBXX's share path passes, the channel and the
                        // list are left as they are.
                        OpenChatAndInvoice(andOpenChat);


                    }));
                }
            }).ContinueWith(t =>
            {
                if (action != null)
                {
                    Invoke(action);
                }
            });
            
        }

        /// <summary>
        /// Stores the title and text as the icon's defaults, then shows them. disableMenu does not
        /// change anything here.
        /// </summary>
        private void showBalloonTipNotify(string title = null, string text = null, ToolTipIcon icon = ToolTipIcon.Info, bool disableMenu = true, int timeout = 1000)
        {

            setNotifyIconText(title, text);
            notifyIcon1.BalloonTipIcon = icon;
            notifyIcon1.ShowBalloonTip(timeout, title, text, icon);
        }
        /// <summary>
        /// Null or empty arguments keep the current values. A 70-character text is cut to its first
        /// 63 characters for the tray tooltip, while the balloon keeps all 70.
        /// </summary>
        private void setNotifyIconText(string title = null, string text = null)
        {
            if (!string.IsNullOrEmpty(title))
                notifyIcon1.BalloonTipTitle = title;
            if (!string.IsNullOrEmpty(text))
                notifyIcon1.BalloonTipText = text;
            // On .NET Framework, NotifyIcon.Text throws ArgumentException at 64 characters or
            // more, so longer tray texts are cut to 63.
            if (!string.IsNullOrEmpty(text))
                notifyIcon1.Text = text.Length < 64 ? text : text.Substring(0, 63);
        }
        public string getNotifyIconText()
        {
            return notifyIcon1.Text;
        }

        /// <summary>
        /// Both the channel and the list open only when init is true. ConnectAsync is not awaited,
        /// so the list appears while the connection is still being made.
        /// </summary>
        public void OpenChatAndInvoice(bool init)
        {
            if (!init)
            {
                return;
            }
            // A reload replaces the live channel, so the previous one is closed first.
            Client?.Close();
            Client = new ChatClient1(this, invoiceList);
            LocalLog.Write("[实时通信]：开始连接.2");
            Client.ConnectAsync();

            invoiceList.Show();
        }
        private void mi_cz_Click(object sender, EventArgs e)
        {
            czForm.Show();
        }

        private void mi_bjqr_Click(object sender, EventArgs e)
        {

            // storeid and skey are put in the query string of the server's base address.
            // Process.Start opens the URL with the default handler.
            string url = $"{bll.api.Address}Store/QRCode?storeid={bll.Storeid()}&skey={bll.Skey()}";
            try
            {
                Process.Start(url);
            }
            catch
            {
                // If the default handler fails, the same URL is passed to Internet Explorer as an
                // argument.
                Process.Start("iexplore.exe", url);
            }
        }
        private void mi_bdkpr_Click(object sender, EventArgs e)
        {
            BdkprForm bdkprForm = new BdkprForm();
            bdkprForm.Show();
        }
        private void mi_showiv_Click(object sender, EventArgs e)
        {
            invoiceList.Show();
        }

        private void Mi_reconnect_Click(object sender, EventArgs e)
        {
            // Restarting is the only way to reconnect from the menu; it runs the whole startup
            // again.
            ApplicationEx.Restart(this);
        }

        private void Mi_share_Click(object sender, EventArgs e)
        {

            string url = $"{bll.api.Address}Store/ShareSdkp?storeid={bll.Storeid()}&skey={bll.Skey()}";
            try
            {
                Process.Start(url);
            }
            catch
            {
                Process.Start("iexplore.exe", url);
            }
        }

        private void mi_about_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm(version_old, version_new, disc);
            aboutForm.Show();
        }

        private void mi_exit_Click(object sender, EventArgs e)
        {
            // bat.txt in the program folder is overwritten on each exit, with one JSON line per
            // list entry.
            string batFilepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bat.txt");
            StreamWriter sw = new StreamWriter(batFilepath);

            foreach (var v in invoiceList?.dataList)
            {
                // Only the first 11 items of each entry are kept. For example, an entry with 15
                // items is written as an 11-element JSON array.
                sw.WriteLine(JsonConvert.SerializeObject(v.Value.Take(11)));
            }


            showBalloonTipNotify("提示", "程序即将退出,请稍等...", ToolTipIcon.None, false, 200);

            invoiceList?.Hide();
            sw.Close();
            Client?.Close();
            // Ends the message loop on this thread only. The writer is already closed at this
            // point, so the file has been flushed.
            Application.ExitThread();
        }

        private void NotifyIcon1_MouseUp(object sender, MouseEventArgs e)
        {
            // A left click brings up the invoice list. The right-click menu comes from the
            // ContextMenuStrip set on the icon.
            if (e.Button == MouseButtons.Left)
            {
                invoiceList.Show();
            }
        }

        private void mi_config_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm(invoiceList);
            settingsForm.Show();
        }

        private void mi_vip_application_Click(object sender, EventArgs e)
        {
            string storeid = null;
            // Nothing happens unless a lookup has already put storeid into disc.
            if (disc.TryGetValue("storeid", out storeid))
            {
                var response = new { success = false, data = new { enabled = false }, message = string.Empty };
                var anonymousType = response;
                try
                {
                    string res = bll.bstoresConfig(Convert.ToInt32(storeid), "enabled");
                    response = JsonConvert.DeserializeAnonymousType(res, response);
                }
                catch
                {
                    // A request failure, a parse failure or a non-numeric storeid all fall back to
                    // enabled false. In that case the application form is opened.
                    response = anonymousType;
                }
                //根据是否正式用户，提交不同的信息
                if (response.success && response.data != null &&response.data.enabled)
                {
                    showBalloonTipNotify("提示", "恭喜您，已经成为闪电会员，重启软件后生效。", ToolTipIcon.Info, false);
                }
                else
                {
                    VipApplication vipApplication = new VipApplication(this);
                    vipApplication.Show();
                }
            }
        }

        private void Mi_sc_Click(object sender, EventArgs e)
        {
            BuyForm buyForm = new BuyForm();
            buyForm.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The first three menu items start hidden and only IconForm_InitMenu shows them. The form
        /// itself is minimized and hidden from the taskbar, so only the tray icon is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.mi_sc = new ToolStripMenuItem();
            this.mi_cz = new ToolStripMenuItem();
            this.mi_vip_application = new ToolStripMenuItem();
            this.mi_bjqr = new ToolStripMenuItem();
            this.mi_bdkpr = new ToolStripMenuItem();
            this.mi_showiv = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mi_reconnect = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mi_config = new ToolStripMenuItem();
            this.mi_share = new ToolStripMenuItem();
            this.mi_about = new ToolStripMenuItem();
            this.mi_exit = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "闪电开票已启动，你可以快速开票！";
            this.notifyIcon1.BalloonTipTitle = "信息";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = this.Icon;
            this.notifyIcon1.Text = "闪电开票已启动，你可以快速开票！";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseUp += new MouseEventHandler(this.NotifyIcon1_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mi_sc,
            this.mi_cz,
            this.mi_vip_application,
            this.mi_bjqr,
            this.mi_bdkpr,
            this.mi_showiv,
            this.toolStripSeparator1,
            this.mi_reconnect,
            this.toolStripSeparator2,
            this.mi_config,
            this.mi_share,
            this.mi_about,
            this.mi_exit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(173, 258);
            // 
            // mi_sc
            // 
            this.mi_sc.Name = "mi_sc";
            this.mi_sc.Size = new Size(172, 22);
            this.mi_sc.Text = "首充";
            this.mi_sc.Visible = false;
            this.mi_sc.Click += new EventHandler(this.Mi_sc_Click);
            // 
            // mi_cz
            // 
            this.mi_cz.Name = "mi_cz";
            this.mi_cz.Size = new Size(172, 22);
            this.mi_cz.Text = "充值";
            this.mi_cz.Visible = false;
            this.mi_cz.Click += new EventHandler(this.mi_cz_Click);
            // 
            // mi_vip_application
            // 
            this.mi_vip_application.Name = "mi_vip_application";
            this.mi_vip_application.Size = new Size(172, 22);
            this.mi_vip_application.Text = "申请成为正式用户";
            this.mi_vip_application.Visible = false;
            this.mi_vip_application.Click += new EventHandler(this.mi_vip_application_Click);
            // 
            // mi_bjqr
            // 
            this.mi_bjqr.Name = "mi_bjqr";
            this.mi_bjqr.Size = new Size(172, 22);
            this.mi_bjqr.Text = "客人扫商家";
            this.mi_bjqr.Click += new EventHandler(this.mi_bjqr_Click);
            // 
            // mi_bdkpr
            // 
            this.mi_bdkpr.Name = "mi_bdkpr";
            this.mi_bdkpr.Size = new Size(172, 22);
            this.mi_bdkpr.Text = "商家扫客人";
            this.mi_bdkpr.Click += new EventHandler(this.mi_bdkpr_Click);
            // 
            // mi_showiv
            // 
            this.mi_showiv.Name = "mi_showiv";
            this.mi_showiv.Size = new Size(172, 22);
            this.mi_showiv.Text = "显示待开票列表";
            this.mi_showiv.Click += new EventHandler(this.mi_showiv_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(169, 6);
            // 
            // mi_reconnect
            // 
            this.mi_reconnect.Name = "mi_reconnect";
            this.mi_reconnect.Size = new Size(172, 22);
            this.mi_reconnect.Text = "重新连接";
            this.mi_reconnect.Click += new EventHandler(this.Mi_reconnect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(169, 6);
            // 
            // mi_config
            // 
            this.mi_config.Name = "mi_config";
            this.mi_config.Size = new Size(172, 22);
            this.mi_config.Text = "设置";
            this.mi_config.Click += new EventHandler(this.mi_config_Click);
            // 
            // mi_share
            // 
            this.mi_share.Name = "mi_share";
            this.mi_share.Size = new Size(172, 22);
            this.mi_share.Text = "分享";
            this.mi_share.Click += new EventHandler(this.Mi_share_Click);
            // 
            // mi_about
            // 
            this.mi_about.Name = "mi_about";
            this.mi_about.Size = new Size(172, 22);
            this.mi_about.Text = "关于";
            this.mi_about.Click += new EventHandler(this.mi_about_Click);
            // 
            // mi_exit
            // 
            this.mi_exit.Name = "mi_exit";
            this.mi_exit.Size = new Size(172, 22);
            this.mi_exit.Text = "退出";
            this.mi_exit.Click += new EventHandler(this.mi_exit_Click);
            // 
            // IconForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IconForm";
            this.ShowInTaskbar = false;
            this.Text = "IconForm";
            this.WindowState = FormWindowState.Minimized;
            this.Load += new EventHandler(this.IconForm_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
