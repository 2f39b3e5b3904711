/*
 * Fills a buyer's name, tax number, address/phone and bank/account into whichever invoicing
 * desktop program is running. The public Send calls choose one of two fill paths from a shared
 * setting. The Controls path scans running processes, finds the recognised program's invoice
 * window through UI Automation, locates its buyer edit boxes and writes the values into them. For
 * two of the recognised programs no boxes are located; an external helper executable is launched
 * with the values as command-line arguments instead. Failures come back as false with a
 * user-facing message in Err.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using FlaUI.Core;
using FlaUI.Core.AutomationElements;
using FlaUI.Core.AutomationElements.Infrastructure;
using FlaUI.Core.Conditions;
using FlaUI.Core.Definitions;
using FlaUI.UIA3;
using FlaUI.UIA3.Identifiers;

using RALSAFEN.SdKp.Client.Library;

using mshtml;

using MS.Automation;

namespace RALSAFEN.SdKp.Client.Api {
    public static class Win32Ex {
        /// <summary>
        /// Joins address with phone, and bank name with account number, without any separator, e.g.
        /// "Road 1" and "0101" become "Road 10101", then hands off to the four-field overload.
        /// </summary>
        public static bool Send(string GMF_MC, string GMF_NSRSBH, string GMF_DZ, string GMF_DH, string GMF_YH, string GMF_ZH, out string Err) {
            string dzdh = string.Format("{0}{1}", GMF_DZ, GMF_DH);
            string yhzh = string.Format("{0}{1}", GMF_YH, GMF_ZH);
            return Send(GMF_MC, GMF_NSRSBH, dzdh, yhzh, out Err);
        }

        /// <summary>
        /// Routes to IEControls when CommonTools.BaiWang_IEControls is set, otherwise to the UI
        /// Automation path in Controls; both report failures through Err.
        /// </summary>
        public static bool Send(string GMF_MC, string GMF_NSRSBH, string GMF_DZDH, string GMF_YHZH, out string Err) {
            if (CommonTools.BaiWang_IEControls) {
                return IEControls.Send(GMF_MC, GMF_NSRSBH, GMF_DZDH, GMF_YHZH, out Err);
            } else {
                return Controls.Send(GMF_MC, GMF_NSRSBH, GMF_DZDH, GMF_YHZH, out Err);
            }
        }
        /// <summary>
        /// Tells Send which helper executable to launch when GetControls found a program that is
        /// filled through the helper rather than through located boxes; None is left when no such
        /// program was seen.
        /// </summary>
        private enum SblxEnum {
            None,
            NewsKp,
            UkeyKp
        }
        /// <summary>
        /// Holds the buyer edit boxes located in one invoicing program's window, plus flags telling
        /// Send why filling through them is or isn't possible; instances come from GetControls.
        /// </summary>
        private class Controls {
            /// <summary>
            /// Process names without the .exe extension, compared case-insensitively against every
            /// running process; the first process to match one of them decides how filling
            /// proceeds.
            /// </summary>
            private const string skp = "kp"; //开票通服务端
            private const string skpCjt = "kp.Cjt"; //开票通服务端
            private const string kp = "newskkp"; //敏客开票软件
            private const string sjykp = "VATIssue Terminal"; //税友服务端
            private const string jsp = "Aisino.Framework.Startup"; //航信服务端
            private const string ukeykp = "UKeyKp"; //UKEY

            /// <summary>
            /// Name and tax-number boxes are required; address/phone and bank/account may be
            /// missing, and Send then skips them.
            /// </summary>
            public bool IsValid => TxTName != null && TxTTax != null;
            /// <summary>
            /// Set once a recognised program's process was found and its window search ran, even if
            /// no boxes came out of it; Send uses it to choose between asking for the invoicing
            /// screen and asking to start the program.
            /// </summary>
            public bool IsExist { get; private set; }
            /// <summary>
            /// Set for the two programs that are filled by launching a helper executable; no boxes
            /// are located for them, so IsValid stays false.
            /// </summary>
            public bool UsePython { get; set; }
            public SblxEnum Sblx { get; set; }
            public AutomationElement YiChen { get; private set; }
            //控件
            public TextBox TxTName { get; private set; }

            public TextBox TxTTax { get; private set; }

            public TextBox TxTAddressAndTel { get; private set; }

            public TextBox TxTBankAndAccount { get; private set; }

            public int TabCount = 0;
            /// <summary>
            /// Walks the running processes in enumeration order and returns on the first recognised
            /// one, so when several supported programs run at once that order decides which is
            /// used. Each branch finds the invoice window, collects its edit boxes and maps them to
            /// the four buyer fields. A result with no boxes and both flags false means nothing
            /// recognised was running.
            /// </summary>
            public static Controls GetControls() {
                UIAutomation automation = null;
                Controls controls = new Controls();
                foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses()) {
                    // This program's invoice form is looked for among the desktop's top-level
                    // panes and windows by its form class and a title ending in one of the
                    // invoice-type suffixes.
                    if (process.ProcessName.Equals(skpCjt, StringComparison.OrdinalIgnoreCase) || process.ProcessName.Equals(skp, StringComparison.OrdinalIgnoreCase)) {
                        using (UIAutomation root = UIAutomation.RootAutomation) {
                            var panes = new PropertyCondition(AutomationObjectIds.ControlTypeProperty, global::FlaUI.Core.Definitions.ControlType.Pane);
                            var windows = new PropertyCondition(AutomationObjectIds.ControlTypeProperty, global::FlaUI.Core.Definitions.ControlType.Window);
                            var condition = new OrCondition(panes, windows);
                            using (UIAutomation windowsList = root.Find(TreeScope.Children, condition)) {
                                automation = windowsList.Filter(x => {
                                    // Reading an element's properties can throw, for instance when
                                    // the window goes away mid-scan; such an element simply counts
                                    // as not matching.
                                    try {
                                        return x.ClassName == "TCustomBaseForm" && (x.Name.EndsWith("专用发票开具") ||
                                        x.Name.EndsWith("普通发票开具") || x.Name.EndsWith("普通发票（电子）") || x.Name.EndsWith("普通发票（卷式）") || x.Name.EndsWith("电子普通发票"));
                                    }
                                    catch {
                                        return false;
                                    }
                                });
                            }
                        }
                        controls.IsExist = true;
                        automation = automation.Find("Pane[ClassName^='TfrmFpkj_'] Pane.TGroupBox Edit");
                        // Boxes are mapped by position, sorted by the top edge of their bounding
                        // rectangle: e.g. tops at 300, 120 and 210 give name at 120, tax number at
                        // 210 and address/phone at 300.
                        automation.Sort((x, y) => x.BoundingRectangle.Y.CompareTo(y.BoundingRectangle.Y));
                        TextBox txt = null;
                        foreach (var item in automation.ToList()) {
                            txt = item.AsTextBox();
                            if (controls.TxTName == null) {
                                controls.TxTName = txt;
                            } else if (controls.TxTTax == null) {
                                controls.TxTTax = txt;
                            } else if (controls.TxTAddressAndTel == null) {
                                controls.TxTAddressAndTel = txt;
                            } else {
                                // The fourth box ends the scan and any further edits are ignored;
                                // with fewer than two boxes IsValid stays false.
                                controls.TxTBankAndAccount = txt;
                                break;
                            }

                        }
                        return controls;
                    }
                    // Both this program and the UKey one are filled by the helper executable: the
                    // loop stops here and returns without any boxes, leaving Send to launch the
                    // helper chosen by Sblx.
                    if (process.ProcessName.Equals(kp, StringComparison.OrdinalIgnoreCase)) {
                        controls.UsePython = true;
                        controls.Sblx = SblxEnum.NewsKp;
                        break;
                    }
                    if (process.ProcessName.Equals(ukeykp, StringComparison.OrdinalIgnoreCase)) {
                        controls.UsePython = true;
                        controls.Sblx = SblxEnum.UkeyKp;
                        break;
                    }
                    if (process.ProcessName.Equals(jsp, StringComparison.OrdinalIgnoreCase)) {
                        // First looks among this process's own windows for one whose title ends
                        // with any of the invoice-type suffixes; if none is found, the same test
                        // is run over the desktop's top-level windows.
                        automation = new UIAutomation(process.ProcessName, x =>
                        x.ControlType == global::FlaUI.Core.Definitions.ControlType.Window && 
                        (x.Name.EndsWith("开具增值税专用发票")
                        || x.Name.EndsWith("增值税专用发票开具")
                        || x.Name.EndsWith("开具增值税普通发票")
                        || x.Name.EndsWith("增值税普通发票开具")
                        || x.Name.EndsWith("开具增值税电子普通发票")
                         || x.Name.EndsWith("增值税电子普通发票开具")
                         || x.Name.EndsWith("开具增值税普通发票（卷式）")
                         || x.Name.EndsWith("增值税普通发票（卷式）开具")
                         || x.Name.EndsWith("开具增值税普通发票(卷票)")
                         || x.Name.EndsWith("增值税普通发票(卷票)开具")));
                        if (automation.Count == 0) {
                            using (UIAutomation root = UIAutomation.RootAutomation) {
                                var windows = new PropertyCondition(AutomationObjectIds.ControlTypeProperty, global::FlaUI.Core.Definitions.ControlType.Window);

                                using (UIAutomation windowsList = root.Find(TreeScope.Children, windows)) {
                                    automation = windowsList.Filter(x =>
                                        x.ControlType == global::FlaUI.Core.Definitions.ControlType.Window &&
                                        (x.Name.EndsWith("开具增值税专用发票")
                                        || x.Name.EndsWith("增值税专用发票开具")
                                        || x.Name.EndsWith("开具增值税普通发票")
                                        || x.Name.EndsWith("增值税普通发票开具")
                                        || x.Name.EndsWith("开具增值税电子普通发票")
                                         || x.Name.EndsWith("增值税电子普通发票开具")
                                         || x.Name.EndsWith("开具增值税普通发票（卷式）")
                                         || x.Name.EndsWith("增值税普通发票（卷式）开具")
                                         || x.Name.EndsWith("开具增值税普通发票(卷票)")
                                         || x.Name.EndsWith("增值税普通发票(卷票)开具")));
                                }
                            }
                        }
                        controls.IsExist = true;
                        // Here boxes are identified by the AutomationId of their parent pane
                        // rather than by position, so layout order doesn't matter; an edit under a
                        // pane with any other id is ignored, and a missing name or tax id leaves
                        // IsValid false.
                        automation = automation.Find("Pane[AutomationId^='com_gf'] > Edit");
                        automation.ForEach(x => {
                            var txt = x.AsTextBox();
                            switch (x.Parent.AutomationId) {
                                case "com_gfmc":
                                    controls.TxTName = txt;
                                    break;
                                case "com_gfsbh":
                                    controls.TxTTax = txt;
                                    break;
                                case "com_gfdzdh":
                                    controls.TxTAddressAndTel = txt;
                                    break;
                                case "com_gfzh":
                                    controls.TxTBankAndAccount = txt;
                                    break;
                            }
                        });
                        return controls;
                    }
                    if (process.ProcessName.Equals(sjykp, StringComparison.OrdinalIgnoreCase)) {
                        // The window is recognised loosely, by a class name containing "Window"
                        // and a title containing "Issue", again trying the process's windows
                        // before the desktop's.
                        automation = new UIAutomation(process.ProcessName, x => x.ClassName.Contains("Window") && x.Name.Contains("Issue"));
                        if (automation.Count == 0) {
                            using (UIAutomation root = UIAutomation.RootAutomation) {
                                var windows = new PropertyCondition(AutomationObjectIds.ControlTypeProperty, global::FlaUI.Core.Definitions.ControlType.Window);
                                using (UIAutomation windowsList = root.Find(TreeScope.Children, windows)) {
                                    automation = windowsList.Filter(x => x.ClassName.Contains("Window") && x.Name.Contains("Issue"));
                                }
                            }
                        }
                        controls.IsExist = true;
                        List<AutomationElement> txts = null;
                        // Takes the edits of the selected tab; if more than one tab reports being
                        // selected, the last one visited wins.
                        using (UIAutomation tabItem = automation.Find("Tab.TabControl > TabItem")) {
                            tabItem.ForEach(x => {
                                var tab = x.AsTabItem();
                                if (tab.IsSelected) {
                                    txts = x.Find("Edit");
                                }
                            });
                        }
                        // When no tab yields edits, falls back to text boxes in nested windows,
                        // logging how many were found; off-screen ones are skipped and so take no
                        // slot in the mapping.
                        if (txts == null || txts.Count == 0) {
                            using (UIAutomation tabItem = automation.Find("Window.Window Edit.TextBox")) {
                                LocalLog.Write("Window.Window Edit.TextBox:" + tabItem.Count.ToString(),100);
                                tabItem.ForEach(x => {
                                    if (!x.IsOffscreen) {
                                        if (txts == null) {
                                            txts = new List<AutomationElement>();
                                        }
                                        txts.Add(x);
                                    }

                                });
                            }
                        }

                        // Unlike the first branch, these edits are mapped in the order they were
                        // found, without sorting by position: first to name, then tax number,
                        // address/phone and bank/account.
                        if (txts != null) {
                            TextBox txt = null;
                            foreach (var item in txts) {
                                txt = item.AsTextBox();
                                if (controls.TxTName == null) {
                                    controls.TxTName = txt;
                                } else if (controls.TxTTax == null) {
                                    controls.TxTTax = txt;
                                } else if (controls.TxTAddressAndTel == null) {
                                    controls.TxTAddressAndTel = txt;
                                } else {
                                    controls.TxTBankAndAccount = txt;
                                    break;
                                }
                            }

                        }


                        return controls;
                    }

                }
                // Reached when no process matched, with IsExist still false, or by break for the
                // helper-filled programs, with UsePython true.
                return controls;
            }
            /// <summary>
            /// Escapes a value that will be wrapped in double quotes on a Windows command line.
            /// Before a quote, a run of backslashes is doubled plus one more to escape the quote;
            /// backslashes before any other character stay as they are; trailing ones are doubled
            /// so they don't escape the closing quote. E.g. a\"b becomes a\\\"b and C:\dir\ becomes
            /// C:\dir\\. Null or empty input is returned unchanged and formats as an empty quoted
            /// argument.
            /// </summary>
            private static string EscapeArgument(string value) {
                if (string.IsNullOrEmpty(value)) {
                    return value;
                }
                var sb = new StringBuilder();
                int backslashes = 0;
                foreach (char ch in value) {
                    if (ch == '\\') {
                        backslashes++;
                        continue;
                    }
                    if (ch == '"') {
                        sb.Append('\\', backslashes * 2 + 1);
                    } else {
                        sb.Append('\\', backslashes);
                    }
                    sb.Append(ch);
                    backslashes = 0;
                }
                sb.Append('\\', backslashes * 2);
                return sb.ToString();
            }
            /// <summary>
            /// Returns true once values were written to the located boxes or the helper process
            /// started; otherwise returns false with Err set. Any exception from locating or
            /// writing is caught, and its message is placed in Err and logged.
            /// </summary>
            public static bool Send(string GMF_MC, string GMF_NSRSBH, string GMF_DZDH, string GMF_YHZH, out string Err) {
                Err = string.Empty;
                try {
                    var controls = GetControls();
                    if (controls.IsValid) {
                        controls.TxTName.Focus();
                        controls.TxTName.Text = GMF_MC;
                        controls.TxTTax.Focus();
                        controls.TxTTax.Text = GMF_NSRSBH;
                        // Optional boxes that weren't located are skipped without failing the
                        // call.
                        if (controls.TxTAddressAndTel != null) {
                            controls.TxTAddressAndTel.Focus();
                            controls.TxTAddressAndTel.Text = GMF_DZDH;
                        }
                        if (controls.TxTBankAndAccount != null) {
                            controls.TxTBankAndAccount.Focus();
                            controls.TxTBankAndAccount.Text = GMF_YHZH;
                        }
                        return true;
                    } else {
                        // The helper is started and not waited for, so true only means the launch
                        // succeeded, not that the fields were filled.
                        if (controls.UsePython) {
                            using (Process process = new Process()) {
                                try {
                                    // The helper is resolved against the program's folder, whatever
                                    // the working directory.
                                    string curPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
                                    // NewsKp picks tianchong.exe; any other Sblx value, in
                                    // practice UkeyKp, picks tianchong_uk.exe.
                                    var name=controls.Sblx == SblxEnum.NewsKp ? "tianchong.exe" : "tianchong_uk.exe";
                                    ProcessStartInfo start = new ProcessStartInfo(curPath + @"\files\" + name);
                                    start.UseShellExecute = false;
                                    start.RedirectStandardOutput = true;
                                    // Each value is escaped and then wrapped in double quotes, so
                                    // spaces and quotes inside names or addresses stay within a
                                    // single argument.
                                    start.Arguments = string.Format(" \"{0}\" \"{1}\" \"{2}\" \"{3}\"", EscapeArgument(GMF_MC),
                                            EscapeArgument(GMF_NSRSBH), EscapeArgument(GMF_DZDH), EscapeArgument(GMF_YHZH));
                                    start.CreateNoWindow = true;
                                    process.StartInfo = start;
                                    process.Start();
                                    return true;
                                }
                                catch (Exception ex) {
                                    // A failed start, such as a missing helper file, is shown as a
                                    // request to bring the invoicing program to its invoicing
                                    // screen, with the real error only in the log.
                                    Err = "请确认已启动【开票软件】到【开票界面】(Python)";
                                    LocalLog.Write("Python调用失败:"+ex.Message, 0);
                                    return false;
                                }
                                finally {
                                    // Close releases this object's handle to the helper; it
                                    // doesn't end the helper process.
                                    process.Close();
                                }
                            }
                        } else {
                            // A recognised program without usable boxes asks the user to open the
                            // invoicing screen; with no recognised program the user is asked to
                            // start the program and go to that screen.
                            if (controls.IsExist) {
                                Err = "请打开【开票界面】";
                            } else {
                                Err = "请启动【开票软件】到【开票界面】";
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    Err = ex.Message;
                    LocalLog.Write(ex.Message, 0);
                }
                return false;
            }
        }

        public class WinINet {
            /// <summary>
            /// P/Invoke of the WinINet call that reports whether the machine has an internet
            /// connection; conState receives the connection flags and dwReserved is expected to be
            /// 0.
            /// </summary>
            [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
            public extern static bool InternetGetConnectedState(ref int conState, int dwReserved);
        }

    }
}
