namespace OBMEVAN.Patrol
{
    partial class NavigationUserControl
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

        private void InitializeComponent()
        {
            this.MenuPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.pnl_Main = new System.Windows.Forms.Panel();
            this.btn_Person = new DevComponents.DotNetBar.ButtonX();
            this.btn_Map = new DevComponents.DotNetBar.ButtonX();
            this.btn_Event = new DevComponents.DotNetBar.ButtonX();
            this.btn_Tag = new DevComponents.DotNetBar.ButtonX();
            this.btn_Route = new DevComponents.DotNetBar.ButtonX();
            this.btn_Task = new DevComponents.DotNetBar.ButtonX();
            this.btn_Online = new DevComponents.DotNetBar.ButtonX();
            this.btn_Stat = new DevComponents.DotNetBar.ButtonX();
            this.pnl_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.MenuPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.MenuPanelEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.MenuPanelEx.Location = new System.Drawing.Point(0, 0);
            this.MenuPanelEx.Name = "MenuPanelEx";
            this.MenuPanelEx.Size = new System.Drawing.Size(684, 37);
            this.MenuPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.MenuPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.MenuPanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.MenuPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.MenuPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.MenuPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.MenuPanelEx.Style.GradientAngle = 90;
            this.MenuPanelEx.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 37);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(684, 23);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            this.panelEx1.Text = "导航";
            // 
            // pnl_Main
            // 
            this.pnl_Main.Controls.Add(this.btn_Person);
            this.pnl_Main.Controls.Add(this.btn_Map);
            this.pnl_Main.Controls.Add(this.btn_Event);
            this.pnl_Main.Controls.Add(this.btn_Tag);
            this.pnl_Main.Controls.Add(this.btn_Route);
            this.pnl_Main.Controls.Add(this.btn_Task);
            this.pnl_Main.Controls.Add(this.btn_Online);
            this.pnl_Main.Controls.Add(this.btn_Stat);
            this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.TabIndex = 2;
            // 
            // btn_Person
            // 
            this.btn_Person.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Person.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Person.Image = global::OBMEVAN.Patrol.Properties.Resources.Personnel;
            this.btn_Person.Location = new System.Drawing.Point(40, 30);
            this.btn_Person.Name = "btn_Person";
            this.btn_Person.Size = new System.Drawing.Size(120, 100);
            this.btn_Person.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Person.TabIndex = 0;
            this.btn_Person.Tag = "1";
            this.btn_Person.Text = "人员管理";
            this.btn_Person.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Person.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // btn_Map
            // 
            this.btn_Map.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Map.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Map.Image = global::OBMEVAN.Patrol.Properties.Resources.reports_mnu1;
            this.btn_Map.Location = new System.Drawing.Point(190, 30);
            this.btn_Map.Name = "btn_Map";
            this.btn_Map.Size = new System.Drawing.Size(120, 100);
            this.btn_Map.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Map.TabIndex = 1;
            this.btn_Map.Tag = "2";
            this.btn_Map.Text = "电子地图";
            this.btn_Map.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Map.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // btn_Event
            // 
            this.btn_Event.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Event.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Event.Image = global::OBMEVAN.Patrol.Properties.Resources.weekEvent;
            this.btn_Event.Location = new System.Drawing.Point(340, 30);
            this.btn_Event.Name = "btn_Event";
            this.btn_Event.Size = new System.Drawing.Size(120, 100);
            this.btn_Event.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Event.TabIndex = 2;
            this.btn_Event.Tag = "3";
            this.btn_Event.Text = "事件管理";
            this.btn_Event.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Event.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // btn_Tag
            // 
            this.btn_Tag.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Tag.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Tag.Image = global::OBMEVAN.Patrol.Properties.Resources.doormanagement;
            this.btn_Tag.Location = new System.Drawing.Point(490, 30);
            this.btn_Tag.Name = "btn_Tag";
            this.btn_Tag.Size = new System.Drawing.Size(120, 100);
            this.btn_Tag.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Tag.TabIndex = 3;
            this.btn_Tag.Tag = "4";
            this.btn_Tag.Text = "地点管理";
            this.btn_Tag.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Tag.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // btn_Route
            // 
            this.btn_Route.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Route.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Route.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.btn_Route.Location = new System.Drawing.Point(40, 160);
            this.btn_Route.Name = "btn_Route";
            this.btn_Route.Size = new System.Drawing.Size(120, 100);
            this.btn_Route.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Route.TabIndex = 4;
            this.btn_Route.Tag = "5";
            this.btn_Route.Text = "路线管理";
            this.btn_Route.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Route.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // btn_Task
            // 
            this.btn_Task.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Task.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Task.Image = global::OBMEVAN.Patrol.Properties.Resources.holiday;
            this.btn_Task.Location = new System.Drawing.Point(190, 160);
            this.btn_Task.Name = "btn_Task";
            this.btn_Task.Size = new System.Drawing.Size(120, 100);
            this.btn_Task.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Task.TabIndex = 5;
            this.btn_Task.Tag = "6";
            this.btn_Task.Text = "任务管理";
            this.btn_Task.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Task.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // btn_Online
            // 
            this.btn_Online.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Online.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Online.Image = global::OBMEVAN.Patrol.Properties.Resources.editPws;
            this.btn_Online.Location = new System.Drawing.Point(340, 160);
            this.btn_Online.Name = "btn_Online";
            this.btn_Online.Size = new System.Drawing.Size(120, 100);
            this.btn_Online.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Online.TabIndex = 6;
            this.btn_Online.Tag = "7";
            this.btn_Online.Text = "联机操作";
            this.btn_Online.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Online.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // btn_Stat
            // 
            this.btn_Stat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Stat.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Stat.Image = global::OBMEVAN.Patrol.Properties.Resources.allDoorEvent_ico;
            this.btn_Stat.Location = new System.Drawing.Point(490, 160);
            this.btn_Stat.Name = "btn_Stat";
            this.btn_Stat.Size = new System.Drawing.Size(120, 100);
            this.btn_Stat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Stat.TabIndex = 7;
            this.btn_Stat.Tag = "8";
            this.btn_Stat.Text = "数据统计";
            this.btn_Stat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Stat.Click += new System.EventHandler(this.btn_Navigation_Click);
            // 
            // NavigationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Main);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "NavigationUserControl";
            this.Size = new System.Drawing.Size(684, 371);
            this.pnl_Main.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public DevComponents.DotNetBar.PanelEx MenuPanelEx;
        public DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.Panel pnl_Main;
        private DevComponents.DotNetBar.ButtonX btn_Person;
        private DevComponents.DotNetBar.ButtonX btn_Map;
        private DevComponents.DotNetBar.ButtonX btn_Event;
        private DevComponents.DotNetBar.ButtonX btn_Tag;
        private DevComponents.DotNetBar.ButtonX btn_Route;
        private DevComponents.DotNetBar.ButtonX btn_Task;
        private DevComponents.DotNetBar.ButtonX btn_Online;
        private DevComponents.DotNetBar.ButtonX btn_Stat;
    }
}
