namespace OBMEVAN.Patrol
{
    partial class DeptUC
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
            this.pnl_dept = new DevComponents.DotNetBar.PanelEx();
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
            // pnl_dept
            // 
            this.pnl_dept.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_dept.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_dept.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_dept.Location = new System.Drawing.Point(0, 37);
            this.pnl_dept.Name = "pnl_dept";
            this.pnl_dept.Size = new System.Drawing.Size(684, 23);
            this.pnl_dept.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_dept.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_dept.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_dept.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_dept.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_dept.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_dept.Style.GradientAngle = 90;
            this.pnl_dept.TabIndex = 1;
            this.pnl_dept.Text = "部门";
            // 
            // DeptUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_dept);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "DeptUC";
            this.Size = new System.Drawing.Size(684, 371);
            this.ResumeLayout(false);
        }

        public DevComponents.DotNetBar.PanelEx MenuPanelEx;
        public DevComponents.DotNetBar.PanelEx pnl_dept;
    }
}
