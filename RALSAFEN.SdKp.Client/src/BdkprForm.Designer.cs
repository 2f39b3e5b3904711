using System;
namespace RALSAFEN.SdKp.Client
{
    partial class BdkprForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel_header = new System.Windows.Forms.Panel();
            this.btn_add = new System.Windows.Forms.Button();
            this.lbl_tip1 = new System.Windows.Forms.Label();
            this.panel_container = new System.Windows.Forms.Panel();
            this.dataGridView_main = new System.Windows.Forms.DataGridView();
            this.ColId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColKp = new System.Windows.Forms.DataGridViewButtonColumn();
            this.bindingSource_main = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            this.panel_header.SuspendLayout();
            this.panel_container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_main)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel_header);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(512, 36);
            this.panel1.TabIndex = 0;
            // 
            // panel_header
            // 
            this.panel_header.Controls.Add(this.btn_add);
            this.panel_header.Controls.Add(this.lbl_tip1);
            this.panel_header.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_header.Location = new System.Drawing.Point(0, 4);
            this.panel_header.Margin = new System.Windows.Forms.Padding(4);
            this.panel_header.Name = "panel_header";
            this.panel_header.Size = new System.Drawing.Size(512, 32);
            this.panel_header.TabIndex = 10;
            // 
            // btn_add
            // 
            this.btn_add.Location = new System.Drawing.Point(435, 1);
            this.btn_add.Margin = new System.Windows.Forms.Padding(4);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(73, 29);
            this.btn_add.TabIndex = 2;
            this.btn_add.Text = "添加";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // lbl_tip1
            // 
            this.lbl_tip1.AutoSize = true;
            this.lbl_tip1.Location = new System.Drawing.Point(5, 9);
            this.lbl_tip1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_tip1.Name = "lbl_tip1";
            this.lbl_tip1.Size = new System.Drawing.Size(181, 15);
            this.lbl_tip1.TabIndex = 1;
            this.lbl_tip1.Text = "正在查询已绑定的数据...";
            // 
            // panel_container
            // 
            this.panel_container.Controls.Add(this.dataGridView_main);
            this.panel_container.Location = new System.Drawing.Point(0, 36);
            this.panel_container.Margin = new System.Windows.Forms.Padding(4);
            this.panel_container.Name = "panel_container";
            this.panel_container.Size = new System.Drawing.Size(512, 292);
            this.panel_container.TabIndex = 1;
            // 
            // dataGridView_main
            // 
            this.dataGridView_main.AllowUserToAddRows = false;
            this.dataGridView_main.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_main.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridView_main.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView_main.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_main.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColId,
            this.ColName,
            this.ColTime,
            this.ColKp});
            this.dataGridView_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_main.GridColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridView_main.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_main.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView_main.Name = "dataGridView_main";
            this.dataGridView_main.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_main.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_main.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_main.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_main.RowTemplate.DividerHeight = 1;
            this.dataGridView_main.RowTemplate.Height = 24;
            this.dataGridView_main.RowTemplate.ReadOnly = true;
            this.dataGridView_main.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_main.Size = new System.Drawing.Size(512, 292);
            this.dataGridView_main.TabIndex = 0;
            this.dataGridView_main.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_main_CellContentClick);
            // 
            // ColId
            // 
            this.ColId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColId.DataPropertyName = "Uid";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColId.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColId.FillWeight = 25F;
            this.ColId.HeaderText = "#";
            this.ColId.MinimumWidth = 40;
            this.ColId.Name = "ColId";
            this.ColId.ReadOnly = true;
            this.ColId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColId.Width = 50;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.FillWeight = 129.5024F;
            this.ColName.HeaderText = "开票员";
            this.ColName.MinimumWidth = 160;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColTime
            // 
            this.ColTime.DataPropertyName = "State";
            this.ColTime.FillWeight = 143.4119F;
            this.ColTime.HeaderText = "";
            this.ColTime.MinimumWidth = 100;
            this.ColTime.Name = "ColTime";
            this.ColTime.ReadOnly = true;
            this.ColTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColKp
            // 
            this.ColKp.DataPropertyName = "Action";
            this.ColKp.FillWeight = 125.0857F;
            this.ColKp.HeaderText = "管理";
            this.ColKp.MinimumWidth = 60;
            this.ColKp.Name = "ColKp";
            this.ColKp.ReadOnly = true;
            this.ColKp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColKp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColKp.Text = "";
            // 
            // bindingSource_main
            // 
            this.bindingSource_main.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSource_main_ListChanged);
            // 
            // BdkprForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 328);
            this.Controls.Add(this.panel_container);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(527, 238);
            this.Name = "BdkprForm";
            this.Text = "绑定开票员";
            this.Load += new System.EventHandler(this.BdkprForm_Load);
            this.Shown += new System.EventHandler(this.BdkprForm_Shown);
            this.ResizeBegin += new System.EventHandler(this.BdkprForm_ResizeBegin);
            this.SizeChanged += new System.EventHandler(this.BdkprForm_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel_header.ResumeLayout(false);
            this.panel_header.PerformLayout();
            this.panel_container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_main)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_container;
        private System.Windows.Forms.BindingSource bindingSource_main;
        private System.Windows.Forms.DataGridView dataGridView_main;
        private System.Windows.Forms.Panel panel_header;
        private System.Windows.Forms.Label lbl_tip1;
        private System.Windows.Forms.Button btn_add;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTime;
        private System.Windows.Forms.DataGridViewButtonColumn ColKp;
    }
}
