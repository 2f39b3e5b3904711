/*
 * A base window that adds edge hiding, update checking and launching, and reparenting of a form
 * into a desktop shell window. Edge hiding works through shared state: OnLocationChanged
 * recomputes StopAnchor from the window position. A 100 ms timer, started in OnShown when
 * ScreenEdgeHide is on, reads StopAnchor and either slides the window fully onto the screen or
 * pushes it off, leaving a 2-pixel strip. The update path runs Check_Updater(bool), which asks
 * BStores for a newer version and then calls Updater to start a separate updater process and end
 * the UI thread.
 */
using RALSAFEN.SdKp.Client.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;

namespace RALSAFEN.SdKp.Client.Api
{
    public class FormEx : FormCurrent
    {
        public Dictionary<string, string> disc;

        #region "隐藏到边缘功能"
        /// <summary>
        /// 引导距离
        /// </summary>
        private const int GUIDE_DISTANCE = 15;
        /// <summary>
        /// 外凸距离
        /// </summary>
        private const int BULGE_DISTANCE = 3;

        #endregion
        #region 其他
        /// <summary>
        /// Get the child window(注：5为Get child window)
        /// </summary>
        public const int GW_CHILD = 5;
        /// <summary>
        /// Find Window
        /// </summary>
        /// <param name="lpClassName">Object Class Name</param>
        /// <param name="lpWindowName">Window Name</param>
        /// <returns></returns>
        [DllImport("user32", EntryPoint = "FindWindow")]
        public extern static IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Get Window
        /// </summary>
        /// <param name="hwnd">IntPtr.Zero Desktop，Otherwise，the value you get by calling the FindWindow function</param>
        /// <param name="wCmd">5 is the child，2 is the parent,max:GetWindow_Cmd</param>
        /// <returns></returns>
        [DllImport("user32", EntryPoint = "GetWindow")]
        public extern static IntPtr GetWindow(HandleRef hwnd, int wCmd);
        /// <summary>
        /// Set window's parent,注：The function is valid to set child obj
        /// </summary>
        /// <param name="hwndChild">current window to be set new parent</param>
        /// <param name="hwndNewParent">new parent</param>
        [DllImport("user32", EntryPoint = "SetParent")]
        public extern static IntPtr SetParent(IntPtr hwndChild, IntPtr hwndNewParent);
        /// <summary>
        /// Get Drawing object
        /// </summary>
        /// <param name="hwnd">handle</param>
        /// <param name="hrgnclip">IntPtr.Zero</param>
        /// <param name="fdwOptions">1024；1026；(1024 | 2)，maxDCX_Constant</param>
        /// <returns></returns>
        [DllImport("user32", EntryPoint = "GetDCEx")]
        public extern static IntPtr GetDCEx(IntPtr hwnd, IntPtr hrgnclip, Int32 fdwOptions);
        /// <summary>
        /// Set the size,position and status of a window
        /// </summary>
        /// <param name="hwnd">current window handle</param>
        /// <param name="hwndInsertAfter">max:FilterZ_Flags</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="cx">width</param>
        /// <param name="cy">height</param>
        /// <param name="wFlags">LayerModel,max:SetWindowPos_Flags</param>
        /// <returns></returns>
        [DllImport("user32", EntryPoint = "SetWindowPos")]
        public extern static bool SetWindowPos(HandleRef hwnd, HandleRef hwndInsertAfter, int x, int y, int cx, int cy, int wFlags);
        /// <summary>
        /// Release device context DC
        /// </summary>
        /// <param name="hwnd">current window handle</param>
        /// <param name="hdc">IntPtr.Zero</param>
        /// <returns>true for success</returns>
        [DllImport("user32", EntryPoint = "ReleaseDC")]
        public extern static int ReleaseDC(IntPtr hwnd, IntPtr hdc);
        /// <summary>
        /// Desktop's hierarchy
        /// </summary>
        /// 
        public enum DesktopLayer : int
        {
            /// <summary>
            /// Progman
            /// </summary>
            Progman = 0,
            /// <summary>
            /// Shell,├WorkerW
            /// </summary>
            SHELLDLL = 1,
            /// <summary>
            /// sheLLDefView
            /// </summary>
            FolderView = 2,
        }

        #endregion

