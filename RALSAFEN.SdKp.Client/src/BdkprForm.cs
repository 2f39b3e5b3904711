/*
 * Shows the current store's users with a bound or unbound state and a button that toggles the
 * binding. The constructor builds a DataTable inside a DataSet and binds it through the
 * BindingSource to the grid. On Load, LoadDataKpr fetches the list on a background task and then
 * adds the rows on the UI thread via Invoke. dataList mirrors the table rows by Uid. A button
 * click calls BindKprUser on a background task and then updates both dataList and the row,
 * removing the row on unbind. The size handlers pin the window to the size it had when first
 * shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace RALSAFEN.SdKp.Client
{
    public partial class BdkprForm : Api.FormEx
    {
        private DataSet dataSetKpr = null;
        private DataTable dataTableKpr = null;
        /// <summary>
        /// Maps Uid to the row values [Uid, name, state, action], in the table's column order. Its
        /// Count feeds the status label and forces a reload when it is zero.
        /// </summary>
        private Dictionary<int, object[]> dataList = null;
        private SortedDictionary<int, string> kpr_filtersaved = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> kpr_sortsaved = new SortedDictionary<int, string>();

        public BdkprForm()
        {
            InitializeComponent();
            this.UseWaitCursor = true;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;

            // saved column filter & sort
            kpr_filtersaved.Add(0, "");
            kpr_sortsaved.Add(0, "");
            // This table is replaced by the one SetDataColumnsBdkpr adds to dataSetKpr. The
            // DataSet must exist first, because that method adds the table to it.
            dataTableKpr = new DataTable();
            dataSetKpr = new DataSet();
            SetDataColumnsBdkpr();
        }

        private void BdkprForm_Load(object sender, EventArgs e)
        {
            // Load
            LoadDataKpr();
        }

        // 设置开票员表
        /// <summary>
        /// 设置开票员表
        /// </summary>
        private void SetDataColumnsBdkpr()
        {
            // 开票员数据
            dataList = new Dictionary<int, object[]>();
            // The column names below match the DataPropertyName of the designer columns, so each
            // grid column picks up its value by name.
            dataTableKpr = dataSetKpr.Tables.Add("待开票列表");
            dataTableKpr.Columns.Add("Uid", typeof(Int32));
            dataTableKpr.Columns.Add("Name", typeof(string));
            dataTableKpr.Columns.Add("State", typeof(string));
            dataTableKpr.Columns.Add("Action", typeof(string));
            dataGridView_main.DataSource = bindingSource_main;
            // The BindingSource binds to the DataSet and selects the table through DataMember, so
            // the grid follows that table's rows.
            bindingSource_main.DataSource = dataSetKpr;
            bindingSource_main.DataMember = dataTableKpr.TableName;
        }
        // 加载开票员表
        /// <summary>
        ///  手动加载开票员表
        /// </summary>
        /// <param name="reload">清空原有表格数据</param>
        private void LoadDataKpr(bool reload = false)
        {
            this.UseWaitCursor = true;
            // When dataList is empty, a fetch is forced, so the first call from Load always
            // queries even without reload=true.
            reload = reload || dataList.Count == 0;
            // 确认重新加载后清除原有开票员数据
            if (reload) {
                lbl_tip1.Text = "正在查询已绑定的数据...";
                dataList = new Dictionary<int, object[]>();
                // Clearing happens on the UI thread before the task starts, so the grid never
                // shows stale rows beside new ones.
                dataTableKpr.Rows.Clear();
            }

            // 执行加载
            Task.Factory.StartNew(() =>
            {
                if (reload) {
                    int StoreId = bll.Storeid();
                    string res_kprlist = bll.GetKprUser(StoreId);
                    // A reply of "0", or any reply not starting with "[{", adds nothing. The label
                    // then reads 0 records.
                    if (res_kprlist.Equals("0") || !res_kprlist.StartsWith("[{")) {
                    }else{
                        // This one-element array is only a shape template.
                        // DeserializeAnonymousType uses its type to map the JSON properties by
                        // name onto these fields.
                        var res_dataKprInfo_anon = new[]{new
                        {
                            Uid = 0,
                            RealName = "",
                            NickName = "",
                            UserStatus = 0,
                            Storeid = 0
                        }};
                        res_dataKprInfo_anon = JsonConvert.DeserializeAnonymousType(res_kprlist, res_dataKprInfo_anon);
                        foreach (var m_kprInfoA in res_dataKprInfo_anon)
                        {
                            int id = m_kprInfoA.Uid;
                            // The name column joins RealName and NickName with a space, e.g. "A"
                            // and "B" give "A B". A UserStatus of 1 gives the bound state with
                            // action "解除"; any other value gives the unbound state with "绑定".
                            object[] arr = new object[]
                            {
                            id,
                            string.Format("{0} {1}", m_kprInfoA.RealName, m_kprInfoA.NickName),
                            m_kprInfoA.UserStatus==1?"已绑定":"未绑定",
                            m_kprInfoA.UserStatus==1?"解除":"绑定"
                            };
                            // Uid is the key, so a repeated Uid in the reply keeps its last entry.
                            dataList[id] = arr;
                        }
                    }
                    
                }
                // 将加载的行加入到数据表
                Invoke(new Action(() =>
                {
                    // Rows are added inside Invoke because the table is bound to the grid and must
                    // be changed on the UI thread.
                    foreach (int id in dataList.Keys)
                    {
                        object[] arr = dataList[id].ToArray();
                            dataTableKpr.Rows.Add(arr);
                    }
                    dataGridView_main.Refresh();
                    dataGridView_main.ClearSelection();
                    lbl_tip1.Text = string.Format("开票员数据: {0}条", dataList.Count);
                    this.UseWaitCursor = false;
                }));
            });
        }
        private void btn_add_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the add dialog closes. The full reload afterwards picks up
            // whatever the dialog changed.
            BdKprAddForm bdkpradd = new BdKprAddForm();
            bdkpradd.ShowDialog();
            bdkpradd.Dispose();
            // 重新加载数据
            LoadDataKpr(true);
        }
        private void dataGridView_main_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // 触发绑定/解绑
            if (e.RowIndex > -1 && dataGridView_main.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                this.UseWaitCursor = true;
                // Column 0 holds Uid. The table row is the one bound to the clicked grid row, so the
                // grid's order and rows removed meanwhile do not shift it.
                DataRow row = ((DataRowView)dataGridView_main.Rows[e.RowIndex].DataBoundItem).Row;
                int uid= Convert.ToInt32(row[0]);
                DataGridViewButtonCell btn = dataGridView_main.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewButtonCell;
                int StoreId = bll.Storeid();
                // UserStatus stays 0 for an unbind. If the button text is neither label, res stays
                // "0" and the row is left as it is.
                int UserStatus = 0;
                string res = "0";
                Task.Factory.StartNew(() =>
                {
                    // The button's current text decides the call: "解除" sends 0 and "绑定" sends 1.
                    if (btn.Value.Equals("解除"))
                    {
                        res = bll.BindKprUser(StoreId, uid, 0);
                    }
                    if (btn.Value.Equals("绑定"))
                    {
                        res = bll.BindKprUser(StoreId, uid, 1);
                        UserStatus = 1;
                    }
                    Invoke(new Action(() =>
                    {
                        // success defaults to false. A reply of "0", or one not starting with "{",
                        // counts as a failure and leaves the row unchanged.
                        var res_anon = new { success = false };
                        if (res.Equals("0") || !res.StartsWith("{")) { }
                        else res_anon = JsonConvert.DeserializeAnonymousType(res, res_anon);
                        if (res_anon.success)
                        {
                            // The dictionary and the row are updated together so they stay in
                            // step. On unbind, both entries are then removed, so the list keeps
                            // only bound users until the next reload.
                            dataList[uid][2] = UserStatus==1 ? "已绑定" : "未绑定";
                            row[2] = dataList[uid][2];
                            dataList[uid][3] = UserStatus == 1 ? "解除" : "绑定";
                            row[3] = dataList[uid][3];
                            if (UserStatus == 0)
                            {
                                // remove rows
                                dataList.Remove(uid);
                                dataTableKpr.Rows.Remove(row);
                            }
                        }
                        dataGridView_main.Refresh();
                        dataGridView_main.ClearSelection();
                        lbl_tip1.Text = string.Format("开票员数据: {0}条", dataList.Count);
                        this.UseWaitCursor = false;
                    }));
                });
            }
        }

        #region 窗体样式
        /// <summary>
        /// Empty until the first Shown, which captures the window size that the size handlers
        /// restore.
        /// </summary>
        public Size initSize = Size.Empty;

        private void BdkprForm_Shown(object sender, EventArgs e)
        {
            if (initSize == Size.Empty) {
                initSize = new Size(this.Bounds.Size.Width, this.Bounds.Size.Height);
            }
        }

        private void BdkprForm_SizeChanged(object sender, EventArgs e)
        {
            // Any size change is undone by restoring the size captured in Shown, which keeps the
            // window fixed. Before the first show there is no size to keep yet.
            if (initSize == Size.Empty) return;
            SetBounds(this.Location.X, this.Location.Y, initSize.Width, initSize.Height);
        }
        private void BdkprForm_ResizeBegin(object sender, EventArgs e)
        {
            // Restores the captured size as soon as a drag starts, so a user resize never takes
            // effect.
            SetBounds(this.Location.X, this.Location.Y, initSize.Width, initSize.Height);
        }
        #endregion

        private void bindingSource_main_ListChanged(object sender, ListChangedEventArgs e)
        {
        }
    }
}
