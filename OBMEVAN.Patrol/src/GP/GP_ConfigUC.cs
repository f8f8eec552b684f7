/*
 * This control shows configured patrol readers in a read-only grid and offers toolbar buttons that
 * open modal dialogs for device operations. On construction it localises itself and builds an
 * untyped DataTable keyed by ReaderID. It then ensures a date-format lookup exists and fills the
 * table from the business layer, turning each model into display text with ConvertToRow. While the
 * push-to-device dialog is open, its refresh event updates or adds a single row through
 * RefreshData, which reuses ConvertToRow. The shared frmSub flag stops the guarded dialogs from
 * overlapping, and CheckPermission resets the buttons after each load.
 */
namespace OBMEVAN.Patrol.GP
{
    using DevComponents.DotNetBar;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using OBMEVAN.ConfigManager;
    using OBMEVAN.Data.GPBLL;
    using OBMEVAN.Data.GPModel;
    using OBMEVAN.Interactive;
    using OBMEVAN.Patrol.Properties;
    using OBMEVAN.Utils;

    /// <summary>
    /// All setup happens in the constructor. After that, grid rows change only through LoadData and
    /// through RefreshData via the dialog's refresh event.
    /// </summary>
    public class GP_ConfigUC : UserControl
    {
        private byte[] imgDisable;
        private byte[] imgEnable;
        private IContainer components;
        /// <summary>
        /// This table is bound as the grid's DataSource in LoadData. Its IsOnlyRFMachine, DateFmt
        /// and VSMode cells hold display text, not raw model values.
        /// </summary>
        private System.Data.DataTable m_datatable = new System.Data.DataTable();
        /// <summary>
        /// The outer key selects a format set, and the inner key maps a DateFmt code, as a string,
        /// to its text. It is filled by the field initialiser before the constructor body runs, and
        /// IniDateFormat may add to it and save it.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_DateFormat = initLang.GetComboxInfo("DateFormat");
        /// <summary>
        /// This flag allows only one toolbar dialog at a time. Each handler clears it after its
        /// try/catch, so a dialog that throws does not lock the toolbar.
        /// </summary>
        private bool frmSub = false;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Record_DateFmt;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Record_IdleMinute;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Record_OnlyCard;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Record_ReaderID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Record_Routes;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Record_SNumber;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Record_VSMode;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private System.Windows.Forms.ToolStripButton btn_DelFromDev;
        private System.Windows.Forms.ToolStripButton btn_DeviceToPC;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private ToolStripButton btn_PCToDevice;
        private ToolStripButton btn_LookDevData;
        private ToolStripButton btn_ShowLog;
        private ToolStripButton btn_SyncDeviceTime;
        private ToolStripButton btn_Update;
        public ToolStrip MenuPanelEx;
        private ToolStripSeparator toolStripSeparator1;

