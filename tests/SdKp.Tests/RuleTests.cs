/*
 * Tests the client's rules through its own classes: argument escaping reached by reflection, the
 * tray's menu and tip for each store state, re-registration when the server bcode changes, scanner
 * text parsed into rows, de-duplication of buyer entries, and list width set by optional columns.
 * The Ui helper drives the forms on their thread with Run, polls with WaitFor and changes the test
 * server's state through Get, Register and SaveColumns. Assertions after ReLoad poll rather than
 * read once, because the change shows up only after the reload has run.
 */
using RALSAFEN.SdKp.Client;
using RALSAFEN.SdKp.Client.Api;
using RALSAFEN.SdKp.Client.Library;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SdKp.Tests
{
    /// <summary>
    /// The rules the jobs rest on, related cases together.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void EscapeArgumentDoublesBackslashesOnlyBeforeQuotesAndTheEnd()
        {
            // EscapeArgument is private and static inside a non-public nested class, so it is
            // found by name and invoked with a null target.
            var escape = typeof(Win32Ex).GetNestedType("Controls", BindingFlags.NonPublic).GetMethod("EscapeArgument", BindingFlags.NonPublic | BindingFlags.Static);
            string Escape(string x) => (string)escape.Invoke(null, new object[] { x });
            // Input a\"b becomes a\\\"b: the backslash before the quote is doubled to two, and a
            // third escapes the quote itself.
            Assert.Equal("a\\\\\\\"b", Escape("a\\\"b"));
            // Only the trailing backslash is doubled; the one inside the path stays single.
            Assert.Equal("c:\\dir\\\\", Escape("c:\\dir\\"));
            Assert.Equal("a\\b", Escape("a\\b"));
            Assert.Equal("\\\"x\\\"", Escape("\"x\""));
            // Null passes straight through as null, and the empty string stays empty.
            Assert.Null(Escape(null));
            Assert.Equal("", Escape(""));
        }

        [Fact]
        public void CommonToolsReadsFlagsAndCutsTheFormUrl()
        {
            // The flags are static properties, so these asserts depend on what CommonTools holds
            // when the test runs.
            Assert.True(CommonTools.CheckPan);
            Assert.True(CommonTools.Debug);
            Assert.True(CommonTools.CheckUpdate);
            Assert.False(CommonTools.BinaryParsing);
            Assert.False(CommonTools.BaiWang_IEControls);
            Assert.Equal("http://example.test/fpkj/index.html", CommonTools.BaiWang_IEControlsURL);
        }

        [Fact]
        public void StoreStateChoosesTheMenuAndTheTip()
        {
            var tray = Ui.Tray();
            int storeid = new BStores().Storeid();
            // Only Available items are joined, in the order of this array, so the string lists the
            // visible menu entries, e.g. "mi_sc,mi_vip_application".
            string Menu() => string.Join(",", new[] { "mi_sc", "mi_cz", "mi_vip_application" }.Where(x => Ui.F<ToolStripMenuItem>(tray, x).Available));
            Assert.Equal("mi_vip_application", Ui.Run(Menu));

            // Enabling the store on the server only matters after ReLoad, and WaitFor is needed
            // because the menu does not change at once.
            Ui.Get($"test/enable?storeid={storeid}");
            Ui.Run(() => tray.ReLoad());
            Assert.True(Ui.WaitFor(() => Menu().Contains("mi_sc")));
            Assert.Contains("请充值", Ui.Run(() => tray.getNotifyIconText()));

            Ui.Get($"test/purchase?storeid={storeid}");
            Ui.Run(() => tray.ReLoad());
            Assert.True(Ui.WaitFor(() => Menu().Contains("mi_cz")));
            Assert.DoesNotContain("已启动", Ui.Run(() => tray.getNotifyIconText()));
        }

        [Fact]
        public void BcodeThatDiffersFromTheLocalOneReopensRegistration()
        {
            Ui.Register("661234567890-1-2");
            var tray = Ui.Run(() => { var f = new IconForm(); f.Show(); return f; });
            Assert.True(Ui.WaitFor(() => tray.invoiceList.Visible));
            Assert.Equal("661234567890-1-2", BCode.Get());

            // Changing the server's record alone makes the bcodes differ; the local bcode stays
            // "661234567890-1-2".
            var store = Ui.Server.Stores[new BStores().Storeid()];
            store.bcode = "991234567890-0-x";
            Ui.Run(() => tray.ReLoad());
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<RegistStore>().Any(x => x.Visible)));
            var regist = Ui.Run(() => Application.OpenForms.OfType<RegistStore>().Last(x => x.Visible));
            // The form starts with the local bcode already filled in and focused, ready to be
            // corrected.
            Assert.Equal("661234567890-1-2", Ui.Run(() => Ui.Control<TextBox>(regist, "txt_bcode").Text));
            Assert.Equal("txt_bcode", Ui.Run(() => regist.ActiveControl.Name));
            Ui.Run(() => regist.Close());

            // No server bcode and no plx held yet: registration opens too.
            store.bcode = "";
            Ui.Run(() => { var f = new IconForm(); f.Show(); return f; });
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<RegistStore>().Any(x => x.Visible)));
            Ui.Run(() => Application.OpenForms.OfType<RegistStore>().Last(x => x.Visible).Close());
        }

        [Fact]
        public void ScannerFormatsBecomeRows()
        {
            var list = Ui.Tray().invoiceList;
            string[] Scan(string text)
            {
                // Scanner_Process is called by name, and the newest row of dataList is read back;
                // each row is null followed by name, tax number, address, phone, bank and account.
                Ui.Run(() => Ui.Call(list, "Scanner_Process", text));
                return list.dataList.Values.Last();
            }
            // The outer CRLFs are dropped, and the empty field between the two tabs is skipped, so
            // the missing account comes out as "".
            Assert.Equal(new[] { null, "甲公司", "9131", "上海", "021", "银行", "" }, Scan("\r\n甲公司\t\t9131\t上海\t021\t银行\r\n"));
            Assert.Equal(new[] { null, "乙公司", "9132", "北京", "010", "银行", "6222" }, Scan("乙公司\t9132\t北京\t010\t银行\t6222"));
            // A space also separates address from phone and bank from account.
            Assert.Equal(new[] { null, "丙公司", "9133", "广州", "020", "银行", "6223" }, Scan("丙公司\t9133\t广州 020\t银行 6223"));
            Assert.Equal(new[] { null, "丁公司", "", "", "", "", "" }, Scan("丁公司"));

            // A scan after a deleted row gets an id of its own.
            int count = list.dataList.Count;
            Ui.Run(() => list.deleteFp(list.dataList.Keys.First()));
            Scan("戊公司");
            // With n rows, the delete leaves n-1 and the new scan brings the count back to n, so
            // the scan did not overwrite an existing key.
            Assert.Equal(count, list.dataList.Count);
        }

        [Fact]
        public void SameBuyerWithinOneSecondIsDroppedAndImageEntriesGetACaption()
        {
            var list = Ui.Tray().invoiceList;
            string Entry(string name, string tax, string mode = "0", string values = "[]") =>
                Newtonsoft.Json.JsonConvert.SerializeObject(new[] { mode == "1" ? "files/none.png" : "", name, tax, "", "", "", "", mode, values });
            list.updateFpEnd(Entry("甲公司", "9131"));
            // Same tax number within one second, so the entry is dropped even though the name
            // differs.
            list.updateFpEnd(Entry("甲公司二", "9131"));
            list.updateFpEnd(Entry("乙公司", "9132"));
            Assert.Equal(new[] { "甲公司", "乙公司" }, list.dataList.Values.Select(x => x[1]).ToArray());
            // Two seconds is past the one-second window, so the same tax number is accepted again
            // and makes a third row.
            Thread.Sleep(2000);
            list.updateFpEnd(Entry("甲公司三", "9131"));
            Assert.Equal(3, list.dataList.Count);

            System.IO.Directory.CreateDirectory(Ui.Server.FilesFolder);
            // Mode "1" points at files/none.png, so the image must exist in the server's files
            // folder before that entry arrives.
            using (var bmp = new System.Drawing.Bitmap(226, 200)) bmp.Save(System.IO.Path.Combine(Ui.Server.FilesFolder, "none.png"), System.Drawing.Imaging.ImageFormat.Png);
            list.updateFpEnd(Entry("", "", "1", "[{\"Field\":\"Phone\",\"Value\":\"138\"},{\"Field\":\"Remarks\",\"Value\":\"\"},{\"Field\":\"Other\",\"Value\":\"x\"}]"));
            var view = Ui.F<ListView>(list, "listView_main");
            // Only the non-empty Phone value gets a caption; the empty Remarks and the unknown
            // Other field add nothing.
            Assert.Equal("手机号:138", Ui.Run(() => view.Items.Cast<ListViewItem>().Last().Text.Trim()));
            // The image entry shows in the list view but adds no row to dataList.
            Assert.Equal(3, list.dataList.Count);
        }

        [Fact]
        public void ListWidthGrowsByTheVisibleOptionalColumns()
        {
            var tray = Ui.Tray();
            var list = tray.invoiceList;
            var grid = Ui.F<DataGridView>(list, "dataGridView_main");
            DataGridViewColumn Column(string name) => grid.Columns.Cast<DataGridViewColumn>().First(x => x.DataPropertyName == name);
            // The server's column settings, loaded as the tray loads them.
            void Load(bool phone, bool remarks)
            {
                // The config is keyed by the tray's storeid, so the settings apply to the store
                // under test.
                var config = new { storeid = tray.disc["storeid"], phoneEnable = phone, remarksEnable = remarks };
                Ui.SaveColumns(config);
                Ui.Run(() => list.Load_Config());
            }
            Load(false, true);
            // The base minimum width is 468, and each visible optional column adds its own width.
            Assert.Equal(468 + Column("Remarks").Width, Ui.Run(() => list.MinimumSize.Width));
            Load(true, true);
            // Phone and Remarks follow the flags; the order, room, table and seat columns stay
            // hidden.
            Assert.Equal(new[] { true, false, false, false, false, true },
                Ui.Run(() => new[] { "Phone", "OrderCode", "RoomCode", "TableCode", "SeatCode", "Remarks" }.Select(x => Column(x).Visible).ToArray()));
            Load(false, false);
            Assert.Equal(468, Ui.Run(() => list.MinimumSize.Width));
        }
    }
}
