namespace OBMEVAN.Patrol
{
    partial class LogsInfoForm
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
            this.grd_Log = new DevExpress.XtraGrid.GridControl();
            this.gv_Log = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_Time = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_User = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Action = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Content = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grd_Log)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Log)).BeginInit();
            this.SuspendLayout();
            // 
            // grd_Log
            // 
            this.grd_Log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_Log.MainView = this.gv_Log;
            this.grd_Log.Name = "grd_Log";
            this.grd_Log.TabIndex = 0;
            this.grd_Log.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_Log});
            // 
            // gv_Log
            // 
            this.gv_Log.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_Time,
            this.clm_User,
            this.clm_Action,
            this.clm_Content});
            this.gv_Log.GridControl = this.grd_Log;
            this.gv_Log.Name = "gv_Log";
            this.gv_Log.OptionsBehavior.Editable = false;
            this.gv_Log.OptionsView.ShowGroupPanel = false;
            // 
            // clm_Time
            // 
            this.clm_Time.Caption = "操作时间";
            this.clm_Time.FieldName = "Time";
            this.clm_Time.Name = "clm_Time";
            this.clm_Time.Visible = true;
            this.clm_Time.VisibleIndex = 0;
            this.clm_Time.Width = 140;
            // 
            // clm_User
            // 
            this.clm_User.Caption = "操作员";
            this.clm_User.FieldName = "User";
            this.clm_User.Name = "clm_User";
            this.clm_User.Visible = true;
            this.clm_User.VisibleIndex = 1;
            this.clm_User.Width = 90;
            // 
            // clm_Action
            // 
            this.clm_Action.Caption = "操作类型";
            this.clm_Action.FieldName = "Action";
            this.clm_Action.Name = "clm_Action";
            this.clm_Action.Visible = true;
            this.clm_Action.VisibleIndex = 2;
            this.clm_Action.Width = 80;
            // 
            // clm_Content
            // 
            this.clm_Content.Caption = "操作内容";
            this.clm_Content.FieldName = "Content";
            this.clm_Content.Name = "clm_Content";
            this.clm_Content.Visible = true;
            this.clm_Content.VisibleIndex = 3;
            this.clm_Content.Width = 280;
            // 
            // LogsInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 400);
            this.Controls.Add(this.grd_Log);
            this.Name = "LogsInfoForm";
            this.Text = "日志记录";
            ((System.ComponentModel.ISupportInitialize)(this.grd_Log)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Log)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl grd_Log;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_Log;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Time;
        private DevExpress.XtraGrid.Columns.GridColumn clm_User;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Action;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Content;
    }
}
