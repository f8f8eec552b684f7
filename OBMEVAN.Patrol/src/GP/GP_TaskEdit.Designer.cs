namespace OBMEVAN.Patrol.GP
{
    partial class GP_TaskEdit
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_TaskEdit));
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.btn_Save = new DevComponents.DotNetBar.ButtonX();
            this.pnl_Title = new DevComponents.DotNetBar.PanelEx();
            this.btn_SaveAndContinue = new DevComponents.DotNetBar.ButtonX();
            this.pnl_Buttom = new System.Windows.Forms.Panel();
            this.pnl_Week = new DevComponents.DotNetBar.PanelEx();
            this.llb_SelReverse = new System.Windows.Forms.LinkLabel();
            this.llb_SelAll = new System.Windows.Forms.LinkLabel();
            this.chk_Sunday = new System.Windows.Forms.CheckBox();
            this.chk_Saturday = new System.Windows.Forms.CheckBox();
            this.chk_Friday = new System.Windows.Forms.CheckBox();
            this.chk_Thursday = new System.Windows.Forms.CheckBox();
            this.chk_Wednesday = new System.Windows.Forms.CheckBox();
            this.chk_Tuesday = new System.Windows.Forms.CheckBox();
            this.chk_Monday = new System.Windows.Forms.CheckBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnl_Time = new DevComponents.DotNetBar.PanelEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_PatrolMin = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_PatrolMin = new System.Windows.Forms.Label();
            this.txt_RestMin = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_RestMin = new System.Windows.Forms.Label();
            this.pnl_BatAdd = new DevComponents.DotNetBar.PanelEx();
            this.chk_BatAdd = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtp_FinishTime = new System.Windows.Forms.DateTimePicker();
            this.dtp_StartTime = new System.Windows.Forms.DateTimePicker();
            this.chk_OutOfDay = new System.Windows.Forms.CheckBox();
            this.lbl_FinishTime = new System.Windows.Forms.Label();
            this.lbl_StartTime = new System.Windows.Forms.Label();
            this.pnl_Buttom.SuspendLayout();
            this.pnl_Week.SuspendLayout();
            this.pnl_Time.SuspendLayout();
            this.pnl_BatAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Cancel.Location = new System.Drawing.Point(381, 232);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 96;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Save.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Save.Location = new System.Drawing.Point(281, 232);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(82, 23);
            this.btn_Save.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Save.TabIndex = 95;
            this.btn_Save.Text = "确定";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // pnl_Title
            // 
            this.pnl_Title.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Title.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Title.Location = new System.Drawing.Point(0, 0);
            this.pnl_Title.Name = "pnl_Title";
            this.pnl_Title.Size = new System.Drawing.Size(474, 25);
            this.pnl_Title.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Title.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Title.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Title.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Title.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Title.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Title.Style.GradientAngle = 90;
            this.pnl_Title.TabIndex = 88;
            this.pnl_Title.Text = "路线";
            // 
            // btn_SaveAndContinue
            // 
            this.btn_SaveAndContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_SaveAndContinue.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_SaveAndContinue.Location = new System.Drawing.Point(117, 232);
            this.btn_SaveAndContinue.Name = "btn_SaveAndContinue";
            this.btn_SaveAndContinue.Size = new System.Drawing.Size(142, 23);
            this.btn_SaveAndContinue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_SaveAndContinue.TabIndex = 94;
            this.btn_SaveAndContinue.Text = "保存并继续";
            this.btn_SaveAndContinue.Click += new System.EventHandler(this.btn_SaveAndContinue_Click);
            // 
            // pnl_Buttom
            // 
            this.pnl_Buttom.Controls.Add(this.pnl_Week);
            this.pnl_Buttom.Controls.Add(this.splitter1);
            this.pnl_Buttom.Controls.Add(this.pnl_Time);
            this.pnl_Buttom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Buttom.Location = new System.Drawing.Point(0, 25);
            this.pnl_Buttom.Name = "pnl_Buttom";
            this.pnl_Buttom.Size = new System.Drawing.Size(474, 195);
            this.pnl_Buttom.TabIndex = 55;
            // 
            // pnl_Week
            // 
            this.pnl_Week.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Week.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Week.Controls.Add(this.llb_SelReverse);
            this.pnl_Week.Controls.Add(this.llb_SelAll);
            this.pnl_Week.Controls.Add(this.chk_Sunday);
            this.pnl_Week.Controls.Add(this.chk_Saturday);
            this.pnl_Week.Controls.Add(this.chk_Friday);
            this.pnl_Week.Controls.Add(this.chk_Thursday);
            this.pnl_Week.Controls.Add(this.chk_Wednesday);
            this.pnl_Week.Controls.Add(this.chk_Tuesday);
            this.pnl_Week.Controls.Add(this.chk_Monday);
            this.pnl_Week.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Week.Location = new System.Drawing.Point(314, 0);
            this.pnl_Week.Name = "pnl_Week";
            this.pnl_Week.Size = new System.Drawing.Size(160, 195);
            this.pnl_Week.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Week.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnl_Week.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnl_Week.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Week.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Week.Style.ForeColor.Color = System.Drawing.Color.Black;
            this.pnl_Week.Style.GradientAngle = 90;
            this.pnl_Week.TabIndex = 8;
            // 
            // llb_SelReverse
            // 
            this.llb_SelReverse.AutoSize = true;
            this.llb_SelReverse.Location = new System.Drawing.Point(62, 175);
            this.llb_SelReverse.Name = "llb_SelReverse";
            this.llb_SelReverse.Size = new System.Drawing.Size(29, 12);
            this.llb_SelReverse.TabIndex = 22;
            this.llb_SelReverse.TabStop = true;
            this.llb_SelReverse.Text = "反选";
            this.llb_SelReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llb_SelReverse_LinkClicked);
            // 
            // llb_SelAll
            // 
            this.llb_SelAll.AutoSize = true;
            this.llb_SelAll.Location = new System.Drawing.Point(31, 175);
            this.llb_SelAll.Name = "llb_SelAll";
            this.llb_SelAll.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.llb_SelAll.Size = new System.Drawing.Size(29, 12);
            this.llb_SelAll.TabIndex = 21;
            this.llb_SelAll.TabStop = true;
            this.llb_SelAll.Text = "全选";
            this.llb_SelAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llb_SelAll_LinkClicked);
            // 
            // chk_Sunday
            // 
            this.chk_Sunday.AutoSize = true;
            this.chk_Sunday.Checked = true;
            this.chk_Sunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Sunday.Location = new System.Drawing.Point(25, 8);
            this.chk_Sunday.Name = "chk_Sunday";
            this.chk_Sunday.Size = new System.Drawing.Size(48, 16);
            this.chk_Sunday.TabIndex = 13;
            this.chk_Sunday.Text = "周日";
            this.chk_Sunday.UseVisualStyleBackColor = true;
            // 
            // chk_Saturday
            // 
            this.chk_Saturday.AutoSize = true;
            this.chk_Saturday.Checked = true;
            this.chk_Saturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Saturday.Location = new System.Drawing.Point(25, 152);
            this.chk_Saturday.Name = "chk_Saturday";
            this.chk_Saturday.Size = new System.Drawing.Size(48, 16);
            this.chk_Saturday.TabIndex = 19;
            this.chk_Saturday.Text = "周六";
            this.chk_Saturday.UseVisualStyleBackColor = true;
            // 
            // chk_Friday
            // 
            this.chk_Friday.AutoSize = true;
            this.chk_Friday.Checked = true;
            this.chk_Friday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Friday.Location = new System.Drawing.Point(25, 128);
            this.chk_Friday.Name = "chk_Friday";
            this.chk_Friday.Size = new System.Drawing.Size(48, 16);
            this.chk_Friday.TabIndex = 18;
            this.chk_Friday.Text = "周五";
            this.chk_Friday.UseVisualStyleBackColor = true;
            // 
            // chk_Thursday
            // 
            this.chk_Thursday.AutoSize = true;
            this.chk_Thursday.Checked = true;
            this.chk_Thursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Thursday.Location = new System.Drawing.Point(25, 104);
            this.chk_Thursday.Name = "chk_Thursday";
            this.chk_Thursday.Size = new System.Drawing.Size(48, 16);
            this.chk_Thursday.TabIndex = 17;
            this.chk_Thursday.Text = "周四";
            this.chk_Thursday.UseVisualStyleBackColor = true;
            // 
            // chk_Wednesday
            // 
            this.chk_Wednesday.AutoSize = true;
            this.chk_Wednesday.Checked = true;
            this.chk_Wednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Wednesday.Location = new System.Drawing.Point(25, 80);
            this.chk_Wednesday.Name = "chk_Wednesday";
            this.chk_Wednesday.Size = new System.Drawing.Size(48, 16);
            this.chk_Wednesday.TabIndex = 16;
            this.chk_Wednesday.Text = "周三";
            this.chk_Wednesday.UseVisualStyleBackColor = true;
            // 
            // chk_Tuesday
            // 
            this.chk_Tuesday.AutoSize = true;
            this.chk_Tuesday.Checked = true;
            this.chk_Tuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Tuesday.Location = new System.Drawing.Point(25, 56);
            this.chk_Tuesday.Name = "chk_Tuesday";
            this.chk_Tuesday.Size = new System.Drawing.Size(48, 16);
            this.chk_Tuesday.TabIndex = 15;
            this.chk_Tuesday.Text = "周二";
            this.chk_Tuesday.UseVisualStyleBackColor = true;
            // 
            // chk_Monday
            // 
            this.chk_Monday.AutoSize = true;
            this.chk_Monday.Checked = true;
            this.chk_Monday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Monday.Location = new System.Drawing.Point(25, 32);
            this.chk_Monday.Name = "chk_Monday";
            this.chk_Monday.Size = new System.Drawing.Size(48, 16);
            this.chk_Monday.TabIndex = 14;
            this.chk_Monday.Text = "周一";
            this.chk_Monday.UseVisualStyleBackColor = true;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(311, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 195);
            this.splitter1.TabIndex = 112;
            this.splitter1.TabStop = false;
            // 
            // pnl_Time
            // 
            this.pnl_Time.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Time.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Time.Controls.Add(this.label2);
            this.pnl_Time.Controls.Add(this.label3);
            this.pnl_Time.Controls.Add(this.txt_PatrolMin);
            this.pnl_Time.Controls.Add(this.lbl_PatrolMin);
            this.pnl_Time.Controls.Add(this.txt_RestMin);
            this.pnl_Time.Controls.Add(this.lbl_RestMin);
            this.pnl_Time.Controls.Add(this.pnl_BatAdd);
            this.pnl_Time.Controls.Add(this.label5);
            this.pnl_Time.Controls.Add(this.label4);
            this.pnl_Time.Controls.Add(this.dtp_FinishTime);
            this.pnl_Time.Controls.Add(this.dtp_StartTime);
            this.pnl_Time.Controls.Add(this.chk_OutOfDay);
            this.pnl_Time.Controls.Add(this.lbl_FinishTime);
            this.pnl_Time.Controls.Add(this.lbl_StartTime);
            this.pnl_Time.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_Time.Location = new System.Drawing.Point(0, 0);
            this.pnl_Time.Name = "pnl_Time";
            this.pnl_Time.Size = new System.Drawing.Size(311, 195);
            this.pnl_Time.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Time.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnl_Time.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnl_Time.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Time.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Time.Style.ForeColor.Color = System.Drawing.Color.Black;
            this.pnl_Time.Style.GradientAngle = 90;
            this.pnl_Time.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(216, 134);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 129;
            this.label2.Text = "分钟";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(216, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 128;
            this.label3.Text = "分钟";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_PatrolMin
            // 
            this.txt_PatrolMin.Enabled = false;
            this.txt_PatrolMin.Location = new System.Drawing.Point(149, 130);
            this.txt_PatrolMin.Name = "txt_PatrolMin";
            this.txt_PatrolMin.Size = new System.Drawing.Size(60, 21);
            this.txt_PatrolMin.TabIndex = 15;
            this.txt_PatrolMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_PatrolMin_KeyDown);
            this.txt_PatrolMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_PatrolMin_KeyPress);
            // 
            // lbl_PatrolMin
            // 
            this.lbl_PatrolMin.AutoSize = true;
            this.lbl_PatrolMin.Location = new System.Drawing.Point(24, 134);
            this.lbl_PatrolMin.Name = "lbl_PatrolMin";
            this.lbl_PatrolMin.Size = new System.Drawing.Size(53, 12);
            this.lbl_PatrolMin.TabIndex = 127;
            this.lbl_PatrolMin.Text = "巡更时间";
            this.lbl_PatrolMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_RestMin
            // 
            this.txt_RestMin.Enabled = false;
            this.txt_RestMin.Location = new System.Drawing.Point(149, 158);
            this.txt_RestMin.Name = "txt_RestMin";
            this.txt_RestMin.Size = new System.Drawing.Size(60, 21);
            this.txt_RestMin.TabIndex = 16;
            this.txt_RestMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_PatrolMin_KeyDown);
            this.txt_RestMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_RestMin_KeyPress);
            // 
            // lbl_RestMin
            // 
            this.lbl_RestMin.AutoSize = true;
            this.lbl_RestMin.Location = new System.Drawing.Point(24, 162);
            this.lbl_RestMin.Name = "lbl_RestMin";
            this.lbl_RestMin.Size = new System.Drawing.Size(53, 12);
            this.lbl_RestMin.TabIndex = 126;
            this.lbl_RestMin.Text = "间隔时间";
            this.lbl_RestMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl_BatAdd
            // 
            this.pnl_BatAdd.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_BatAdd.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_BatAdd.Controls.Add(this.chk_BatAdd);
            this.pnl_BatAdd.Location = new System.Drawing.Point(0, 98);
            this.pnl_BatAdd.Name = "pnl_BatAdd";
            this.pnl_BatAdd.Size = new System.Drawing.Size(314, 21);
            this.pnl_BatAdd.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_BatAdd.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_BatAdd.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_BatAdd.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_BatAdd.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_BatAdd.Style.ForeColor.Color = System.Drawing.Color.Black;
            this.pnl_BatAdd.Style.GradientAngle = 90;
            this.pnl_BatAdd.TabIndex = 14;
            // 
            // chk_BatAdd
            // 
            this.chk_BatAdd.AutoSize = true;
            this.chk_BatAdd.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_BatAdd.Location = new System.Drawing.Point(119, 3);
            this.chk_BatAdd.Name = "chk_BatAdd";
            this.chk_BatAdd.Size = new System.Drawing.Size(72, 16);
            this.chk_BatAdd.TabIndex = 5;
            this.chk_BatAdd.Text = "批量新增";
            this.chk_BatAdd.UseVisualStyleBackColor = true;
            this.chk_BatAdd.CheckedChanged += new System.EventHandler(this.chk_BatAdd_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(216, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 122;
            this.label5.Text = "时分";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(216, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 121;
            this.label4.Text = "时分";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtp_FinishTime
            // 
            this.dtp_FinishTime.CustomFormat = "HH:mm";
            this.dtp_FinishTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_FinishTime.Location = new System.Drawing.Point(149, 42);
            this.dtp_FinishTime.Name = "dtp_FinishTime";
            this.dtp_FinishTime.ShowUpDown = true;
            this.dtp_FinishTime.Size = new System.Drawing.Size(60, 21);
            this.dtp_FinishTime.TabIndex = 12;
            this.dtp_FinishTime.Value = new System.DateTime(2011, 10, 19, 0, 0, 0, 0);
            this.dtp_FinishTime.ValueChanged += new System.EventHandler(this.dtp_StartTime_ValueChanged);
            // 
            // dtp_StartTime
            // 
            this.dtp_StartTime.CustomFormat = "HH:mm";
            this.dtp_StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_StartTime.Location = new System.Drawing.Point(149, 12);
            this.dtp_StartTime.Name = "dtp_StartTime";
            this.dtp_StartTime.ShowUpDown = true;
            this.dtp_StartTime.Size = new System.Drawing.Size(60, 21);
            this.dtp_StartTime.TabIndex = 11;
            this.dtp_StartTime.Value = new System.DateTime(2011, 10, 19, 0, 0, 0, 0);
            this.dtp_StartTime.ValueChanged += new System.EventHandler(this.dtp_StartTime_ValueChanged);
            // 
            // chk_OutOfDay
            // 
            this.chk_OutOfDay.AutoSize = true;
            this.chk_OutOfDay.Enabled = false;
            this.chk_OutOfDay.Location = new System.Drawing.Point(24, 72);
            this.chk_OutOfDay.Name = "chk_OutOfDay";
            this.chk_OutOfDay.Size = new System.Drawing.Size(132, 16);
            this.chk_OutOfDay.TabIndex = 13;
            this.chk_OutOfDay.Text = "次日(跨越凌晨零点)";
            this.chk_OutOfDay.UseVisualStyleBackColor = true;
            // 
            // lbl_FinishTime
            // 
            this.lbl_FinishTime.AutoSize = true;
            this.lbl_FinishTime.Location = new System.Drawing.Point(24, 46);
            this.lbl_FinishTime.Name = "lbl_FinishTime";
            this.lbl_FinishTime.Size = new System.Drawing.Size(53, 12);
            this.lbl_FinishTime.TabIndex = 117;
            this.lbl_FinishTime.Text = "结束时间";
            this.lbl_FinishTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_StartTime
            // 
            this.lbl_StartTime.AutoSize = true;
            this.lbl_StartTime.Location = new System.Drawing.Point(24, 16);
            this.lbl_StartTime.Name = "lbl_StartTime";
            this.lbl_StartTime.Size = new System.Drawing.Size(53, 12);
            this.lbl_StartTime.TabIndex = 116;
            this.lbl_StartTime.Text = "开始时间";
            this.lbl_StartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GP_TaskEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 266);
            this.Controls.Add(this.btn_SaveAndContinue);
            this.Controls.Add(this.pnl_Buttom);
            this.Controls.Add(this.pnl_Title);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Save);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GP_TaskEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "任务管理";
            this.pnl_Buttom.ResumeLayout(false);
            this.pnl_Week.ResumeLayout(false);
            this.pnl_Week.PerformLayout();
            this.pnl_Time.ResumeLayout(false);
            this.pnl_Time.PerformLayout();
            this.pnl_BatAdd.ResumeLayout(false);
            this.pnl_BatAdd.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX btn_Cancel;
        private DevComponents.DotNetBar.ButtonX btn_Save;
        public DevComponents.DotNetBar.PanelEx pnl_Title;
        private DevComponents.DotNetBar.ButtonX btn_SaveAndContinue;
        private System.Windows.Forms.Panel pnl_Buttom;
        private System.Windows.Forms.Splitter splitter1;
        public DevComponents.DotNetBar.PanelEx pnl_Time;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_PatrolMin;
        private System.Windows.Forms.Label lbl_PatrolMin;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_RestMin;
        private System.Windows.Forms.Label lbl_RestMin;
        public DevComponents.DotNetBar.PanelEx pnl_BatAdd;
        private System.Windows.Forms.CheckBox chk_BatAdd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtp_FinishTime;
        private System.Windows.Forms.DateTimePicker dtp_StartTime;
        private System.Windows.Forms.CheckBox chk_OutOfDay;
        private System.Windows.Forms.Label lbl_FinishTime;
        private System.Windows.Forms.Label lbl_StartTime;
        public DevComponents.DotNetBar.PanelEx pnl_Week;
        private System.Windows.Forms.CheckBox chk_Sunday;
        private System.Windows.Forms.CheckBox chk_Saturday;
        private System.Windows.Forms.CheckBox chk_Friday;
        private System.Windows.Forms.CheckBox chk_Thursday;
        private System.Windows.Forms.CheckBox chk_Wednesday;
        private System.Windows.Forms.CheckBox chk_Tuesday;
        private System.Windows.Forms.CheckBox chk_Monday;
        private System.Windows.Forms.LinkLabel llb_SelReverse;
        private System.Windows.Forms.LinkLabel llb_SelAll;
    }
}
