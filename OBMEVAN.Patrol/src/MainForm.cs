/*
 * Main window of the patrol-management client. It lays out a menu strip and a left tree that open
 * the same views, and it hides or disables items by the user's permissions. It hosts one view at a
 * time inside the right-hand panels. The constructor localises the form, registers itself with the
 * shared application context `_ia`, applies permissions and opens the navigation view. Each view
 * handler checks and clears the static click flag, builds a `UserControl`, and lets `switchover`
 * dispose the previous view. It then moves the view's toolbar and title panels into `MenuPanelEx`
 * and `pnl_type`. The database, language and logout paths close the form through
 * `Program.IsRestart` so the exit prompt is skipped.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Threading;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.GP;
using OBMEVAN.Framework;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;
using DevComponents.Editors;
using System.IO;
using System.Data;

namespace OBMEVAN.Patrol
{
	/// <summary>
	/// MainFrom 的摘要说明。
	/// </summary>
	public class MainForm : DevComponents.DotNetBar.Office2007Form
	{
        /// <summary>
        /// Owns the components created with it, here the timer, so that `Dispose` can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menu_Main;
        private ToolStripMenuItem menuItem_Aid;
        private ToolStripMenuItem menuItem_Dept;
        private ToolStripMenuItem ToolStripMenuItem;
        private ToolStripPanel top_StripPanel;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ExplorerBar LeftExplorerBar;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.AdvTree.Node node_Patrol;
        private DevComponents.AdvTree.Node node_Person;
        private DevComponents.AdvTree.Node node_Event;
        private DevComponents.AdvTree.Node node_Tag;
        private DevComponents.AdvTree.Node node_Route;
        private DevComponents.AdvTree.Node node_Online;
        private DevComponents.AdvTree.Node node_Task;
        private DevComponents.AdvTree.Node node_Report;
        private DevComponents.AdvTree.Node node_Stat;
        private DevComponents.AdvTree.Node node_Map;
        private ToolStripMenuItem menuItem_sysset;
        private ToolStripMenuItem menuItem_Role;
        private ToolStripMenuItem menuItem_SysUser;
        private ToolStripMenuItem menuItem_ModifyPwd;
        private ToolStripMenuItem menuItem_InitSystem;
        private ToolStripMenuItem menuItem_dbManage;
        private ToolStripMenuItem menuItem_dbBackup;
        private ToolStripMenuItem menuItem_dbRestore;
        private ToolStripMenuItem menuItem_Navigation;
        private ToolStripMenuItem menuItem_Language;
        private System.Windows.Forms.Timer tmr_timeShow;
        private ToolStripMenuItem menuItem_Help;
        private ToolStripMenuItem menuItem_Patrol;
        private ToolStripMenuItem menuItem_Tag;
        private ToolStripMenuItem menuItem_Person;
        private ToolStripMenuItem menuItem_Event;
        private ToolStripMenuItem menuItem_Route;
        private ToolStripMenuItem menuItem_Online;
        private ToolStripMenuItem menuItem_Canceled;
        /// <summary>
        /// Public host for each view's title panel; handlers reparent a view's panel into it after
        /// `switchover` has emptied it.
        /// </summary>
        public DevComponents.DotNetBar.PanelEx pnl_type;
        /// <summary>
        /// Public host for each view's toolbar panel; it is filled the same way as `pnl_type`, and
        /// the navigation view also docks its toolbar here.
        /// </summary>
        public DevComponents.DotNetBar.PanelEx MenuPanelEx;
        /// <summary>
        /// Holds the current view docked to fill. The designer puts `memoRemark` here, but the
        /// constructor clears it before anything is shown.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx MainPanelEx;
        private ToolStripMenuItem menuItem_Report;
        private ToolStripMenuItem Menu_help;
        private ToolStripMenuItem menuItem_About;
        private ToolStripMenuItem menuItem_Stat;
        private ToolStripMenuItem menuItem_DatabaseSet;
        private ToolStripMenuItem menuItem_DBBakPath;
        private ToolStripMenuItem menuItem_Map;
        private ToolStripMenuItem menuItem_Exit;
        private ToolStripMenuItem menuItem_Task;
        private ToolStripMenuItem menu_DeletePatrolRecord;
        private ToolStripSeparator toolStripSeparator1;
        private DevExpress.XtraEditors.MemoEdit memoRemark;
        //扩展控件
        private UserControl m_lastfrm;
        /// <summary>
        /// Static, so it is shared by every instance of the form. `GetEnbaled` reads it and
        /// `enbaled` writes it.
        /// </summary>
        private static bool m_MenuEnabled = true;
        //处理大数据量GC垃圾问题
        private DateTime m_lastCollect = DateTime.Now;

        /// <summary>
        /// Shared application context. Business-layer objects are built from it, and the restore
        /// code reads its connection string. It must be set before the form is constructed.
        /// </summary>
        public static IApplication _ia = null;

		/// <summary>
		/// Construction order matters. The designer builds the controls, localisation runs, and the
		/// title is formatted. `InitApplication` then registers the form and applies permissions,
		/// and the navigation view is opened last.
		/// </summary>
		public MainForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            // Any exception in this block is only shown as a message, and the form still opens. If
            // `InitApplication` fails before `InitMenu`, the menus keep their designer state,
            // which leaves them all visible.
            try
            {
                // Localisation runs before the title is formatted, so the localised text is what
                // gets filled. If that text holds no `{0}` or `{1}` placeholder, `String.Format`
                // returns it unchanged.
                initLang.LocaleForm(this, this.Name);
                // The designer title is used as a format string, filled with the system name and
                // version.
                this.Text = String.Format(this.Text, Program.m_SystemName, Program.m_Version);
                //初始化应用程序；
                InitApplication();

                // Removes the designer's `memoRemark` and any other designer children before the
                // navigation view is attached.
                MainPanelEx.Controls.Clear();
                MenuPanelEx.Controls.Clear();
                // Null sender and args are passed; the navigation handler reads neither.
                this.menuItem_Navigation_Click(null, null);
            }
            catch (Exception exp)
            {
                SysDialogs.Except(exp.Message);
            }
		}

        /// <summary>
        /// The standard designer pattern: managed components are released only when called from
        /// `Dispose()`, not from a finaliser.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each tree node's `NodeClick` is wired to the same handler as its menu item. A tree click
        /// therefore arrives with the node as sender and passes the same `GetEnbaled` gate.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menu_Main = new System.Windows.Forms.MenuStrip();
            this.menuItem_sysset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Role = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SysUser = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ModifyPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_InitSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_dbManage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DatabaseSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_dbBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_dbRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DBBakPath = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_DeletePatrolRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Navigation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Canceled = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Aid = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Dept = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Patrol = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Tag = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Person = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Event = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Route = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Task = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Online = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Report = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Stat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Map = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_help = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.top_StripPanel = new System.Windows.Forms.ToolStripPanel();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.LeftExplorerBar = new DevComponents.DotNetBar.ExplorerBar();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.node_Patrol = new DevComponents.AdvTree.Node();
            this.node_Tag = new DevComponents.AdvTree.Node();
            this.node_Person = new DevComponents.AdvTree.Node();
            this.node_Event = new DevComponents.AdvTree.Node();
            this.node_Route = new DevComponents.AdvTree.Node();
            this.node_Task = new DevComponents.AdvTree.Node();
            this.node_Online = new DevComponents.AdvTree.Node();
            this.node_Report = new DevComponents.AdvTree.Node();
            this.node_Stat = new DevComponents.AdvTree.Node();
            this.node_Map = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.tmr_timeShow = new System.Windows.Forms.Timer(this.components);
            this.pnl_type = new DevComponents.DotNetBar.PanelEx();
            this.MenuPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.MainPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.memoRemark = new DevExpress.XtraEditors.MemoEdit();
            this.menu_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftExplorerBar)).BeginInit();
            this.LeftExplorerBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.MainPanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoRemark.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // menu_Main
            // 
            this.menu_Main.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_sysset,
            this.menuItem_Aid,
            this.menuItem_Patrol,
            this.menuItem_Report,
            this.menuItem_Help});
            this.menu_Main.Location = new System.Drawing.Point(0, 0);
            this.menu_Main.Name = "menu_Main";
            this.menu_Main.Size = new System.Drawing.Size(838, 24);
            this.menu_Main.TabIndex = 23;
            // 
            // menuItem_sysset
            // 
            this.menuItem_sysset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Role,
            this.menuItem_SysUser,
            this.menuItem_ModifyPwd,
            this.menuItem_InitSystem,
            this.menuItem_dbManage,
            this.menuItem_Navigation,
            this.menuItem_Language,
            this.menuItem_Canceled,
            this.menuItem_Exit});
            this.menuItem_sysset.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_sysset.Image")));
            this.menuItem_sysset.Name = "menuItem_sysset";
            this.menuItem_sysset.Size = new System.Drawing.Size(57, 20);
            this.menuItem_sysset.Text = "系统";
            // 
            // menuItem_Role
            // 
            this.menuItem_Role.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_Role.Image")));
            this.menuItem_Role.Name = "menuItem_Role";
            this.menuItem_Role.Size = new System.Drawing.Size(130, 22);
            this.menuItem_Role.Text = "角色";
            this.menuItem_Role.Click += new System.EventHandler(this.menuItem_Role_Click);
            // 
            // menuItem_SysUser
            // 
            this.menuItem_SysUser.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_SysUser.Image")));
            this.menuItem_SysUser.Name = "menuItem_SysUser";
            this.menuItem_SysUser.Size = new System.Drawing.Size(130, 22);
            this.menuItem_SysUser.Text = "用户";
            this.menuItem_SysUser.Click += new System.EventHandler(this.menuItem_sysUser_Click);
            // 
            // menuItem_ModifyPwd
            // 
            this.menuItem_ModifyPwd.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_ModifyPwd.Image")));
            this.menuItem_ModifyPwd.Name = "menuItem_ModifyPwd";
            this.menuItem_ModifyPwd.Size = new System.Drawing.Size(130, 22);
            this.menuItem_ModifyPwd.Text = "修改密码";
            this.menuItem_ModifyPwd.Click += new System.EventHandler(this.menuItem_ModifyPwd_Click);
            // 
            // menuItem_InitSystem
            // 
            this.menuItem_InitSystem.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_InitSystem.Image")));
            this.menuItem_InitSystem.Name = "menuItem_InitSystem";
            this.menuItem_InitSystem.Size = new System.Drawing.Size(130, 22);
            this.menuItem_InitSystem.Text = "系统初始化";
            this.menuItem_InitSystem.Click += new System.EventHandler(this.menuItem_initSystem_Click);
            // 
            // menuItem_dbManage
            // 
            this.menuItem_dbManage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_DatabaseSet,
            this.menuItem_dbBackup,
            this.menuItem_dbRestore,
            this.menuItem_DBBakPath,
            this.toolStripSeparator1,
            this.menu_DeletePatrolRecord});
            this.menuItem_dbManage.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_dbManage.Image")));
            this.menuItem_dbManage.Name = "menuItem_dbManage";
            this.menuItem_dbManage.Size = new System.Drawing.Size(130, 22);
            this.menuItem_dbManage.Text = "数据库管理";
            // 
            // menuItem_DatabaseSet
            // 
            this.menuItem_DatabaseSet.Image = global::OBMEVAN.Patrol.Properties.Resources.set_database;
            this.menuItem_DatabaseSet.Name = "menuItem_DatabaseSet";
            this.menuItem_DatabaseSet.Size = new System.Drawing.Size(178, 22);
            this.menuItem_DatabaseSet.Text = "设置数据库";
            this.menuItem_DatabaseSet.Click += new System.EventHandler(this.menuItem_DatabaseSet_Click);
            // 
            // menuItem_dbBackup
            // 
            this.menuItem_dbBackup.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_dbBackup.Image")));
            this.menuItem_dbBackup.Name = "menuItem_dbBackup";
            this.menuItem_dbBackup.Size = new System.Drawing.Size(178, 22);
            this.menuItem_dbBackup.Text = "数据库备份";
            this.menuItem_dbBackup.Click += new System.EventHandler(this.menuItem_dbBackup_Click);
            // 
            // menuItem_dbRestore
            // 
            this.menuItem_dbRestore.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_dbRestore.Image")));
            this.menuItem_dbRestore.Name = "menuItem_dbRestore";
            this.menuItem_dbRestore.Size = new System.Drawing.Size(178, 22);
            this.menuItem_dbRestore.Text = "数据库还原";
            this.menuItem_dbRestore.Click += new System.EventHandler(this.menuItem_dbRestore_Click);
            // 
            // menuItem_DBBakPath
            // 
            this.menuItem_DBBakPath.Image = global::OBMEVAN.Patrol.Properties.Resources.path;
            this.menuItem_DBBakPath.Name = "menuItem_DBBakPath";
            this.menuItem_DBBakPath.Size = new System.Drawing.Size(178, 22);
            this.menuItem_DBBakPath.Text = "设置数据库备份路径";
            this.menuItem_DBBakPath.Click += new System.EventHandler(this.menuItem_DBBakPath_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // menu_DeletePatrolRecord
            // 
            this.menu_DeletePatrolRecord.Image = global::OBMEVAN.Patrol.Properties.Resources.delete;
            this.menu_DeletePatrolRecord.Name = "menu_DeletePatrolRecord";
            this.menu_DeletePatrolRecord.Size = new System.Drawing.Size(178, 22);
            this.menu_DeletePatrolRecord.Text = "清除巡更记录";
            this.menu_DeletePatrolRecord.Click += new System.EventHandler(this.menu_DeletePatrolRecord_Click);
            // 
            // menuItem_Navigation
            // 
            this.menuItem_Navigation.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_Navigation.Image")));
            this.menuItem_Navigation.Name = "menuItem_Navigation";
            this.menuItem_Navigation.Size = new System.Drawing.Size(130, 22);
            this.menuItem_Navigation.Text = "导航";
            this.menuItem_Navigation.Click += new System.EventHandler(this.menuItem_Navigation_Click);
            // 
            // menuItem_Language
            // 
            this.menuItem_Language.Image = global::OBMEVAN.Patrol.Properties.Resources.system_setting;
            this.menuItem_Language.Name = "menuItem_Language";
            this.menuItem_Language.Size = new System.Drawing.Size(130, 22);
            this.menuItem_Language.Text = "系统语言";
            this.menuItem_Language.Click += new System.EventHandler(this.menuItem_Language_Click);
            // 
            // menuItem_Canceled
            // 
            this.menuItem_Canceled.Image = global::OBMEVAN.Patrol.Properties.Resources.level;
            this.menuItem_Canceled.Name = "menuItem_Canceled";
            this.menuItem_Canceled.Size = new System.Drawing.Size(130, 22);
            this.menuItem_Canceled.Text = "注销";
            this.menuItem_Canceled.Click += new System.EventHandler(this.menuItem_Canceled_Click);
            // 
            // menuItem_Exit
            // 
            this.menuItem_Exit.Image = ((System.Drawing.Image)(Resource.exit));
            this.menuItem_Exit.Name = "menuItem_Exit";
            this.menuItem_Exit.Size = new System.Drawing.Size(130, 22);
            this.menuItem_Exit.Text = "退出";
            this.menuItem_Exit.Click += new System.EventHandler(this.menuItem_Exit_Click);
            // 
            // menuItem_Aid
            // 
            this.menuItem_Aid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Dept});
            this.menuItem_Aid.Image = global::OBMEVAN.Patrol.Properties.Resources.path;
            this.menuItem_Aid.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuItem_Aid.Name = "menuItem_Aid";
            this.menuItem_Aid.Size = new System.Drawing.Size(57, 20);
            this.menuItem_Aid.Text = "部门";
            this.menuItem_Aid.ToolTipText = "部门";
            // 
            // menuItem_Dept
            // 
            this.menuItem_Dept.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_Dept.Image")));
            this.menuItem_Dept.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuItem_Dept.Name = "menuItem_Dept";
            this.menuItem_Dept.Size = new System.Drawing.Size(94, 22);
            this.menuItem_Dept.Text = "部门";
            this.menuItem_Dept.Click += new System.EventHandler(this.menuItem_Dept_Click);
            // 
            // menuItem_Patrol
            // 
            this.menuItem_Patrol.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Tag,
            this.menuItem_Person,
            this.menuItem_Event,
            this.menuItem_Route,
            this.menuItem_Task,
            this.menuItem_Online});
            this.menuItem_Patrol.Image = global::OBMEVAN.Patrol.Properties.Resources.about;
            this.menuItem_Patrol.Name = "menuItem_Patrol";
            this.menuItem_Patrol.Size = new System.Drawing.Size(57, 20);
            this.menuItem_Patrol.Text = "巡更";
            // 
            // menuItem_Tag
            // 
            this.menuItem_Tag.Image = global::OBMEVAN.Patrol.Properties.Resources.doormanagement;
            this.menuItem_Tag.Name = "menuItem_Tag";
            this.menuItem_Tag.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Tag.Text = "地点管理";
            this.menuItem_Tag.Click += new System.EventHandler(this.menuItem_Tag_Click);
            // 
            // menuItem_Person
            // 
            this.menuItem_Person.Image = global::OBMEVAN.Patrol.Properties.Resources.Personnel;
            this.menuItem_Person.Name = "menuItem_Person";
            this.menuItem_Person.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Person.Text = "人员管理";
            this.menuItem_Person.Click += new System.EventHandler(this.menuItem_Person_Click);
            // 
            // menuItem_Event
            // 
            this.menuItem_Event.Image = global::OBMEVAN.Patrol.Properties.Resources.weekEvent;
            this.menuItem_Event.Name = "menuItem_Event";
            this.menuItem_Event.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Event.Text = "事件管理";
            this.menuItem_Event.Click += new System.EventHandler(this.menuItem_Event_Click);
            // 
            // menuItem_Route
            // 
            this.menuItem_Route.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.menuItem_Route.Name = "menuItem_Route";
            this.menuItem_Route.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Route.Text = "路线管理";
            this.menuItem_Route.Click += new System.EventHandler(this.menuItem_Route_Click);
            // 
            // menuItem_Task
            // 
            this.menuItem_Task.Image = global::OBMEVAN.Patrol.Properties.Resources.holiday;
            this.menuItem_Task.Name = "menuItem_Task";
            this.menuItem_Task.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Task.Text = "任务管理";
            this.menuItem_Task.Click += new System.EventHandler(this.menuItem_Task_Click);
            // 
            // menuItem_Online
            // 
            this.menuItem_Online.Image = global::OBMEVAN.Patrol.Properties.Resources.editPws;
            this.menuItem_Online.Name = "menuItem_Online";
            this.menuItem_Online.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Online.Text = "联机操作";
            this.menuItem_Online.Click += new System.EventHandler(this.menuItem_Online_Click);
            // 
            // menuItem_Report
            // 
            this.menuItem_Report.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Stat,
            this.menuItem_Map});
            this.menuItem_Report.Image = global::OBMEVAN.Patrol.Properties.Resources.reports;
            this.menuItem_Report.Name = "menuItem_Report";
            this.menuItem_Report.Size = new System.Drawing.Size(57, 20);
            this.menuItem_Report.Text = "报表";
            // 
            // menuItem_Stat
            // 
            this.menuItem_Stat.Image = global::OBMEVAN.Patrol.Properties.Resources.allDoorEvent_ico;
            this.menuItem_Stat.Name = "menuItem_Stat";
            this.menuItem_Stat.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Stat.Text = "数据统计";
            this.menuItem_Stat.Click += new System.EventHandler(this.menuItem_Stat_Click);
            // 
            // menuItem_Map
            // 
            this.menuItem_Map.Image = global::OBMEVAN.Patrol.Properties.Resources.reports_mnu1;
            this.menuItem_Map.Name = "menuItem_Map";
            this.menuItem_Map.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Map.Text = "电子地图";
            this.menuItem_Map.Click += new System.EventHandler(this.menuItem_Map_Click);
            // 
            // menuItem_Help
            // 
            this.menuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_help,
            this.menuItem_About,
            this.ToolStripMenuItem});
            this.menuItem_Help.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_Help.Image")));
            this.menuItem_Help.Name = "menuItem_Help";
            this.menuItem_Help.Size = new System.Drawing.Size(57, 20);
            this.menuItem_Help.Text = "帮助";
            // 
            // Menu_help
            // 
            this.Menu_help.Image = ((System.Drawing.Image)(resources.GetObject("Menu_help.Image")));
            this.Menu_help.Name = "Menu_help";
            this.Menu_help.Size = new System.Drawing.Size(166, 22);
            this.Menu_help.Text = "帮助";
            this.Menu_help.Click += new System.EventHandler(this.menuItem_Help_Click);
            // 
            // menuItem_About
            // 
            this.menuItem_About.Image = ((System.Drawing.Image)(resources.GetObject("menuItem_About.Image")));
            this.menuItem_About.Name = "menuItem_About";
            this.menuItem_About.Size = new System.Drawing.Size(166, 22);
            this.menuItem_About.Text = "关于";
            this.menuItem_About.Click += new System.EventHandler(this.menuItem_About_Click);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.ToolStripMenuItem.Text = "生成语言脚本工具";
            this.ToolStripMenuItem.Visible = false;
            // 
            // top_StripPanel
            // 
            this.top_StripPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.top_StripPanel.Location = new System.Drawing.Point(0, 24);
            this.top_StripPanel.Name = "top_StripPanel";
            this.top_StripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.top_StripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.top_StripPanel.Size = new System.Drawing.Size(838, 0);
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // LeftExplorerBar
            // 
            this.LeftExplorerBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.LeftExplorerBar.BackColor = System.Drawing.SystemColors.Control;
            this.LeftExplorerBar.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground2;
            this.LeftExplorerBar.BackStyle.BackColorGradientAngle = 90;
            this.LeftExplorerBar.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.LeftExplorerBar.BackStyle.Class = "";
            this.LeftExplorerBar.Controls.Add(this.advTree1);
            this.LeftExplorerBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.LeftExplorerBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftExplorerBar.GroupImages = null;
            this.LeftExplorerBar.Images = null;
            this.LeftExplorerBar.Location = new System.Drawing.Point(0, 24);
            this.LeftExplorerBar.Name = "LeftExplorerBar";
            this.LeftExplorerBar.Size = new System.Drawing.Size(202, 511);
            this.LeftExplorerBar.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.SystemColors;
            this.LeftExplorerBar.TabIndex = 27;
            this.LeftExplorerBar.Text = "explorerBar2";
            this.LeftExplorerBar.ThemeAware = true;
            this.LeftExplorerBar.SizeChanged += new System.EventHandler(this.LeftExplorerBar_SizeChanged);
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.DragDropEnabled = false;
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node_Patrol,
            this.node_Report});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Size = new System.Drawing.Size(202, 511);
            this.advTree1.TabIndex = 0;
            this.advTree1.Text = "advTree1";
            // 
            // node_Patrol
            // 
            this.node_Patrol.Expanded = true;
            this.node_Patrol.Image = global::OBMEVAN.Patrol.Properties.Resources.about;
            this.node_Patrol.Name = "node_Patrol";
            this.node_Patrol.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node_Tag,
            this.node_Person,
            this.node_Event,
            this.node_Route,
            this.node_Task,
            this.node_Online});
            this.node_Patrol.Text = "巡更";
            // 
            // node_Tag
            // 
            this.node_Tag.Expanded = true;
            this.node_Tag.Image = global::OBMEVAN.Patrol.Properties.Resources.doormanagement;
            this.node_Tag.Name = "node_Tag";
            this.node_Tag.Text = "地点管理";
            this.node_Tag.NodeClick += new System.EventHandler(this.menuItem_Tag_Click);
            // 
            // node_Person
            // 
            this.node_Person.Image = global::OBMEVAN.Patrol.Properties.Resources.Personnel;
            this.node_Person.Name = "node_Person";
            this.node_Person.Text = "人员管理";
            this.node_Person.NodeClick += new System.EventHandler(this.menuItem_Person_Click);
            // 
            // node_Event
            // 
            this.node_Event.Image = global::OBMEVAN.Patrol.Properties.Resources.weekEvent;
            this.node_Event.Name = "node_Event";
            this.node_Event.Text = "事件管理";
            this.node_Event.NodeClick += new System.EventHandler(this.menuItem_Event_Click);
            // 
            // node_Route
            // 
            this.node_Route.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.node_Route.Name = "node_Route";
            this.node_Route.Text = "路线管理";
            this.node_Route.NodeClick += new System.EventHandler(this.menuItem_Route_Click);
            // 
            // node_Task
            // 
            this.node_Task.Image = global::OBMEVAN.Patrol.Properties.Resources.holiday;
            this.node_Task.Name = "node_Task";
            this.node_Task.Text = "任务管理";
            this.node_Task.NodeClick += new System.EventHandler(this.menuItem_Task_Click);
            // 
            // node_Online
            // 
            this.node_Online.Image = global::OBMEVAN.Patrol.Properties.Resources.editPws;
            this.node_Online.Name = "node_Online";
            this.node_Online.Text = "联机操作";
            this.node_Online.NodeClick += new System.EventHandler(this.menuItem_Online_Click);
            // 
            // node_Report
            // 
            this.node_Report.Expanded = true;
            this.node_Report.Image = global::OBMEVAN.Patrol.Properties.Resources.reports;
            this.node_Report.Name = "node_Report";
            this.node_Report.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node_Stat,
            this.node_Map});
            this.node_Report.Text = "报表";
            // 
            // node_Stat
            // 
            this.node_Stat.Image = global::OBMEVAN.Patrol.Properties.Resources.allDoorEvent_ico;
            this.node_Stat.Name = "node_Stat";
            this.node_Stat.Text = "数据统计";
            this.node_Stat.NodeClick += new System.EventHandler(this.menuItem_Stat_Click);
            // 
            // node_Map
            // 
            this.node_Map.Image = global::OBMEVAN.Patrol.Properties.Resources.reports_mnu1;
            this.node_Map.Name = "node_Map";
            this.node_Map.Text = "电子地图";
            this.node_Map.NodeClick += new System.EventHandler(this.menuItem_Map_Click);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(202, 24);
            this.expandableSplitter1.MinExtra = 900;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(6, 511);
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabIndex = 28;
            this.expandableSplitter1.TabStop = false;
            // 
            // pnl_type
            // 
            this.pnl_type.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_type.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_type.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_type.Location = new System.Drawing.Point(208, 24);
            this.pnl_type.Name = "pnl_type";
            this.pnl_type.Size = new System.Drawing.Size(630, 23);
            this.pnl_type.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_type.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_type.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_type.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_type.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_type.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_type.Style.GradientAngle = 90;
            this.pnl_type.TabIndex = 34;
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.MenuPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.MenuPanelEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.MenuPanelEx.Location = new System.Drawing.Point(208, 47);
            this.MenuPanelEx.Name = "MenuPanelEx";
            this.MenuPanelEx.Size = new System.Drawing.Size(630, 38);
            this.MenuPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.MenuPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.MenuPanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.MenuPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.MenuPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.MenuPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.MenuPanelEx.Style.GradientAngle = 90;
            this.MenuPanelEx.TabIndex = 35;
            // 
            // MainPanelEx
            // 
            this.MainPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.MainPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.MainPanelEx.Controls.Add(this.memoRemark);
            this.MainPanelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanelEx.Location = new System.Drawing.Point(208, 85);
            this.MainPanelEx.Name = "MainPanelEx";
            this.MainPanelEx.Size = new System.Drawing.Size(630, 450);
            this.MainPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.MainPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.MainPanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.MainPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.MainPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.MainPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.MainPanelEx.Style.GradientAngle = 90;
            this.MainPanelEx.TabIndex = 36;
            // 
            // memoRemark
            // 
            this.memoRemark.Location = new System.Drawing.Point(165, 177);
            this.memoRemark.Name = "memoRemark";
            this.memoRemark.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.memoRemark.Size = new System.Drawing.Size(301, 97);
            this.memoRemark.TabIndex = 86;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CornflowerBlue;
            this.ClientSize = new System.Drawing.Size(838, 535);
            this.Controls.Add(this.MainPanelEx);
            this.Controls.Add(this.MenuPanelEx);
            this.Controls.Add(this.pnl_type);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.LeftExplorerBar);
            this.Controls.Add(this.top_StripPanel);
            this.Controls.Add(this.menu_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.Text = "ZKPatrol1.0 巡更管理系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menu_Main.ResumeLayout(false);
            this.menu_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftExplorerBar)).EndInit();
            this.LeftExplorerBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.MainPanelEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoRemark.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 初始化应用程序内容及菜单。
        /// </summary>
        private void InitApplication()
        {
            // `InitContent` registers this form with `_ia` before `InitMenu` runs the permission
            // checks and the parameter lookup that use the same context.
            InitContent();
            InitMenu();
        }

        /// <summary>
        /// 初始化应用程序内容；
        /// </summary>
        private void InitContent()
        {
            // _ia must be assigned before the form is built; it is dereferenced here with no null
            // check.
            _ia.MainFrom = this;
        }

        #region Function-初始化菜单
        /// <summary>
        /// Leaf items are set from permissions first, then each top-level menu is derived from its
        /// children, then the tree mirrors the menus. The `System` menu, the database-management
        /// submenu and the help items are not passed through the parent overload, so they keep
        /// their designer visibility.
        /// </summary>
        private void InitMenu()
        {
            // The role item is gated by the same `SysUser` permission as the user item, so the two
            // always appear or vanish together.
            SetMenuEnable(menuItem_Role, Permission.SysUser);
            SetMenuEnable(menuItem_SysUser, Permission.SysUser);//系统用户管理
            SetMenuEnable(menuItem_InitSystem, Permission.SysSet);//系统初始化
            // Backup and restore change only visibility; their Enabled state is left as it is.
            menuItem_dbBackup.Visible = Permission.IsOwerControlPermission(Permission.SysSet);//备份
            menuItem_dbRestore.Visible = Permission.IsOwerControlPermission(Permission.SysSet);//还原
            SetMenuEnable(menuItem_Language, Permission.SysSet);//系统语言选择

            // Departments share the `PatrolPersonnel` permission with the person-management item.
            SetMenuEnable(menuItem_Dept, Permission.PatrolPersonnel);//部门
            // The order matters: each parent menu here is evaluated after its children have been
            // set.
            SetMenuEnable(menuItem_Aid);
            SetMenuEnable(menuItem_Tag,Permission.TagManager);//地点管理
            SetMenuEnable(menuItem_Person, Permission.PatrolPersonnel);//人员管理
            SetMenuEnable(menuItem_Event, Permission.EventManager);//事件管理
            SetMenuEnable(menuItem_Route, Permission.RouteManager);//路线管理
            SetMenuEnable(menuItem_Task, Permission.TaskManager);//任务管理
            SetMenuEnable(menuItem_Online, Permission.OnlineOperate);//联机操作
            SetMenuEnable(menuItem_Patrol);
            
            SetMenuEnable(menuItem_Stat, Permission.DataStat);//数据统计
            SetMenuEnable(menuItem_Map, Permission.ElectronicMap);//电子地图
            SetMenuEnable(menuItem_Report);

            // Clearing patrol records is gated by the `DataStat` permission, the same one as the
            // statistics view.
            SetMenuEnable(menu_DeletePatrolRecord, Permission.DataStat);//删除巡更记录

            // Tree nodes copy the Enabled state of their matching menu items, so this must run
            // last, after every menu item has been set.
            SetTreeNodeEnable();
        }

        /// <summary>
        /// Each node's visibility copies its menu item's `Enabled` state. For example, if only
        /// `menuItem_Tag` is enabled, `menuItem_Patrol` is enabled too and the `Patrol` and `Tag`
        /// nodes show while the other Patrol children hide. The department item has no node.
        /// </summary>
        private void SetTreeNodeEnable()
        {
            node_Patrol.Visible = this.menuItem_Patrol.Enabled;
            node_Person.Visible = this.menuItem_Person.Enabled;
            node_Event.Visible = this.menuItem_Event.Enabled;
            node_Tag.Visible = this.menuItem_Tag.Enabled;
            node_Route.Visible = this.menuItem_Route.Enabled;
            node_Online.Visible = this.menuItem_Online.Enabled;
            node_Report.Visible = this.menuItem_Report.Enabled;
            node_Task.Visible = this.menuItem_Task.Enabled;
            node_Stat.Visible = this.menuItem_Stat.Enabled;
            node_Map.Visible = this.menuItem_Map.Enabled;
        }

        /// <summary>
        /// This node overload only toggles `Visible` and never touches the node's `Enabled` state.
        /// </summary>
        private void SetMenuEnable(DevComponents.AdvTree.Node node, string permissionName)
        {
            if (Permission.IsOwerShowPermission(permissionName) )
            {
                node.Visible = true;
                return;
            }
            node.Visible = false;
        }

        /// <summary>
        /// `Enabled` and `Visible` always move together here. `SetMenuEnable` for parents tests the
        /// children's `Enabled` state, so a hidden child never counts as available.
        /// </summary>
        private void SetMenuEnable(ToolStripMenuItem menu, string permissionName)
        {
            if (Permission.IsOwerShowPermission(permissionName) )
            {
                menu.Enabled = true;
                menu.Visible = true;
            }
            else
            {
                menu.Enabled = false;
                menu.Visible = false;
            }

            // The system-initialisation item is hidden whenever the IsECardTong parameter is
            // positive, even if the user holds the permission.
            if (menu == this.menuItem_InitSystem)
            {
                // The parameter lookup runs only for the system-initialisation item, so other
                // items cost no database call.
                if (IsECardTongSign() > 0)
                {
                    menu.Enabled = false;
                    menu.Visible = false;
                }

            }
        }

        //判断是否是E卡通系统，是则返回1
        private static int IsECardTongSign()
        {
            // Reads the `IsECardTong` parameter and returns it as an integer. A missing parameter,
            // a non-numeric value or any exception from the lookup gives 0. For example, `"1"`
            // returns 1 and hides initialisation, while `"abc"` makes `int.Parse` throw and
            // returns 0.
            AttParamBll api = new AttParamBll(_ia);
            try
            {
                AttParam param = null;
                param = api.GetModel("IsECardTong");
                if (param != null)
                {

                    // The value is parsed as is. A negative number is returned unchanged and, like
                    // 0, leaves the item to its permission because the caller tests for a value
                    // above 0.
                    return int.Parse(param.PARAVALUE);
                }
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// 开放使用菜单的方法
        /// </summary>
        /// <param name="menu"></param>
        private void SetMenuEnable(ToolStripMenuItem menu, bool Value)
        {
            // Sets both flags to the given value with no permission check.
            menu.Enabled = Value;
            menu.Visible = Value;
        }
        /// <summary>
        /// 设置菜单可视性
        /// </summary>
        /// <param name="menu"></param>
        private void SetMenuEnable(ToolStripMenuItem menu)
        {

            // Derives a parent's state from its drop-down items, so it must run after those items
            // are set. One enabled child is enough: with `Tag` enabled and the other five
            // disabled, the `Patrol` menu is enabled and visible. A menu with no drop-down items
            // is always hidden.
            if (menu.HasDropDownItems)
            {
                int count = menu.DropDownItems.Count;
                bool blnFlag = false;
                for (int i = 0; i < count; i++)
                {
                    if (menu.DropDownItems[i].Enabled)
                    {
                        blnFlag = true;
                        break;
                    }
                }
                menu.Enabled = blnFlag;
                menu.Visible = blnFlag;
            }
            else
            {
                menu.Enabled = false;
                menu.Visible = false;
            }

        }
        #endregion


        /// <summary>
        /// Children are disposed depth-first before the control itself; the loop reads
        /// Controls.Count on every pass because the collection can change while children are
        /// disposed.
        /// </summary>
        private void DisposeEx(Control ctl)
        {
            // A null control is ignored. Otherwise descendants are disposed first, then the
            // control's collection is cleared and the control itself disposed.
            if (ctl != null)
            {
                if (ctl.Controls.Count > 0)
                {
                    for (int i = 0; i < ctl.Controls.Count; i++)
                    {
                        DisposeEx(ctl.Controls[i]);
                    }
                }
                ctl.Controls.Clear();
                ctl.Dispose();
                // This clears only the local parameter; the caller's reference is left unchanged.
                ctl = null;
            }
        }

		/// <summary>
		/// Get manager(username) for combox
		/// </summary>
		/// <returns></returns>
		private Hashtable GetManagerInfo()
		{
			// Builds a map from user id to user name, both converted with `ToString`, so a
			// database null becomes an empty string. Any failure, including a repeated id, returns
			// null rather than a partial map.
			try
			{
                Hashtable manager = new Hashtable();

                AuthUserBll uMana = new AuthUserBll(_ia);
				DataSet ds = uMana.GetAllList();
                // A null DataSet gives null; a DataSet without tables gives an empty table.
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        DataTable dataTable = ds.Tables[0];
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            // A repeated id makes Hashtable.Add throw, and the catch then returns
                            // null for the whole lookup.
                            manager.Add(dataTable.Rows[i]["id"].ToString(), dataTable.Rows[i]["username"].ToString());
                        }
                    }
                    return manager;
                }
                else
				    return null;
			}
			catch
			{
                return null;
            }
		}

        //将界面关闭再打开，使程序运行速度加快
        private void switchover(UserControl frm)
        {
            // The previous view's child controls are disposed first, then the view itself; each
            // step swallows its own exceptions so a failing child cannot stop the rest from being
            // released.
            if (m_lastfrm != null)
            {
                // The inner try protects the child disposal and the outer one protects `Dispose`
                // of the view. A failure among the children still lets the view itself be
                // disposed.
                try
                {
                    try
                    {
                        if (m_lastfrm.Controls.Count > 0)
                        {
                            for (int i = 0; i < m_lastfrm.Controls.Count; i++)
                            {
                                DisposeEx(m_lastfrm.Controls[i]);
                            }
                            m_lastfrm.Controls.Clear();
                        }
                    }
                    catch { }
                    m_lastfrm.Dispose();
                }
                catch { }
                // The reference is dropped even if disposal threw, so a failed view is never
                // disposed a second time.
                m_lastfrm = null;
            }
            // A full collection is forced at most once a minute, so quickly switching between
            // views does not trigger a collection on every switch.
            if (DateTime.Now > m_lastCollect.AddMinutes(1))
            {
                // The timestamp is updated before collecting, so a collection that throws still
                // waits a full minute before the next attempt. For example, switches at 10:00:30
                // and 10:01:10 after a collection at 10:00:00 only collect on the second switch.
                m_lastCollect = DateTime.Now;
                try
                {
                    GC.Collect();
                }
                catch { }
            }
            // The three host panels are emptied before the new view is attached; each view then
            // moves its own toolbar and title panel into MenuPanelEx and pnl_type after this
            // returns.
            MainPanelEx.Controls.Clear();
            MenuPanelEx.Controls.Clear();
            pnl_type.Controls.Clear();

            // The view is tracked as the last one only after it is shown, so the next switch
            // disposes exactly this instance.
            frm.Parent = MainPanelEx;
            // Docking to fill makes the view take the whole main panel whatever its designer size.
            frm.Dock = DockStyle.Fill;
            frm.Show();
            m_lastfrm = frm;
        }

        #region Event-菜单控制
        /// <summary>
        /// A click counts only when the shared flag is set and the sender is still enabled; a
        /// sender that is neither a tree node nor a menu item, such as null, always yields false.
        /// </summary>
        private bool GetEnbaled(object sender)
        {
            // `m_MenuEnabled` is tested first, so while any handler is building a view every
            // sender is refused, even an enabled one.
            bool enabled = false;
            if (m_MenuEnabled)
            {
                if (sender is DevComponents.AdvTree.Node)
                {
                    enabled = (sender as DevComponents.AdvTree.Node).Enabled;
                }
                else if (sender is ToolStripMenuItem)
                {
                    enabled = (sender as ToolStripMenuItem).Enabled;
                }
            }
            return enabled;
        }

        private void enbaled(object sender, bool b)
        {
            // The flag is static, so while any handler has it cleared every other menu or tree
            // click is ignored by GetEnbaled until that handler restores it.
            m_MenuEnabled = b;

            // Nodes also lose `Selectable`, so a node that is being processed cannot be selected
            // again until re-enabled.
            if (sender is DevComponents.AdvTree.Node)
            {
                (sender as DevComponents.AdvTree.Node).Selectable = b;
                (sender as DevComponents.AdvTree.Node).Enabled = b;
            }
            else if (sender is ToolStripMenuItem)
            {
                (sender as ToolStripMenuItem).Enabled = b;
            }
        }
        #endregion


        private void Operation_buttonX_Click(object sender, EventArgs e)
        {
            advTree1.Visible = true;
        }
        /// <summary>
        /// Maps the navigation view's numeric ids to the menu handlers. Department, role, user and
        /// the dialog-only items have no id.
        /// </summary>
        private void navigationUserControl_ClickEvent(int id)
        {
            switch (id)
            {
                case 1: //人员
                    // The menu item is passed as the sender, so the shared flag and the item's own
                    // Enabled state still decide whether the click goes through.
                    menuItem_Person_Click(menuItem_Person, null);
                    break;
                case 2: //电子地图
                    menuItem_Map_Click(menuItem_Map, null);
                    break;
                case 3: //事件
                    menuItem_Event_Click(menuItem_Event, null);
                    break;
                case 4: //地点
                    menuItem_Tag_Click(menuItem_Tag, null);
                    break;
                case 5: //路线
                    menuItem_Route_Click(menuItem_Route, null);
                    break;

                case 6: //任务
                    menuItem_Task_Click(menuItem_Task, null);
                    break;
                    
                case 7: //联机操作
                    menuItem_Online_Click(menuItem_Online, null);
                    break;
                case 8: //数据统计
                    menuItem_Stat_Click(menuItem_Stat, null);
                    break;

                // Ids outside 1–8 are ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// A restart skips the confirmation, so logout, restore and the dialogs that set IsRestart
        /// can close the form without asking again.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Program.IsRestart)
            {
                return;
            }

            // `Quese` asks the question with the given text key. A negative answer cancels the
            // close, so Exit and the window's close box both pass through this prompt.
            if (!SysDialogs.Quese("SExitSystem"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Used by logout and restore.
        /// </summary>
        private void ReStart()
        {
            // The flag has to be set before Close so that FormClosing skips the exit confirmation.
            Program.IsRestart = true;
            this.Close();
        }
     
        //角色
        private void menuItem_Role_Click(object sender, System.EventArgs e)
        {
            // Refuses the click while another view is being built, or when the item is disabled by
            // permissions.
            if (!GetEnbaled(sender))
            {
                return;
            }
            // The sender is disabled and the shared flag cleared before the view is built, so a
            // repeated click during construction is ignored; an exception in the constructor or
            // switchover leaves both disabled.
            enbaled(sender, false);
            RoleUC role = new RoleUC();
            switchover(role);
            // The panels are moved only after `switchover`, because `switchover` clears
            // `MenuPanelEx` and `pnl_type`. Moving them earlier would see them removed again.
            role.MenupanelEx.Parent = MenuPanelEx;
            role.pnl_role.Parent = pnl_type;
            role.Show();
            // Re-enabling both the flag and the sender lets the next click through.
            enbaled(sender, true);

        }
        //系统用户
        private void menuItem_sysUser_Click(object sender, System.EventArgs e)
        {
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            UserUC userUC = new UserUC();
            switchover(userUC);
            userUC.MenupanelEx.Parent = MenuPanelEx;
            userUC.pnl_user.Parent = pnl_type;
            userUC.Show();
            enbaled(sender, true);
        }

        //修改密码
        private void menuItem_ModifyPwd_Click(object sender, System.EventArgs e)
        {
            // Opens as a modal dialog without the `GetEnbaled` gate, and the current view stays in
            // place.
            ModifyPasswordForm form = new ModifyPasswordForm();
            form.ShowDialog();

        }

        //系统初始化
        private void menuItem_initSystem_Click(object sender, System.EventArgs e)
        {
            // A modal dialog; code here resumes only after it is closed.
            InitDatabaseForm dbInitForm = new InitDatabaseForm();
            dbInitForm.ShowDialog();

            // The dialog signals a restart through Program.IsRestart; this form closes only when
            // the dialog has set it.
            if (Program.IsRestart)
            {
                // `Close` is used instead of `ReStart` because the dialog has already set the
                // flag, so `FormClosing` will skip the exit prompt.
                this.Close();
            }
        }

        //设置数据库
        private void menuItem_DatabaseSet_Click(object sender, EventArgs e)
        {
            try
            {
                DataConfigSet set = new DataConfigSet();
                set.ShowDialog();

                // Only 1 and 2 open a follow-up dialog; any other value ends the handler with no
                // further action.
                int DataType=set.DataType;
                if (DataType == 1)
                {
                    AccessSet fm1 = new AccessSet();
                    fm1.ShowDialog();
                    // The form closes only if the settings dialog reports success and has also set
                    // the restart flag.
                    if (fm1.IsOk)
                    {
                        if (Program.IsRestart)
                        {
                            this.Close();
                        }
                    }
                }
                else if (DataType == 2)
                {
                    SqlServerSet fm2 = new SqlServerSet();
                    fm2.ShowDialog();
                    if (fm2.IsOk)
                    {
                        if (Program.IsRestart)
                        {
                            this.Close();
                        }
                    }
                }
            }
            catch(Exception exp)
            {
                // Exceptions from any of the three dialogs are shown as a message, and the form
                // stays open.
                SysDialogs.Except(exp.Message);
            }
        }

        //备份
        private void menuItem_dbBackup_Click(object sender, System.EventArgs e)
        {
            // The backup runs only after the user confirms it.
            if (SysDialogs.Quese("SBackData"))
            {
                // The backup folder comes from the application settings key `BakDBPath`.
                string backPath = AppSite.Instance.GetNodeValueByName("BakDBPath");
                // An empty configured path stops the backup with a warning; a null value does not
                // match this test.
                if (backPath == "")
                {
                    SysDialogs.Warning("SdataBackupPathNull");
                    return;
                }
                DataHelper.DbBack(true);
            }
        }

        //还原
        private void menuItem_dbRestore_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The database type comes from the `data` settings key. If it is null, `ToLower`
                // throws and the catch at the end shows the message.
                string dataBaseType = AppSite.Instance.GetNodeValueByName("data");
                OpenFileDialog dlg = new OpenFileDialog();

                // The type check is case-insensitive; a type other than access or sqlserver does
                // nothing once the dialog closes.
                if (dataBaseType.ToLower() == "access")
                {
                    dlg.Filter = "MDB files (*.mdb)|*.mdb";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        string fileName = dlg.FileName;
                        string dbFile = string.Empty;
                        string connStr = _ia.ConnectionString;
                        // With an empty connection string the same-file check is skipped and the
                        // restore request is recorded directly.
                        if (connStr != "")
                        {
                            // `dbFile` is filled through the reference parameter from the
                            // connection string. If it stays empty, `GetFullPath` throws and the
                            // outer catch reports it.
                            DataHelper.GetAccessConnectStringInfo(connStr, ref dbFile);
                            // Restoring from the file that the current Access connection already
                            // uses is refused, however either path writes its separators.
                            if (Path.GetFullPath(fileName) == Path.GetFullPath(dbFile))
                            {
                                SysDialogs.Warning("SRestoreDBFileWrong");
                                return;
                            }
                        }
                        // Restore only records a request in the settings, a flag and a path, and
                        // is applied after restart; declining the restart keeps the request
                        // stored.
                        AppSite.Instance.SetNodeValue("IsRestoreDB", "1");
                        AppSite.Instance.SetNodeValue("RestoreDBPath", fileName);
                        // The log entry uses the localised text of `SRestoreDB`.
                        OperationLog.SaveOperationLog(SysDialogs.GetText("SRestoreDB"), 5, "system");
                        //写"数据库还原恢复"的操作日志
                        if (SysDialogs.Quese("SOperationSuccessRestart"))
                        {
                            ReStart();
                        }
                    }
                }
                // This is a separate test, not an `else`, but the two type names cannot both
                // match, so at most one branch runs.
                if (dataBaseType.ToLower() == "sqlserver")
                {
                    // Only .bak files are offered here, although the filter label reads MDB.
                    dlg.Filter = "MDB files (*.bak)|*.bak";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Unlike the Access branch, no comparison with the current database file
                        // is made here.
                        string fileName = dlg.FileName;
                        AppSite.Instance.SetNodeValue("IsRestoreDB", "1");
                        AppSite.Instance.SetNodeValue("RestoreDBPath", fileName);
                        OperationLog.SaveOperationLog(SysDialogs.GetText("SRestoreDB"), 5, "system");
                        //写"数据库还原恢复"的操作日志
                        if (SysDialogs.Quese("SOperationSuccessRestart"))
                        {
                            ReStart();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        //设置数据库备份路径
        private void menuItem_DBBakPath_Click(object sender, EventArgs e)
        {
            // The dialog takes the menu item's current, possibly localised, text as its title.
            DataPackForm dp = new DataPackForm();
            dp.Text = this.menuItem_DBBakPath.Text;
            dp.ShowDialog();
        }

        //删除巡更记录
        private void menu_DeletePatrolRecord_Click(object sender, EventArgs e)
        { 
            // Opens as a modal dialog without the `GetEnbaled` gate or the `switchover` step.
            GP_TimeSelect fm=new GP_TimeSelect();
            fm.ShowDialog();
        }
        //导航
        private void menuItem_Navigation_Click(object sender, System.EventArgs e)
        {
            //清导航
            MenuPanelEx.Controls.Clear();//清菜单
            // `MainPanelEx` is cleared without disposing its contents, so a previous view is only
            // removed from the panel.
            MainPanelEx.Controls.Clear();
            pnl_type.Controls.Clear();
            // Each call builds a new navigation view and subscribes to it afresh.
            NavigationUserControl nuc = new NavigationUserControl();
            // The navigation view forwards its item id to navigationUserControl_ClickEvent, which
            // runs the same handlers as the menus.
            nuc.ClickEvent += new NavigationUserControl.ClickHandle(navigationUserControl_ClickEvent);
            // The toolbar is hidden while it is reparented and docked, then shown once it fills
            // the host panel.
            nuc.MenuPanelEx.Visible = false;
            nuc.MenuPanelEx.Parent = MenuPanelEx;
            // The navigation view's own title panel goes into the title host, the same slot views
            // use for their title panels.
            nuc.panelEx1.Parent = pnl_type;

            nuc.MenuPanelEx.Dock = DockStyle.Fill;
            nuc.MenuPanelEx.Show();
            // The navigation view does not go through switchover, so the previous view is not
            // disposed and m_lastfrm still points to it.
            nuc.Parent = MainPanelEx;
            nuc.Dock = DockStyle.Fill;
            nuc.Show();
        }
        //系统语言
        private void menuItem_Language_Click(object sender, System.EventArgs e)
        {
            // After the dialog closes, the form closes only if the dialog has set the restart
            // flag.
            GP_Language fm_Language = new GP_Language();
            fm_Language.ShowDialog();

            if (Program.IsRestart)
            {
                this.Close();
            }
        }


        //注销
        private void menuItem_Canceled_Click(object sender, System.EventArgs e)
        {
            // Logout is a restart after confirmation. Because `ReStart` sets the flag first, no
            // second exit prompt follows.
            if (SysDialogs.Quese("SCancelSystem"))
            {
                ReStart();
            }
        }

        //退出
        private void menuItem_Exit_Click(object sender, System.EventArgs e)
        {
            // The restart flag is not set here, so `FormClosing` still asks for confirmation and
            // can cancel the exit.
            this.Close();
        }

        #region Function-拓充

        //部门
        private void menuItem_Dept_Click(object sender, System.EventArgs e)
        {
            // Follows the same gate, build and reparent sequence as the other view handlers.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            DeptUC deptUC = new DeptUC();
            switchover(deptUC);
            deptUC.MenuPanelEx.Parent = MenuPanelEx;
            deptUC.pnl_dept.Parent = pnl_type;
            // `switchover` has already shown the view, so only the moved toolbar is shown here.
            deptUC.MenuPanelEx.Show();
            enbaled(sender, true);
        }

        //人员管理
        private void menuItem_Person_Click(object sender, EventArgs e)
        {
            // Also reached from the navigation view with id 1, which passes the menu item as
            // sender.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            GP_UserUC gp_person = new GP_UserUC();
            switchover(gp_person);
            gp_person.MenuPanelEx.Parent = MenuPanelEx;
            gp_person.pnl_Interlock.Parent = pnl_type;
            gp_person.Show();
            enbaled(sender, true);
        }

        /// <summary>
        /// Also reached from the navigation view with id 3.
        /// </summary>
        private void menuItem_Event_Click(object sender, EventArgs e)
        {
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            GP_EventUC gp_event = new GP_EventUC();
            switchover(gp_event);
            gp_event.MenuPanelEx.Parent = MenuPanelEx;
            gp_event.pnl_Interlock.Parent = pnl_type;
            gp_event.Show();
            enbaled(sender, true);
        }

        //标签，地点(TAG,地点）
        private void menuItem_Tag_Click(object sender, EventArgs e)
        {
            // Also reached from the navigation view with id 4 and from the `Tag` tree node.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            GP_TagUC gp_tag = new GP_TagUC();
            switchover(gp_tag);
            gp_tag.MenuPanelEx.Parent = MenuPanelEx;
            gp_tag.pnl_Interlock.Parent = pnl_type;
            gp_tag.Show();
            enbaled(sender, true);
        }

        //路线
        private void menuItem_Route_Click(object sender, EventArgs e)
        {
            // Also reached from the navigation view with id 5.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            GP_RouteUC gp_route = new GP_RouteUC();
            switchover(gp_route);
            gp_route.MenuPanelEx.Parent = MenuPanelEx;
            gp_route.pnl_Interlock.Parent = pnl_type;
            gp_route.Show();
            enbaled(sender, true);
        }

        //单元联网
        private void menuItem_Online_Click(object sender, EventArgs e)
        {
            // Also reached from the navigation view with id 7.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            GP_ConfigUC gp_device = new GP_ConfigUC();
            switchover(gp_device);
            gp_device.MenuPanelEx.Parent = MenuPanelEx;
            gp_device.pnl_Interlock.Parent = pnl_type;
            gp_device.Show();
            enbaled(sender, true);
        }

        //任务
        private void menuItem_Task_Click(object sender, EventArgs e)
        {
            // Also reached from the navigation view with id 6.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            GP_TaskUC gp_task = new GP_TaskUC();
            switchover(gp_task);
            gp_task.MenuPanelEx.Parent = MenuPanelEx;
            gp_task.pnl_Interlock.Parent = pnl_type;
            gp_task.MenuPanelEx.Show();
            enbaled(sender, true);
        }

        //统计 巡更统计
        private void menuItem_Stat_Click(object sender, EventArgs e)
        {
            // Also reached from the navigation view with id 8.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            // The statistics view is constructed with the "all" argument.
            GP.GP_RecordLog gp_stat = new GP.GP_RecordLog("all");
            switchover(gp_stat);
            gp_stat.MenuPanelEx.Parent = MenuPanelEx;
            gp_stat.pnl_Interlock.Parent = pnl_type;
            gp_stat.MenuPanelEx.Show();
            enbaled(sender, true);
        }

        //电子地图
        private void menuItem_Map_Click(object sender, EventArgs e)
        {
            // Also reached from the navigation view with id 2.
            if (!GetEnbaled(sender))
            {
                return;
            }
            enbaled(sender, false);
            GP_MapUC gp_map = new GP_MapUC();
            switchover(gp_map);
            gp_map.MenuPanelEx.Parent = MenuPanelEx;
            gp_map.pnl_Interlock.Parent = pnl_type;
            gp_map.MenuPanelEx.Show();
            enbaled(sender, true);
        }

        #endregion

        #region Function-帮助 关于

        //关于
        private void menuItem_About_Click(object sender, EventArgs e)
        {
            // Opens as a modal dialog; the hosted view stays in place.
            AboutForm about = new AboutForm();
            about.ShowDialog();

        }

        // 帮助
        private void menuItem_Help_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file name follows the current language, for example Help_en.chm; if no
                // file exists for that language, the English file is used.
                string path = Path.GetDirectoryName(Application.ExecutablePath) + string.Format(@"\doc\Help_{0}.chm", initLang.Lang);
                // For example, with `initLang.Lang` set to `zh` the path is the executable folder
                // plus `\doc\Help_zh.chm`. If that file is absent, the English file is opened.
                if (File.Exists(path))
                {
                    // ShowHelp receives a new, hidden Form as its parent; any error, including a
                    // missing English file, is swallowed.
                    System.Windows.Forms.Help.ShowHelp(new Form(), path);
                }
                else
                {
                    //帮助文档是否存在； 
                    //如果不存在用英文的
                    path = Path.GetDirectoryName(Application.ExecutablePath) + @"\doc\Help_en.chm";
                    // The English file is opened without an existence check, so a missing file is
                    // left to the empty catch below.
                    System.Windows.Forms.Help.ShowHelp(new Form(), path);
                }

            }
            catch
            {
            }
        }
        #endregion

        private void LeftExplorerBar_SizeChanged(object sender, EventArgs e)
        {
        }
	}
}