        /// <summary>
        /// Only wires the timer here; it is enabled later in OnShown. ScreenEdgeHide is matched
        /// case-sensitively against the same four words CommonTools uses, so a missing key leaves
        /// edge hiding off.
        /// </summary>
        public FormEx()
            : base()
        {
            disc = new Dictionary<string, string>();
            bll = new BStores();
            //初始化屏幕边缘检测定时器
            var v = System.Configuration.ConfigurationManager.AppSettings["ScreenEdgeHide"];
            screenEdgeHide = v == "true" || v == "yes" || v == "on" || v == "1";
            StopRectTimer.Tick += StopRectTimer_Tick;
            StopRectTimer.Interval = 100;
        }
        public BStores bll = null;
        /// <summary>
        /// Both start at "1.0.0". Check_Updater overwrites them through ref, and the update prompt
        /// then reads them.
        /// </summary>
        public string version_old = "1.0.0";
        public string version_new = "1.0.0";
        public string unknown_usb_tip = "未检测到税控设备，请启动开票软件并进入到开票功能界面，或者联系“优E票”官方客服（电话：000-0000 0000，QQ：10000000）， 我们将为您提供远程协助。";

        public bool screenEdgeHide =false;  //检测窗体是否自动贴边
        System.Windows.Forms.Timer StopRectTimer = new System.Windows.Forms.Timer();
        internal AnchorStyles StopAnchor = AnchorStyles.None;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Edge hiding starts only once the form is visible. With the setting off the timer
            // never ticks, and StopAnchor has no effect.
            StopRectTimer.Enabled = screenEdgeHide;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A closed form stops the edge check; OnShown starts it again.
            StopRectTimer.Stop();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// 屏幕边缘检测定时器
        /// </summary>
        private void StopRectTimer_Tick(object sender, EventArgs e)
        {
            //如果鼠标进入，显示窗体    
            var rect = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            // The bounds and Cursor.Position are both screen coordinates. While the window is
            // hidden only the 2-pixel strip is on screen, so the pointer must touch that strip to
            // bring the window back.
            bool isInRect = rect.Contains(Cursor.Position);
            if (isInRect)
            {
                switch (StopAnchor)
                {
                    case AnchorStyles.Top:
                        this.Location = new Point(this.Location.X, 0); break;
                    case AnchorStyles.Left:
                        this.Location = new Point(0, this.Location.Y); break;
                    case AnchorStyles.Right:
                        this.Location = new Point(Screen.PrimaryScreen.Bounds.Width - this.Width, this.Location.Y); break;
                }
            }
            else
            {
                switch (StopAnchor)
                {
                    case AnchorStyles.Top:
                        // Leaves 2 pixels on screen: with Height 300, Y becomes -298. The move
                        // raises OnLocationChanged, and -298 still passes the Top test (at most
                        // 15), so StopAnchor keeps its value between ticks.
                        this.Location = new Point(this.Location.X, 2 - this.Height); break;
                    case AnchorStyles.Left:
                        this.Location = new Point(2 - this.Width, this.Location.Y); break;
                    case AnchorStyles.Right:
                        // Left becomes the screen width minus 2. This still passes the Right test
                        // in mStopAnchor whenever Width is at least 2, so the anchor stays Right.
                        this.Location = new Point(Screen.PrimaryScreen.Bounds.Width - 2, this.Location.Y); break;
                }
            }
        }

        /// <summary>
        /// 计算停靠模式
        /// </summary>
        private void mStopAnchor()
        {
            //计算所停靠边缘
            if (this.Top <= GUIDE_DISTANCE)
            {
                // Top is tested first, so a window within 15 pixels of both the top and left edges
                // docks to the top.
                StopAnchor = AnchorStyles.Top;
            }
            else if (this.Left <= GUIDE_DISTANCE)//计算所停靠边缘
            {
                StopAnchor = AnchorStyles.Left;
            }
            else if (this.Left >= (Screen.PrimaryScreen.Bounds.Width - this.Width))
            {
                // Right is chosen only when the window's right edge reaches or passes the primary
                // screen width; this side has no 15-pixel guide margin.
                StopAnchor = AnchorStyles.Right;
            }
            else
            {
                StopAnchor = AnchorStyles.None;
            }
        }


        protected override void OnLocationChanged(EventArgs e)
        {
            // Recomputing before the base call keeps StopAnchor current for LocationChanged
            // handlers and for the next timer tick.
            mStopAnchor();
            base.OnLocationChanged(e);
        }

