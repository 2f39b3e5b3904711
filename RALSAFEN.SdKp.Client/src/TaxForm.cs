/*
 * Shows one buyer's six invoicing fields, filled from a picked title or from a pending entry, with
 * links that copy them. The fill button first needs the IconForm's tray text to report the service
 * started, then a name and a tax number, and passes all six box values to Win32Ex.Send. lab_err
 * shows Send's error or a green success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Api;

namespace RALSAFEN.SdKp.Client
{
    /// <summary>
    /// 开票信息: one buyer's six fields, with copy links and a fill button.
    /// </summary>
    public class TaxForm : FormCurrent
    {
        private IconForm iconForm = null;

        /// <summary>
        /// A title picked from the cloud search: name and tax number.
        /// </summary>
        public TaxForm(string name, string taxNo, IconForm iconForm)
        {
            InitializeComponent();
            this.iconForm = iconForm;
            txt_unit.Text = name ?? string.Empty;
            txt_taxCode.Text = taxNo ?? string.Empty;
        }

        /// <summary>
        /// A pending entry whose fill failed; elements 1 to 6 are name, tax no, address, phone, bank
        /// and account.
        /// </summary>
        public TaxForm(string[] entry, IconForm iconForm)
            : this(entry[1], entry[2], iconForm)
        {
            // entry needs at least seven elements, or this throws; element 0 is not read.
            txt_address.Text = entry[3] ?? string.Empty;
            txt_phone.Text = entry[4] ?? string.Empty;
            txt_bank.Text = entry[5] ?? string.Empty;
            txt_bankCode.Text = entry[6] ?? string.Empty;
        }

        /// <summary>
        /// 填充: the same rules as TxtParsing's submit.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Reset on each click because a success leaves it green.
            lab_err.ForeColor = Color.Red;
            // Checked first: while the tray text lacks the started marker, that text is shown in a
            // box and nothing is sent.
            if (iconForm == null || !iconForm.getNotifyIconText().Contains($"{ProjectName}已启动"))
            {
                MessageBox.Show(lab_err.Text = iconForm?.getNotifyIconText(), "信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (string.IsNullOrEmpty(txt_unit.Text))
            {
                lab_err.Visible = true;
                lab_err.Text = "单位名称为必填项！";
            }
            else if (string.IsNullOrEmpty(txt_taxCode.Text))
            {
                lab_err.Visible = true;
                lab_err.Text = "税号为必填项！";
            }
            else if (!Win32Ex.Send(txt_unit.Text, txt_taxCode.Text, txt_address.Text, txt_phone.Text, txt_bank.Text, txt_bankCode.Text, out string error))
            {
                // Values go untrimmed, so a whitespace-only name or tax number passes the checks
                // above.
                lab_err.Visible = true;
                lab_err.Text = error;
            }
            else
            {
                lab_err.Visible = true;
                lab_err.Text = "发送成功！";
                lab_err.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Copy links sit on rows 0, 1, 3 and 5 at y 26 + 38 × row, so the address-and-phone link
        /// is on the phone row. source is copied on each pass because every lambda shares i, which
        /// is 4 after the loop.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_unit = new System.Windows.Forms.TextBox();
            this.txt_taxCode = new System.Windows.Forms.TextBox();
            this.txt_address = new System.Windows.Forms.TextBox();
            this.txt_phone = new System.Windows.Forms.TextBox();
            this.txt_bank = new System.Windows.Forms.TextBox();
            this.txt_bankCode = new System.Windows.Forms.TextBox();
            this.lab_err = new System.Windows.Forms.Label();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // fields and copy links
            // 
            string[] captions = { "单位名称：", "单位税号：", "单位地址：", "联系电话：", "开户银行：", "银行账户：" };
            TextBox[] boxes = { txt_unit, txt_taxCode, txt_address, txt_phone, txt_bank, txt_bankCode };
            string[] names = { "txt_unit", "txt_taxCode", "txt_address", "txt_phone", "txt_bank", "txt_bankCode" };
            for (int i = 0; i < boxes.Length; i++)
            {
                var label = new System.Windows.Forms.Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(24, 26 + i * 38);
                label.Text = captions[i];
                boxes[i].Location = new System.Drawing.Point(110, 22 + i * 38);
                boxes[i].Name = names[i];
                boxes[i].Size = new System.Drawing.Size(300, 25);
                boxes[i].TabIndex = i;
                this.Controls.Add(label);
                this.Controls.Add(boxes[i]);
            }
            TextBox[][] copies = { new[] { txt_unit }, new[] { txt_taxCode }, new[] { txt_address, txt_phone }, new[] { txt_bank, txt_bankCode } };
            int[] rows = { 0, 1, 3, 5 };
            for (int i = 0; i < copies.Length; i++)
            {
                var copy = new System.Windows.Forms.LinkLabel();
                var source = copies[i];
                copy.AutoSize = true;
                copy.Location = new System.Drawing.Point(420, 26 + rows[i] * 38);
                copy.Name = "lbl_copy" + i;
                copy.Text = "复制";
                copy.Click += (s, e) => TxtParsing.CopyText(source);
                this.Controls.Add(copy);
            }
            // 
            // lab_err
            // 
            this.lab_err.AutoSize = true;
            this.lab_err.ForeColor = System.Drawing.Color.Red;
            this.lab_err.Location = new System.Drawing.Point(24, 254);
            this.lab_err.Name = "lab_err";
            this.lab_err.Text = "错误信息！";
            this.lab_err.Visible = false;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(190, 282);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(100, 34);
            this.btn_Ok.TabIndex = 6;
            this.btn_Ok.Text = "填充";
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // TaxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 330);
            this.Controls.Add(this.lab_err);
            this.Controls.Add(this.btn_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TaxForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "开票信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txt_unit;
        private System.Windows.Forms.TextBox txt_taxCode;
        private System.Windows.Forms.TextBox txt_address;
        private System.Windows.Forms.TextBox txt_phone;
        private System.Windows.Forms.TextBox txt_bank;
        private System.Windows.Forms.TextBox txt_bankCode;
        private System.Windows.Forms.Label lab_err;
        private System.Windows.Forms.Button btn_Ok;
    }
}
