/*
 * Keeps a list of pending invoice recipients and lets the user send a chosen one through
 * Win32Ex.Send or delete it. Entries arrive as JSON strings through updateFpEnd (also replayed
 * from bat.txt at load), from a barcode scanner, or from a cloud title search. Text entries become
 * rows in dataTableInvoice, which is bound to the grid. The full positional string array for each
 * row is kept in dataList under the row's Snowflake id. Image entries go into the image list,
 * listView_main and the URL list, which are kept index-aligned. A background thread, gated by mre
 * while the scanner checkbox is ticked, reads the hidden scanner box through the UI thread and
 * passes the text to Scanner_Process.
 */
using EInvoice.Util;
using RALSAFEN.SdKp.Client.Api;
using RALSAFEN.SdKp.Client.Library;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace RALSAFEN.SdKp.Client
{
    public partial class InvoiceList : FormEx
    {
        /// <summary>
        /// Plays msg.wav from the startup folder; PlaySync blocks the UI thread until the sound
        /// ends.
        /// </summary>
        private System.Media.SoundPlayer player = new System.Media.SoundPlayer();
        public bool chatClient1Connected = false;
        /// <summary>
        /// Size captured on the first Shown; the resize handlers keep forcing the form back to it.
        /// </summary>
        public Size initSize = Size.Empty;
        /// <summary>
        /// Owns the table that bindingSource_main shows in the grid.
        /// </summary>
        private DataSet dataSetInvoice = null;
        /// <summary>
        /// Rows shown in the text tab; column 0 is Id, which deleteFp and the grid buttons read by
        /// position.
        /// </summary>
        public DataTable dataTableInvoice = null;
        /// <summary>
        /// Image URLs in the same order as listView_main_imageList, so position i in both refers to
        /// the same picture.
        /// </summary>
        private List<string> list = new List<string>();
        /// <summary>
        /// Maps a row Id to its positional array: [1] title, [2] tax number, [3] and [4] address
        /// and phone, [5] and [6] bank and account; updateFpEnd rows carry a timestamp appended
        /// last.
        /// </summary>
        public Dictionary<Int64, string[]> dataList = null;
        /// <summary>
        /// 用于保存智能搜索过滤器
        /// </summary>
        private SortedDictionary<int, string> invoice_filtersaved = new SortedDictionary<int, string>();
        /// <summary>
        /// 用于保存每一列的排序信息
        /// </summary>
        private SortedDictionary<int, string> invoice_sortsaved = new SortedDictionary<int, string>();
        /// <summary>
        /// Background polling thread for scanner input, started in the constructor and never
        /// stopped; IsBackground lets the process exit while it waits.
        /// </summary>
        private Thread scanThread;
        /// <summary>
        /// Refreshed on every change to TXT_Scanner; the polling thread checks GetWorkingState
        /// before taking the box's text.
        /// </summary>
        private InputState inputState = new InputState();
        /// <summary>
        /// Matches input that is either all digits or an http(s) URL; such scans are always
        /// resolved by the server.
        /// </summary>
        private Regex regex = new Regex(@"^([0-9]+|https?://.*)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Gate for the scanner thread: set while CB_UseScanner is checked, reset otherwise, so the
        /// loop blocks in WaitOne when scanning is off.
        /// </summary>
        private ManualResetEvent mre;

        public InvoiceList()
        {
            InitializeComponent();
            // Created after InitializeComponent because it reads the checkbox state; the box
            // starts unchecked, so the thread starts blocked.
            mre = new ManualResetEvent(CB_UseScanner.Checked);

            invoice_filtersaved.Add(0, "");
            invoice_sortsaved.Add(0, "");

            // SetDataColumnsInvoice replaces this table with the one it adds to dataSetInvoice,
            // and that later table is the one bound to the grid.
            dataTableInvoice = new DataTable();
            dataSetInvoice = new DataSet();
            SetDataColumnsInvoice();

            this.lab_tel.Text = this.Hotline;


            // Runs on the UI thread through Invoke, so reading and clearing happen in one step and
            // no keystroke can land between them.
            Func<string> getScanTxt = () =>
            {
                string txt = TXT_Scanner.Text;
                TXT_Scanner.Clear();
                return txt;
            };
            //启动线程
            scanThread = new Thread(() =>
            {
                while (true)
                {
                    mre.WaitOne();
                    // The text is taken only while GetWorkingState returns false, so the read
                    // waits on inputState.
                    if (!inputState.GetWorkingState())
                    {
                        string value = (string)this.Invoke(getScanTxt);
                        if (value.Length > 0)
                        {
                            // Scanner_Process runs here on the scanner thread; it adds the row
                            // on the UI thread.
                            Scanner_Process(value);
                        }
                    }

                    // Sets the polling rate: while scanning is on, the box is checked about every
                    // 200 ms.
                    Thread.Sleep(200);
                }

            })
            { IsBackground = true };
            scanThread.Start();
        }

        public IconForm iconForm { get; set; }

        /// <summary>
        /// 加载云函数配置
        /// </summary>
        public void Load_Config()
        {
            Int32 storeid = bll.Storeid();
            var data = new Dictionary<string, string>();
            data.Add("storeid", storeid.ToString());
            try
            {
                String _Json_WxConfig = WebApi.Post(WebApi.HttpServerUrl + "wxapi/getconfig", data);
                // Template for DeserializeAnonymousType; the defaults apply to any field missing
                // from the reply.
                var c_json = new
                {
                    success = false,
                    message = string.Empty,
                    data = new
                    {
                        storeid = 0,
                        phoneEnable = false/**手机号* */ ,
                        orderCodeEnable = false/**订单号* */ ,
                        roomCodeEnable = false/**房间号* */ ,
                        tableCodeEnable = false/**桌号* */ ,
                        seatCodeEnable = false/**座位号* */ ,
                        remarksEnable = false/**备注* */
                    }
                };
                c_json = JsonConvert.DeserializeAnonymousType(_Json_WxConfig, c_json);
                // A reply without success, data, or a positive storeid is ignored.
                if (c_json.success && c_json.data != null && c_json.data.storeid > 0)
                {
                    updateDataGridView(
                        c_json.data.phoneEnable,
                        c_json.data.orderCodeEnable,
                        c_json.data.roomCodeEnable,
                        c_json.data.tableCodeEnable,
                        c_json.data.seatCodeEnable,
                        c_json.data.remarksEnable
                      );
                }
            }
            catch
            {
            }
        }

        private void InvoiceList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close becomes a hide, so the form and its pending lists stay alive for later
            // Show calls.
            e.Cancel = true;
            this.Hide();
        }

        private void InvoiceList_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// 根据图片地址获取图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static Image getImageByUrl(String url)
        {
            try
            {
                var req = WebRequest.Create(url);
                var resp = req.GetResponse();
                using (var stream = resp.GetResponseStream())
                {
                    // GDI+ reads the stream as long as the image lives, so a copy that needs none
                    // is returned.
                    using (var image = Image.FromStream(stream))
                        return new Bitmap(image);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Hides Form.Show so that, when StopAnchor is positive, the form is first placed 125 px
        /// left of and 25 px below ShowTopPoint at its initial size.
        /// </summary>
        public new void Show()
        {
            if (StopAnchor > 0)
            {
                Point point = ShowTopPoint();
                this.SetBounds(point.X - 125, point.Y + 25, this.initSize.Width, this.initSize.Height);
            }
            base.Show();
        }

        /// <summary>
        /// Adds one incoming entry and runs on the UI thread via Invoke. The JSON is a string list
        /// whose last element is a JSON list of SignalR field/value pairs and whose second-to-last
        /// is a mode flag. Mode 1 adds an image; any other value adds a grid row.
        /// </summary>
        public void updateFpEnd(String fpttJson)
        {
            this.Invoke(new Action(() =>
            {
                lab_title.ForeColor = Color.Black;
                lab_title.Text = "选择收票方，然后点击开票。";
                String reference = "{1}";
                var reference_list = new List<String>();
                int index = 0;
                List<SignalR> values = null;
                try
                {
                    reference_list = JsonConvert.DeserializeAnonymousType(fpttJson, reference_list);
                    string[] reference_listArray = reference_list.ToArray();
                    if (reference_listArray.Length > 0)
                    {
                        try
                        {
                            values = JsonConvert.DeserializeObject<List<SignalR>>(reference_listArray[reference_listArray.Length - 1]);
                            // With fewer than two elements this conversion throws, and the catch
                            // falls back to text mode with no field values.
                            index = Convert.ToInt32(reference_listArray[reference_listArray.Length - 2]);
                        }
                        catch
                        {
                            index = 0;
                            values = null;
                        }
                    }
                    if (index == 1)
                    {
                        try
                        {
                            tabControl.SelectTab(1);
                            var imgCollection = listView_main_imageList.Images;

                            // If getImageByUrl returns null, the read of Width throws and the
                            // catch below logs it and drops the entry without sound or showing.
                            using (var tmpImage = getImageByUrl(WebApi.HttpServerUrl + reference_listArray[0]))
                            {
                                // Builds a canvas of the image's width with the thumbnail's
                                // 113:160 ratio; for example, a 226×200 image gives h = 320 and is
                                // drawn at y = 60, while an image taller than h gets a negative
                                // offset and is cropped top and bottom.
                                int h = Convert.ToInt32(Math.Round(((double)tmpImage.Width / 113) * 160));
                                Bitmap bmp = new Bitmap(tmpImage.Width, h);
                                using (Graphics gp = Graphics.FromImage(bmp))
                                {
                                    gp.InterpolationMode = InterpolationMode.HighQualityBicubic;//高质量插值
                                    gp.DrawImage(tmpImage, new Rectangle(0, (h - tmpImage.Height) / 2, tmpImage.Width, tmpImage.Height), new Rectangle(0, 0, tmpImage.Width, tmpImage.Height), GraphicsUnit.Pixel);
                                }
                                // Scales the canvas into the 113×160 slot of the image list,
                                // leaving a 1 px edge for the blue frame drawn next.
                                Bitmap newBmp = new Bitmap(113, 160);
                                using (Graphics gp = Graphics.FromImage(newBmp))
                                {
                                    gp.InterpolationMode = InterpolationMode.HighQualityBicubic;//高质量插值
                                    gp.DrawImage(bmp, new Rectangle(1, 1, newBmp.Width - 2, newBmp.Height - 2), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);//设置除边框外，图片显示区域，只显示图片的中间

                                    using (GraphicsPath path = new GraphicsPath())
                                    {
                                        path.AddRectangle(new Rectangle(0, 0, newBmp.Width - 1, newBmp.Height - 1));
                                        gp.DrawPath(Pens.Blue, path);
                                    }
                                }
                                imgCollection.Add(newBmp);
                                bmp.Dispose();
                            }
                            // Appended at the same moment as the image so the URL list stays
                            // aligned with the image list for the removal handlers.
                            this.list.Add(WebApi.HttpServerUrl + reference_listArray[0]);
                            listView_main.BeginUpdate();
                            StringBuilder sb = new StringBuilder();
                            var item = new ListViewItem();
                            if (values != null)
                            {
                                var columnCollection = dataGridView_main.Columns;
                                // Each non-empty value is labelled with the header of the grid
                                // column whose DataPropertyName equals its Field; values with no
                                // matching column are dropped from the caption.
                                values.ForEach(x =>
                                {
                                    if (!string.IsNullOrEmpty(x.Value))
                                    {
                                        foreach (DataGridViewColumn column in columnCollection)
                                        {
                                            if (column.DataPropertyName == x.Field)
                                            {
                                                sb.Append(column.HeaderText).Append(":").Append(x.Value).AppendLine();
                                                break;
                                            }
                                        }
                                    }
                                });
                                item.Text = sb.ToString();
                            }
                            // The new image is the last in the list, so the item points at Count -
                            // 1.
                            item.ImageIndex = imgCollection.Count - 1;
                            listView_main.Items.Add(item);
                            listView_main.EndUpdate();
                        }
                        catch (Exception ex)
                        {
                            LocalLog.Write("[实时通信]：接收图片异常 " + ex.Message);
                            return;
                        }
                    }
                    else
                    {
                        #region
                        long id = SnowflakeKeyGen.Id();  //分发唯一订单号
                        tabControl.SelectTab(0);

                        DataRow dr = dataTableInvoice.NewRow();
                        var dataColType = typeof(DataGridViewTextBoxColumn);
                        foreach (DataGridViewColumn item in dataGridView_main.Columns)
                        {
                            // Only text-box columns are filled; the button columns also bind to Id
                            // but are not assigned here.
                            if (item.GetType().IsAssignableFrom(dataColType))
                            {
                                if (values == null)
                                {
                                    dr[item.DataPropertyName] = DBNull.Value;
                                }
                                else
                                {
                                    var obj = values.Find(x => x.Field == item.DataPropertyName);
                                    if (obj == null) dr[item.DataPropertyName] = DBNull.Value;
                                    else dr[item.DataPropertyName] = obj.Value;
                                }
                            }
                        }

                        dr["Id"] = id;
                        var now = DateTime.Now;

                        // The receive time is appended as the last element, and the duplicate
                        // check below reads it back.
                        reference_list.Add(now.ToString("yyyyMMddHHmmss"));
                        // Name shows element 1 of the list; the format skips the other elements.
                        dr["Name"] = string.Format(reference, reference_list.ToArray());

                        // Drops the entry if an existing one has the same element 2 and a stored
                        // timestamp less than a second before now. Stamps are truncated to whole
                        // seconds: an earlier entry at 10:00:00.900 is stored as 10:00:00, so a
                        // repeat at 10:00:00.950 is dropped but one at 10:00:01.200 is kept. Only
                        // entries whose last element parses as yyyyMMddHHmmss are compared.
                        if (dataList.Any(d =>
                        {
                            String d_timeStamp = d.Value[d.Value.Length - 1];
                            if (DateTime.TryParseExact(d_timeStamp, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime d_d)
                            && reference_list[2] == d.Value[2] && (now - d_d).TotalSeconds < 1) { return true; }
                            return false;
                        }))
                        {
                            return;
                        }

                        dataList[id] = reference_list.ToArray();
                        dataTableInvoice.Rows.Add(dr);
                        dataGridView_main.Refresh();
                        dataGridView_main.ClearSelection();
                        #endregion
                    }
                    // Reached for both modes unless an earlier return fired, so each accepted
                    // entry plays the sound and brings the form up.
                    player.PlaySync();
                    this.Show();
                }
                catch (Exception ex)
                {
                    LocalLog.Write("[实时通信]：接收发票抬头异常 " + ex.Message);
                }
            }));
        }

        /// <summary>
        /// One field/value pair from the incoming JSON; Field is matched against the grid's
        /// DataPropertyName.
        /// </summary>
        public class SignalR
        {
            public string Field { get; set; }

            public string Value { get; set; }
        }
        /// <summary>
        /// 删除指定抬头
        /// </summary>
        /// <param name="id"></param>
        public void deleteFp(long id)
        {
            dataList.Remove(id);
            for (int i = 0; i < dataTableInvoice.Rows.Count; i++)
            {
                if (id.ToString() == dataTableInvoice.Rows[i][0].ToString())
                {
                    dataTableInvoice.Rows.RemoveAt(i);
                    return;
                }
            }
        }

        #region UI
        private void InvoiceList_Shown(object sender, EventArgs e)
        {
            // Runs only on the first Shown, fixing the size that later resizes are forced back to.
            if (initSize == Size.Empty)
            {
                this.initSize = new Size(this.Bounds.Size.Width, this.Bounds.Size.Height);
                var point = this.ShowTopPoint();
                this.SetBounds(point.X - 125, point.Y + 25, this.initSize.Width, this.initSize.Height);
            }
        }

        /// <summary>
        /// 界面变化大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvoiceList_SizeChanged(object sender, EventArgs e)
        {
            // Before the first show there is no size to keep yet.
            if (this.initSize == Size.Empty) return;
            this.SetBounds(this.Location.X, this.Location.Y, this.initSize.Width, this.initSize.Height);
        }
        private void InvoiceList_ResizeBegin(object sender, EventArgs e)
        {
            this.SetBounds(this.Location.X, this.Location.Y, this.initSize.Width, this.initSize.Height);
        }

        /// <summary>
        /// 更新发票抬头表格的列显示隐藏情况
        /// </summary>
        public void updateDataGridView(
            bool phoneEnable/**手机号* */,
            bool orderCodeEnable/**订单号* */,
            bool roomCodeEnable/**房间号* */,
            bool tableCodeEnable/**桌号* */,
            bool seatCodeEnable/**座位号* */,
            bool remarksEnable/**备注* */
        )
        {
            var width = 468;
            foreach (DataGridViewColumn column in this.dataGridView_main.Columns)
            {
                switch (column.DataPropertyName)
                {
                    case "Phone":
                        if (column.Visible = phoneEnable)
                        {
                            width += column.Width;
                        }
                        break;
                    case "OrderCode":
                        if (column.Visible = orderCodeEnable)
                        {
                            width += column.Width;
                        }
                        break;
                    case "RoomCode":
                        if (column.Visible = roomCodeEnable)
                        {
                            width += column.Width;
                        }
                        break;
                    case "TableCode":
                        if (column.Visible = tableCodeEnable)
                        {
                            width += column.Width;
                        }
                        break;
                    case "SeatCode":
                        if (column.Visible = seatCodeEnable)
                        {
                            width += column.Width;
                        }
                        break;
                    case "Remarks":
                        if (column.Visible = remarksEnable)
                        {
                            width += column.Width;
                        }
                        break;
                }
            }
            this.MinimumSize = new System.Drawing.Size(width, this.Height);
            this.Size = new System.Drawing.Size(width, this.Height);
            Point point = ShowTopPoint();
            this.SetBounds(point.X - 125, point.Y + 25, this.initSize.Width, this.initSize.Height);
        }

        /// <summary>
        /// 设置表格的列
        /// </summary>
        private void SetDataColumnsInvoice()
        {
            dataList = new Dictionary<long, string[]>();
            this.player.SoundLocation = Application.StartupPath + "/resources/msg.wav";
            this.player.LoadAsync();
            dataTableInvoice = dataSetInvoice.Tables.Add("待开票列表");//添加一个DataTable

            #region 添加表格的列及列属性
            dataTableInvoice.Columns.Add("Id", typeof(Int64));
            dataTableInvoice.Columns.Add("Name", typeof(string));

            dataTableInvoice.Columns.Add("Phone", typeof(string));
            dataTableInvoice.Columns.Add("OrderCode", typeof(string));
            dataTableInvoice.Columns.Add("RoomCode", typeof(string));
            dataTableInvoice.Columns.Add("TableCode", typeof(string));
            dataTableInvoice.Columns.Add("SeatCode", typeof(string));
            dataTableInvoice.Columns.Add("Remarks", typeof(string));
            dataGridView_main.DataSource = bindingSource_main;//设置列表的数据源

            //绑定DataGridView
            bindingSource_main.DataSource = dataSetInvoice;//设置绑定的数据
            bindingSource_main.DataMember = dataTableInvoice.TableName;//设置绑定的表
            #endregion

        }

        private void dataGridView_main_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Fill and Delete button cells act; header clicks give RowIndex -1.
            if (e.RowIndex > -1 && dataGridView_main.Columns[e.ColumnIndex] is DataGridViewButtonColumn)  //操作按钮
            {
                long id = Convert.ToInt64(this.dataTableInvoice.Rows[e.RowIndex][0]);
                DataGridViewButtonCell button = dataGridView_main.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewButtonCell;

                // Buttons show the column text, so Value holds 填充 or 删除 and picks the action.
                if (button.Value.Equals("填充")) //开票
                {
                    // Sending requires iconForm to report that the project has started; otherwise
                    // its notify text is shown as a warning and nothing is sent.
                    if (this.iconForm == null || !this.iconForm.getNotifyIconText().Contains($"{ProjectName}已启动"))
                    {
                        MessageBox.Show(this.iconForm?.getNotifyIconText(), "信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    string[] ttJson = dataList[id];
                    string arg1 = "{1}";
                    string arg2 = "{2}";
                    // Addresses and bank details are joined from two array slots each; a null slot
                    // formats as an empty string.
                    string arg3 = "{3}{4}";
                    string arg4 = "{5}{6}";
                    string str1 = string.Format(arg1, ttJson);
                    string str2 = string.Format(arg2, ttJson);
                    string str3 = string.Format(arg3, ttJson);
                    string str4 = string.Format(arg4, ttJson);
                    // On success the entry is removed; on failure the message is shown in red and
                    // a TaxForm opens with the same array.
                    if (Win32Ex.Send(str1, str2, str3, str4, out string msg))
                    {
                        lab_title.Text = "发送成功";
                        lab_title.ForeColor = Color.Green;
                        deleteFp(id);
                    }
                    else
                    {
                        lab_title.Text = msg;
                        lab_title.ForeColor = Color.Red;

                        TaxForm tf = new TaxForm(ttJson, this.iconForm);
                        tf.Show();
                    }
                }
                else if (button.Value.Equals("删除")) //删除
                {
                    deleteFp(id);
                }
            }
        }

        private void bindingSource_main_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        private void Btn_search_Click(object sender, EventArgs e)
        {
            SearchTaxInformation(this.txt_search.Text);
        }
        /// <summary>
        /// 单位联想点击获取单位编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void list_search_Click(object sender, EventArgs e)
        {
            this.panel_search.Visible = false;
            int index = this.list_search.SelectedIndex;
            if (index > -1)
            {
                var dto = (ListItem)this.list_search.Items[index];
                this.txt_search.Text = dto.Text;

                TaxForm tf = new TaxForm(dto.Text, dto.Value, this.iconForm);
                tf.Show();
            }
        }

        private void txt_search_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchTaxInformation(this.txt_search.Text);
            }
        }

        /// <summary>
        /// 1.搜索单位抬头
        /// 2.用于相似/精确搜索显示
        /// </summary>
        /// <param name="searchKey">搜索关键字</param>
        private void SearchTaxInformation(string searchKey)
        {
            if (string.IsNullOrEmpty(searchKey) || searchKey.Length < 4) return;
            var result = WebApi.Get<List<TitleInfoDto>>(System.Configuration.ConfigurationManager.AppSettings["TitleSearchUrl"] + Uri.EscapeDataString(searchKey), null);
            this.panel_search.Visible = true;
            if (result == null || result.Count == 0)
            {
                // With no results the list is hidden, leaving lab_nodata visible in a 50 px panel.
                this.panel_search.Height = 50;
                this.list_search.Visible = false;
            }
            else
            {
                int height = 0;
                this.list_search.Visible = true;
                this.list_search.Items.Clear();
                foreach (var item in result)
                {
                    var _title = item.GmfMc;
                    // Uses the same per-item heights as list_search_MeasureItem: titles of 10, 25
                    // and 12 characters give 25 + 35 + 25 = 85 px, and any total above 135 is
                    // capped at 135.
                    height += _title.Length > 19 ? 35 : 25;
                    this.list_search.Items.Add(new ListItem(_title, item.GmfNsrsbh));
                }
                this.panel_search.Height = height > 135 ? 135 : height;
                this.list_search.Refresh();
            }
        }

        public class TitleInfoDto
        {
            public string GmfMc { get; set; }

            public string GmfDzdh { get; set; }
            public string GmfYhzh { get; set; }
            public string GmfNsrsbh { get; set; }
        }

        public class TitleInfoDto2
        {
            public int code { get; set; }
            public string msg { get; set; }
            public data data { get; set; }
        }

        public class data
        {
            public List<pageContent> pageContent { get; set; }
        }

        public class pageContent
        {
            public string INVOPT { get; set; }
            public string ADDR { get; set; }
            public string NBXH { get; set; }
        }

        private TxtParsing _ParsingForm = null;
        private void btn_textParsing_Click(object sender, EventArgs e)
        {
            // The parsing form is created once and reused by later clicks.
            if (this._ParsingForm == null)
            {
                this._ParsingForm = new TxtParsing(this.iconForm);
            }
            this._ParsingForm.Show();
        }

        /// <summary>
        /// Suggestion list entry; ToString returns Text so the ListBox displays the title while
        /// Value carries the tax number.
        /// </summary>
        private class ListItem
        {
            public string Text { get; private set; }
            public string Value { get; private set; }

            public ListItem(string text) : this(text, text) { }

            public ListItem(string text, string value)
            {
                this.Text = text;
                this.Value = value;
            }
            public override string ToString()
            {
                return this.Text;
            }
        }
        #region 图片列表
        /// <summary>
        /// Required by the OwnerDrawVariable mode: titles longer than 19 characters get a 35 px row
        /// so they can wrap.
        /// </summary>
        private void list_search_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            String text = ((ListBox)sender).Items[e.Index].ToString();
            e.ItemHeight = text.Length > 19 ? 35 : 25;
        }

        private void list_search_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner drawing paints everything itself, so the background is filled first to clear
            // the previous content and show the selection colour.
            using (var back = new SolidBrush(e.BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            if (e.Index >= 0)
            {
                using StringFormat sFormat = new StringFormat();
                // Centres the text vertically within the variable-height row.
                sFormat.LineAlignment = StringAlignment.Center;
                using (var fore = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(),
                        e.Font, fore, e.Bounds, sFormat);
            }
            e.DrawFocusRectangle();
        }
        private void dataGridView_main_Click(object sender, EventArgs e)
        {
            this.panel_search.Visible = false;
        }
        /// <summary>
        /// 删除指定图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_main_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Takes the double-clicked image out of the list and opens it in the parsing form.
            var hitTest = this.listView_main.HitTest(e.X, e.Y);
            if (hitTest.Item != null)
            {
                if (this._ParsingForm == null)
                {
                    this._ParsingForm = new TxtParsing(this.iconForm);
                }

                int index = hitTest.Item.Index;
                var items = this.listView_main.Items;
                var itemImgs = this.listView_main_imageList.Images;
                // Read before removal, since the removals below shift the URL list.
                string img = this.list[hitTest.Item.ImageIndex];
                this.listView_main.BeginUpdate();
                hitTest.Item.Remove();
                itemImgs.RemoveAt(index);
                list.RemoveAt(index);
                // Removing from the ImageList shifts later images down by one, so each later
                // item's ImageIndex is renumbered to keep item i on image i.
                for (int i = index, end = items.Count; i < end; i++)
                {
                    items[i].ImageIndex = i;
                }
                this.listView_main.EndUpdate();
                // If showing or loading in the existing parsing form throws, a new form is created
                // and tried once more.
                try
                {
                    this._ParsingForm.Show();
                    this._ParsingForm.Img_LoadV2(img);
                }
                catch
                {
                    this._ParsingForm = new TxtParsing(this.iconForm);
                    this._ParsingForm.Show();
                    this._ParsingForm.Img_LoadV2(img);
                }
            }
        }
        #endregion

        private void listView_main_Click(object sender, EventArgs e)
        {
            this.panel_search.Visible = false;
        }

        private void tabControl_Click(object sender, EventArgs e)
        {
            this.panel_search.Visible = false;
        }

        private void deleteItem_Click(object sender, EventArgs e)
        {
            // The list view allows only one selection, so this removes at most one picture; the
            // renumbering keeps items, images and URLs aligned as in the double-click handler.
            if (this.listView_main.SelectedItems.Count > 0)
            {
                this.listView_main.BeginUpdate();
                foreach (ListViewItem item in this.listView_main.SelectedItems)
                {
                    int index = item.Index;
                    var items = this.listView_main.Items;
                    var itemImgs = this.listView_main_imageList.Images;
                    item.Remove();
                    itemImgs.RemoveAt(index);
                    list.RemoveAt(index);
                    for (int i = index, end = items.Count; i < end; i++)
                    {
                        items[i].ImageIndex = i;
                    }
                }
                this.listView_main.EndUpdate();
            }
        }

        private void panel_imgs_Click(object sender, EventArgs e)
        {
            this.panel_search.Visible = false;
        }

        private void CB_UseScanner_CheckedChanged(object sender, EventArgs e)
        {
            // Focuses the hidden scanner box so the scanner's keystrokes land there, and releases
            // the polling thread; unchecking blocks it again.
            if (CB_UseScanner.Checked)
            {
                TXT_Scanner.Focus();
                mre.Set();
            }
            else
            {
                mre.Reset();
            }
            // Discards any partial input in either direction.
            TXT_Scanner.Clear();
        }

        /// <summary>
        /// Turns one scan into a row. Input that is all digits or a URL, or that matches no local
        /// layout, is sent to the server. Tab-separated text with enough fields is split locally
        /// into the same seven-slot array used by dataList.
        /// </summary>
        private void Scanner_Process(string value)
        {
            void addRow(string[] dataArray)
            {
                // The scanner thread and the server reply reach here off the UI thread, while the
                // table is bound to the grid and dataList is shared with updateFpEnd.
                this.Invoke(new Action(() =>
                {
                    long id = SnowflakeKeyGen.Id();
                    DataRow dr = dataTableInvoice.NewRow();

                    // Only Id and Name are set in the row; the full details stay in dataList for
                    // the Fill button.
                    dataList[id] = dataArray;

                    dr["Id"] = id;
                    dr["Name"] = dataArray[1];
                    dataTableInvoice.Rows.Add(dr);
                    player.PlaySync();
                    this.Show();
                }));
            }

            // Strips leading and trailing CR, LF and tab, collapses tab runs to one tab, then
            // trims.
            value = Regex.Replace(value, @"^[\r\n\t]+|[\r\n\t]+$", "");
            value = Regex.Replace(value, @"[\t]+", "\t");
            value = value.Trim();
            if (regex.IsMatch(value))
            {
                TXT_Scanner_Server(value, (dataArray) =>
                {
                    addRow(dataArray);
                });
            }
            else
            {
                var txtArray = value.Split('\t');
                // Five or more fields map straight to slots 1–6, with slot 6 empty when absent;
                // "A\tB\tC\tD\tE" becomes [null, A, B, C, D, E, ""].
                if (txtArray.Length > 4)
                {
                    var scanner_format1 = new string[] { null, txtArray[0], txtArray[1], txtArray[2], txtArray[3], txtArray[4], txtArray.Length > 5 ? txtArray[5] : string.Empty };
                    addRow(scanner_format1);
                    return;
                }
                if (txtArray.Length > 3)
                {
                    // Exactly four fields: the third and fourth are each split at spaces into two
                    // slots, so "A\tB\tAddr Tel\tBank Acct" becomes [null, A, B, Addr, Tel, Bank,
                    // Acct]; pieces after the second are dropped.
                    var tb = txtArray[2].Split(' ');
                    var yhid = txtArray[3].Split(' ');
                    var scanner_format2 = new string[] { null, txtArray[0], txtArray[1], tb[0], tb.Length > 1 ? tb[1] : string.Empty, yhid[0], yhid.Length > 1 ? yhid[1] : string.Empty };
                    addRow(scanner_format2);
                    return;
                }
                // A single field made only of characters in the 一–龥 range is taken as a bare
                // title.
                if (Regex.IsMatch(txtArray[0], @"^[一-龥]+$"))
                {
                    var scanner_format3 = new string[] { null, txtArray[0], string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
                    addRow(scanner_format3);
                    return;
                }

                TXT_Scanner_Server(value, (dataArray) =>
                {
                    addRow(dataArray);
                });
            }
        }

        /// <summary>
        /// Posts the scan text to the server and, on a successful JSON reply, calls action with the
        /// seven-slot array. The callback runs on a RestSharp thread. A reply that is not valid
        /// JSON, or has success false, produces nothing.
        /// </summary>
        private void TXT_Scanner_Server(string value, Action<string[]> action)
        {
            var restClient = new RestClient(WebApi.HttpServerUrl);
            var request = new RestRequest("WxApi/ScanTitle", Method.POST);
            request.AddParameter(@"scan_text", value);
            request.AddParameter(@"hashl", 1704040, ParameterType.HttpHeader);
            restClient.ExecuteAsync(request, (IRestResponse r, RestRequestAsyncHandle rh) =>
            {
                JToken jObject = null;
                try
                {
                    jObject = JToken.Parse(r.Content);
                }
                catch { return; }
                if (jObject.Value<Boolean>("success"))
                {
                    string dataJson = jObject["data"].ToString();
                    var dataObject = JToken.Parse(dataJson);
                    var dataArray = new string[] {
                        null,
                        dataObject.Value<string>("title"),
                        dataObject.Value<string>("tax_no"),
                        dataObject.Value<string>("addr"),
                        dataObject.Value<string>("phone"),
                        dataObject.Value<string>("bank_type"),
                        dataObject.Value<string>("bank_no")
                    };
                    action?.Invoke(dataArray);
                }
            });
        }

        private void TXT_Scanner_Leave(object sender, EventArgs e)
        {
            // Leaving the hidden box unticks scanning, which resets mre and stops the reads.
            CB_UseScanner.Checked = false;
        }

        private void InvoiceList_Deactivate(object sender, EventArgs e)
        {
            // Deactivating the window also stops scanning, because the hidden box would no longer
            // receive the scanner's keystrokes.
            CB_UseScanner.Checked = false;
        }

        private void TXT_Scanner_TextChanged(object sender, EventArgs e)
        {
            // Each change marks fresh input for the polling thread's GetWorkingState check.
            this.inputState.Freshen();
        }
        #endregion

        /// <summary>
        /// Replays saved entries from bat.txt in the base directory, one JSON string per line
        /// through updateFpEnd. Reading stops at the first empty line or end of file, and a missing
        /// file is skipped.
        /// </summary>
        private void InvoiceList_Load(object sender, EventArgs e)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bat.txt");
            if (!File.Exists(file)) return;
            using (StreamReader streamReader = new StreamReader(file))
            {
                string lineStr;
                while ((lineStr = streamReader.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(lineStr))
                    {
                        break;
                    }
                    this.updateFpEnd(lineStr);
                }
            }
        }
    }
}