        public void Check_Updater(bool update = true)
        {
            //启动时还原配置文件
            bll.RestoreAppConfig();

            //检测升级
            string path = "";
            if(Check_Updater(ref version_old, ref version_new, ref path))
            {
                if (version_new.Split('.').Length > 3 | !update)
                {
                    if (System.Windows.Forms.MessageBox.Show(string.Format("发现{0}已发布了新版本{1}，是否立即更新？", this.ProjectName, this.version_new),
                       "信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == System.Windows.Forms.DialogResult.OK)
                        Updater(version_old, version_new, path);
                }
                else Updater(version_old, version_new, path);
            }
        }


        /// <summary>
        /// Returns false without calling BStores when the CheckUpdate setting is off. It also
        /// returns false when BStores throws, because the empty catch swallows every exception; the
        /// ref arguments then hold whatever BStores wrote before the failure.
        /// </summary>
        public bool Check_Updater(ref string version_old, ref string version_new, ref string path)
        {
            if (CommonTools.CheckUpdate)
            {
                try
                {
                    // With Custom_update_xml_url set, this form's Update_xml_url is passed;
                    // otherwise BStores receives null.
                    if (Custom_update_xml_url ?
                        bll.Check_Updater(ref version_old, ref version_new, ref path, this.Update_xml_url) :
                        bll.Check_Updater(ref version_old, ref version_new, ref path, null))
                    {
                        return true;
                    }
                }
                catch { }

            }
            return false;

        }

        public void Updater(string version_old, string version_new, string path)
        {
            //更新前，先备份当前配置
            bll.BackupAppConfig();
            // The launch runs on a new thread. Invoke marshals ExitThread back to the UI thread,
            // which ends that thread's message loop after the updater process has started.
            new Thread(new ThreadStart(() =>
            {
                try
                {
                    var ux = Custom_update_xml_url ? Update_xml_url : BStores.update_xml_url;
                    // Builds four quoted arguments: the update XML URL, a version folder URL made
                    // by replacing "update.xml" with the new version, the old version, and the
                    // client executable path with forward slashes. With ux "x/update.xml" and
                    // version_new "1.2.3", the second argument ends in "x/1.2.3/".
                    var para = string.Format(" \"{0}\" \"{1}\" \"{2}\" \"{3}\"",
                        bll.api.Address+ux, bll.api.Address + ux.Replace("update.xml", version_new + "/"), version_old, path.Replace("\\", "/") + "SdKp.Client.exe");
                    System.Diagnostics.Process.Start("SdKp.ClientUpd.exe", para);
                    this.Invoke(new Action(() =>
                    {
                        Application.ExitThread();
                    }));
                }
                catch (Exception ex)
                {
                    // If the updater fails to start, the application keeps running and only this
                    // message, shown from the worker thread, reports it.
                    System.Windows.Forms.MessageBox.Show(ex.Message, "更新异常");
                }

            })).Start();
        }

        /// <summary>
        /// Finds the top-level window by class and title, then descends GW_CHILD zero, one or two
        /// times for Progman, SHELLDLL and FolderView; each GetWindow step takes the first child of
        /// the previous handle. A layer outside the enum leaves the result IntPtr.Zero.
        /// </summary>
        public IntPtr GetDesktopHandle(DesktopLayer layer, string lpClassName, string lpWindowName)
        {
            HandleRef h;
            IntPtr Desktop = new IntPtr();
            switch (layer)
            {
                case DesktopLayer.Progman:
                    Desktop = FindWindow(lpClassName, lpWindowName);
                    break;
                case DesktopLayer.SHELLDLL:
                    Desktop = FindWindow(lpClassName, lpWindowName);
                    h = new HandleRef(this, Desktop);
                    Desktop = GetWindow(h, GW_CHILD);
                    break;
                case DesktopLayer.FolderView:
                    Desktop = FindWindow(lpClassName, lpWindowName);
                    h = new HandleRef(this, Desktop);
                    Desktop = GetWindow(h, GW_CHILD);
                    h = new HandleRef(this, Desktop);
                    Desktop = GetWindow(h, GW_CHILD);
                    break;
            }
            return Desktop;
        }

        public void EmbedDesktop(object embeddedWindow, IntPtr childWindow, IntPtr parentWindow, int wFlags)
        {
            // embeddedWindow must be a Form: otherwise the as cast gives null, and form.Width
            // throws after SetParent has already run.
            var form = embeddedWindow as Form;
            var location = ShowTopPoint();
            HandleRef h2 = new HandleRef(form, childWindow);
            // An insert-after handle of 1 is HWND_BOTTOM for SetWindowPos, which places the window
            // at the bottom of the Z order.
            HandleRef h3 = new HandleRef(embeddedWindow, new IntPtr(1));
            SetParent(childWindow, parentWindow);
            // The position comes from ShowTopPoint, which uses this form's width, while the size
            // comes from the embedded form.
            SetWindowPos(h2, h3, location.X, location.Y, form.Width, form.Height, wFlags);
        }

        public Point ShowTopPoint()
        {
            // This is the top-right corner of the primary screen for this form: with a 1920-wide
            // screen and Width 282, the point is (1638, 0).
            int x = Screen.PrimaryScreen.Bounds.Width - this.Width;
            int y = 0;
            return new Point(x, y);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEx));
            this.SuspendLayout();
            // 
            // FormEx
            // 
            this.ClientSize = new System.Drawing.Size(282, 253);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEx";
            this.ResumeLayout(false);
        }
    }
}
