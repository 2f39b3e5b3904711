namespace RALSAFEN.SdKp.Client
{
    partial class BuyForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuyForm));
            this.panel_wrap = new System.Windows.Forms.Panel();
            this.panel_footer = new System.Windows.Forms.Panel();
            this.panel_repeater_link_go2 = new System.Windows.Forms.LinkLabel();
            this.panel_repeater_link_go = new System.Windows.Forms.LinkLabel();
            this.panel_cz = new System.Windows.Forms.Panel();
            this.panel_qrcode = new System.Windows.Forms.Panel();
            this.lab_info = new System.Windows.Forms.Label();
            this.img_qrcode = new System.Windows.Forms.PictureBox();
            this.panel_mask = new System.Windows.Forms.Panel();
            this.panelEx_t = new RALSAFEN.SdKp.Client.Api.PanelEx();
            this.lab_t = new System.Windows.Forms.Label();
            this.panelEx_box = new RALSAFEN.SdKp.Client.Api.PanelEx();
            this.lab_money = new System.Windows.Forms.Label();
            this.panel_wrap.SuspendLayout();
            this.panel_footer.SuspendLayout();
            this.panel_cz.SuspendLayout();
            this.panel_qrcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_qrcode)).BeginInit();
            this.panelEx_t.SuspendLayout();
            this.panelEx_box.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_wrap
            // 
            this.panel_wrap.Controls.Add(this.panel_footer);
            this.panel_wrap.Controls.Add(this.panel_cz);
            this.panel_wrap.Controls.Add(this.panel_qrcode);
            this.panel_wrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_wrap.Location = new System.Drawing.Point(0, 0);
            this.panel_wrap.Name = "panel_wrap";
            this.panel_wrap.Size = new System.Drawing.Size(411, 439);
            this.panel_wrap.TabIndex = 0;
            // 
            // panel_footer
            // 
            this.panel_footer.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel_footer.Controls.Add(this.panel_repeater_link_go2);
            this.panel_footer.Controls.Add(this.panel_repeater_link_go);
            this.panel_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_footer.Location = new System.Drawing.Point(0, 339);
            this.panel_footer.Name = "panel_footer";
            this.panel_footer.Size = new System.Drawing.Size(411, 100);
            this.panel_footer.TabIndex = 2;
            // 
            // panel_repeater_link_go2
            // 
            this.panel_repeater_link_go2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_repeater_link_go2.Font = new System.Drawing.Font("宋体", 12F);
            this.panel_repeater_link_go2.Image = ((System.Drawing.Image)(resources.GetObject("panel_repeater_link_go2.Image")));
            this.panel_repeater_link_go2.Location = new System.Drawing.Point(217, 20);
            this.panel_repeater_link_go2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panel_repeater_link_go2.Name = "panel_repeater_link_go2";
            this.panel_repeater_link_go2.Size = new System.Drawing.Size(150, 60);
            this.panel_repeater_link_go2.TabIndex = 23;
            this.panel_repeater_link_go2.Click += new System.EventHandler(this.panel_repeater_link_go2_Click);
            // 
            // panel_repeater_link_go
            // 
            this.panel_repeater_link_go.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_repeater_link_go.Font = new System.Drawing.Font("宋体", 12F);
            this.panel_repeater_link_go.Image = ((System.Drawing.Image)(resources.GetObject("panel_repeater_link_go.Image")));
            this.panel_repeater_link_go.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panel_repeater_link_go.Location = new System.Drawing.Point(44, 20);
            this.panel_repeater_link_go.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panel_repeater_link_go.Name = "panel_repeater_link_go";
            this.panel_repeater_link_go.Size = new System.Drawing.Size(143, 60);
            this.panel_repeater_link_go.TabIndex = 22;
            this.panel_repeater_link_go.Click += new System.EventHandler(this.panel_repeater_link_go_Click);
            // 
            // panel_cz
            // 
            this.panel_cz.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel_cz.Controls.Add(this.panelEx_t);
            this.panel_cz.Controls.Add(this.panelEx_box);
            this.panel_cz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_cz.Location = new System.Drawing.Point(0, 0);
            this.panel_cz.Name = "panel_cz";
            this.panel_cz.Size = new System.Drawing.Size(411, 439);
            this.panel_cz.TabIndex = 3;
            this.panel_cz.UseWaitCursor = true;
            // 
            // panel_qrcode
            // 
            this.panel_qrcode.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel_qrcode.Controls.Add(this.lab_info);
            this.panel_qrcode.Controls.Add(this.img_qrcode);
            this.panel_qrcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_qrcode.Location = new System.Drawing.Point(0, 0);
            this.panel_qrcode.Name = "panel_qrcode";
            this.panel_qrcode.Size = new System.Drawing.Size(411, 439);
            this.panel_qrcode.TabIndex = 3;
            this.panel_qrcode.Visible = false;
            // 
            // lab_info
            // 
            this.lab_info.AutoSize = true;
            this.lab_info.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lab_info.Location = new System.Drawing.Point(72, 306);
            this.lab_info.Name = "lab_info";
            this.lab_info.Size = new System.Drawing.Size(172, 15);
            this.lab_info.TabIndex = 1;
            this.lab_info.Text = "请使用微信扫描二维码！";
            // 
            // img_qrcode
            // 
            this.img_qrcode.Location = new System.Drawing.Point(75, 22);
            this.img_qrcode.Name = "img_qrcode";
            this.img_qrcode.Size = new System.Drawing.Size(264, 264);
            this.img_qrcode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.img_qrcode.TabIndex = 0;
            this.img_qrcode.TabStop = false;
            // 
            // panel_mask
            // 
            this.panel_mask.BackColor = System.Drawing.Color.Transparent;
            this.panel_mask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_mask.Location = new System.Drawing.Point(0, 0);
            this.panel_mask.Name = "panel_mask";
            this.panel_mask.Size = new System.Drawing.Size(411, 439);
            this.panel_mask.TabIndex = 2;
            // 
            // panelEx_t
            // 
            this.panelEx_t.BackColor = System.Drawing.Color.Transparent;
            this.panelEx_t.Controls.Add(this.lab_t);
            this.panelEx_t.Location = new System.Drawing.Point(259, 98);
            this.panelEx_t.Name = "panelEx_t";
            this.panelEx_t.Size = new System.Drawing.Size(83, 42);
            this.panelEx_t.TabIndex = 1;
            this.panelEx_t.UseWaitCursor = true;
            // 
            // lab_t
            // 
            this.lab_t.AutoSize = true;
            this.lab_t.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_t.ForeColor = System.Drawing.Color.Red;
            this.lab_t.Location = new System.Drawing.Point(17, 11);
            this.lab_t.Name = "lab_t";
            this.lab_t.Size = new System.Drawing.Size(51, 20);
            this.lab_t.TabIndex = 0;
            this.lab_t.Text = "首充";
            this.lab_t.UseWaitCursor = true;
            // 
            // panelEx_box
            // 
            this.panelEx_box.BackColor = System.Drawing.Color.Transparent;
            this.panelEx_box.Controls.Add(this.lab_money);
            this.panelEx_box.Location = new System.Drawing.Point(102, 114);
            this.panelEx_box.Name = "panelEx_box";
            this.panelEx_box.Size = new System.Drawing.Size(200, 80);
            this.panelEx_box.TabIndex = 0;
            this.panelEx_box.UseWaitCursor = true;
            // 
            // lab_money
            // 
            this.lab_money.AutoSize = true;
            this.lab_money.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_money.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(97)))), ((int)(((byte)(47)))));
            this.lab_money.Location = new System.Drawing.Point(28, 23);
            this.lab_money.Name = "lab_money";
            this.lab_money.Size = new System.Drawing.Size(40, 33);
            this.lab_money.TabIndex = 0;
            this.lab_money.Text = "￥";
            this.lab_money.UseWaitCursor = true;
            // 
            // BuyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 439);
            this.Controls.Add(this.panel_mask);
            this.Controls.Add(this.panel_wrap);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuyForm";
            this.ShowInTaskbar = false;
            this.Text = "首充";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.BuyForm_Load);
            this.panel_wrap.ResumeLayout(false);
            this.panel_footer.ResumeLayout(false);
            this.panel_cz.ResumeLayout(false);
            this.panel_qrcode.ResumeLayout(false);
            this.panel_qrcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_qrcode)).EndInit();
            this.panelEx_t.ResumeLayout(false);
            this.panelEx_t.PerformLayout();
            this.panelEx_box.ResumeLayout(false);
            this.panelEx_box.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel_wrap;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Panel panel_qrcode;
        private System.Windows.Forms.PictureBox img_qrcode;
        private System.Windows.Forms.Panel panel_cz;
        private RALSAFEN.SdKp.Client.Api.PanelEx panelEx_t;
        private System.Windows.Forms.Label lab_t;
        private RALSAFEN.SdKp.Client.Api.PanelEx panelEx_box;
        private System.Windows.Forms.Label lab_money;
        private System.Windows.Forms.LinkLabel panel_repeater_link_go2;
        private System.Windows.Forms.LinkLabel panel_repeater_link_go;
        private System.Windows.Forms.Label lab_info;
        private System.Windows.Forms.Panel panel_mask;
    }
}
