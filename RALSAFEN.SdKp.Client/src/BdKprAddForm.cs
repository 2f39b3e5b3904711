using System;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Library;

namespace RALSAFEN.SdKp.Client
{
    /// <summary>
    /// 添加开票员: the store's clerk QR code for a clerk to scan.
    /// </summary>
    public class BdKprAddForm : FormCurrent
    {
        private BStores bll = new BStores();

        public BdKprAddForm()
        {
            InitializeComponent();
            // The address and the path are joined with no separator, so the address must end with
            // a slash.
            img_qrcode.ImageLocation = $"{bll.api.Address}Store/KprQRCode?storeid={bll.Storeid()}&skey={bll.Skey()}";
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            // OK is returned whether or not a clerk scanned the code.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lab_info = new System.Windows.Forms.Label();
            this.img_qrcode = new System.Windows.Forms.PictureBox();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.img_qrcode)).BeginInit();
            this.SuspendLayout();
            // 
            // lab_info
            // 
            this.lab_info.AutoSize = true;
            this.lab_info.Location = new System.Drawing.Point(30, 14);
            this.lab_info.Name = "lab_info";
            this.lab_info.Text = "请开票员用微信扫描二维码，加入本店开票员。";
            // 
            // img_qrcode
            // 
            this.img_qrcode.Location = new System.Drawing.Point(80, 42);
            this.img_qrcode.Name = "img_qrcode";
            this.img_qrcode.Size = new System.Drawing.Size(200, 200);
            this.img_qrcode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(130, 254);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 34);
            this.btn_close.Text = "关闭";
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // BdKprAddForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 300);
            this.Controls.Add(this.lab_info);
            this.Controls.Add(this.img_qrcode);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BdKprAddForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加开票员";
            ((System.ComponentModel.ISupportInitialize)(this.img_qrcode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lab_info;
        private System.Windows.Forms.PictureBox img_qrcode;
        private System.Windows.Forms.Button btn_close;
    }
}
