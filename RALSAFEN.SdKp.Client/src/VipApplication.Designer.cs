namespace RALSAFEN.SdKp.Client
{
    partial class VipApplication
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipApplication));
            this.lab_tl = new System.Windows.Forms.Label();
            this.lab_bstores = new System.Windows.Forms.Label();
            this.lab_tr = new System.Windows.Forms.Label();
            this.panel_wrap = new System.Windows.Forms.Panel();
            this.lab_err = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.txt_remarks = new RALSAFEN.SdKp.Client.Api.PlaceholderTextBox();
            this.lab_content = new System.Windows.Forms.Label();
            this.panel_wrap.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_tl
            // 
            this.lab_tl.AutoSize = true;
            this.lab_tl.Location = new System.Drawing.Point(35, 21);
            this.lab_tl.Name = "lab_tl";
            this.lab_tl.Size = new System.Drawing.Size(67, 15);
            this.lab_tl.TabIndex = 0;
            this.lab_tl.Text = "尊敬的“";
            // 
            // lab_bstores
            // 
            this.lab_bstores.AutoSize = true;
            this.lab_bstores.ForeColor = System.Drawing.Color.Firebrick;
            this.lab_bstores.Location = new System.Drawing.Point(105, 21);
            this.lab_bstores.Name = "lab_bstores";
            this.lab_bstores.Size = new System.Drawing.Size(37, 15);
            this.lab_bstores.TabIndex = 1;
            this.lab_bstores.Text = "门店";
            // 
            // lab_tr
            // 
            this.lab_tr.AutoSize = true;
            this.lab_tr.Location = new System.Drawing.Point(142, 21);
            this.lab_tr.Name = "lab_tr";
            this.lab_tr.Size = new System.Drawing.Size(67, 15);
            this.lab_tr.TabIndex = 2;
            this.lab_tr.Text = "”客户：";
            // 
            // panel_wrap
            // 
            this.panel_wrap.Controls.Add(this.lab_err);
            this.panel_wrap.Controls.Add(this.btn_Cancel);
            this.panel_wrap.Controls.Add(this.btn_Ok);
            this.panel_wrap.Controls.Add(this.txt_remarks);
            this.panel_wrap.Controls.Add(this.lab_content);
            this.panel_wrap.Controls.Add(this.lab_tl);
            this.panel_wrap.Controls.Add(this.lab_tr);
            this.panel_wrap.Controls.Add(this.lab_bstores);
            this.panel_wrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_wrap.Location = new System.Drawing.Point(0, 0);
            this.panel_wrap.Name = "panel_wrap";
            this.panel_wrap.Size = new System.Drawing.Size(559, 253);
            this.panel_wrap.TabIndex = 3;
            // 
            // lab_err
            // 
            this.lab_err.AutoSize = true;
            this.lab_err.ForeColor = System.Drawing.Color.DarkRed;
            this.lab_err.Location = new System.Drawing.Point(38, 172);
            this.lab_err.Name = "lab_err";
            this.lab_err.Size = new System.Drawing.Size(82, 15);
            this.lab_err.TabIndex = 7;
            this.lab_err.Text = "错误信息！";
            this.lab_err.Visible = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.Location = new System.Drawing.Point(318, 207);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 34);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Ok.Location = new System.Drawing.Point(108, 207);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(85, 34);
            this.btn_Ok.TabIndex = 5;
            this.btn_Ok.Text = "申请";
            this.btn_Ok.UseVisualStyleBackColor = false;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // txt_remarks
            // 
            this.txt_remarks.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_remarks.Location = new System.Drawing.Point(38, 101);
            this.txt_remarks.Multiline = true;
            this.txt_remarks.Name = "txt_remarks";
            this.txt_remarks.PlaceholderText = "您可以在此处留下更多信息~（比如联系电话，我们将尽快与您联系。）";
            this.txt_remarks.Size = new System.Drawing.Size(485, 64);
            this.txt_remarks.TabIndex = 4;
            // 
            // lab_content
            // 
            this.lab_content.AutoSize = true;
            this.lab_content.Location = new System.Drawing.Point(35, 57);
            this.lab_content.Name = "lab_content";
            this.lab_content.Size = new System.Drawing.Size(487, 15);
            this.lab_content.TabIndex = 3;
            this.lab_content.Text = "您好！如需成为正式用户，请点击“申请”按钮，我们会尽快为您办理。";
            // 
            // VipApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 253);
            this.Controls.Add(this.panel_wrap);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipApplication";
            this.Text = "申请成为正式用户";
            this.panel_wrap.ResumeLayout(false);
            this.panel_wrap.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lab_tl;
        private System.Windows.Forms.Label lab_bstores;
        private System.Windows.Forms.Label lab_tr;
        private System.Windows.Forms.Panel panel_wrap;
        private System.Windows.Forms.Label lab_content;
        private Api.PlaceholderTextBox txt_remarks;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Label lab_err;
    }
}
