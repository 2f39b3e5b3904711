namespace RALSAFEN.SdKp.Client
{
    partial class InvoiceList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.deleteItem = new System.Windows.Forms.MenuItem();
            this.bindingSource_main = new System.Windows.Forms.BindingSource(this.components);
            this.panel_container = new System.Windows.Forms.Panel();
            this.panel_body = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.model_words = new System.Windows.Forms.TabPage();
            this.panel_words = new System.Windows.Forms.Panel();
            this.dataGridView_main = new System.Windows.Forms.DataGridView();
            this.Col_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_OrderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_RoomCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_TableCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_SeatCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColKp = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColDel = new System.Windows.Forms.DataGridViewButtonColumn();
            this.model_imgs = new System.Windows.Forms.TabPage();
            this.panel_tips = new System.Windows.Forms.Panel();
            this.lab_tips = new System.Windows.Forms.Label();
            this.panel_imgs = new System.Windows.Forms.Panel();
            this.listView_main = new System.Windows.Forms.ListView();
            this.listView_main_imageList = new System.Windows.Forms.ImageList(this.components);
            this.panel_footer = new System.Windows.Forms.Panel();
            this.lab_tel = new System.Windows.Forms.Label();
            this.lab_hotline = new System.Windows.Forms.Label();
            this.panel_top_search = new System.Windows.Forms.Panel();
            this.CB_UseScanner = new System.Windows.Forms.CheckBox();
            this.btn_textParsing = new System.Windows.Forms.Button();
            this.btn_search = new System.Windows.Forms.Button();
            this.txt_search = new System.Windows.Forms.TextBox();
            this.lab_search = new System.Windows.Forms.Label();
            this.TXT_Scanner = new System.Windows.Forms.TextBox();
            this.panel_search = new System.Windows.Forms.Panel();
            this.list_search = new System.Windows.Forms.ListBox();
            this.lab_nodata = new System.Windows.Forms.Label();
            this.panel_header = new System.Windows.Forms.Panel();
            this.panel_top_header = new System.Windows.Forms.Panel();
            this.lab_title = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_main)).BeginInit();
            this.panel_container.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.model_words.SuspendLayout();
            this.panel_words.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_main)).BeginInit();
            this.model_imgs.SuspendLayout();
            this.panel_tips.SuspendLayout();
            this.panel_imgs.SuspendLayout();
            this.panel_footer.SuspendLayout();
            this.panel_top_search.SuspendLayout();
            this.panel_search.SuspendLayout();
            this.panel_header.SuspendLayout();
            this.panel_top_header.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.deleteItem});
            // 
            // deleteItem
            // 
            this.deleteItem.Index = 0;
            this.deleteItem.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.deleteItem.Text = "删除";
            this.deleteItem.Click += new System.EventHandler(this.deleteItem_Click);
            // 
            // bindingSource_main
            // 
            this.bindingSource_main.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSource_main_ListChanged);
            // 
            // panel_container
            // 
            this.panel_container.Controls.Add(this.panel_body);
            this.panel_container.Controls.Add(this.panel_footer);
            this.panel_container.Controls.Add(this.panel_top_search);
            this.panel_container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_container.Location = new System.Drawing.Point(0, 36);
            this.panel_container.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel_container.Name = "panel_container";
            this.panel_container.Size = new System.Drawing.Size(717, 485);
            this.panel_container.TabIndex = 1;
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.tabControl);
            this.panel_body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_body.Location = new System.Drawing.Point(0, 35);
            this.panel_body.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel_body.Name = "panel_body";
            this.panel_body.Size = new System.Drawing.Size(717, 406);
            this.panel_body.TabIndex = 5;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.model_words);
            this.tabControl.Controls.Add(this.model_imgs);
            this.tabControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageList = this.listView_main_imageList;
            this.tabControl.ItemSize = new System.Drawing.Size(72, 35);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(717, 406);
            this.tabControl.TabIndex = 0;
            this.tabControl.Click += new System.EventHandler(this.tabControl_Click);
            // 
            // model_words
            // 
            this.model_words.Controls.Add(this.panel_words);
            this.model_words.Location = new System.Drawing.Point(4, 39);
            this.model_words.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.model_words.Name = "model_words";
            this.model_words.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.model_words.Size = new System.Drawing.Size(709, 363);
            this.model_words.TabIndex = 0;
            this.model_words.Text = "源于文字";
            this.model_words.UseVisualStyleBackColor = true;
            // 
            // panel_words
            // 
            this.panel_words.BackColor = System.Drawing.Color.White;
            this.panel_words.Controls.Add(this.dataGridView_main);
            this.panel_words.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_words.Location = new System.Drawing.Point(4, 4);
            this.panel_words.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_words.Name = "panel_words";
            this.panel_words.Size = new System.Drawing.Size(701, 355);
            this.panel_words.TabIndex = 3;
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
            this.Col_Id,
            this.Col_Name,
            this.Col_Phone,
            this.Col_OrderCode,
            this.Col_RoomCode,
            this.Col_TableCode,
            this.Col_SeatCode,
            this.Col_Remarks,
            this.ColKp,
            this.ColDel});
            this.dataGridView_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_main.GridColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridView_main.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_main.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.dataGridView_main.RowHeadersWidth = 51;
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
            this.dataGridView_main.Size = new System.Drawing.Size(701, 355);
            this.dataGridView_main.TabIndex = 0;
            this.dataGridView_main.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_main_CellContentClick);
            this.dataGridView_main.Click += new System.EventHandler(this.dataGridView_main_Click);
            // 
            // Col_Id
            // 
            this.Col_Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_Id.DataPropertyName = "Id";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Col_Id.DefaultCellStyle = dataGridViewCellStyle4;
            this.Col_Id.FillWeight = 25F;
            this.Col_Id.Frozen = true;
            this.Col_Id.HeaderText = "#";
            this.Col_Id.MinimumWidth = 22;
            this.Col_Id.Name = "Col_Id";
            this.Col_Id.ReadOnly = true;
            this.Col_Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Col_Id.Width = 22;
            // 
            // Col_Name
            // 
            this.Col_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_Name.DataPropertyName = "Name";
            this.Col_Name.FillWeight = 180.7196F;
            this.Col_Name.Frozen = true;
            this.Col_Name.HeaderText = "收票方";
            this.Col_Name.MinimumWidth = 250;
            this.Col_Name.Name = "Col_Name";
            this.Col_Name.ReadOnly = true;
            this.Col_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Col_Name.Width = 250;
            // 
            // Col_Phone
            // 
            this.Col_Phone.DataPropertyName = "Phone";
            this.Col_Phone.HeaderText = "手机号";
            this.Col_Phone.MinimumWidth = 100;
            this.Col_Phone.Name = "Col_Phone";
            this.Col_Phone.ReadOnly = true;
            this.Col_Phone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_Phone.Visible = false;
            // 
            // Col_OrderCode
            // 
            this.Col_OrderCode.DataPropertyName = "OrderCode";
            this.Col_OrderCode.HeaderText = "订单号";
            this.Col_OrderCode.MinimumWidth = 100;
            this.Col_OrderCode.Name = "Col_OrderCode";
            this.Col_OrderCode.ReadOnly = true;
            this.Col_OrderCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_OrderCode.Visible = false;
            // 
            // Col_RoomCode
            // 
            this.Col_RoomCode.DataPropertyName = "RoomCode";
            this.Col_RoomCode.HeaderText = "房间号";
            this.Col_RoomCode.MinimumWidth = 80;
            this.Col_RoomCode.Name = "Col_RoomCode";
            this.Col_RoomCode.ReadOnly = true;
            this.Col_RoomCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_RoomCode.Visible = false;
            // 
            // Col_TableCode
            // 
            this.Col_TableCode.DataPropertyName = "TableCode";
            this.Col_TableCode.HeaderText = "桌号";
            this.Col_TableCode.MinimumWidth = 60;
            this.Col_TableCode.Name = "Col_TableCode";
            this.Col_TableCode.ReadOnly = true;
            this.Col_TableCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_TableCode.Visible = false;
            // 
            // Col_SeatCode
            // 
            this.Col_SeatCode.DataPropertyName = "SeatCode";
            this.Col_SeatCode.HeaderText = "座位号";
            this.Col_SeatCode.MinimumWidth = 60;
            this.Col_SeatCode.Name = "Col_SeatCode";
            this.Col_SeatCode.ReadOnly = true;
            this.Col_SeatCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_SeatCode.Visible = false;
            // 
            // Col_Remarks
            // 
            this.Col_Remarks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_Remarks.DataPropertyName = "Remarks";
            this.Col_Remarks.FillWeight = 250.2857F;
            this.Col_Remarks.HeaderText = "备注";
            this.Col_Remarks.MinimumWidth = 150;
            this.Col_Remarks.Name = "Col_Remarks";
            this.Col_Remarks.ReadOnly = true;
            this.Col_Remarks.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_Remarks.Width = 150;
            // 
            // ColKp
            // 
            this.ColKp.DataPropertyName = "Id";
            this.ColKp.FillWeight = 3.497339F;
            this.ColKp.HeaderText = "";
            this.ColKp.MinimumWidth = 54;
            this.ColKp.Name = "ColKp";
            this.ColKp.ReadOnly = true;
            this.ColKp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColKp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColKp.Text = "填充";
            this.ColKp.UseColumnTextForButtonValue = true;
            // 
            // ColDel
            // 
            this.ColDel.DataPropertyName = "Id";
            this.ColDel.FillWeight = 3.497339F;
            this.ColDel.HeaderText = "";
            this.ColDel.MinimumWidth = 54;
            this.ColDel.Name = "ColDel";
            this.ColDel.ReadOnly = true;
            this.ColDel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColDel.Text = "删除";
            this.ColDel.UseColumnTextForButtonValue = true;
            // 
            // model_imgs
            // 
            this.model_imgs.Controls.Add(this.panel_tips);
            this.model_imgs.Controls.Add(this.panel_imgs);
            this.model_imgs.Location = new System.Drawing.Point(4, 39);
            this.model_imgs.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.model_imgs.Name = "model_imgs";
            this.model_imgs.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.model_imgs.Size = new System.Drawing.Size(709, 363);
            this.model_imgs.TabIndex = 1;
            this.model_imgs.Text = "源于图片";
            this.model_imgs.UseVisualStyleBackColor = true;
            // 
            // panel_tips
            // 
            this.panel_tips.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_tips.Controls.Add(this.lab_tips);
            this.panel_tips.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_tips.Location = new System.Drawing.Point(4, 316);
            this.panel_tips.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel_tips.Name = "panel_tips";
            this.panel_tips.Size = new System.Drawing.Size(701, 43);
            this.panel_tips.TabIndex = 2;
            // 
            // lab_tips
            // 
            this.lab_tips.AutoSize = true;
            this.lab_tips.Font = new System.Drawing.Font("宋体", 11F);
            this.lab_tips.ForeColor = System.Drawing.Color.SteelBlue;
            this.lab_tips.Location = new System.Drawing.Point(19, 12);
            this.lab_tips.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_tips.Name = "lab_tips";
            this.lab_tips.Size = new System.Drawing.Size(352, 19);
            this.lab_tips.TabIndex = 0;
            this.lab_tips.Text = "双击上方图片(右击可删除选中的图片)。";
            // 
            // panel_imgs
            // 
            this.panel_imgs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_imgs.Controls.Add(this.listView_main);
            this.panel_imgs.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_imgs.Location = new System.Drawing.Point(4, 4);
            this.panel_imgs.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel_imgs.Name = "panel_imgs";
            this.panel_imgs.Size = new System.Drawing.Size(701, 300);
            this.panel_imgs.TabIndex = 1;
            this.panel_imgs.Click += new System.EventHandler(this.panel_imgs_Click);
            // 
            // listView_main
            // 
            this.listView_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView_main.ContextMenu = this.contextMenu;
            this.listView_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_main.Font = new System.Drawing.Font("宋体", 11F);
            this.listView_main.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listView_main.LargeImageList = this.listView_main_imageList;
            this.listView_main.Location = new System.Drawing.Point(0, 0);
            this.listView_main.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listView_main.MultiSelect = false;
            this.listView_main.Name = "listView_main";
            this.listView_main.ShowGroups = false;
            this.listView_main.ShowItemToolTips = true;
            this.listView_main.Size = new System.Drawing.Size(699, 298);
            this.listView_main.TabIndex = 0;
            this.listView_main.UseCompatibleStateImageBehavior = false;
            this.listView_main.Click += new System.EventHandler(this.listView_main_Click);
            this.listView_main.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_main_MouseDoubleClick);
            // 
            // listView_main_imageList
            // 
            this.listView_main_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.listView_main_imageList.ImageSize = new System.Drawing.Size(113, 160);
            this.listView_main_imageList.TransparentColor = System.Drawing.Color.MistyRose;
            // 
            // panel_footer
            // 
            this.panel_footer.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel_footer.Controls.Add(this.lab_tel);
            this.panel_footer.Controls.Add(this.lab_hotline);
            this.panel_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_footer.Location = new System.Drawing.Point(0, 441);
            this.panel_footer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_footer.Name = "panel_footer";
            this.panel_footer.Size = new System.Drawing.Size(717, 44);
            this.panel_footer.TabIndex = 4;
            // 
            // lab_tel
            // 
            this.lab_tel.AutoSize = true;
            this.lab_tel.Font = new System.Drawing.Font("宋体", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))));
            this.lab_tel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lab_tel.Location = new System.Drawing.Point(116, 10);
            this.lab_tel.Name = "lab_tel";
            this.lab_tel.Size = new System.Drawing.Size(139, 19);
            this.lab_tel.TabIndex = 1;
            this.lab_tel.Text = "000-0000 0000";
            // 
            // lab_hotline
            // 
            this.lab_hotline.AutoSize = true;
            this.lab_hotline.BackColor = System.Drawing.Color.Transparent;
            this.lab_hotline.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Italic);
            this.lab_hotline.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lab_hotline.Location = new System.Drawing.Point(12, 10);
            this.lab_hotline.Name = "lab_hotline";
            this.lab_hotline.Size = new System.Drawing.Size(104, 19);
            this.lab_hotline.TabIndex = 0;
            this.lab_hotline.Text = "服务热线：";
            // 
            // panel_top_search
            // 
            this.panel_top_search.Controls.Add(this.CB_UseScanner);
            this.panel_top_search.Controls.Add(this.btn_textParsing);
            this.panel_top_search.Controls.Add(this.btn_search);
            this.panel_top_search.Controls.Add(this.txt_search);
            this.panel_top_search.Controls.Add(this.lab_search);
            this.panel_top_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top_search.Location = new System.Drawing.Point(0, 0);
            this.panel_top_search.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_top_search.Name = "panel_top_search";
            this.panel_top_search.Size = new System.Drawing.Size(717, 35);
            this.panel_top_search.TabIndex = 1;
            // 
            // CB_UseScanner
            // 
            this.CB_UseScanner.AutoSize = true;
            this.CB_UseScanner.Location = new System.Drawing.Point(584, 8);
            this.CB_UseScanner.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CB_UseScanner.Name = "CB_UseScanner";
            this.CB_UseScanner.Size = new System.Drawing.Size(104, 19);
            this.CB_UseScanner.TabIndex = 4;
            this.CB_UseScanner.Text = "使用扫码枪";
            this.toolTip1.SetToolTip(this.CB_UseScanner, "推荐使用微信发票与支付宝发票");
            this.CB_UseScanner.UseVisualStyleBackColor = true;
            this.CB_UseScanner.CheckedChanged += new System.EventHandler(this.CB_UseScanner_CheckedChanged);
            // 
            // btn_textParsing
            // 
            this.btn_textParsing.Location = new System.Drawing.Point(459, 2);
            this.btn_textParsing.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_textParsing.Name = "btn_textParsing";
            this.btn_textParsing.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btn_textParsing.Size = new System.Drawing.Size(96, 30);
            this.btn_textParsing.TabIndex = 3;
            this.btn_textParsing.Text = "图文解析";
            this.btn_textParsing.UseVisualStyleBackColor = true;
            this.btn_textParsing.Click += new System.EventHandler(this.btn_textParsing_Click);
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(345, 2);
            this.btn_search.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(75, 30);
            this.btn_search.TabIndex = 2;
            this.btn_search.Text = "搜索";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.Btn_search_Click);
            // 
            // txt_search
            // 
            this.txt_search.Location = new System.Drawing.Point(63, 6);
            this.txt_search.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_search.Name = "txt_search";
            this.txt_search.Size = new System.Drawing.Size(273, 25);
            this.txt_search.TabIndex = 1;
            this.txt_search.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_search_KeyUp);
            // 
            // lab_search
            // 
            this.lab_search.AutoSize = true;
            this.lab_search.BackColor = System.Drawing.Color.Transparent;
            this.lab_search.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_search.Location = new System.Drawing.Point(5, 10);
            this.lab_search.Name = "lab_search";
            this.lab_search.Size = new System.Drawing.Size(52, 15);
            this.lab_search.TabIndex = 0;
            this.lab_search.Text = "云搜索";
            // 
            // TXT_Scanner
            // 
            this.TXT_Scanner.AcceptsReturn = true;
            this.TXT_Scanner.AcceptsTab = true;
            this.TXT_Scanner.CausesValidation = false;
            this.TXT_Scanner.ForeColor = System.Drawing.Color.Transparent;
            this.TXT_Scanner.HideSelection = false;
            this.TXT_Scanner.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TXT_Scanner.Location = new System.Drawing.Point(584, -80);
            this.TXT_Scanner.Margin = new System.Windows.Forms.Padding(0);
            this.TXT_Scanner.MaxLength = 500;
            this.TXT_Scanner.Multiline = true;
            this.TXT_Scanner.Name = "TXT_Scanner";
            this.TXT_Scanner.ShortcutsEnabled = false;
            this.TXT_Scanner.Size = new System.Drawing.Size(97, 28);
            this.TXT_Scanner.TabIndex = 5;
            this.TXT_Scanner.TabStop = false;
            this.TXT_Scanner.WordWrap = false;
            this.TXT_Scanner.TextChanged += new System.EventHandler(this.TXT_Scanner_TextChanged);
            this.TXT_Scanner.Leave += new System.EventHandler(this.TXT_Scanner_Leave);
            // 
            // panel_search
            // 
            this.panel_search.BackColor = System.Drawing.Color.Transparent;
            this.panel_search.Controls.Add(this.list_search);
            this.panel_search.Controls.Add(this.lab_nodata);
            this.panel_search.Location = new System.Drawing.Point(63, 72);
            this.panel_search.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_search.Name = "panel_search";
            this.panel_search.Size = new System.Drawing.Size(357, 169);
            this.panel_search.TabIndex = 2;
            this.panel_search.Visible = false;
            // 
            // list_search
            // 
            this.list_search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list_search.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.list_search.FormattingEnabled = true;
            this.list_search.ItemHeight = 12;
            this.list_search.Location = new System.Drawing.Point(0, 0);
            this.list_search.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.list_search.Name = "list_search";
            this.list_search.Size = new System.Drawing.Size(357, 169);
            this.list_search.TabIndex = 0;
            this.list_search.Click += new System.EventHandler(this.list_search_Click);
            this.list_search.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.list_search_DrawItem);
            this.list_search.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.list_search_MeasureItem);
            // 
            // lab_nodata
            // 
            this.lab_nodata.AutoSize = true;
            this.lab_nodata.Location = new System.Drawing.Point(3, 2);
            this.lab_nodata.Name = "lab_nodata";
            this.lab_nodata.Size = new System.Drawing.Size(127, 15);
            this.lab_nodata.TabIndex = 1;
            this.lab_nodata.Text = "未找到单位信息！";
            // 
            // panel_header
            // 
            this.panel_header.Controls.Add(this.panel_top_header);
            this.panel_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_header.Location = new System.Drawing.Point(0, 0);
            this.panel_header.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel_header.Name = "panel_header";
            this.panel_header.Size = new System.Drawing.Size(717, 36);
            this.panel_header.TabIndex = 0;
            // 
            // panel_top_header
            // 
            this.panel_top_header.Controls.Add(this.TXT_Scanner);
            this.panel_top_header.Controls.Add(this.lab_title);
            this.panel_top_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top_header.Location = new System.Drawing.Point(0, 0);
            this.panel_top_header.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel_top_header.Name = "panel_top_header";
            this.panel_top_header.Size = new System.Drawing.Size(717, 32);
            this.panel_top_header.TabIndex = 10;
            // 
            // lab_title
            // 
            this.lab_title.AutoSize = true;
            this.lab_title.Location = new System.Drawing.Point(5, 9);
            this.lab_title.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(202, 15);
            this.lab_title.TabIndex = 1;
            this.lab_title.Text = "选择收票方，然后点击开票。";
            // 
            // InvoiceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 521);
            this.Controls.Add(this.panel_search);
            this.Controls.Add(this.panel_container);
            this.Controls.Add(this.panel_header);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(733, 557);
            this.Name = "InvoiceList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "待开票列表";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.InvoiceList_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InvoiceList_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InvoiceList_FormClosed);
            this.Load += new System.EventHandler(this.InvoiceList_Load);
            this.Shown += new System.EventHandler(this.InvoiceList_Shown);
            this.ResizeBegin += new System.EventHandler(this.InvoiceList_ResizeBegin);
            this.SizeChanged += new System.EventHandler(this.InvoiceList_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_main)).EndInit();
            this.panel_container.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.model_words.ResumeLayout(false);
            this.panel_words.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_main)).EndInit();
            this.model_imgs.ResumeLayout(false);
            this.panel_tips.ResumeLayout(false);
            this.panel_tips.PerformLayout();
            this.panel_imgs.ResumeLayout(false);
            this.panel_footer.ResumeLayout(false);
            this.panel_footer.PerformLayout();
            this.panel_top_search.ResumeLayout(false);
            this.panel_top_search.PerformLayout();
            this.panel_search.ResumeLayout(false);
            this.panel_search.PerformLayout();
            this.panel_header.ResumeLayout(false);
            this.panel_top_header.ResumeLayout(false);
            this.panel_top_header.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_header;
        private System.Windows.Forms.Panel panel_container;
        private System.Windows.Forms.BindingSource bindingSource_main;
        private System.Windows.Forms.Panel panel_top_header;
        private System.Windows.Forms.Label lab_title;
        private System.Windows.Forms.Panel panel_top_search;
        private System.Windows.Forms.Label lab_search;
        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.TextBox txt_search;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Label lab_hotline;
        private System.Windows.Forms.Label lab_tel;
        private System.Windows.Forms.Button btn_textParsing;
        private System.Windows.Forms.Panel panel_body;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage model_words;
        private System.Windows.Forms.Panel panel_words;
        private System.Windows.Forms.DataGridView dataGridView_main;
        private System.Windows.Forms.TabPage model_imgs;
        private System.Windows.Forms.Panel panel_imgs;
        private System.Windows.Forms.ListView listView_main;
        private System.Windows.Forms.Panel panel_search;
        private System.Windows.Forms.ListBox list_search;
        private System.Windows.Forms.Label lab_nodata;
        private System.Windows.Forms.ImageList listView_main_imageList;
        private System.Windows.Forms.Panel panel_tips;
        private System.Windows.Forms.Label lab_tips;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem deleteItem;
        private System.Windows.Forms.CheckBox CB_UseScanner;
        private System.Windows.Forms.TextBox TXT_Scanner;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_OrderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_RoomCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_TableCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_SeatCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Remarks;
        private System.Windows.Forms.DataGridViewButtonColumn ColKp;
        private System.Windows.Forms.DataGridViewButtonColumn ColDel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
