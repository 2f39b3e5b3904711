/*
 * Collects a store's registration details, checks them locally and sends them through bll.Regist,
 * whose JSON reply decides the next step. SetDataText can prefill the boxes and focus the one a
 * key names, so a rejected value can be corrected before clicking again. On success the click
 * restarts with the open IconForm, or calls Program.OpenChatAndInvoice(true) when none is open,
 * and then hides the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Library;
using Newtonsoft.Json;

namespace RALSAFEN.SdKp.Client
{
    /// <summary>
    /// 门店注册
    /// </summary>
    public class RegistStore : FormCurrent
    {
        private BStores bll = new BStores();

        public RegistStore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the boxes from data, the bcode box from skpbh, kpjh and plx. With focus true, the box
        /// named by key gets the focus so the user can correct it.
        /// </summary>
        public void SetDataText(Dictionary<string, string> data, string key, bool focus)
        {
            // A missing key and a null value both give an empty string, so no box is set to null.
            string Value(string k) => data.TryGetValue(k, out string v) ? v ?? string.Empty : string.Empty;
            txt_name.Text = Value("name");
            txt_taxpayerno.Text = Value("taxpayerno");
            // The code is joined only when skpbh is present; skpbh 661234567890 with no kpjh and
            // plx 1 gives 661234567890--1, which CheckBcode rejects for its empty middle part.
            txt_bcode.Text = data.ContainsKey("skpbh") ? $"{Value("skpbh")}-{Value("kpjh")}-{Value("plx")}" : string.Empty;
            txt_linkman.Text = Value("linkman");
            txt_phone.Text = Value("phone");
            txt_address.Text = Value("address");
            if (focus)
            {
                // Matches the Name given in InitializeComponent, so key must be a field name such
                // as phone; an unknown key leaves the focus as it was.
                var box = panel_wrap.Controls.OfType<TextBox>().FirstOrDefault(x => x.Name == "txt_" + key);
                if (box != null)
                {
                    ActiveControl = box;
                    box.SelectAll();
                }
            }
        }

        /// <summary>
        /// The same rule as IconForm_InitMenu: three parts, the first longer than five characters.
        /// </summary>
        private static bool CheckBcode(string bcode)
        {
            string[] arr = bcode.Split('-');
            // 123456-1-0 splits into parts of 6, 1 and 1 characters and passes; 12345-1-0 fails on
            // its five-character first part, and a-b-c-d fails on four parts.
            return arr.Length == 3 && arr[0].Length > 5 && arr[1].Length > 0 && arr[2].Length > 0;
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            // Set before the checks so each early return shows its message; only a success hides
            // the label again.
            lab_err.ForeColor = Color.Red;
            lab_err.Visible = true;
            if (string.IsNullOrWhiteSpace(txt_name.Text))
            {
                lab_err.Text = "门店名称为必填项！";
                return;
            }
            if (string.IsNullOrWhiteSpace(txt_taxpayerno.Text))
            {
                lab_err.Text = "纳税人识别号为必填项！";
                return;
            }
            if (!CheckBcode(txt_bcode.Text.Trim()))
            {
                lab_err.Text = "设备编号格式错误（税控盘编号-开票机号-盘类型）！";
                return;
            }
            var data = new Dictionary<string, string>
            {
                { "name", txt_name.Text.Trim() },
                { "taxpayerno", txt_taxpayerno.Text.Trim() },
                { "bcode", txt_bcode.Text.Trim() },
                { "linkman", txt_linkman.Text.Trim() },
                { "phone", txt_phone.Text.Trim() },
                { "address", txt_address.Text.Trim() }
            };
            string res = bll.Regist(data);
            if (res == null)
            {
                lab_err.Text = "与服务链接失败！";
                return;
            }
            // The template gives DeserializeAnonymousType its shape; a reply without success reads
            // as false, and text that fails to parse becomes a 数据异常 failure.
            var reply = new { success = false, msg = string.Empty };
            try
            {
                reply = JsonConvert.DeserializeAnonymousType(res, reply);
            }
            catch
            {
                reply = new { success = false, msg = "数据异常！" };
            }
            if (!reply.success)
            {
                lab_err.Text = reply.msg;
                return;
            }
            lab_err.Visible = false;
            IconForm iconForm = Application.OpenForms.OfType<IconForm>().FirstOrDefault();
            if (iconForm != null)
            {
                ApplicationEx.Restart(iconForm);
            }
            else
            {
                Program.OpenChatAndInvoice(true);
            }
            // Program.Register runs its message loop on this window, so it is hidden, not closed.
            Hide();
        }

        /// <summary>
        /// Builds the six rows from one caption, box and name list, 40 pixels apart with box i at y
        /// 24 + 40i, so the last box sits at 224 above the error label at 268; tab order follows
        /// the rows, and AcceptButton makes Enter register.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_wrap = new System.Windows.Forms.Panel();
            this.txt_name = new System.Windows.Forms.TextBox();
            this.txt_taxpayerno = new System.Windows.Forms.TextBox();
            this.txt_bcode = new System.Windows.Forms.TextBox();
            this.txt_linkman = new System.Windows.Forms.TextBox();
            this.txt_phone = new System.Windows.Forms.TextBox();
            this.txt_address = new System.Windows.Forms.TextBox();
            this.lab_err = new System.Windows.Forms.Label();
            this.btn_regist = new System.Windows.Forms.Button();
            this.panel_wrap.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_wrap
            // 
            string[] captions = { "门店名称：", "纳税人识别号：", "设备编号：", "联系人：", "联系电话：", "门店地址：" };
            TextBox[] boxes = { txt_name, txt_taxpayerno, txt_bcode, txt_linkman, txt_phone, txt_address };
            string[] names = { "txt_name", "txt_taxpayerno", "txt_bcode", "txt_linkman", "txt_phone", "txt_address" };
            for (int i = 0; i < boxes.Length; i++)
            {
                var label = new System.Windows.Forms.Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(30, 28 + i * 40);
                label.Text = captions[i];
                boxes[i].Location = new System.Drawing.Point(150, 24 + i * 40);
                boxes[i].Name = names[i];
                boxes[i].Size = new System.Drawing.Size(300, 25);
                boxes[i].TabIndex = i;
                this.panel_wrap.Controls.Add(label);
                this.panel_wrap.Controls.Add(boxes[i]);
            }
            this.panel_wrap.Controls.Add(this.lab_err);
            this.panel_wrap.Controls.Add(this.btn_regist);
            this.panel_wrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_wrap.Name = "panel_wrap";
            // 
            // lab_err
            // 
            this.lab_err.AutoSize = true;
            this.lab_err.ForeColor = System.Drawing.Color.Red;
            this.lab_err.Location = new System.Drawing.Point(30, 268);
            this.lab_err.Name = "lab_err";
            this.lab_err.Text = "错误信息！";
            this.lab_err.Visible = false;
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(190, 296);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(100, 34);
            this.btn_regist.TabIndex = 6;
            this.btn_regist.Text = "注册";
            this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
            // 
            // RegistStore
            // 
            this.AcceptButton = this.btn_regist;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 350);
            this.Controls.Add(this.panel_wrap);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RegistStore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店注册";
            this.panel_wrap.ResumeLayout(false);
            this.panel_wrap.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_wrap;
        private System.Windows.Forms.TextBox txt_name;
        private System.Windows.Forms.TextBox txt_taxpayerno;
        private System.Windows.Forms.TextBox txt_bcode;
        private System.Windows.Forms.TextBox txt_linkman;
        private System.Windows.Forms.TextBox txt_phone;
        private System.Windows.Forms.TextBox txt_address;
        private System.Windows.Forms.Label lab_err;
        private System.Windows.Forms.Button btn_regist;
    }
}
