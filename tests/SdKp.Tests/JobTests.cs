using RALSAFEN.SdKp.Client;
using RALSAFEN.SdKp.Client.Api;
using RALSAFEN.SdKp.Client.Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SdKp.Tests
{
    /// <summary>
    /// One short test for each job a user reaches in the client, from registration (01) to the
    /// single-copy start (20), through the client's windows as Program joins them, against the
    /// stand-in server.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Joins the tray's store id and code into the channel name. For example, storeid "5" and
        /// code "A1" give "FEI-SdKp-Store-5-A1". Pushes are addressed to this name, and Job03 finds
        /// it at the start of the hub's routed lines.
        /// </summary>
        private static string ClientName(IconForm tray) => $"FEI-SdKp-Store-{tray.disc["storeid"]}-{tray.disc["code"]}";

        /// <summary>
        /// Serializes a nine-element JSON array in fixed positional order: image, name, tax number,
        /// four fixed texts, mode, then values. Values is embedded as a JSON string, not a nested
        /// array. Job09 uses mode "1" with an image path and an empty name and tax number.
        /// </summary>
        private static string Fptt(string name, string taxNo, string mode = "0", string image = "", string values = "[]") =>
            Newtonsoft.Json.JsonConvert.SerializeObject(new[] { image, name, taxNo, "地址", "电话", "银行", "账号", mode, values });

        private static void Click(DataGridView grid, string text, int row)
        {
            // Finds the first button column whose Text equals the given text; Job11 passes "" to
            // get the column with no caption. First throws InvalidOperationException when no
            // column matches.
            var column = grid.Columns.OfType<DataGridViewButtonColumn>().First(x => x.Text == text);
            // Builds the cell arguments for that column and row, together with the name of the
            // grid's form handler, so the cell click handler receives what a real click would give
            // it.
            Ui.Call(grid.FindForm(), "dataGridView_main_CellContentClick", grid, new DataGridViewCellEventArgs(column.Index, row));
        }

        [Fact]
        public void Job01_RegistrationRefusesBadInputThenRegistersAndOpensTheTray()
        {
            // Empties the saved storeid before registering. The server's store count is then taken
            // as the baseline that the later asserts count from.
            BStores.SaveSetting("storeid", "");
            int stores = Ui.Server.Stores.Count;
            var form = Ui.Run(() => { var f = new RegistStore(); f.Show(); return f; });
            // Fills the name, a fixed tax number and the device code, then presses register.
            // Returns the error label's text, or "" while the label is hidden.
            string Submit(string name, string bcode) => Ui.Run(() =>
            {
                Ui.Control<TextBox>(form, "txt_name").Text = name;
                Ui.Control<TextBox>(form, "txt_taxpayerno").Text = "91310000MA1K000009";
                Ui.Control<TextBox>(form, "txt_bcode").Text = bcode;
                Ui.Control<Button>(form, "btn_regist").PerformClick();
                var err = Ui.Control<Label>(form, "lab_err");
                return err.Visible ? err.Text : "";
            });
            // An empty name is refused with the required-field message, and a code whose first
            // part has 5 digits instead of 12 is refused as badly formatted.
            Assert.Equal("门店名称为必填项！", Submit("", "661234567890-0-11"));
            Assert.Contains("设备编号格式错误", Submit("测试门店", "12345-0-11"));
            // Neither refused submit reached the server.
            Assert.Equal(stores, Ui.Server.Stores.Count);

            Assert.Equal("", Submit("测试门店", "661234567890-0-11"));
            Assert.Equal(stores + 1, Ui.Server.Stores.Count);
            // The new store is read at key stores + 1 (with 3 stores before, key 4), and its skey
            // must equal the one BStores now returns.
            Assert.Equal(Ui.Server.Stores[stores + 1].skey, new BStores().Skey());
            // Success is shown by a tray form being open and the registration form being hidden.
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<IconForm>().Any() && !form.Visible));
        }

        [Fact]
        public void Job02_TrayChecksTheStoreAndKeepsTheExpiryInForce()
        {
            var tray = Ui.Tray();
            // The device code "661234567890-0-11" is held split on "-" as skpbh, kpjh and plx, and
            // BCode.Get joins the parts back together.
            Assert.Equal(new[] { "661234567890", "0", "11" }, new[] { tray.disc["skpbh"], tray.disc["kpjh"], tray.disc["plx"] });
            Assert.Equal("661234567890-0-11", BCode.Get());
            // With the expiry in force, the tooltip reports the expired time and not the started
            // state, the membership item is offered, and mi_sc is not.
            string tip = Ui.Run(() => tray.getNotifyIconText());
            Assert.Contains("使用时间已到期", tip);
            Assert.DoesNotContain("已启动", tip);
            Assert.True(Ui.Run(() => Ui.F<ToolStripMenuItem>(tray, "mi_vip_application").Available));
            Assert.False(Ui.Run(() => Ui.F<ToolStripMenuItem>(tray, "mi_sc").Available));
        }

        [Fact]
        public void Job03_LiveChannelAddsBuyersShowsNoticesAndSendsReceipts()
        {
            var tray = Ui.Tray();
            Ui.Push(ClientName(tray), "fptt", Fptt("北京样本科技有限公司", "91110000MA2B000002"));
            // The pushed name must appear at index 1 of a pending-list entry.
            Assert.True(Ui.WaitFor(() => tray.invoiceList.dataList.Values.Any(x => x[1] == "北京样本科技有限公司")));
            // The hub records the delivery from this client to the buyer, ending with "fptt:
            // received".
            Assert.Contains(Ui.Server.Hub.Routed, x => x.Contains($"{ClientName(tray)} -> buyer") && x.EndsWith("fptt: received"));

            // A dropped stream: the client reconnects and gets what was sent meanwhile.
            Ui.Server.Hub.Drop();
            Ui.Push(ClientName(tray), "fptt", Fptt("断线后公司", "91110000MA2B000003"));
            Assert.True(Ui.WaitFor(() => tray.invoiceList.dataList.Values.Any(x => x[1] == "断线后公司")));

            // An mbxx push is shown as a message with the pushed text.
            Ui.Push(ClientName(tray), "mbxx", "系统通知：明天维护");
            Assert.True(Ui.MessageShown("系统通知：明天维护"));
            // For mbxx_share the asserted message is one containing 到期, not the pushed text.
            Ui.Push(ClientName(tray), "mbxx_share", "分享成功");
            Assert.True(Ui.MessageShown("到期"));
        }

        [Fact]
        public void Job04_PendingListColumnsDeleteAndTheFillRefusedWhileExpired()
        {
            var tray = Ui.Tray();
            var list = tray.invoiceList;
            // Saved column settings turn the Phone column on before the list loads its
            // configuration.
            var config = new { storeid = tray.disc["storeid"], phoneEnable = true };
            Ui.SaveColumns(config);
            Ui.Run(() => list.Load_Config());
            var grid = Ui.F<DataGridView>(list, "dataGridView_main");
            Assert.True(Ui.Run(() => grid.Columns.Cast<DataGridViewColumn>().First(x => x.DataPropertyName == "Phone").Visible));

            // The values JSON carries a Phone field, which must land in the row's Phone cell.
            Ui.Push(ClientName(tray), "fptt", Fptt("上海示例商贸有限公司", "91310000MA1K000001", values: "[{\"Field\":\"Phone\",\"Value\":\"13800000000\"}]"));
            Assert.True(Ui.WaitFor(() => list.dataTableInvoice.Rows.Count == 1));
            Assert.Equal("13800000000", Ui.Run(() => list.dataTableInvoice.Rows[0]["Phone"]));

            // Fill is refused with the expiry message, and the row stays in the list.
            Ui.Run(() => Click(grid, "填充", 0));
            Assert.True(Ui.MessageShown("使用时间已到期"));
            Assert.Equal(1, Ui.Run(() => list.dataTableInvoice.Rows.Count));
            // Before the live channel hands the list its tray, the fill is refused the same way.
            list.iconForm = null;
            // With iconForm null, the second fill attempt must still leave the row in place.
            Ui.Run(() => Click(grid, "填充", 0));
            Assert.Equal(1, Ui.Run(() => list.dataTableInvoice.Rows.Count));
            // Delete removes both the grid row and the entry in dataList.
            Ui.Run(() => Click(grid, "删除", 0));
            Assert.Equal(0, Ui.Run(() => list.dataTableInvoice.Rows.Count));
            Assert.Empty(list.dataList);
        }

        [Fact]
        public void Job05_FillThroughTheHelperToolWithFourQuotedValues()
        {
            // Behind the expiry check: Win32Ex.Send as the fill buttons call it.
            Assert.False(Win32Ex.Send("甲", "1", "2", "3", "4", "5", out string err));
            // No invoicing window is running yet, so Send returns false and sets err to the
            // start-the-software message.
            Assert.Equal("请启动【开票软件】到【开票界面】", err);

            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files");
            Directory.CreateDirectory(folder);
            string helper = Path.Combine(folder, "tianchong.exe");
            // The helper script writes each argument it receives on its own line to args.txt
            // beside itself, so the test can read back exactly what Send passed.
            File.WriteAllText(helper, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > \"$(dirname \"$0\")/args.txt\"\n");
            // A copy of /bin/sleep named newskkp runs for 30 seconds; the second Send is made
            // while it is alive, whereas the first Send, made before it, failed.
            string fake = Path.Combine(Path.GetTempPath(), "newskkp");
            File.Copy("/bin/sleep", fake, true);
            Process.Start("chmod", $"+x \"{helper}\" \"{fake}\"").WaitForExit();
            // A process forked elsewhere in the meantime can hold a file just written open for a
            // moment, and then it won't run yet, so both are started until they do.
            Process kp = null;
            bool ready = false;
            // Tries up to 50 times. A try succeeds when the helper exits with 0 and the sleep copy
            // is still running after 300 ms; otherwise the sleep copy is killed and both are
            // started again.
            for (int i = 0; i < 50 && !ready; i++)
            {
                using (var run = Process.Start(new ProcessStartInfo(helper) { UseShellExecute = false }))
                {
                    run.WaitForExit();
                    kp = Process.Start(new ProcessStartInfo(fake, "30") { UseShellExecute = false });
                    ready = !kp.WaitForExit(300) && run.ExitCode == 0;
                    if (!ready && !kp.HasExited) kp.Kill();
                }
            }
            // Removes the args.txt written by the warm-up runs, so the wait below sees only the
            // file that Send produces.
            File.Delete(Path.Combine(folder, "args.txt"));
            using (kp)
            {
                string cwd = Directory.GetCurrentDirectory();
                try
                {
                    // Started from another working directory, the helper is still found.
                    Directory.SetCurrentDirectory(Path.GetTempPath());
                    // The values contain a double quote and a trailing backslash, which must reach
                    // the helper unchanged.
                    Assert.True(Win32Ex.Send("某\"公司", "9131", "上海", "021", "银行", "622\\", out err), err);
                    Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(folder, "args.txt")), 5000));
                    // The six values arrive as four: address and phone are joined ("上海" + "021"
                    // gives "上海021"), and bank and account are joined likewise.
                    Assert.Equal(new[] { "某\"公司", "9131", "上海021", "银行622\\" }, File.ReadAllLines(Path.Combine(folder, "args.txt")));
                }
                finally
                {
                    Directory.SetCurrentDirectory(cwd);
                    // Kills the sleep copy even when an assert fails; the using block then
                    // disposes it.
                    kp.Kill();
                }
            }
        }

        [Fact]
        public void Job06_ScannerTextBecomesARowAndCodesAreLookedUp()
        {
            var list = Ui.Tray().invoiceList;
            Ui.Run(() =>
            {
                Ui.F<CheckBox>(list, "CB_UseScanner").Checked = true;
                // Tab-separated scanner text: name, tax number, "广州 020", "银行 6222". The check
                // below expects "020", the part after the space, at index 4 of the row.
                Ui.F<TextBox>(list, "TXT_Scanner").Text = "广州测试公司\t91440100MA5C000003\t广州 020\t银行 6222";
            });
            Assert.True(Ui.WaitFor(() => list.dataList.Values.Any(x => x[1] == "广州测试公司" && x[4] == "020")));
            // A short code such as "1002" is looked up, and must bring back the buyer and tax
            // number pushed in Job03.
            Ui.Run(() => Ui.F<TextBox>(list, "TXT_Scanner").Text = "1002");
            Assert.True(Ui.WaitFor(() => list.dataList.Values.Any(x => x[1] == "北京样本科技有限公司" && x[2] == "91110000MA2B000002")));
            // Turns the scanner box off again after the checks.
            Ui.Run(() => Ui.F<CheckBox>(list, "CB_UseScanner").Checked = false);
        }

        [Fact]
        public void Job07_CloudSearchListsTitlesAndOpensTheTaxWindow()
        {
            var list = Ui.Tray().invoiceList;
            var box = Ui.F<ListBox>(list, "list_search");
            Ui.Run(() => { Ui.F<TextBox>(list, "txt_search").Text = "示例商"; Ui.F<Button>(list, "btn_search").PerformClick(); });
            // "示例商" must return no titles, while "示例商贸" returns exactly one.
            Assert.Equal(0, Ui.Run(() => box.Items.Count));
            Ui.Run(() => { Ui.F<TextBox>(list, "txt_search").Text = "示例商贸"; Ui.F<Button>(list, "btn_search").PerformClick(); });
            Assert.Equal(new[] { "上海示例商贸有限公司" }, Ui.Run(() => box.Items.Cast<object>().Select(x => x.ToString()).ToArray()));
            // Selecting the title and calling the click handler opens a TaxForm; the most recently
            // opened one must show the title's tax number.
            Ui.Run(() => { box.SelectedIndex = 0; Ui.Call(list, "list_search_Click", box, EventArgs.Empty); });
            var tax = Ui.Run(() => Application.OpenForms.OfType<TaxForm>().Last());
            Assert.Equal("91310000MA1K000001", Ui.Run(() => Ui.Control<TextBox>(tax, "txt_taxCode").Text));
        }

        [Fact]
        public void Job08_TextParsingFillsTheFieldsAndTheFillIsRefusedWhileExpired()
        {
            var tray = Ui.Tray();
            var form = Ui.Run(() => { var f = new TxtParsing(tray); f.Show(); return f; });
            Ui.Run(() =>
            {
                // One labelled line per field; the parsing must put each value into the textbox
                // listed at the same position below.
                Ui.F<TextBox>(form, "txt_ParseString").Text = "名称：上海示例商贸有限公司\n税号：91310000MA1K000001\n地址：上海市浦东新区\n电话：021-00000001\n开户行：示例银行\n账号：6222000000000001";
                Ui.F<Button>(form, "btn_Parsing").PerformClick();
            });
            Assert.Equal(new[] { "上海示例商贸有限公司", "91310000MA1K000001", "上海市浦东新区", "021-00000001", "示例银行", "6222000000000001" },
                Ui.Run(() => new[] { "txt_unit", "txt_taxCode", "txt_address", "txt_phone", "txt_bank", "txt_bankCode" }.Select(x => Ui.F<TextBox>(form, x).Text).ToArray()));
            // Pressing OK is refused with the expiry message, as the list's fill was.
            Ui.Run(() => Ui.F<Button>(form, "btn_Ok").PerformClick());
            Assert.True(Ui.MessageShown("使用时间已到期"));
        }

        [Fact]
        public void Job09_ImageEntryOpensInTheParsingWindowWithOcrByUrl()
        {
            var tray = Ui.Tray();
            Directory.CreateDirectory(Ui.Server.FilesFolder);
            // An 18-character tax number is drawn in 40-point black text on a white 900×120 image
            // and saved in the server's files folder, so the parsing window can read it from the
            // image URL.
            using (var bmp = new Bitmap(900, 120))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawString("913100001234567890", new Font(FontFamily.GenericSansSerif, 40), Brushes.Black, 10, 20);
                bmp.Save(Path.Combine(Ui.Server.FilesFolder, "buyer.png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            var list = tray.invoiceList;
            var view = Ui.F<ListView>(list, "listView_main");
            // Two image entries use mode "1" with an empty name and tax number, so both show up as
            // items in listView_main.
            Ui.Push(ClientName(tray), "fptt", Fptt("", "", "1", "files/buyer.png"));
            Ui.Push(ClientName(tray), "fptt", Fptt("", "", "1", "files/buyer.png"));
            Assert.True(Ui.WaitFor(() => view.Items.Count == 2));

            // Deleting the selected second item leaves one.
            Ui.Run(() => { view.Items[1].Selected = true; Ui.Call(list, "deleteItem_Click", view, EventArgs.Empty); });
            Assert.Equal(1, Ui.Run(() => view.Items.Count));
            Ui.Run(() =>
            {
                // The double-click lands 5 pixels inside the first item's bounds.
                var at = view.Items[0].Bounds;
                Ui.Call(list, "listView_main_MouseDoubleClick", view, new MouseEventArgs(MouseButtons.Left, 2, at.X + 5, at.Y + 5, 0));
            });
            // The double-clicked item leaves the list and is handed to the list's parsing form.
            Assert.Equal(0, Ui.Run(() => view.Items.Count));
            var parsing = Ui.F<TxtParsing>(list, "_ParsingForm");
            // Waits up to 30 seconds for the tax number read from the image. On failure, the
            // message shows the parse text and the image location.
            Assert.True(Ui.WaitFor(() => Ui.F<TextBox>(parsing, "txt_taxCode").Text == "913100001234567890", 30000), Ui.Run(() => Ui.F<TextBox>(parsing, "txt_ParseString").Text + "/" + Ui.F<PictureBox>(parsing, "img_view").ImageLocation));
        }

        [Fact]
        public void Job10_SettingsAreSavedAndSetTheListColumns()
        {
            var tray = Ui.Tray();
            var form = Ui.Run(() => { var f = new SettingsForm(tray.invoiceList); f.Show(); return f; });
            // Turning on room code and pressing OK saves the setting on the server and shows the
            // RoomCode column in the list.
            Ui.Run(() => { Ui.F<CheckBox>(form, "ck_roomCodeEnable").Checked = true; Ui.F<Button>(form, "btn_Ok").PerformClick(); });
            Assert.True(Ui.MessageShown("设置成功"));
            Assert.True((bool)Ui.Server.Stores[int.Parse(tray.disc["storeid"])].config["roomCodeEnable"]);
            var grid = Ui.F<DataGridView>(tray.invoiceList, "dataGridView_main");
            Assert.True(Ui.Run(() => grid.Columns.Cast<DataGridViewColumn>().First(x => x.DataPropertyName == "RoomCode").Visible));

            // A new settings window reads the saved value back as checked. Reset only clears the
            // checkbox, and nothing after it checks the server.
            var again = Ui.Run(() => { var f = new SettingsForm(tray.invoiceList); f.Show(); return f; });
            Assert.True(Ui.Run(() => Ui.F<CheckBox>(again, "ck_roomCodeEnable").Checked));
            Ui.Run(() => Ui.F<Button>(again, "btn_reset").PerformClick());
            Assert.False(Ui.Run(() => Ui.F<CheckBox>(again, "ck_roomCodeEnable").Checked));
        }

        [Fact]
        public void Job11_ClerksLoadBindAndTheAddDialogReloads()
        {
            var tray = Ui.Tray();
            var bll = new BStores();
            // The KprJoin request for 李四 gives the store one clerk, listed as 未绑定.
            Ui.Get($"Store/KprJoin?storeid={bll.Storeid()}&skey={bll.Skey()}&name=李四");
            var form = Ui.Run(() => { var f = new BdkprForm(); f.Show(); return f; });
            var table = Ui.F<DataTable>(form, "dataTableKpr");
            Assert.True(Ui.WaitFor(() => table.Rows.Count == 1 && (string)table.Rows[0]["State"] == "未绑定"));
            // The button column with an empty caption binds the clerk in row 0. The server then
            // records UserStatus 1 for that store's clerk.
            Ui.Run(() => Click(Ui.F<DataGridView>(form, "dataGridView_main"), "", 0));
            Assert.True(Ui.WaitFor(() => (string)table.Rows[0]["State"] == "已绑定"));
            Assert.Equal(1, Ui.Server.Clerks.Single(x => x.Storeid == bll.Storeid()).UserStatus);

            // 王五 joins before the add dialog opens, so closing the dialog must reload the table to
            // two rows.
            Ui.Get($"Store/KprJoin?storeid={bll.Storeid()}&skey={bll.Skey()}&name=王五");
            Ui.Post(() => Ui.F<Button>(form, "btn_add").PerformClick());
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<BdKprAddForm>().Any(x => x.Visible)));
            var add = Ui.Run(() => Application.OpenForms.OfType<BdKprAddForm>().Last(x => x.Visible));
            // The dialog's QR image comes from KprQRCode for this store and skey.
            Assert.EndsWith($"Store/KprQRCode?storeid={bll.Storeid()}&skey={bll.Skey()}", Ui.Run(() => Ui.F<PictureBox>(add, "img_qrcode").ImageLocation));
            Ui.Run(() => Ui.F<Button>(add, "btn_close").PerformClick());
            // On failure, the message lists column 1 of each row.
            Assert.True(Ui.WaitFor(() => table.Rows.Count == 2), string.Join(",", table.Rows.Cast<DataRow>().Select(x => x[1])));
        }

        [Fact]
        public void Job12_FirstRechargeShowsTheOrderQrAndWaitsForPayment()
        {
            var tray = Ui.Tray();
            var bll = new BStores();
            // test/enable is called before BuyForm opens; the form is ready once panel_mask hides,
            // and the amount label must contain 99.
            Ui.Get($"test/enable?storeid={bll.Storeid()}");
            var form = Ui.Run(() => { var f = new BuyForm(); f.Show(); return f; });
            Assert.True(Ui.WaitFor(() => !Ui.F<Panel>(form, "panel_mask").Visible));
            Assert.Contains("99", Ui.Run(() => Ui.F<Label>(form, "lab_money").Text));
            Ui.Run(() => Ui.Call(form, "panel_repeater_link_go_Click", form, EventArgs.Empty));
            var order = form.store_recharge_order;
            // The QR image URL carries the order's productid on the wxapi path.
            Assert.Equal($"{WebApi.HttpServerUrl}wxapi/qrcode?productid={order.productid}", Ui.Run(() => Ui.F<PictureBox>(form, "img_qrcode").ImageLocation));
            // No success message may appear within 2500 ms while the order is unpaid.
            Assert.False(Ui.MessageShown("充值成功", 2500));
            // The loop count is read before payment and handed to WaitForRestart after the success
            // message.
            int loops = Ui.Loops;
            // test/pay is called with the order's productid, after which the success message must
            // appear.
            Ui.Get($"test/pay?productid={order.productid}");
            Assert.True(Ui.MessageShown("充值成功"));
            Ui.WaitForRestart(loops);
        }

        [Fact]
        public void Job13_RechargeWindowShowsTheOrderQrAndWaitsForPayment()
        {
            var tray = Ui.Tray();
            Ui.Run(() => tray.czForm.Show());
            // The recharge window is ready once it holds an order and shows the quantity 12.
            Assert.True(Ui.WaitFor(() => tray.czForm.store_recharge_order != null && Ui.F<Label>(tray.czForm, "lab_money").Text == "充值数量：12"));
            Ui.Run(() => Ui.F<Button>(tray.czForm, "btn_ap").PerformClick());
            int productid = tray.czForm.store_recharge_order.productid;
            // The alipay button switches the QR image to the alipayapi path with the same
            // productid.
            Assert.Equal($"{WebApi.HttpServerUrl}alipayapi/qrcode?productid={productid}", Ui.Run(() => Ui.F<PictureBox>(tray.czForm, "img_qrcode").ImageLocation));
            Assert.False(Ui.MessageShown("充值成功", 2500));
            int loops = Ui.Loops;
            Ui.Get($"test/pay?productid={productid}");
            Assert.True(Ui.MessageShown("充值成功"));
            Ui.WaitForRestart(loops);
        }

        [Fact]
        public void Job14_MembershipApplicationSendsRemarksOrShowsTheServerMessage()
        {
            var tray = Ui.Tray();
            var form = Ui.Run(() => { var f = new VipApplication(tray); f.Show(); return f; });
            Ui.Run(() => { Ui.F<TextBox>(form, "txt_remarks").Text = "请联系13800000000"; Ui.F<Button>(form, "btn_Ok").PerformClick(); });
            Assert.True(Ui.MessageShown("提交成功"));
            // The remarks are stored on the server record for this store.
            Assert.Equal("请联系13800000000", Ui.Server.Stores[int.Parse(tray.disc["storeid"])].remarks);

            // Store id 9999 is not a server store, so the server's "门店不存在" text must show in the
            // error label.
            tray.disc["storeid"] = "9999";
            var other = Ui.Run(() => { var f = new VipApplication(tray); f.Show(); return f; });
            Ui.Run(() => Ui.F<Button>(other, "btn_Ok").PerformClick());
            Assert.Equal("门店不存在", Ui.Run(() => Ui.F<Label>(other, "lab_err").Text));
        }

        [Fact]
        public void Job15_AboutShowsVersionsAndTheStore()
        {
            var tray = Ui.Tray();
            var form = Ui.Run(() => { var f = new AboutForm(tray.version_old, tray.version_new, tray.disc); f.Show(); return f; });
            string text = Ui.Run(() => Ui.F<Label>(form, "lab_about").Text);
            Assert.Contains("开票助手", text);
            Assert.Contains("门店名称：测试门店", text);
            Assert.Contains("门店编号：" + tray.disc["code"], text);
            // The about text must include this fixed text besides the product, store name and
            // store code.
            Assert.Contains("000-0000 0000", text);
        }

        [Fact]
        public void Job16_StoreQrCodeAndShareItemsOpenTheStorePages()
        {
            // Mono's Process.Start opens no URL, so both items start iexplore.exe: a script by that
            // name first on PATH records the URL it was handed.
            string folder = Path.Combine(Path.GetTempPath(), "iexplore-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string browser = Path.Combine(folder, "iexplore.exe"), urls = Path.Combine(folder, "urls.txt");
            File.WriteAllText(browser, $"#!/bin/sh\necho \"$1\" >> \"{urls}\"\n");
            Process.Start("chmod", $"+x \"{browser}\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Puts the script folder first on PATH, joined with ":" as a Unix path list.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                var tray = Ui.Tray();
                var bll = new BStores();
                string query = $"?storeid={bll.Storeid()}&skey={bll.Skey()}";
                // Calls the tray handler, waits up to 5 seconds until the URL file has count
                // lines, and returns the last line. With count 2, the second item's URL is
                // returned.
                string Open(string handler, int count)
                {
                    Ui.Run(() => Ui.Call(tray, handler, tray, EventArgs.Empty));
                    Assert.True(Ui.WaitFor(() => File.Exists(urls) && File.ReadAllLines(urls).Length == count, 5000));
                    return File.ReadAllLines(urls)[count - 1];
                }
                Assert.Equal(Ui.Server.BaseUrl + "Store/QRCode" + query, Open("mi_bjqr_Click", 1));
                // The QR page names the store, and the share page links to the store's QR page.
                Assert.Contains("测试门店", Ui.Get("Store/QRCode" + query));
                Assert.Equal(Ui.Server.BaseUrl + "Store/ShareSdkp" + query, Open("Mi_share_Click", 2));
                Assert.Contains("Store/QRCode?storeid=" + bll.Storeid(), Ui.Get("Store/ShareSdkp" + query));
            }
            finally
            {
                // Restores PATH and removes the script folder even when an assert fails.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Job17_ReconnectQueriesTheStoreAgainAndOpensANewChannel()
        {
            var tray = Ui.Tray();
            // Client is read as a private static field of IconForm through reflection.
            var field = typeof(IconForm).GetField("Client", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var before = field.GetValue(null);
            Ui.Run(() => Ui.Call(tray, "Mi_reconnect_Click", tray, EventArgs.Empty));
            // Reconnect must replace Client with a new object whose list reports a live channel. A
            // push after that must reach the list.
            Assert.True(Ui.WaitFor(() => field.GetValue(null) != before && ((ChatClient1)field.GetValue(null)).invoiceList.chatClient1Connected));
            Ui.Push(ClientName(tray), "fptt", Fptt("重连后公司", "91310000MA1K000002"));
            Assert.True(Ui.WaitFor(() => tray.invoiceList.dataList.Values.Any(x => x[1] == "重连后公司")));
        }

        [Fact]
        public void Job18_ExitKeepsThePendingRowsForTheNextStart()
        {
            var tray = Ui.Tray();
            Ui.Push(ClientName(tray), "fptt", Fptt("退出前公司", "91310000MA1K000003"));
            Assert.True(Ui.WaitFor(() => tray.invoiceList.dataList.Count == 1));
            int loops = Ui.Loops;
            // Exit must write the pending row into bat.txt in the base directory, and the next
            // tray start must load it back.
            Ui.Run(() => Ui.Call(tray, "mi_exit_Click", tray, EventArgs.Empty));
            Ui.WaitForRestart(loops);
            string bat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bat.txt");
            Assert.Contains("退出前公司", File.ReadAllText(bat));

            var next = Ui.Tray();
            Assert.True(Ui.WaitFor(() => next.invoiceList.dataList.Values.Any(x => x[1] == "退出前公司")));
            // Deletes bat.txt after the check.
            File.Delete(bat);
        }

        [Fact]
        public void Job19_NewerVersionIsHandedToTheUpdater()
        {
            var tray = Ui.Tray();
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientUpd.log");
            string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            File.Delete(log);
            Ui.Server.Version = "1.0.1";
            try
            {
                int loops = Ui.Loops;
                Ui.Run(() => tray.Check_Updater(true));
                Ui.WaitForRestart(loops);
                Assert.True(Ui.WaitFor(() => File.Exists(log), 10000));
                // The updater log line holds the update.xml URL, the version folder URL and the
                // current version, separated by " | ".
                Assert.Contains($"{WebApi.HttpServerUrl}update/update.xml | {WebApi.HttpServerUrl}update/1.0.1/ | 1.0.0.0 | ", File.ReadAllText(log));
                // The update leaves a .bak copy of the config file.
                Assert.True(File.Exists(config + ".bak"));
            }
            finally
            {
                // Puts the server version back even when an assert fails.
                Ui.Server.Version = "1.0.0";
            }
            Ui.Tray();
            // After the next tray start, the .bak copy is gone.
            Assert.False(File.Exists(config + ".bak"));
        }

        [Fact]
        public void Job20_SecondStartShowsThePendingListOfTheFirst()
        {
            // The handle Program.Main makes for the first copy; a second copy only signals it.
            var started = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
            // The field ProgramStarted is set through reflection before the tray starts. It is an
            // AutoReset handle, so one Set releases one waiter.
            Ui.ProgramType.GetField("ProgramStarted").SetValue(null, started);
            var tray = Ui.Tray();
            Ui.Run(() => tray.invoiceList.Hide());
            // The signal is sent while the list is hidden, and must make the list visible again.
            started.Set();
            Assert.True(Ui.WaitFor(() => tray.invoiceList.Visible));
        }
    }
}