        public GP_ConfigUC()
        {
            // This must run first, because InitDataTableSet sets FieldName on grid columns that
            // only exist once the designer code has created them.
            this.InitializeComponent();
            // Set before the try so the connect style is in place even when loading the panel
            // fails.
            OnlineOP.ConnectStyle = 1;
            try
            {
                // base.Name here is "GP_ConfigUC", as set in InitializeComponent.
                initLang.LocaleForm(this, base.Name);
                // The order matters: LoadData needs the table columns from InitDataTableSet and
                // the "0" date-format entry that IniDateFormat ensures.
                this.InitDataTableSet();
                this.IniDateFormat();
                this.LoadData();
            }
            catch
            {
                // LoadData normally sets button states at its end, so this path must set them
                // itself when localisation or table setup throws first.
                this.CheckPermission();
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        /// <summary>
        /// Opens the delete-from-device dialog modally. The control shows a wait cursor from the
        /// moment the dialog is built until ShowDialog returns.
        /// </summary>
        private void btn_DelFromDev_Click(object sender, EventArgs e)
        {
            if (!this.frmSub)
            {
                // Set before the cursor change and dialog, so the check above rejects re-entry
                // until this handler finishes.
                this.frmSub = true;
                try
                {
                    base.Cursor = Cursors.WaitCursor;
                    GPCfgDelFromDev form = new GPCfgDelFromDev();
                    form.ShowDialog();
                    // The cursor is reset here and again in the catch, so every exit from the try
                    // restores the normal cursor.
                    base.Cursor = Cursors.Default;
                }
                catch (Exception exception)
                {
                    // Only the exception message is shown, and the panel stays usable afterwards.
                    SysDialogs.Except(exception.Message);
                    base.Cursor = Cursors.Default;
                }
                this.frmSub = false;
            }
        }

        /// <summary>
        /// Follows the same guard, cursor and error pattern as btn_DelFromDev_Click. The dialog
        /// gets no arguments, and the grid is not reloaded after it closes.
        /// </summary>
        private void btn_DeviceToPC_Click(object sender, EventArgs e)
        {
            if (!this.frmSub)
            {
                this.frmSub = true;
                try
                {
                    base.Cursor = Cursors.WaitCursor;
                    GPCfgDevToPC cpc = new GPCfgDevToPC();
                    cpc.ShowDialog();
                    base.Cursor = Cursors.Default;
                }
                catch (Exception exception)
                {
                    SysDialogs.Except(exception.Message);
                    base.Cursor = Cursors.Default;
                }
                this.frmSub = false;
            }
        }

        /// <summary>
        /// Nothing is passed to this dialog or read back from it, so it works even when no grid row
        /// is selected.
        /// </summary>
        private void btn_LookDevData_Click(object sender, EventArgs e)
        {
            if (!this.frmSub)
            {
                this.frmSub = true;
                try
                {
                    base.Cursor = Cursors.WaitCursor;
                    GPCfgLookDevData data = new GPCfgLookDevData();
                    data.ShowDialog();
                    base.Cursor = Cursors.Default;
                }
                catch (Exception exception)
                {
                    SysDialogs.Except(exception.Message);
                    base.Cursor = Cursors.Default;
                }
                this.frmSub = false;
            }
        }

        private void btn_PCToDevice_Click(object sender, EventArgs e)
        {
            if (!this.frmSub)
            {
                this.frmSub = true;
                try
                {
                    base.Cursor = Cursors.WaitCursor;
                    string snNum = string.Empty;
                    // With no rows there is no focused row to read, so the dialog gets an empty
                    // serial number instead.
                    if (this.m_datatable.Rows.Count > 0)
                    {
                        // FocusedRowHandle is the row the user last selected, not necessarily the
                        // first, so that row's serial number is what the dialog receives.
                        int num = this.DataView.FocusedRowHandle;
                        snNum = this.DataView.GetRowCellValue(num, "SerialNumber").ToString();
                    }
                    GPCfgPCToDev dev = new GPCfgPCToDev(snNum);
                    // The handler is attached only while the modal dialog is open, so reopening it
                    // never stacks subscriptions on this panel.
                    dev.RefreshDataEvent += new GPEventHandler(this.dev_RefreshDataEvent);
                    // While the dialog is open, each RefreshDataEvent it raises updates or adds
                    // one grid row through RefreshData.
                    dev.ShowDialog();
                    // Removal works with a new delegate instance because delegate equality
                    // compares the target object and method, not the instance.
                    dev.RefreshDataEvent -= new GPEventHandler(this.dev_RefreshDataEvent);
                    base.Cursor = Cursors.Default;
                }
                catch (Exception exception)
                {
                    SysDialogs.Except(exception.Message);
                    base.Cursor = Cursors.Default;
                }
                this.frmSub = false;
            }
        }

        /// <summary>
        /// Uses the frmSub guard but sets no wait cursor. The "GP_Online" argument is passed to the
        /// log form unchanged.
        /// </summary>
        private void btn_ShowLog_Click(object sender, EventArgs e)
        {
            if (!frmSub)
            {
                frmSub = true;
                LogsInfoForm form = new LogsInfoForm("GP_Online");
                form.ShowDialog();
                frmSub = false;
            }
        }

        private void btn_SyncDeviceTime_Click(object sender, EventArgs e)
        {
            // Disconnect is called only when Connect succeeded. This button is not guarded by
            // frmSub.
            if (OnlineOP.Connect(true))
            {
                // This object is used only to show the result message. The device work itself goes
                // through the static OnlineOP calls.
                GPOnlineOP gpop = new GPOnlineOP();
                if (OnlineOP.SetDeviceTime())
                {
                    gpop.GetMsgInfo("SUploadDateTimeSuccessed", "", false);
                }
                else
                {
                    // The failure message takes "SDeviceTime" as an extra argument, while the
                    // success message passes an empty string.
                    gpop.GetMsgInfo("SUploadDataFailed", "SDeviceTime", false);
                }
                OnlineOP.Disconnect();
            }
        }

        /// <summary>
        /// As with the other parameterless dialogs, the grid is not reloaded after the update
        /// dialog closes.
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {
            if (!this.frmSub)
            {
                this.frmSub = true;
                try
                {
                    base.Cursor = Cursors.WaitCursor;
                    GPCfgUpdate update = new GPCfgUpdate();
                    update.ShowDialog();
                    base.Cursor = Cursors.Default;
                }
                catch (Exception exception)
                {
                    SysDialogs.Except(exception.Message);
                    base.Cursor = Cursors.Default;
                }
                this.frmSub = false;
            }
        }

        /// <summary>
        /// Only the five device-data buttons follow the OnlineOperate permission. Time sync and log
        /// view keep their designer state, and time sync starts hidden.
        /// </summary>
        private void CheckPermission()
        {
            // One permission check drives all five buttons, so a user gets either every
            // device-data action or none of them.
            if (Permission.IsOwerControlPermission(Permission.OnlineOperate))
            {
                btn_PCToDevice.Enabled = true;
                btn_DeviceToPC.Enabled = true;
                btn_DelFromDev.Enabled = true;
                btn_LookDevData.Enabled = true;
                btn_Update.Enabled = true;
            }
            else
            {
                btn_PCToDevice.Enabled = false;
                btn_DeviceToPC.Enabled = false;
                btn_DelFromDev.Enabled = false;
                btn_LookDevData.Enabled = false;
                btn_Update.Enabled = false;
            }
        }

        /// <summary>
        /// This fills every displayed column from the model. Both LoadData and RefreshData
        /// rely on it to write the same text forms.
        /// </summary>
        private void ConvertToRow(OBMEVAN.Data.GPModel.GP_Config model, ref DataRow row)
        {
            // DataRow is a reference type, so writes to row reach the caller's row. The method
            // never reassigns row, so the ref is not what makes the changes visible.
            row["ReaderID"] = model.ReaderID;
            row["SerialNumber"] = model.SerialNumber;
            // An IsOnlyRFMachine value of 0 shows as yes. Any other value shows as no.
            if (model.IsOnlyRFMachine == 0)
            {
                row["IsOnlyRFMachine"] = SysDialogs.GetText("SYes");
            }
            else
            {
                row["IsOnlyRFMachine"] = SysDialogs.GetText("SNo");
            }
            row["Routes"] = model.Routes;
            // The key is the numeric code as a string. With the built-in defaults, DateFmt 4 looks
            // up "4" and shows "MM/DD/YY". A code with no entry throws KeyNotFoundException, which
            // the caller reports.
            row["DateFmt"] = this.m_DateFormat["0"][model.DateFmt.ToString()];
            string content = string.Empty;
            // A VSMode outside 1–4 leaves the cell empty.
            switch (model.VSMode)
            {
                case 1:
                    content = SysDialogs.GetText("SVSModeFinger");
                    break;

                case 2:
                    content = SysDialogs.GetText("SVSModeCard");
                    break;

                case 3:
                    content = SysDialogs.GetText("SVSModeCardOrFinger");
                    break;

                case 4:
                    content = SysDialogs.GetText("SVSModeCardAndFinger");
                    break;
            }
            row["VSMode"] = content;
            row["VSSite"] = model.VSSite;
            row["IdleMinute"] = model.IdleMinute;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not when the
            // finalizer calls with disposing false.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns null for an empty path, a missing file or any I/O error. The file is read with a
        /// single Read call.
        /// </summary>
        private byte[] getImageByte(string imagePath)
        {
            try
            {
                if (string.IsNullOrEmpty(imagePath))
                {
                    return null;
                }
                if (!File.Exists(imagePath))
                {
                    return null;
                }
                FileStream stream = new FileStream(imagePath, FileMode.Open);
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                stream.Close();
                return buffer;
            }
            catch
            {
                return null;
            }
        }

        private void IniDateFormat()
        {
            try
            {
                // Defaults are written only when no DateFormat info was loaded. They go under
                // outer key "0", the key ConvertToRow reads, and they are saved so later runs load
                // them.
                if ((this.m_DateFormat == null) || (this.m_DateFormat.Count == 0))
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    // Codes run from 0 to 9. ConvertToRow looks up model.DateFmt.ToString(), so
                    // with these defaults a DateFmt of 9 shows "YYYYMMDD".
                    dictionary.Add("0", "YY-MM-DD");
                    dictionary.Add("1", "YY/MM/DD");
                    dictionary.Add("2", "YY.MM.DD");
                    dictionary.Add("3", "MM-DD-YY");
                    dictionary.Add("4", "MM/DD/YY");
                    dictionary.Add("5", "MM.DD.YY");
                    dictionary.Add("6", "DD-MM-YY");
                    dictionary.Add("7", "DD/MM/YY");
                    dictionary.Add("8", "DD.MM.YY");
                    dictionary.Add("9", "YYYYMMDD");
                    this.m_DateFormat.Add("0", dictionary);
                    initLang.SetComboxInfo("DateFormat", this.m_DateFormat);
                    initLang.Save();
                }
            }
            catch (Exception exception)
            {
                // If the defaults were not stored, LoadData's first ConvertToRow throws at the "0"
                // lookup and LoadData reports a second message. With no models in the list, no
                // lookup happens and no second message appears.
                SysDialogs.Except(exception.Message);
            }
        }

        /// <summary>
        /// Columns added by name alone have type string, so model numbers such as ReaderID are
        /// stored through the DataRow indexer into string columns.
        /// </summary>
        private void InitDataTableSet()
        {
            // All columns are untyped, so every cell holds text or a boxed model value as assigned
            // in ConvertToRow.
            this.m_datatable.Columns.Add("ReaderID");
            this.m_datatable.Columns.Add("SerialNumber");
            this.m_datatable.Columns.Add("IsOnlyRFMachine");
            this.m_datatable.Columns.Add("Routes");
            this.m_datatable.Columns.Add("DateFmt");
            this.m_datatable.Columns.Add("VSMode");
            this.m_datatable.Columns.Add("VSSite");
            this.m_datatable.Columns.Add("IdleMinute");
            // These field names must match the table column names above, or the grid columns stay
            // empty. VSSite is kept in the table but has no grid column.
            this.clm_Record_ReaderID.FieldName = "ReaderID";
            this.clm_Record_SNumber.FieldName = "SerialNumber";
            this.clm_Record_Routes.FieldName = "Routes";
            this.clm_Record_DateFmt.FieldName = "DateFmt";
            this.clm_Record_VSMode.FieldName = "VSMode";
            this.clm_Record_IdleMinute.FieldName = "IdleMinute";
            this.clm_Record_OnlyCard.FieldName = "IsOnlyRFMachine";
            DataColumn[] columnArray1 = new DataColumn[] { this.m_datatable.Columns["ReaderID"] };
            // ReaderID is the key that RefreshData uses with Rows.Find. Adding a second row
            // with the same ReaderID throws a ConstraintException.
            this.m_datatable.PrimaryKey = columnArray1;
        }

        /// <summary>
        /// The grid, panel and toolbar are added in that order, so docking places the toolbar at
        /// the top, the caption panel below it, and the grid filling the rest. Grid columns get
        /// their FieldName later, in InitDataTableSet, not here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_ConfigUC));
            this.MenuPanelEx = new System.Windows.Forms.ToolStrip();
            this.btn_SyncDeviceTime = new System.Windows.Forms.ToolStripButton();
            this.btn_PCToDevice = new System.Windows.Forms.ToolStripButton();
            this.btn_DeviceToPC = new System.Windows.Forms.ToolStripButton();
            this.btn_DelFromDev = new System.Windows.Forms.ToolStripButton();
            this.btn_LookDevData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Update = new System.Windows.Forms.ToolStripButton();
            this.btn_ShowLog = new System.Windows.Forms.ToolStripButton();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_Record_ReaderID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Record_SNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Record_Routes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Record_DateFmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Record_VSMode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Record_OnlyCard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Record_IdleMinute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.MenuPanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.AutoSize = false;
            this.MenuPanelEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_SyncDeviceTime,
            this.btn_PCToDevice,
            this.btn_DeviceToPC,
            this.btn_DelFromDev,
            this.btn_LookDevData,
            this.toolStripSeparator1,
            this.btn_Update,
            this.btn_ShowLog});
            this.MenuPanelEx.Location = new System.Drawing.Point(0, 0);
            this.MenuPanelEx.Name = "MenuPanelEx";
            this.MenuPanelEx.Size = new System.Drawing.Size(881, 38);
            this.MenuPanelEx.TabIndex = 93;
            this.MenuPanelEx.Text = "toolStrip1";
            // 
            // btn_SyncDeviceTime
            // 
            this.btn_SyncDeviceTime.Image = global::OBMEVAN.Patrol.Properties.Resources.Synchronize_time;
            this.btn_SyncDeviceTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_SyncDeviceTime.Name = "btn_SyncDeviceTime";
            this.btn_SyncDeviceTime.Size = new System.Drawing.Size(97, 35);
            this.btn_SyncDeviceTime.Text = "同步设备时间";
            this.btn_SyncDeviceTime.Visible = false;
            this.btn_SyncDeviceTime.Click += new System.EventHandler(this.btn_SyncDeviceTime_Click);
            // 
            // btn_PCToDevice
            // 
            this.btn_PCToDevice.Image = ((System.Drawing.Image)(resources.GetObject("btn_PCToDevice.Image")));
            this.btn_PCToDevice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_PCToDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_PCToDevice.Name = "btn_PCToDevice";
            this.btn_PCToDevice.Size = new System.Drawing.Size(125, 35);
            this.btn_PCToDevice.Text = "同步数据到设备";
            this.btn_PCToDevice.Click += new System.EventHandler(this.btn_PCToDevice_Click);
            // 
            // btn_DeviceToPC
            // 
            this.btn_DeviceToPC.Image = ((System.Drawing.Image)(resources.GetObject("btn_DeviceToPC.Image")));
            this.btn_DeviceToPC.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_DeviceToPC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_DeviceToPC.Name = "btn_DeviceToPC";
            this.btn_DeviceToPC.Size = new System.Drawing.Size(113, 35);
            this.btn_DeviceToPC.Text = "获取巡更记录";
            this.btn_DeviceToPC.Click += new System.EventHandler(this.btn_DeviceToPC_Click);
            // 
            // btn_DelFromDev
            // 
            this.btn_DelFromDev.Image = global::OBMEVAN.Patrol.Resource.delete;
            this.btn_DelFromDev.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_DelFromDev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_DelFromDev.Name = "btn_DelFromDev";
            this.btn_DelFromDev.Size = new System.Drawing.Size(125, 35);
            this.btn_DelFromDev.Text = "删除设备数据表";
            this.btn_DelFromDev.Click += new System.EventHandler(this.btn_DelFromDev_Click);
            // 
            // btn_LookDevData
            // 
            this.btn_LookDevData.Image = global::OBMEVAN.Patrol.Resource.search1;
            this.btn_LookDevData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_LookDevData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_LookDevData.Name = "btn_LookDevData";
            this.btn_LookDevData.Size = new System.Drawing.Size(113, 35);
            this.btn_LookDevData.Text = "查看设备数据";
            this.btn_LookDevData.Click += new System.EventHandler(this.btn_LookDevData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_Update
            // 
            this.btn_Update.Image = global::OBMEVAN.Patrol.Properties.Resources.upgrade_firmware;
            this.btn_Update.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Update.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(73, 35);
            this.btn_Update.Text = "固件升级";
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // btn_ShowLog
            // 
            this.btn_ShowLog.Image = global::OBMEVAN.Patrol.Resource.Log_Entries;
            this.btn_ShowLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_ShowLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ShowLog.Name = "btn_ShowLog";
            this.btn_ShowLog.Size = new System.Drawing.Size(89, 35);
            this.btn_ShowLog.Text = "日志记录";
            this.btn_ShowLog.Click += new System.EventHandler(this.btn_ShowLog_Click);
            // 
            // pnl_Interlock
            // 
            this.pnl_Interlock.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Interlock.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Interlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Interlock.Location = new System.Drawing.Point(0, 38);
            this.pnl_Interlock.Name = "pnl_Interlock";
            this.pnl_Interlock.Size = new System.Drawing.Size(881, 23);
            this.pnl_Interlock.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Interlock.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.pnl_Interlock.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.pnl_Interlock.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Interlock.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Interlock.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Interlock.Style.GradientAngle = 90;
            this.pnl_Interlock.TabIndex = 94;
            this.pnl_Interlock.Text = "联机操作";
            // 
            // grd_DataView
            // 
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 61);
            this.grd_DataView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit2,
            this.repositoryItemPictureEdit1});
            this.grd_DataView.Size = new System.Drawing.Size(881, 128);
            this.grd_DataView.TabIndex = 95;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_Record_ReaderID,
            this.clm_Record_SNumber,
            this.clm_Record_Routes,
            this.clm_Record_DateFmt,
            this.clm_Record_VSMode,
            this.clm_Record_IdleMinute,
            this.clm_Record_OnlyCard});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.Name = "DataView";
            this.DataView.OptionsBehavior.Editable = false;
            this.DataView.OptionsView.RowAutoHeight = true;
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.RecordView_RowCellStyle);
            // 
            // clm_Record_ReaderID
            // 
            this.clm_Record_ReaderID.Caption = "设备编号";
            this.clm_Record_ReaderID.Name = "clm_Record_ReaderID";
            this.clm_Record_ReaderID.OptionsFilter.AllowFilter = false;
            this.clm_Record_ReaderID.Visible = true;
            this.clm_Record_ReaderID.VisibleIndex = 0;
            this.clm_Record_ReaderID.Width = 80;
            // 
            // clm_Record_SNumber
            // 
            this.clm_Record_SNumber.Caption = "序列号";
            this.clm_Record_SNumber.Name = "clm_Record_SNumber";
            this.clm_Record_SNumber.Visible = true;
            this.clm_Record_SNumber.VisibleIndex = 1;
            this.clm_Record_SNumber.Width = 150;
            // 
            // clm_Record_Routes
            // 
            this.clm_Record_Routes.Caption = "巡更路线";
            this.clm_Record_Routes.Name = "clm_Record_Routes";
            this.clm_Record_Routes.Visible = true;
            this.clm_Record_Routes.VisibleIndex = 2;
            this.clm_Record_Routes.Width = 80;
            // 
            // clm_Record_DateFmt
            // 
            this.clm_Record_DateFmt.Caption = "日期格式";
            this.clm_Record_DateFmt.Name = "clm_Record_DateFmt";
            this.clm_Record_DateFmt.ShowUnboundExpressionMenu = true;
            this.clm_Record_DateFmt.Visible = true;
            this.clm_Record_DateFmt.VisibleIndex = 3;
            this.clm_Record_DateFmt.Width = 120;
            // 
            // clm_Record_VSMode
            // 
            this.clm_Record_VSMode.Caption = "验证方式";
            this.clm_Record_VSMode.Name = "clm_Record_VSMode";
            this.clm_Record_VSMode.Visible = true;
            this.clm_Record_VSMode.VisibleIndex = 4;
            this.clm_Record_VSMode.Width = 167;
            // 
            // clm_Record_OnlyCard
            // 
            this.clm_Record_OnlyCard.Caption = "指纹机";
            this.clm_Record_OnlyCard.Name = "clm_Record_OnlyCard";
            this.clm_Record_OnlyCard.Visible = true;
            this.clm_Record_OnlyCard.VisibleIndex = 6;
            this.clm_Record_OnlyCard.Width = 40;
            // 
            // clm_Record_IdleMinute
            // 
            this.clm_Record_IdleMinute.Caption = "休眠时间";
            this.clm_Record_IdleMinute.Name = "clm_Record_IdleMinute";
            this.clm_Record_IdleMinute.OptionsFilter.AllowFilter = false;
            this.clm_Record_IdleMinute.Visible = true;
            this.clm_Record_IdleMinute.VisibleIndex = 5;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // GP_ConfigUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grd_DataView);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_ConfigUC";
            this.Size = new System.Drawing.Size(881, 189);
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private void LoadData()
        {
            try
            {
                // The table is cleared and refilled on every load. A null list leaves the grid
                // empty.
                this.m_datatable.Rows.Clear();
                // MainForm._ia is passed to the business-layer constructor unchanged.
                OBMEVAN.Data.GPBLL.GP_Config config = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);
                List<OBMEVAN.Data.GPModel.GP_Config> modelList = config.GetModelList("");
                if (modelList != null)
                {
                    for (int i = 0; i < modelList.Count; i++)
                    {
                        DataRow row = this.m_datatable.NewRow();
                        this.ConvertToRow(modelList[i], ref row);
                        // A model whose ReaderID is already in the table makes Add throw
                        // ConstraintException. That stops the loop, so later models are not shown,
                        // while earlier rows stay.
                        this.m_datatable.Rows.Add(row);
                    }
                    // Marks loaded rows as unchanged, so the table's change tracking reflects only
                    // later edits.
                    this.m_datatable.AcceptChanges();
                }
                this.grd_DataView.DataSource = this.m_datatable;
                // BestFitColumns resizes the columns to the loaded text, so the designer widths
                // act only as starting values.
                this.DataView.BestFitColumns();
                // Button states are recomputed after each load.
                this.CheckPermission();
            }
            catch (Exception exception)
            {
                // When the catch runs, the rows added before the exception stay in the table, and
                // DataSource is set only if the failure came after that assignment.
                this.CheckPermission();
                SysDialogs.Except(exception.Message);
            }
        }

        /// <summary>
        /// For cells of the "VSState" field, the colour comes from the display text of the view's
        /// last column: "1" gives red, "2" gives gray, anything else gives green.
        /// </summary>
        private void RecordView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "VSState")
            {
                string s = this.DataView.GetRowCellDisplayText(e.RowHandle, this.DataView.Columns[this.DataView.Columns.Count - 1]);
                if (s == "1")
                {
                    e.Appearance.BackColor = Color.Red;
                    e.Appearance.BackColor2 = Color.Pink;
                }
                else if (s == "2")
                {
                    e.Appearance.BackColor = Color.Gray;
                    e.Appearance.BackColor2 = Color.Gainsboro;
                }
                else
                {
                    e.Appearance.BackColor = Color.Green;
                    e.Appearance.BackColor2 = Color.LightCyan;
                }
            }
        }

        /// <summary>
        /// An id above 0 updates the row whose ReaderID equals id, and nothing happens if no such
        /// row is present. An id of 0 or less adds a new row.
        /// </summary>
        private void RefreshData(int id, object obj)
        {
            try
            {
                DataRow row;
                if (id > 0)
                {
                    // Find relies on the primary key set in InitDataTableSet; without one it
                    // throws MissingPrimaryKeyException. For example, id 5 finds the row whose
                    // ReaderID is 5, while id 0 takes the new-row branch.
                    row = this.m_datatable.Rows.Find(id);
                    if (row == null)
                    {
                        return;
                    }
                    // BeginEdit defers change events and constraint checks until EndEdit, so the
                    // row is validated once, after all of its fields are written.
                    row.BeginEdit();
                }
                else
                {
                    // NewRow returns a detached row that has the table's schema. It joins the
                    // table only at Rows.Add further down.
                    row = this.m_datatable.NewRow();
                }
                // A null obj, or one that is not a GP_Config, makes ConvertToRow throw, and the
                // catch reports it.
                OBMEVAN.Data.GPModel.GP_Config model = obj as OBMEVAN.Data.GPModel.GP_Config;
                this.ConvertToRow(model, ref row);
                if (id > 0)
                {
                    row.EndEdit();
                }
                else
                {
                    // If the new model's ReaderID already exists, Add throws and the catch reports
                    // it. The row is dropped, and the AcceptChanges below is skipped.
                    this.m_datatable.Rows.Add(row);
                    // The row must be in the table before the view can focus it.
                    GPFunction.SetFocusDataRow(this.DataView, row);
                }
                // Commits the add or edit so the row is left unchanged, the same as rows from
                // LoadData.
                this.m_datatable.AcceptChanges();
            }
            catch (Exception exception)
            {
                SysDialogs.Except(exception.Message);
            }
        }
        /// <summary>
        /// Adapts the dialog's GPEventHandler signature to RefreshData and drops the sender
        /// and event args.
        /// </summary>
        private void dev_RefreshDataEvent(object sender, EventArgs e, int id, object obj)
        {
            this.RefreshData(id, obj);
        }

    }
}
