namespace RALSAFEN.SdKp.Client
{
    partial class SettingsForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.panel_footer = new System.Windows.Forms.Panel();
            this.btn_reset = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.panel_header = new System.Windows.Forms.Panel();
            this.lab_title = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lab_tip_remarks = new System.Windows.Forms.Label();
            this.lab_tip_seatCode = new System.Windows.Forms.Label();
            this.cb_remarks = new System.Windows.Forms.ComboBox();
            this.cb_seatCode = new System.Windows.Forms.ComboBox();
            this.lab_mustEnter_remarks = new System.Windows.Forms.Label();
            this.lab_mustEnter_seatCode = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txt_remarks = new System.Windows.Forms.TextBox();
            this.txt_seatCode = new System.Windows.Forms.TextBox();
            this.txt_tableCode = new System.Windows.Forms.TextBox();
            this.lab_tip_tableCode = new System.Windows.Forms.Label();
            this.cb_tableCode = new System.Windows.Forms.ComboBox();
            this.lab_tableCode = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txt_roomCode = new System.Windows.Forms.TextBox();
            this.lab_tip_roomCode = new System.Windows.Forms.Label();
            this.cb_roomCode = new System.Windows.Forms.ComboBox();
            this.lab_roomCode = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txt_orderCode = new System.Windows.Forms.TextBox();
            this.lab_tip_orderCode = new System.Windows.Forms.Label();
            this.cb_orderCode = new System.Windows.Forms.ComboBox();
            this.lab_mustEnter_orderCode = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lab_mustEnter_phone = new System.Windows.Forms.Label();
            this.lab_tip_phone = new System.Windows.Forms.Label();
            this.txt_phone = new System.Windows.Forms.TextBox();
            this.cb_phone = new System.Windows.Forms.ComboBox();
            this.lab_info = new System.Windows.Forms.Label();
            this.ck_remarksEnable = new System.Windows.Forms.CheckBox();
            this.ck_seatCodeEnable = new System.Windows.Forms.CheckBox();
            this.ck_tableCodeEnable = new System.Windows.Forms.CheckBox();
            this.ck_roomCodeEnable = new System.Windows.Forms.CheckBox();
            this.ck_orderCodeEnable = new System.Windows.Forms.CheckBox();
            this.ck_phoneEnable = new System.Windows.Forms.CheckBox();
            this.panel_footer.SuspendLayout();
            this.panel_header.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_footer
            // 
            this.panel_footer.Controls.Add(this.btn_reset);
            this.panel_footer.Controls.Add(this.btn_Ok);
            this.panel_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_footer.Location = new System.Drawing.Point(0, 454);
            this.panel_footer.Name = "panel_footer";
            this.panel_footer.Size = new System.Drawing.Size(793, 58);
            this.panel_footer.TabIndex = 6;
            // 
            // btn_reset
            // 
            this.btn_reset.Location = new System.Drawing.Point(437, 13);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(109, 33);
            this.btn_reset.TabIndex = 1;
            this.btn_reset.Text = "恢复默认";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(225, 13);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(115, 33);
            this.btn_Ok.TabIndex = 0;
            this.btn_Ok.Text = "保存设置";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // panel_header
            // 
            this.panel_header.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.panel_header.Controls.Add(this.lab_title);
            this.panel_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_header.Location = new System.Drawing.Point(0, 0);
            this.panel_header.Name = "panel_header";
            this.panel_header.Size = new System.Drawing.Size(793, 38);
            this.panel_header.TabIndex = 5;
            // 
            // lab_title
            // 
            this.lab_title.AutoSize = true;
            this.lab_title.BackColor = System.Drawing.Color.Transparent;
            this.lab_title.ForeColor = System.Drawing.Color.Teal;
            this.lab_title.Location = new System.Drawing.Point(12, 11);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(292, 15);
            this.lab_title.TabIndex = 0;
            this.lab_title.Text = "客户扫码界面显示如下内容（勾选生效）。";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lab_tip_remarks);
            this.panel1.Controls.Add(this.lab_tip_seatCode);
            this.panel1.Controls.Add(this.cb_remarks);
            this.panel1.Controls.Add(this.cb_seatCode);
            this.panel1.Controls.Add(this.lab_mustEnter_remarks);
            this.panel1.Controls.Add(this.lab_mustEnter_seatCode);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.txt_remarks);
            this.panel1.Controls.Add(this.txt_seatCode);
            this.panel1.Controls.Add(this.txt_tableCode);
            this.panel1.Controls.Add(this.lab_tip_tableCode);
            this.panel1.Controls.Add(this.cb_tableCode);
            this.panel1.Controls.Add(this.lab_tableCode);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.txt_roomCode);
            this.panel1.Controls.Add(this.lab_tip_roomCode);
            this.panel1.Controls.Add(this.cb_roomCode);
            this.panel1.Controls.Add(this.lab_roomCode);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.txt_orderCode);
            this.panel1.Controls.Add(this.lab_tip_orderCode);
            this.panel1.Controls.Add(this.cb_orderCode);
            this.panel1.Controls.Add(this.lab_mustEnter_orderCode);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lab_mustEnter_phone);
            this.panel1.Controls.Add(this.lab_tip_phone);
            this.panel1.Controls.Add(this.txt_phone);
            this.panel1.Controls.Add(this.cb_phone);
            this.panel1.Controls.Add(this.lab_info);
            this.panel1.Controls.Add(this.ck_remarksEnable);
            this.panel1.Controls.Add(this.ck_seatCodeEnable);
            this.panel1.Controls.Add(this.ck_tableCodeEnable);
            this.panel1.Controls.Add(this.ck_roomCodeEnable);
            this.panel1.Controls.Add(this.ck_orderCodeEnable);
            this.panel1.Controls.Add(this.ck_phoneEnable);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(793, 512);
            this.panel1.TabIndex = 4;
            // 
            // lab_tip_remarks
            // 
            this.lab_tip_remarks.AutoSize = true;
            this.lab_tip_remarks.Location = new System.Drawing.Point(335, 357);
            this.lab_tip_remarks.Name = "lab_tip_remarks";
            this.lab_tip_remarks.Size = new System.Drawing.Size(52, 15);
            this.lab_tip_remarks.TabIndex = 27;
            this.lab_tip_remarks.Text = "提示语";
            // 
            // lab_tip_seatCode
            // 
            this.lab_tip_seatCode.AutoSize = true;
            this.lab_tip_seatCode.Location = new System.Drawing.Point(335, 303);
            this.lab_tip_seatCode.Name = "lab_tip_seatCode";
            this.lab_tip_seatCode.Size = new System.Drawing.Size(52, 15);
            this.lab_tip_seatCode.TabIndex = 27;
            this.lab_tip_seatCode.Text = "提示语";
            // 
            // cb_remarks
            // 
            this.cb_remarks.FormattingEnabled = true;
            this.cb_remarks.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cb_remarks.Location = new System.Drawing.Point(215, 352);
            this.cb_remarks.Name = "cb_remarks";
            this.cb_remarks.Size = new System.Drawing.Size(74, 23);
            this.cb_remarks.TabIndex = 26;
            // 
            // cb_seatCode
            // 
            this.cb_seatCode.FormattingEnabled = true;
            this.cb_seatCode.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cb_seatCode.Location = new System.Drawing.Point(215, 298);
            this.cb_seatCode.Name = "cb_seatCode";
            this.cb_seatCode.Size = new System.Drawing.Size(74, 23);
            this.cb_seatCode.TabIndex = 26;
            // 
            // lab_mustEnter_remarks
            // 
            this.lab_mustEnter_remarks.AutoSize = true;
            this.lab_mustEnter_remarks.Location = new System.Drawing.Point(133, 357);
            this.lab_mustEnter_remarks.Name = "lab_mustEnter_remarks";
            this.lab_mustEnter_remarks.Size = new System.Drawing.Size(75, 15);
            this.lab_mustEnter_remarks.TabIndex = 25;
            this.lab_mustEnter_remarks.Text = "是否必填?";
            // 
            // lab_mustEnter_seatCode
            // 
            this.lab_mustEnter_seatCode.AutoSize = true;
            this.lab_mustEnter_seatCode.Location = new System.Drawing.Point(133, 303);
            this.lab_mustEnter_seatCode.Name = "lab_mustEnter_seatCode";
            this.lab_mustEnter_seatCode.Size = new System.Drawing.Size(75, 15);
            this.lab_mustEnter_seatCode.TabIndex = 25;
            this.lab_mustEnter_seatCode.Text = "是否必填?";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.LightBlue;
            this.panel6.Location = new System.Drawing.Point(2, 338);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(790, 2);
            this.panel6.TabIndex = 15;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.LightBlue;
            this.panel5.Location = new System.Drawing.Point(3, 280);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(790, 2);
            this.panel5.TabIndex = 15;
            // 
            // txt_remarks
            // 
            this.txt_remarks.Location = new System.Drawing.Point(393, 352);
            this.txt_remarks.Name = "txt_remarks";
            this.txt_remarks.Size = new System.Drawing.Size(371, 25);
            this.txt_remarks.TabIndex = 24;
            this.txt_remarks.Text = "更多信息~";
            // 
            // txt_seatCode
            // 
            this.txt_seatCode.Location = new System.Drawing.Point(393, 296);
            this.txt_seatCode.Name = "txt_seatCode";
            this.txt_seatCode.Size = new System.Drawing.Size(371, 25);
            this.txt_seatCode.TabIndex = 24;
            this.txt_seatCode.Text = "请填写您就餐的座位号~";
            // 
            // txt_tableCode
            // 
            this.txt_tableCode.Location = new System.Drawing.Point(393, 240);
            this.txt_tableCode.Name = "txt_tableCode";
            this.txt_tableCode.Size = new System.Drawing.Size(371, 25);
            this.txt_tableCode.TabIndex = 24;
            this.txt_tableCode.Text = "请填写您就餐的桌子编号~";
            // 
            // lab_tip_tableCode
            // 
            this.lab_tip_tableCode.AutoSize = true;
            this.lab_tip_tableCode.Location = new System.Drawing.Point(335, 245);
            this.lab_tip_tableCode.Name = "lab_tip_tableCode";
            this.lab_tip_tableCode.Size = new System.Drawing.Size(52, 15);
            this.lab_tip_tableCode.TabIndex = 23;
            this.lab_tip_tableCode.Text = "提示语";
            // 
            // cb_tableCode
            // 
            this.cb_tableCode.FormattingEnabled = true;
            this.cb_tableCode.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cb_tableCode.Location = new System.Drawing.Point(215, 240);
            this.cb_tableCode.Name = "cb_tableCode";
            this.cb_tableCode.Size = new System.Drawing.Size(74, 23);
            this.cb_tableCode.TabIndex = 22;
            // 
            // lab_tableCode
            // 
            this.lab_tableCode.AutoSize = true;
            this.lab_tableCode.Location = new System.Drawing.Point(133, 245);
            this.lab_tableCode.Name = "lab_tableCode";
            this.lab_tableCode.Size = new System.Drawing.Size(75, 15);
            this.lab_tableCode.TabIndex = 21;
            this.lab_tableCode.Text = "是否必填?";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.LightBlue;
            this.panel4.Location = new System.Drawing.Point(3, 224);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(790, 2);
            this.panel4.TabIndex = 14;
            // 
            // txt_roomCode
            // 
            this.txt_roomCode.Location = new System.Drawing.Point(393, 180);
            this.txt_roomCode.Name = "txt_roomCode";
            this.txt_roomCode.Size = new System.Drawing.Size(371, 25);
            this.txt_roomCode.TabIndex = 20;
            this.txt_roomCode.Text = "请填写您居住的房间号~";
            // 
            // lab_tip_roomCode
            // 
            this.lab_tip_roomCode.AutoSize = true;
            this.lab_tip_roomCode.Location = new System.Drawing.Point(335, 187);
            this.lab_tip_roomCode.Name = "lab_tip_roomCode";
            this.lab_tip_roomCode.Size = new System.Drawing.Size(52, 15);
            this.lab_tip_roomCode.TabIndex = 19;
            this.lab_tip_roomCode.Text = "提示语";
            // 
            // cb_roomCode
            // 
            this.cb_roomCode.FormattingEnabled = true;
            this.cb_roomCode.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cb_roomCode.Location = new System.Drawing.Point(214, 182);
            this.cb_roomCode.Name = "cb_roomCode";
            this.cb_roomCode.Size = new System.Drawing.Size(74, 23);
            this.cb_roomCode.TabIndex = 18;
            // 
            // lab_roomCode
            // 
            this.lab_roomCode.AutoSize = true;
            this.lab_roomCode.Location = new System.Drawing.Point(133, 187);
            this.lab_roomCode.Name = "lab_roomCode";
            this.lab_roomCode.Size = new System.Drawing.Size(75, 15);
            this.lab_roomCode.TabIndex = 17;
            this.lab_roomCode.Text = "是否必填?";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightBlue;
            this.panel3.Location = new System.Drawing.Point(2, 165);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(790, 2);
            this.panel3.TabIndex = 13;
            // 
            // txt_orderCode
            // 
            this.txt_orderCode.Location = new System.Drawing.Point(393, 123);
            this.txt_orderCode.Name = "txt_orderCode";
            this.txt_orderCode.Size = new System.Drawing.Size(371, 25);
            this.txt_orderCode.TabIndex = 16;
            this.txt_orderCode.Text = "请填写您购买商品的订单号~";
            // 
            // lab_tip_orderCode
            // 
            this.lab_tip_orderCode.AutoSize = true;
            this.lab_tip_orderCode.Location = new System.Drawing.Point(335, 129);
            this.lab_tip_orderCode.Name = "lab_tip_orderCode";
            this.lab_tip_orderCode.Size = new System.Drawing.Size(52, 15);
            this.lab_tip_orderCode.TabIndex = 15;
            this.lab_tip_orderCode.Text = "提示语";
            // 
            // cb_orderCode
            // 
            this.cb_orderCode.FormattingEnabled = true;
            this.cb_orderCode.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cb_orderCode.Location = new System.Drawing.Point(215, 125);
            this.cb_orderCode.Name = "cb_orderCode";
            this.cb_orderCode.Size = new System.Drawing.Size(74, 23);
            this.cb_orderCode.TabIndex = 14;
            // 
            // lab_mustEnter_orderCode
            // 
            this.lab_mustEnter_orderCode.AutoSize = true;
            this.lab_mustEnter_orderCode.Location = new System.Drawing.Point(133, 133);
            this.lab_mustEnter_orderCode.Name = "lab_mustEnter_orderCode";
            this.lab_mustEnter_orderCode.Size = new System.Drawing.Size(75, 15);
            this.lab_mustEnter_orderCode.TabIndex = 13;
            this.lab_mustEnter_orderCode.Text = "是否必填?";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightBlue;
            this.panel2.Location = new System.Drawing.Point(3, 108);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(790, 2);
            this.panel2.TabIndex = 12;
            // 
            // lab_mustEnter_phone
            // 
            this.lab_mustEnter_phone.AutoSize = true;
            this.lab_mustEnter_phone.Location = new System.Drawing.Point(133, 74);
            this.lab_mustEnter_phone.Name = "lab_mustEnter_phone";
            this.lab_mustEnter_phone.Size = new System.Drawing.Size(75, 15);
            this.lab_mustEnter_phone.TabIndex = 11;
            this.lab_mustEnter_phone.Text = "是否必填?";
            // 
            // lab_tip_phone
            // 
            this.lab_tip_phone.AutoSize = true;
            this.lab_tip_phone.Location = new System.Drawing.Point(335, 74);
            this.lab_tip_phone.Name = "lab_tip_phone";
            this.lab_tip_phone.Size = new System.Drawing.Size(52, 15);
            this.lab_tip_phone.TabIndex = 10;
            this.lab_tip_phone.Text = "提示语";
            // 
            // txt_phone
            // 
            this.txt_phone.Location = new System.Drawing.Point(393, 67);
            this.txt_phone.Name = "txt_phone";
            this.txt_phone.Size = new System.Drawing.Size(371, 25);
            this.txt_phone.TabIndex = 9;
            this.txt_phone.Text = "请填写您的手机号~";
            // 
            // cb_phone
            // 
            this.cb_phone.FormattingEnabled = true;
            this.cb_phone.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cb_phone.Location = new System.Drawing.Point(215, 69);
            this.cb_phone.Name = "cb_phone";
            this.cb_phone.Size = new System.Drawing.Size(74, 23);
            this.cb_phone.TabIndex = 8;
            // 
            // lab_info
            // 
            this.lab_info.AutoSize = true;
            this.lab_info.ForeColor = System.Drawing.Color.Red;
            this.lab_info.Location = new System.Drawing.Point(12, 413);
            this.lab_info.Name = "lab_info";
            this.lab_info.Size = new System.Drawing.Size(82, 15);
            this.lab_info.TabIndex = 7;
            this.lab_info.Text = "错误消息！";
            this.lab_info.Visible = false;
            // 
            // ck_remarksEnable
            // 
            this.ck_remarksEnable.AutoSize = true;
            this.ck_remarksEnable.Checked = true;
            this.ck_remarksEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_remarksEnable.Location = new System.Drawing.Point(15, 356);
            this.ck_remarksEnable.Name = "ck_remarksEnable";
            this.ck_remarksEnable.Size = new System.Drawing.Size(59, 19);
            this.ck_remarksEnable.TabIndex = 6;
            this.ck_remarksEnable.Text = "备注";
            this.ck_remarksEnable.UseVisualStyleBackColor = true;
            // 
            // ck_seatCodeEnable
            // 
            this.ck_seatCodeEnable.AutoSize = true;
            this.ck_seatCodeEnable.Location = new System.Drawing.Point(15, 302);
            this.ck_seatCodeEnable.Name = "ck_seatCodeEnable";
            this.ck_seatCodeEnable.Size = new System.Drawing.Size(74, 19);
            this.ck_seatCodeEnable.TabIndex = 5;
            this.ck_seatCodeEnable.Text = "座位号";
            this.ck_seatCodeEnable.UseVisualStyleBackColor = true;
            // 
            // ck_tableCodeEnable
            // 
            this.ck_tableCodeEnable.AutoSize = true;
            this.ck_tableCodeEnable.Location = new System.Drawing.Point(15, 244);
            this.ck_tableCodeEnable.Name = "ck_tableCodeEnable";
            this.ck_tableCodeEnable.Size = new System.Drawing.Size(59, 19);
            this.ck_tableCodeEnable.TabIndex = 4;
            this.ck_tableCodeEnable.Text = "桌号";
            this.ck_tableCodeEnable.UseVisualStyleBackColor = true;
            // 
            // ck_roomCodeEnable
            // 
            this.ck_roomCodeEnable.AutoSize = true;
            this.ck_roomCodeEnable.Location = new System.Drawing.Point(15, 186);
            this.ck_roomCodeEnable.Name = "ck_roomCodeEnable";
            this.ck_roomCodeEnable.Size = new System.Drawing.Size(74, 19);
            this.ck_roomCodeEnable.TabIndex = 3;
            this.ck_roomCodeEnable.Text = "房间号";
            this.ck_roomCodeEnable.UseVisualStyleBackColor = true;
            // 
            // ck_orderCodeEnable
            // 
            this.ck_orderCodeEnable.AutoSize = true;
            this.ck_orderCodeEnable.Location = new System.Drawing.Point(15, 129);
            this.ck_orderCodeEnable.Name = "ck_orderCodeEnable";
            this.ck_orderCodeEnable.Size = new System.Drawing.Size(74, 19);
            this.ck_orderCodeEnable.TabIndex = 2;
            this.ck_orderCodeEnable.Text = "订单号";
            this.ck_orderCodeEnable.UseVisualStyleBackColor = true;
            // 
            // ck_phoneEnable
            // 
            this.ck_phoneEnable.AutoSize = true;
            this.ck_phoneEnable.Location = new System.Drawing.Point(15, 73);
            this.ck_phoneEnable.Name = "ck_phoneEnable";
            this.ck_phoneEnable.Size = new System.Drawing.Size(74, 19);
            this.ck_phoneEnable.TabIndex = 1;
            this.ck_phoneEnable.Text = "手机号";
            this.ck_phoneEnable.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(793, 512);
            this.Controls.Add(this.panel_footer);
            this.Controls.Add(this.panel_header);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.Text = "设置";
            this.TopMost = true;
            this.panel_footer.ResumeLayout(false);
            this.panel_header.ResumeLayout(false);
            this.panel_header.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox ck_phoneEnable;
        private System.Windows.Forms.CheckBox ck_orderCodeEnable;
        private System.Windows.Forms.CheckBox ck_roomCodeEnable;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_header;
        private System.Windows.Forms.Label lab_title;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Button btn_reset;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.CheckBox ck_remarksEnable;
        private System.Windows.Forms.CheckBox ck_seatCodeEnable;
        private System.Windows.Forms.CheckBox ck_tableCodeEnable;
        private System.Windows.Forms.Label lab_info;
        private System.Windows.Forms.ComboBox cb_phone;
        private System.Windows.Forms.Label lab_mustEnter_phone;
        private System.Windows.Forms.Label lab_tip_phone;
        private System.Windows.Forms.TextBox txt_phone;
        private System.Windows.Forms.Label lab_tip_orderCode;
        private System.Windows.Forms.ComboBox cb_orderCode;
        private System.Windows.Forms.Label lab_mustEnter_orderCode;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lab_tip_seatCode;
        private System.Windows.Forms.ComboBox cb_remarks;
        private System.Windows.Forms.ComboBox cb_seatCode;
        private System.Windows.Forms.Label lab_mustEnter_remarks;
        private System.Windows.Forms.Label lab_mustEnter_seatCode;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox txt_seatCode;
        private System.Windows.Forms.TextBox txt_tableCode;
        private System.Windows.Forms.Label lab_tip_tableCode;
        private System.Windows.Forms.ComboBox cb_tableCode;
        private System.Windows.Forms.Label lab_tableCode;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txt_roomCode;
        private System.Windows.Forms.Label lab_tip_roomCode;
        private System.Windows.Forms.ComboBox cb_roomCode;
        private System.Windows.Forms.Label lab_roomCode;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txt_orderCode;
        private System.Windows.Forms.Label lab_tip_remarks;
        private System.Windows.Forms.TextBox txt_remarks;
    }
}
