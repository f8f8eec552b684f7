/*
 * Provides the patrol query screen: raw card readings are listed, and scheduled patrol tasks are
 * compared with those readings to build a per-task report, per-tag detail rows and a per-person
 * summary. The raw query runs on the UI thread through GetQueryParams and GetViewOrigRecord. The
 * analysis first clears and unbinds the grids, then starts a worker thread in QueryData, which
 * assigns readings to plans, loads readings, plan rows and tag history, and calls StatPlanRecord.
 * StatPlanRecord walks the plan rows one task at a time. RecordToCurPlan resets the shared
 * CurPlan, CheckRecord matches readings against the expected tag order, and AnalyseRealSnap
 * replays deferred readings before CurPlanToRecord writes the master and summary rows. OnFinish
 * then returns to the UI thread and binds the master and detail tables through the "SubView"
 * relation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;

using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;
using Patrol.Class;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// 巡更原始记录、统计分析界面类
    /// </summary>
    public class GP_RecordLog : UserControl
    {

        /// <summary>
        /// Progress window shared with the worker thread. btn_Statistical_Click sets it just before
        /// the worker starts, and QueryData sets it back to null in its finally block, so it holds
        /// a value only while an analysis runs.
        /// </summary>
        private WaitForm m_waitform;
        /// <summary>
        /// Busy indicator for the raw-record query. The same instance is shown and hidden on every
        /// query instead of being created again.
        /// </summary>
        private ImagesForm imagesForm = new ImagesForm();
        /// <summary>
        /// Analysis worker thread. Null means no analysis is running; btn_Statistical_Click starts
        /// a new thread only then, and QueryData clears the field as its very last step.
        /// </summary>
        private Thread m_thead = null;
        /// <summary>
        /// State of the task now being analysed. Every analysis method below reads and writes it,
        /// and RecordToCurPlan overwrites it whenever StatPlanRecord reaches a row of another task.
        /// The methods are therefore only meaningful when called during that walk.
        /// </summary>
        private PlanParam CurPlan = new PlanParam();
        /// <summary>
        /// Data layer for readings, plan rows, event and tag histories and the plan-ID update. It
        /// is called from the UI thread for the raw query and from the worker thread for the
        /// analysis.
        /// </summary>
        private OBMEVAN.Data.GPBLL.GP_RecordLog RecordLogBll = new OBMEVAN.Data.GPBLL.GP_RecordLog(MainForm._ia);
        /// <summary>
        /// Query filters. GetQueryParams fills the range, route, person and event values before
        /// either query runs, and the history loaders and data calls read them afterwards.
        /// </summary>
        private StatParam m_StatModel = new StatParam();
        private DataSet ds;
        /// <summary>
        /// Raw readings shown in gc_Record. Its columns are created without a type, so every value
        /// is stored as text.
        /// </summary>
        private DataTable mt_Record = new DataTable();
        /// <summary>
        /// Readings joined to their plans, one row per reading. GetPlanRecord replaces this table
        /// with the one the query returns, and StatPlanRecord, CheckRecord and AppendShowRecord
        /// read its rows by index.
        /// </summary>
        private DataTable mt_PatrolPlan = new DataTable();
        /// <summary>
        /// One row per analysed task, keyed by plan date and PlanID. It is the master table of the
        /// report grid.
        /// </summary>
        private DataTable mt_Master = new DataTable();
        /// <summary>
        /// One row per scheduled tag or per reading of a task, linked to its master row through the
        /// same Key text.
        /// </summary>
        private DataTable mt_Detail = new DataTable();
        /// <summary>
        /// One row per person, keyed by Pin2, holding task counts and problem counts summed over
        /// the whole query.
        /// </summary>
        private DataTable mt_Stat = new DataTable();
        /// <summary>
        /// Maps combo box index to RouteID. Index 0 is the "all" entry and has no key.
        /// </summary>
        private Dictionary<int, int> m_RouteIDs = new Dictionary<int, int>();
        /// <summary>
        /// Maps event combo indexes to EventID in the same way m_RouteIDs maps route indexes. Index
        /// 0 has no key.
        /// </summary>
        private Dictionary<int, int> m_EventIDs = new Dictionary<int, int>();
        private Dictionary<int, OBMEVAN.Data.GPModel.GP_Route> m_RouteModels = new Dictionary<int, OBMEVAN.Data.GPModel.GP_Route>();
        private Dictionary<int, OBMEVAN.Data.GPModel.GP_User> m_UserModels = new Dictionary<int, OBMEVAN.Data.GPModel.GP_User>();
        /// <summary>
        /// Tag history by TagID, used to name scheduled tags as they were at the plan start.
        /// </summary>
        private Dictionary<int, List<HisModel>> m_ShouldModels = new Dictionary<int, List<HisModel>>();
        /// <summary>
        /// Event activity intervals by EventID. LoadHisEventList rebuilds it before each query, and
        /// GetEventName reads it to name the events active at a reading's time.
        /// </summary>
        private Dictionary<int, List<HisModel>> m_EventModels = new Dictionary<int, List<HisModel>>();
        /// <summary>
        /// Per-detail-row status texts, indexed by status kind and cleared after each row.
        /// </summary>
        private String[] m_TagStatus = new String[7];

        /// <summary>
        /// Designer container. Dispose releases it together with the components registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btn_Export;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        public System.Windows.Forms.ToolStrip MenuPanelEx;
        private System.Windows.Forms.GroupBox gbx_SearchCondition;
        /// <summary>
        /// End date of the query. The time of day is taken from dtEndTime, not from this picker.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtBeginDate;
        private System.Windows.Forms.Label lbl_DateTime;
        private System.Windows.Forms.ComboBox cmb_Route;
        private System.Windows.Forms.Label lbl_Route;
        private System.Windows.Forms.ComboBox cmb_Event;
        private System.Windows.Forms.Label lbl_EvnetType;
        private System.Windows.Forms.Label lbl_UserPin2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtBeginTime;
        private DevComponents.DotNetBar.TabControl tc_Report;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private GridControl gc_Record;
        private GridView RecordView;
        private GridColumn clm_Record_Route;
        private GridColumn clm_Record_Tags;
        private GridColumn clm_Record_TagName;
        private GridColumn clm_Record_Style;
        private GridColumn clm_Record_Name;
        private GridColumn clm_Record_LastName;
        private GridColumn clm_Record_ReadingTime;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GridColumn clm_Record_CardNo;
        private GridColumn clm_Record_EventName;
        private DevComponents.DotNetBar.TabItem ti_Record;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private GridControl gc_Statistical;
        private GridView StatView;
        private GridColumn clm_Stat_Pin2;
        private GridColumn clm_Stat_Name;
        private GridColumn clm_Stat_LastName;
        private GridColumn clm_Stat_PlanQty;
        private GridColumn clm_Stat_RealQty;
        private GridColumn clm_Stat_OKQty;
        private GridColumn clm_Stat_OverTime;
        private GridColumn clm_Stat_ErrPoint;
        private GridColumn clm_Stat_LeakPoint;
        private GridColumn clm_Stat_LackQty;
        private GridColumn clm_Stat_OKLV;
        private RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private RepositoryItemTrackBar repositoryItemTrackBar1;
        private RepositoryItemProgressBar repositoryItemProgressBar2;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevComponents.DotNetBar.TabItem ti_Stat;
        /// <summary>
        /// Person filter. Its text is passed through GPFunction.TrimNoDigit before it reaches the
        /// query or the selection dialog.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txt_Pin2;
        private System.Windows.Forms.Button btn_SelectUser;
        private GridColumn clm_Stat_VSFailed;
        private GridColumn clm_Record_Pin2;
        private GridColumn clm_Record_TagID;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_Export;
        private System.Windows.Forms.ToolStripButton btn_Original;
        private System.Windows.Forms.ToolStripButton btn_Statistical;
        private System.Windows.Forms.ToolStripButton btn_Reset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menu_Reset;
        private System.Windows.Forms.ToolStripMenuItem menu_Original;
        private System.Windows.Forms.ToolStripMenuItem menu_Statistical;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private GridColumn clm_Stat_MorePoint;
        private GridColumn clm_Stat_RepPatrol;
        private System.Windows.Forms.ToolStripButton btn_Print;
        private System.Windows.Forms.ToolStripMenuItem menu_Print;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem ti_Report;
        private GridControl gc_Report;
        private GridView MasterView;
        private GridColumn clm_Master_PlanID;
        private GridColumn clm_Master_Route;
        private GridColumn clm_Master_Pin2;
        private GridColumn clm_Master_Name;
        private GridColumn clm_Master_LastName;
        private GridColumn clm_Master_PlanDate;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private GridColumn clm_Master_RoundMin;
        private GridColumn clm_Master_StartTime;
        private GridColumn clm_Master_FinishTime;
        private GridColumn clm_Master_ShouldTags;
        private GridColumn clm_Master_RealTags;
        private GridColumn clm_Master_Remark;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private GridColumn clm_Master_RealStart;
        private GridColumn clm_Master_RealFinish;
        private GridColumn clm_Detail_TagID;
        private GridColumn clm_Detail_Tag;
        private GridColumn clm_Detail_RealTag;
        private GridColumn clm_Detail_RealID;
        private GridColumn clm_Detail_Pin2;
        private GridColumn clm_Detail_Name;
        private GridColumn clm_Detail_LastName;
        private GridColumn clm_Detail_Time;
        private GridColumn clm_Detail_Remark;
        private GridView DetailView;
        private GridColumn clm_Detail_Interval;
        private GridColumn clm_Detail_Error;
        private GridColumn clm_Detail_Key;
        private GridColumn clm_Master_Key;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GP_RecordLog()
        {
            // The designer controls must exist before localisation and the column settings below
            // can touch them.
            InitializeComponent();
            OBMEVAN.ConfigManager.initLang.LocaleForm(this, Name);
            // The designer sets Format to Custom, so replacing CustomFormat makes both date
            // pickers follow the current culture's short date pattern instead of yyyy-MM-dd.
            dtBeginDate.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            dtEndDate.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

            // These two columns are hidden in every language. RoundMin is still written to
            // mt_Master, and the Style column is still bound.
            clm_Master_RoundMin.Visible = false;
            clm_Record_Style.Visible = false;

            // Last name columns are hidden and cannot be filtered for the Chinese locale.
            if (OBMEVAN.ConfigManager.initLang.Lang == "chs")
            {
                clm_Record_LastName.Visible = false;
                clm_Master_LastName.Visible = false;
                clm_Detail_LastName.Visible = false;
                clm_Stat_LastName.Visible = false;
                clm_Record_LastName.OptionsFilter.AllowFilter = false;
                clm_Master_LastName.OptionsFilter.AllowFilter = false;
                clm_Detail_LastName.OptionsFilter.AllowFilter = false;
                clm_Stat_LastName.OptionsFilter.AllowFilter = false;
            }
            else
            {
                clm_Record_LastName.Visible = true;
                clm_Master_LastName.Visible = true;
                clm_Detail_LastName.Visible = true;
                clm_Stat_LastName.Visible = true;
                clm_Record_LastName.OptionsFilter.AllowFilter = true;
                clm_Master_LastName.OptionsFilter.AllowFilter = true;
                clm_Detail_LastName.OptionsFilter.AllowFilter = true;
                clm_Stat_LastName.OptionsFilter.AllowFilter = true;
            }

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRecordsType">巡更记录类型标识</param>
        public GP_RecordLog(string strRecordsType)
            : this()
        {
            // A load failure shows a warning, but permissions are still applied below.
            try
            {
                // The steps run in this order, and the first exception skips all the following
                // ones, InitDataTableSet included.
                LoadTime();
                LoadRoute("");
                LoadUser("");
                LoadEvent();
                // This must run once per instance only. Adding a column name that a DataTable
                // already has throws.
                InitDataTableSet();
            }
            catch
            {
                // SysDialogs is given text keys such as this one throughout the control, not
                // display strings.
                SysDialogs.Warning("SDataLoadFailed");
            }

            CheckPermission();
        }

        /// <summary>
        /// 权限检测
        /// </summary>
        private void CheckPermission()
        {
            // Export depends only on the DataStat permission here. The other buttons keep their
            // designer state until BtnEnabled changes them.
            if (Permission.IsOwerControlPermission(Permission.DataStat))
            {
                btn_Export.Enabled = true;
            }
            else
            {
                btn_Export.Enabled = false;
            }

            // The context menu copies the toolbar states here and whenever BtnEnabled runs.
            menu_Reset.Enabled = btn_Reset.Enabled;
            menu_Original.Enabled = btn_Original.Enabled;
            menu_Statistical.Enabled = btn_Statistical.Enabled;
            menu_Export.Enabled = btn_Export.Enabled;
        }

        /// <summary>
        /// 按钮使能
        /// </summary>
        /// <param name="bEna">启用/禁用</param>
        private void BtnEnabled(bool bEna = false)
        {
            // Called with false when a query starts and with true when it ends, so the toolbar and
            // the context menu are locked for the query's whole run.
            btn_Reset.Enabled = bEna;
            btn_Original.Enabled = bEna;
            // Even when the buttons are enabled again, export stays off without the DataStat
            // permission.
            btn_Export.Enabled = bEna && Permission.IsOwerControlPermission(Permission.DataStat);
            // Analysis needs all events. With an event filter, only the raw readings can be
            // queried.
            btn_Statistical.Enabled = bEna && (cmb_Event.SelectedIndex == 0);
            menu_Reset.Enabled = btn_Reset.Enabled;
            menu_Original.Enabled = btn_Original.Enabled;
            menu_Statistical.Enabled = btn_Statistical.Enabled;
            menu_Export.Enabled = btn_Export.Enabled;
        }

        /// <summary>
        /// 清空数据集
        /// </summary>
        /// <param name="ds"></param>
        public static void ClearDataSource(DataSet ds)
        {
            // Dismantles a DataSet so its tables can be added to another one. Clearing each table
            // also empties its rows, so for mt_Master and mt_Detail the previous report rows are
            // discarded here.
            if (ds != null)
            {
                if (ds.Relations.Count > 0)
                {
                    // Tables are removed last to first. Constraints and relations are cleared
                    // first, because a table still in a relation cannot be removed.
                    while (true)
                    {
                        // Always the last table, so the loop ends exactly when the collection
                        // becomes empty.
                        int i = ds.Tables.Count - 1;
                        if (i == -1)
                        {
                            break;
                        }
                        DataTable t = ds.Tables[i];
                        // Rows go first, then constraints and relations, and only then is the
                        // table removed from the set.
                        t.Clear();
                        t.Constraints.Clear();
                        t.ParentRelations.Clear();
                        t.ChildRelations.Clear();
                        ds.Tables.Remove(t);
                    }
                    ds.Relations.Clear();
                }
                // Without relations, the tables can be removed directly. After the loop above,
                // this call has nothing left to remove.
                ds.Tables.Clear();
            }
        }

        /// <summary>
        /// 设置GridControl数据源
        /// </summary>
        private void SetDataSource(int iType = 0)
        {
            // iType 0 unbinds all three grids, 1 binds only the raw records, and 2 binds all three
            // result grids. Any other value changes nothing.
            switch (iType)
            {
                case 0:
                    // All grids are unbound before the worker thread fills the tables, so no bound
                    // control sees changes made off the UI thread.
                    gc_Record.DataSource = null;
                    // The report grid holds the master table of the DataSet built by the previous
                    // case 2. Its DataSet property gives the set that must be taken apart.
                    if (gc_Report.DataSource != null)
                    {
                        // Detaches the reused tables from the previous DataSet so the next
                        // SetDataSource(2) can add them to a new one.
                        ClearDataSource((gc_Report.DataSource as DataTable).DataSet);
                        gc_Report.DataSource = null;
                    }
                    gc_Statistical.DataSource = null;
                    break;
                case 1:
                    // Used after the raw query. The report and summary grids are left with
                    // whatever binding they had.
                    gc_Record.DataSource = mt_Record;
                    RecordView.BestFitColumns();
                    break;
                case 2:
                    // Used after the analysis, which fills mt_Record as well as the report and
                    // summary tables.
                    gc_Record.DataSource = mt_Record;
                    RecordView.BestFitColumns();
                    {
                        // 创建相邻的父子关系的两张表的数据集
                        DataSet ds = new DataSet();
                        // A DataTable can belong to only one DataSet. mt_Master and mt_Detail are
                        // reused, so case 0 must have detached them before this runs again.
                        ds.Tables.Add(mt_Master);
                        ds.Tables.Add(mt_Detail);
                        // Both key columns hold the same text, built from the plan date and
                        // PlanID, so each detail row finds its master row.
                        DataColumn keyColumn = mt_Master.Columns["Key"];
                        DataColumn foreignKeyColumn = mt_Detail.Columns["Key"];
                        // The relation name must be "SubView", the RelationName of the grid level
                        // that shows DetailView. It is added without constraints, so a detail Key
                        // without a master row is simply not shown.
                        ds.Relations.Add("SubView", keyColumn, foreignKeyColumn, false);

                        // The grid is bound to the master table, not to the DataSet. It reaches
                        // the detail rows through the relation.
                        gc_Report.DataSource = ds.Tables[0];
                        MasterView.BestFitColumns();
                        DetailView.BestFitColumns();
                    }
                    // mt_Stat is bound on its own, because it has no relation to the report
                    // tables.
                    gc_Statistical.DataSource = mt_Stat;
                    StatView.BestFitColumns();

                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 时间控件的初始化设置
        /// </summary>
        private void LoadTime()
        {
            OBMEVAN.Data.GPBLL.GP_Config bll = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);
            // GPFunction.GetCurrentTime supplies the current time here and for the query range
            // cap, so both rely on the same clock.
            DateTime value = GPFunction.GetCurrentTime();
            // The range starts on the first day of the current month. On day 17, AddDays(-16)
            // gives day 1.
            dtBeginDate.Value = value.AddDays(1 - value.Day).Date;
            // The range ends today. The end time set below stretches it to the end of that day.
            dtEndDate.Value = value.Date;
            // The begin time is midnight of the first day of the month.
            dtBeginTime.Value = dtBeginDate.Value.Date;
            // The time picker shows only HH:mm, but the value keeps 23:59:59.
            dtEndTime.Value = value.Date + TimeSpan.Parse("23:59:59");
        }

        /// <summary>
        /// 加载路线资料
        /// </summary>
        private void LoadRoute(string strWhere)
        {
            // The lookup tables are reset together with the combo items, so the combo indexes and
            // dictionary keys stay aligned after a reload.
            m_RouteIDs.Clear();
            m_RouteModels.Clear();
            cmb_Route.Items.Clear();
            // Index 0 is always the "all routes" entry. GetQueryParams turns it into an empty
            // route filter.
            cmb_Route.Items.Add(SysDialogs.GetText("SAllRoute"));

            OBMEVAN.Data.GPBLL.GP_Route bll = new OBMEVAN.Data.GPBLL.GP_Route(MainForm._ia);
            // strWhere is handed to the route query unchanged. The constructor passes an empty
            // filter.
            List<OBMEVAN.Data.GPModel.GP_Route> loc = bll.GetModelList(strWhere);
            if (loc != null && loc.Count > 0)
            {
                for (int i = 0; i < loc.Count; i++)
                {
                    // Combo indexes start at 1 because index 0 is the "all routes" entry.
                    m_RouteIDs.Add(i + 1, loc[i].RouteID);
                    m_RouteModels.Add(loc[i].RouteID, loc[i]);
                    cmb_Route.Items.Add(loc[i].RouteName);
                }
            }
            initLang.ComboBoxAutoSize(cmb_Route, this);
            // Selecting index 0 starts the screen with no route filter.
            cmb_Route.SelectedIndex = 0;
        }

        /// <summary>
        /// 加载人员资料
        /// </summary>
        /// <param name="strWhere"></param>
        private void LoadUser(string strWhere)
        {
            try
            {
                // Users are kept by Pin2 only, so a reload replaces the whole map.
                m_UserModels.Clear();
                OBMEVAN.Data.GPBLL.GP_User bll = new OBMEVAN.Data.GPBLL.GP_User(MainForm._ia);
                List<OBMEVAN.Data.GPModel.GP_User> loc = bll.GetModelList("");
                if (loc != null && loc.Count > 0)
                {
                    for (int i = 0; i < loc.Count; i++)
                    {
                        // When Pin2 is duplicated, the first user loaded wins.
                        if (!m_UserModels.ContainsKey(loc[i].Pin2))
                        {
                            m_UserModels.Add(loc[i].Pin2, loc[i]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are reported here and not rethrown, so the constructor continues with
                // LoadEvent even when users fail to load.
                SysDialogs.Except(e.Message);
            }
        }

        /// <summary>
        /// 加载事件类别
        /// </summary>
        private void LoadEvent()
        {
            // Uses the same index scheme as LoadRoute: index 0 is "all events", and index n maps
            // to the nth loaded event.
            m_EventIDs.Clear();
            cmb_Event.Items.Clear();
            cmb_Event.Items.Add(SysDialogs.GetText("SAllEvent"));

            OBMEVAN.Data.GPBLL.GP_Event bll = new OBMEVAN.Data.GPBLL.GP_Event(MainForm._ia);
            List<OBMEVAN.Data.GPModel.GP_Event> loc = bll.GetModelList("");
            if (loc != null && loc.Count > 0)
            {
                for (int i = 0; i < loc.Count; i++)
                {
                    // Combo indexes start at 1 because index 0 is the "all events" entry.
                    m_EventIDs.Add(i + 1, loc[i].EventID);
                    cmb_Event.Items.Add(loc[i].EventName);
                }
            }
            initLang.ComboBoxAutoSize(cmb_Event, this);
            // Moving from -1 to 0 raises SelectedIndexChanged, which enables statistics and shows
            // the report and summary tabs.
            cmb_Event.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化表格数据结构
        /// </summary>
        private void InitDataTableSet()
        {
            // 初始化原始汇总数据表
            mt_Record.Columns.Add("RouteName");
            // Columns added by name alone are strings, so every value later stored in mt_Record,
            // including Pin2 and ReadingTime, is kept as text.
            mt_Record.Columns.Add("Tags");
            mt_Record.Columns.Add("TagID");
            mt_Record.Columns.Add("TagName");
            mt_Record.Columns.Add("Style");
            mt_Record.Columns.Add("Pin2");
            mt_Record.Columns.Add("Name");
            mt_Record.Columns.Add("LastName");
            mt_Record.Columns.Add("ReadingTime");
            mt_Record.Columns.Add("CardNumber");
            mt_Record.Columns.Add("EventsName");

            // A grid column shows table data through its FieldName, which must match the column
            // names above exactly.
            clm_Record_Route.FieldName = "RouteName";
            clm_Record_Tags.FieldName = "Tags";
            clm_Record_TagID.FieldName = "TagID";
            clm_Record_TagName.FieldName = "TagName";
            clm_Record_Style.FieldName = "Style";
            clm_Record_Pin2.FieldName = "Pin2";
            clm_Record_Name.FieldName = "Name";
            clm_Record_LastName.FieldName = "LastName";
            clm_Record_ReadingTime.FieldName = "ReadingTime";
            clm_Record_CardNo.FieldName = "CardNumber";
            clm_Record_EventName.FieldName = "EventsName";

            // 初始化统计汇总详细表
            mt_Master.Columns.Add("Key");
            // Key comes first so detail rows can be related to it. RouteID, Intervals, Errors,
            // BeforeMin, AfterMin, Style, IsBatch and IsGroup are filled but have no grid column
            // bound below.
            mt_Master.Columns.Add("PlanID");
            mt_Master.Columns.Add("PlanDate");
            mt_Master.Columns.Add("StartTime");
            mt_Master.Columns.Add("FinishTime");
            mt_Master.Columns.Add("RouteID");
            mt_Master.Columns.Add("RouteName");
            mt_Master.Columns.Add("ShouldTags");
            mt_Master.Columns.Add("RealTags");
            mt_Master.Columns.Add("Intervals");
            mt_Master.Columns.Add("Errors");
            mt_Master.Columns.Add("RoundMin");
            mt_Master.Columns.Add("BeforeMin");
            mt_Master.Columns.Add("AfterMin");
            mt_Master.Columns.Add("Style");
            mt_Master.Columns.Add("IsBatch");
            mt_Master.Columns.Add("IsGroup");
            mt_Master.Columns.Add("RealStart");
            mt_Master.Columns.Add("RealFinish");
            mt_Master.Columns.Add("Remark");

            // The key column stays hidden. It exists so detail rows can be linked to their master
            // row.
            clm_Master_PlanID.FieldName = "Key";
            clm_Master_PlanID.FieldName = "PlanID";
            clm_Master_PlanDate.FieldName = "PlanDate";
            clm_Master_StartTime.FieldName = "StartTime";
            clm_Master_FinishTime.FieldName = "FinishTime";
            clm_Master_Route.FieldName = "RouteName";
            clm_Master_RoundMin.FieldName = "RoundMin";
            clm_Master_ShouldTags.FieldName = "ShouldTags";
            clm_Master_RealTags.FieldName = "RealTags";
            clm_Master_RealStart.FieldName = "RealStart";
            clm_Master_RealFinish.FieldName = "RealFinish";
            clm_Master_Remark.FieldName = "Remark";

            // Key here carries the same text as mt_Master.Key for the task the row belongs to.
            mt_Detail.Columns.Add("Key");
            mt_Detail.Columns.Add("TagID");
            mt_Detail.Columns.Add("TagName");
            mt_Detail.Columns.Add("Interval");
            mt_Detail.Columns.Add("Error");
            mt_Detail.Columns.Add("RealID");
            mt_Detail.Columns.Add("RealTag");
            mt_Detail.Columns.Add("ReadingTime");
            mt_Detail.Columns.Add("Pin2");
            mt_Detail.Columns.Add("Name");
            mt_Detail.Columns.Add("LastName");
            mt_Detail.Columns.Add("Remark");

            // Each detail grid column is bound to the mt_Detail column of the same meaning. The
            // Key column stays in the view but is not shown.
            clm_Detail_Key.FieldName = "Key";
            clm_Detail_TagID.FieldName = "TagID";
            clm_Detail_Tag.FieldName = "TagName";
            clm_Detail_Interval.FieldName = "Interval";
            clm_Detail_Error.FieldName = "Error";
            clm_Detail_RealID.FieldName = "RealID";
            clm_Detail_RealTag.FieldName = "RealTag";
            clm_Detail_Time.FieldName = "ReadingTime";
            clm_Detail_Pin2.FieldName = "Pin2";
            clm_Detail_Name.FieldName = "Name";
            clm_Detail_LastName.FieldName = "LastName";
            clm_Detail_Remark.FieldName = "Remark";

            // 初始化统计汇总表
            mt_Stat.Columns.Add("Pin2");
            // The name columns stay strings. The counters below are Int32 so IncAnalyseRecord can
            // add to them and the OKLV expression can divide them.
            mt_Stat.Columns.Add("Name");
            mt_Stat.Columns.Add("LastName");
            mt_Stat.Columns.Add("PlanQty", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("RealQty", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("OKQty", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("VSFailed", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("OverTime", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("MorePoint", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("RepPatrol", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("ErrPoint", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("LeakPoint", Type.GetType("System.Int32"));
            mt_Stat.Columns.Add("Absence", Type.GetType("System.Int32"));
            // Computed by the DataTable. PlanQty is at least 1 in every row, because a row is
            // created with its first task.
            mt_Stat.Columns.Add("OKLV", Type.GetType("System.Double"), "OKQty / PlanQty");

            // Summary grid columns bound to mt_Stat. The absence counter is shown by
            // clm_Stat_LackQty under the name "Absence".
            clm_Stat_Pin2.FieldName = "Pin2";
            clm_Stat_Name.FieldName = "Name";
            clm_Stat_LastName.FieldName = "LastName";
            clm_Stat_PlanQty.FieldName = "PlanQty";
            clm_Stat_RealQty.FieldName = "RealQty";
            clm_Stat_OKQty.FieldName = "OKQty";
            clm_Stat_VSFailed.FieldName = "VSFailed";
            clm_Stat_OverTime.FieldName = "OverTime";
            clm_Stat_MorePoint.FieldName = "MorePoint";
            clm_Stat_RepPatrol.FieldName = "RepPatrol";
            clm_Stat_ErrPoint.FieldName = "ErrPoint";
            clm_Stat_LeakPoint.FieldName = "LeakPoint";
            clm_Stat_LackQty.FieldName = "Absence";
            clm_Stat_OKLV.FieldName = "OKLV";

            // Pin2 is the key that IncAnalyseRecord looks rows up by.
            mt_Stat.PrimaryKey = new DataColumn[] { mt_Stat.Columns["Pin2"] };

        }

        /// <summary>
        /// 用户选择
        /// </summary>
        private void btn_SelectUser_Click(object sender, EventArgs e)
        {
            // Non-digits are removed before the text is handed to the dialog, as GetQueryParams
            // does for the query.
            try
            {
                // Passes the current Pin2 text to the selection dialog, whose choice replaces the
                // text box content.
                string strPin2 = GPFunction.TrimNoDigit(txt_Pin2.Text.Trim());
                // A new dialog is created for every click and starts from the cleaned Pin2 text.
                GP_UserSelect frm = new GP_UserSelect(2, strPin2);
                frm.RefreshDataEvent += new GPSelectUserHandle(frm_RefreshDataEvent);
                // ShowDialog blocks until the dialog closes. Each time its selection event fires
                // meanwhile, the text box is overwritten.
                frm.ShowDialog();
                // Unsubscribes so the dialog holds no reference to this control.
                frm.RefreshDataEvent -= new GPSelectUserHandle(frm_RefreshDataEvent);
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Handles the dialog's selection event. The previous text is replaced, not extended.
        /// </summary>
        private void frm_RefreshDataEvent(string Pins)
        {
            txt_Pin2.Text = Pins;
        }

        /// <summary>
        /// 统计分析使能控制
        /// </summary>
        private void cmb_Event_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for user changes and for programmatic ones such as LoadEvent and
            // btn_Reset_Click setting index 0.
            btn_Statistical.Enabled = cmb_Event.SelectedIndex == 0;
            // The report and summary tabs are hidden while an event filter is chosen, because they
            // cannot be produced then.
            ti_Report.Visible = ti_Stat.Visible = btn_Statistical.Enabled;
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        private void btn_Reset_Click(object sender, EventArgs e)
        {
            // LoadTime recomputes the month-to-date range from the current time, so a reset later
            // on gives a fresh range.
            LoadTime();
            cmb_Route.SelectedIndex = 0;
            txt_Pin2.Text = "";
            // Going back to index 0 re-enables statistics through the combo's change handler, but
            // only if the index actually changed.
            cmb_Event.SelectedIndex = 0;
        }

        /// <summary>
        /// 统计原始查询记录
        /// </summary>
        private void btn_Original_Click(object sender, EventArgs e)
        {
            // GetQueryParams empties every result table first. On false an error has already been
            // shown, and no query runs.
            if (!GetQueryParams())
            {
                return;
            }

            // Buttons are disabled while the query runs on the UI thread.
            BtnEnabled(false);
            // The image form stays on top while the query blocks the UI thread.
            imagesForm.TopMost = true;
            imagesForm.Show();
            // Lets the image form paint before the query blocks the UI thread.
            Application.DoEvents();

            // 查询数据
            GetViewOrigRecord(true);
            // Only the raw grid is rebound. The report and summary grids keep their previous
            // binding over tables that GetQueryParams has emptied.
            SetDataSource(1);

            // Hidden rather than closed, so the same instance serves the next query.
            imagesForm.Hide();

            BtnEnabled(true);
        }

        /// <summary>
        /// 统计分析
        /// </summary>
        private void btn_Statistical_Click(object sender, EventArgs e)
        {
            // Same validation and table reset as the raw query. The analysis needs the event
            // history that GetQueryParams loads.
            if (!GetQueryParams())
            {
                return;
            }

            // Unbinding has to come before the worker starts, for the same thread reason.
            SetDataSource(0);

            // The wait form is kept in m_waitform, because the worker reports its progress and
            // messages through that field.
            m_waitform = WaitForm.Instance;
            m_waitform.TopMost = false;
            m_waitform.ShowEx();

            try
            {
                // Only one analysis runs at a time. m_thead is reset at the end of QueryData.
                if (m_thead == null)
                {
                    BtnEnabled(false);
                    this.Cursor = Cursors.WaitCursor;
                    // QueryData runs on a new foreground thread, which is the default for Thread
                    // objects.
                    m_thead = new Thread(QueryData);
                    m_thead.Start();
                }
            }
            catch (Exception ex)
            {
                // Reached only when creating or starting the thread throws. Errors raised inside
                // the analysis itself are handled in QueryData.
                SysDialogs.Except(ex.Message);
                this.Cursor = Cursors.Default;
                BtnEnabled(true);
            }
        }


        /// <summary>
        /// 巡更记录数据导出
        /// </summary>
        private void btn_Export_Click(object sender, EventArgs e)
        {
            //创建文件名称
            String fileName = tc_Report.SelectedTab.Text + "_" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second;
            // The file name is the tab text followed by yyyyMMddHHmm and unpadded seconds. For
            // 14:05:07 it ends in 14057.
            if (tc_Report.SelectedTab.Name == "ti_Record")
            {
                // Exports the grid shown on the selected tab under the file name built above.
                DevExpressHelper.OutData(RecordView, fileName);
            }
            else if (tc_Report.SelectedTab.Name == "ti_Report")
            {
                // The user chooses whether detail rows are expanded into the export; the same
                // choice is offered for printing.
                bool expandAll = SysDialogs.QueseEx("SOutputDetail", "SExport");
                // Both options are set from the same answer, so the exported report either
                // includes every expanded detail level or only the master rows.
                MasterView.OptionsPrint.PrintDetails = expandAll;
                MasterView.OptionsPrint.ExpandAllDetails = expandAll;

                DevExpressHelper.OutData(MasterView, fileName);
            }
            else if (tc_Report.SelectedTab.Name == "ti_Stat")
            {
                DevExpressHelper.OutData(StatView, fileName);
            }
        }


        /// <summary>
        /// 直接打印输出
        /// </summary>
        /// <param name="Grid"></param>
        private void PrintDataInfo(GridControl Grid)
        {
            System.Drawing.Printing.PageSettings ps = new System.Drawing.Printing.PageSettings();
            DynamicPrintHelper dph = new DynamicPrintHelper();
            // Nothing is shown when printing is unavailable.
            if (dph.IsPrintingAvailable)
            {
                dph.PageSettings = ps;
                dph.PageSettings.Landscape = true;
                dph.ShowPreview(Grid, true);
            }
        }


        /// <summary>
        /// 打印GridControl
        /// </summary>
        /// <param name="Grid">GridControl</param>
        /// <param name="Title">打印标题</param>
        private void PrintDataInfo(GridControl Grid, string Title)
        {
            // When the DevExpress printing library reports itself unavailable, no document is
            // built and an information message is shown instead.
            if (DevExpress.XtraPrinting.PrintHelper.IsPrintingAvailable)
            {
                // A new printing system and link are created on every call, so header text and
                // command settings never carry over between previews.
                PrintingSystem ps = new PrintingSystem();

                PrintableComponentLink link = new PrintableComponentLink(ps);

                // The link renders the grid as it is currently displayed, in landscape
                // orientation.
                link.Component = Grid;
                link.Landscape = true;

                // The header has left, centre and right slots. The title goes into the centre
                // slot, in the grid's font.
                PageHeaderFooter phf = link.PageHeaderFooter as PageHeaderFooter;
                phf.Header.Content.Clear();
                phf.Header.Content.AddRange(new string[] { "", Title, "" });
                phf.Header.Font = Grid.Font;
                phf.Header.LineAlignment = BrickAlignment.Center;
                phf.Footer.Content.Clear();
                // The footer carries the time the document was printed.
                phf.Footer.Content.AddRange(new string[] { "", string.Format("{0:g}", DateTime.Now), "" });

                // The document is built before the export commands are hidden and the preview
                // opens.
                link.CreateDocument();

                // The preview offers no CSV or Excel export.
                if (ps.GetCommandVisibility(PrintingSystemCommand.ExportCsv) != CommandVisibility.None)
                    ps.SetCommandVisibility(PrintingSystemCommand.ExportCsv, CommandVisibility.None);

                if (ps.GetCommandVisibility(PrintingSystemCommand.ExportXls) != CommandVisibility.None)
                    ps.SetCommandVisibility(PrintingSystemCommand.ExportXls, CommandVisibility.None);

                if (ps.GetCommandVisibility(PrintingSystemCommand.ExportXlsx) != CommandVisibility.None)
                    ps.SetCommandVisibility(PrintingSystemCommand.ExportXlsx, CommandVisibility.None);

                link.ShowPreview();
            }
            else
            {
                SysDialogs.Info("SPrintMachineErr");
            }
        }

        /// <summary>
        /// 菜单：打印
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e)
        {
            // The range is rebuilt from the pickers, so the title shows their current values
            // rather than the last query.
            DateTime startTime = dtBeginDate.Value.Date + dtBeginTime.Value.TimeOfDay;
            // Same range rules as GetQueryParams: reversed bounds are swapped and the end is
            // capped at now. m_StatModel is left untouched.
            DateTime finishTime = dtEndDate.Value.Date + dtEndTime.Value.TimeOfDay;
            if (startTime > finishTime)
            {
                DateTime tempTime = startTime;
                startTime = finishTime;
                finishTime = tempTime;
            }
            OBMEVAN.Data.GPBLL.GP_Config config = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);
            DateTime Current = GPFunction.GetCurrentTime();
            if (Current < finishTime)
            {
                finishTime = Current;
            }

            // The title reads as the tab text followed by the two times in parentheses, each
            // formatted with the current culture's default DateTime format.
            String Title = tc_Report.SelectedTab.Text + "(" + startTime.ToString() + " --- " + finishTime.ToString() + ")";

            if (tc_Report.SelectedTab.Name == "ti_Record")
            {
                PrintDataInfo(gc_Record, Title);
            }
            else if (tc_Report.SelectedTab.Name == "ti_Report")
            {
                bool expandAll = SysDialogs.QueseEx("SOutputDetail", "SPrint");
                MasterView.OptionsPrint.PrintDetails = expandAll;
                MasterView.OptionsPrint.ExpandAllDetails = expandAll;

                PrintDataInfo(gc_Report, Title);
            }
            else if (tc_Report.SelectedTab.Name == "ti_Stat")
            {
                this.PrintDataInfo(gc_Statistical, Title);
            }
        }

        // 获取查询条件
        private bool GetQueryParams()
        {
            // Result of the whole preparation. It becomes true only after every step below has
            // succeeded.
            bool rev = false;

            try
            {
                // Every query starts from empty tables, so results from an earlier run never mix
                // in.
                mt_Record.Rows.Clear();
                mt_PatrolPlan.Rows.Clear();
                mt_Detail.Rows.Clear();
                mt_Master.Rows.Clear();
                mt_Stat.Rows.Clear();

                
                // The date comes from the date picker and the time of day from the time picker.
                // Reversed bounds are swapped.
                m_StatModel.StartTime = dtBeginDate.Value.Date + dtBeginTime.Value.TimeOfDay;
                // Example: begin date the 1st with time 08:00 and end date the 5th with time 17:30
                // give a range from the 1st 08:00 to the 5th 17:30.
                m_StatModel.FinishTime = dtEndDate.Value.Date + dtEndTime.Value.TimeOfDay;
                if (m_StatModel.StartTime > m_StatModel.FinishTime)
                {
                    DateTime tempTime = m_StatModel.StartTime;
                    m_StatModel.StartTime = m_StatModel.FinishTime;
                    m_StatModel.FinishTime = tempTime;
                }
                OBMEVAN.Data.GPBLL.GP_Config config = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);
                DateTime Current = GPFunction.GetCurrentTime();
                // The range is capped at the current time, so tasks that have not happened yet are
                // not counted as missed.
                if (Current < m_StatModel.FinishTime)
                {
                    m_StatModel.FinishTime = Current;
                }
                if (cmb_Route.SelectedIndex > 0)
                {
                    // Combo index 0 is "all routes". Index n maps through m_RouteIDs to the nth
                    // loaded route.
                    m_StatModel.Routes = m_RouteIDs[cmb_Route.SelectedIndex].ToString();
                }
                else
                {
                    m_StatModel.Routes = string.Empty;
                }
                // The cleaned Pin2 text is stored unchanged as the person filter for both queries.
                // An empty text is stored as it is.
                m_StatModel.Pin2s = GPFunction.TrimNoDigit(txt_Pin2.Text.Trim());
                if (cmb_Event.SelectedIndex > 0)
                {
                    // Events holds one EventID as text, found through m_EventIDs in the same way
                    // as the route.
                    m_StatModel.Events = m_EventIDs[cmb_Event.SelectedIndex].ToString();
                }
                else
                {
                    m_StatModel.Events = string.Empty;
                }

                // 加载事件历史资料
                LoadHisEventList();

                // Reached only when loading the event history also succeeded; any failure returns
                // false and the query is not run.
                rev = true;

            }
            catch (Exception ex)
            {
                // Any failure lands here, including a parse error while loading the event history,
                // and the method then returns false.
                SysDialogs.Except(ex.Message);
            }
            return rev;
        }

        /// <summary>
        /// 加载事件历史资料
        /// </summary>
        private void LoadHisEventList()
        {
            // An event can have several active intervals. A missing FinishTime means the interval
            // is still open and ends at CurTime.
            m_EventModels.Clear();
            // The history is requested for the query range and the event filter chosen above.
            DataSet ds = RecordLogBll.GetHisEventList(m_StatModel.StartTime, m_StatModel.FinishTime, m_StatModel.Events);
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    HisModel his = new HisModel();
                    // int.Parse and DateTime.Parse throw on malformed data. GetQueryParams catches
                    // that and cancels the query.
                    his.ID = int.Parse(ds.Tables[0].Rows[i]["EventID"].ToString());
                    his.Name = ds.Tables[0].Rows[i]["EventName"].ToString();
                    his.MinTime = DateTime.Parse(ds.Tables[0].Rows[i]["StartTime"].ToString());
                    if (string.IsNullOrEmpty(ds.Tables[0].Rows[i]["FinishTime"].ToString()))
                    {
                        his.MaxTime = DateTime.Parse(ds.Tables[0].Rows[i]["CurTime"].ToString());
                    }
                    else
                    {
                        his.MaxTime = DateTime.Parse(ds.Tables[0].Rows[i]["FinishTime"].ToString());
                    }

                    // The intervals of one event are kept in the order the query returned them.
                    // GetEventName uses the first one that covers a reading.
                    if (m_EventModels.ContainsKey(his.ID))
                    {
                        m_EventModels[his.ID].Add(his);
                    }
                    else
                    {
                        List<HisModel> liHis = new List<HisModel>();
                        liHis.Add(his);
                        m_EventModels.Add(his.ID, liHis);
                    }
                }
            }
        }

        /// <summary>
        /// 获取事件
        /// </summary>
        private string GetEventName(string IDList, DateTime dsTime)
        {
            // Example: Events "3,5", event 3 active 08:00 to 12:00 and event 5 active 10:00 to
            // 18:00. A reading at 11:00 gives both names joined with " + ", while a reading at
            // 09:00 gives only event 3's name.
            string strEvent = string.Empty;
            if (!string.IsNullOrEmpty(IDList))
            {
                string[] evtIDList = IDList.Split(',');
                int id;
                List<HisModel> liHis;
                foreach (string evtID in evtIDList)
                {
                    // Events is a comma list of numeric IDs; a non-numeric entry throws.
                    id = int.Parse(evtID);
                    // IDs with no history in the loaded range are skipped and add no name.
                    if (m_EventModels.ContainsKey(id))
                    {
                        liHis = m_EventModels[id];
                        for (int i = 0; i < liHis.Count; i++)
                        {
                            // Interval bounds are inclusive. Each event contributes its name at
                            // most once, and several events are joined with " + ".
                            if (liHis[i].MinTime <= dsTime && liHis[i].MaxTime >= dsTime)
                            {
                                if (string.IsNullOrEmpty(strEvent))
                                {
                                    strEvent = liHis[i].Name;
                                }
                                else
                                {
                                    strEvent += " + " + liHis[i].Name;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return strEvent;
        }

        /// <summary>
        /// 获取文本框的值
        /// </summary>
        private string GetTextBoxValue(TextBox txtTemp)
        {
            // Reads the control on the UI thread. Returns "" when the control is hidden or
            // disposed.
            if (this.Visible && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    GetTextBoxValueHandle hander = new GetTextBoxValueHandle(this.GetTextBoxValue);
                    return this.Invoke(hander, new object[] { txtTemp }).ToString();
                }
                else
                {
                    return txtTemp.Text;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取组合框的索引
        /// </summary>
        private int GetComboBoxIndex(ComboBox cmbTemp)
        {
            // Returns -1 when the control is hidden or disposed.
            if (this.Visible && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    GetComboBoxIndexHandle hander = new GetComboBoxIndexHandle(this.GetComboBoxIndex);
                    return int.Parse(this.Invoke(hander, new object[] { cmbTemp }).ToString());
                }
                else
                {
                    return cmbTemp.SelectedIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据PlanBatch更新PlanID和ShouldTags
        /// </summary>
        private bool UpdatePlanID()
        {
            // Progress 1 marks the start of the matching step. Progress 60 follows only if it
            // succeeds.
            m_waitform.ShowProgress(1);
            m_waitform.Infos(SysDialogs.GetText("SMatchingTask"));
            OBMEVAN.Data.GPBLL.GP_Task task = new OBMEVAN.Data.GPBLL.GP_Task(MainForm._ia);
            // The batch must be appended to the plan before plan IDs are updated. The second step
            // runs only when the first succeeds.
            bool bOK = task.AppendBatchToPlan();

            if (bOK)
            {
                // Updates plan IDs through the record-log data layer. Its result becomes this
                // method's result.
                bOK = RecordLogBll.UpdatePlanID();
                m_waitform.Infos(SysDialogs.GetText("SMatchTaskFinish"));
            }

            // QueryData skips the whole analysis when this returns false.
            return bOK;
        }

        /// <summary>
        /// 加载巡更任务,并根据时间排序
        /// </summary>
        private void GetPlanRecord()
        {
            // StatPlanRecord groups consecutive rows by PlanID and PlanDate, so the rows of one
            // task must arrive together and in reading order within the task.
            DataSet ds = RecordLogBll.GetPlanList(m_StatModel);
            // With no table returned, mt_PatrolPlan keeps its rows, which GetQueryParams has
            // already cleared. The analysis then sees no tasks.
            if (ds.Tables.Count > 0)
            {
                // The returned table replaces the field. Its columns therefore have to include the
                // ones the analysis reads, such as PlanID, PlanDate, TagID, RecordPin2,
                // ReadingTime and the plan settings.
                mt_PatrolPlan = ds.Tables[0];
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private void QueryData()
        {
            // Runs on the worker thread. UI updates go through the wait form and OnFinish.
            try
            {
                // Progress moves through 0, 1, 60, 65 and 70, then from 70 towards 100 inside
                // StatPlanRecord, and finally to 100 in the finally block.
                m_waitform.ShowProgress(0);
                // Readings must be assigned to their plan IDs before any data is read. If the
                // assignment fails, nothing is analysed.
                if (UpdatePlanID())
                {
                    m_waitform.ShowProgress(60);
                    m_waitform.Infos(SysDialogs.GetTextEx("SDownloadingData", "SDataRecord"));

                    // false suppresses the empty-result dialog, which must not be shown from this
                    // thread.
                    GetViewOrigRecord(false);

                    m_waitform.Infos(SysDialogs.GetTextEx("SDownloadDataFinish", "SDataRecord"));
                    m_waitform.Infos(SysDialogs.GetTextEx("SDownloadingData", "SPatrolTask"));

                    m_waitform.ShowProgress(65);
                    GetPlanRecord();
                    // Tag history must be loaded before StatPlanRecord, because GetShouldName
                    // reads it while detail rows are built.
                    LoadHisTagList();

                    m_waitform.Infos(SysDialogs.GetTextEx("SDownloadDataFinish", "SPatrolTask"));

                    m_waitform.ShowProgress(70);
                    m_waitform.Infos(SysDialogs.GetText("SAssayingRecord"));
                    StatPlanRecord();
                    m_waitform.Infos(SysDialogs.GetText("SAssayRecordFinish"));

                }
                else
                {
                    m_waitform.Infos(SysDialogs.GetText("SOperationFailed"));
                }
            }
            catch (Exception ex)
            {
                // On the worker thread, errors are written to the wait form instead of a dialog.
                m_waitform.Infos(ex.Message);
            }
            finally
            {
                // The wait form is closed even when the analysis throws.
                m_waitform.ShowProgress(100);
                m_waitform.HideEx(false);
                // Cleared so that nothing keeps using this instance. The next analysis fetches
                // WaitForm.Instance again.
                m_waitform = null;
            }
            // Runs after the finally block, so results are rebound even after an error. m_thead is
            // cleared only after OnFinish has returned, so a new run cannot overlap the rebinding.
            OnFinish(this, null);
            m_thead = null;

        }

        // 完成数据加载
        private void OnFinish(object sender, EventArgs e)
        {
            // When the control is hidden or disposed, nothing is rebound, and the buttons stay as
            // they were.
            if (this.Visible && !this.IsDisposed)
            {
                // Invoke blocks the worker until the UI thread has rebound the grids.
                if (this.InvokeRequired)
                {
                    // The same method is invoked again on the UI thread, where InvokeRequired is
                    // false and the else branch runs.
                    EventHandler hander = OnFinish;
                    this.Invoke(hander, new object[] { sender, e });
                }
                else
                {
                    // Builds the report DataSet from the filled tables. ClearDataSource in the
                    // next run's SetDataSource(0) undoes it.
                    SetDataSource(2);
                    BtnEnabled(true);
                    this.Cursor = Cursors.Default;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 加载原始记录
        /// </summary>
        private void GetViewOrigRecord(bool bShowNull = true)
        {
            // The raw readings use the same range, route, person and event filters as the
            // analysis.
            DataSet ds = RecordLogBll.GetList(m_StatModel);

            if (ds != null && ds.Tables.Count > 0)
            {
                // Index and notification upkeep is suspended until EndLoadData. When called from
                // btn_Original_Click, the table is still bound to gc_Record.
                mt_Record.BeginLoadData();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Each source row is copied column by column into a new text row. Style,
                    // person and event columns are translated on the way.
                    DataRow dr = mt_Record.NewRow();
                    dr["RouteName"] = ds.Tables[0].Rows[i]["RouteName"];
                    dr["Tags"] = ds.Tables[0].Rows[i]["Tags"];
                    dr["TagID"] = ds.Tables[0].Rows[i]["TagID"];
                    dr["TagName"] = ds.Tables[0].Rows[i]["TagName"];
                    // Style 0, 1 and 2 map to localised names. Any other value leaves the column
                    // empty.
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[i]["Style"].ToString()))
                    {
                        // int.Parse throws on a non-numeric Style, which stops the load.
                        switch (int.Parse(ds.Tables[0].Rows[i]["Style"].ToString()))
                        {
                            case 0:
                                dr["Style"] = SysDialogs.GetText("SAddressCard");
                                break;
                            case 1:
                                dr["Style"] = SysDialogs.GetText("SAttMachine");
                                break;
                            case 2:
                                dr["Style"] = SysDialogs.GetText("SAccMachine");
                                break;

                        }
                    }
                    // A reading without a person is shown as Pin2 0 with the default user name.
                    if (string.IsNullOrEmpty(ds.Tables[0].Rows[i]["Pin2"].ToString()))
                    {
                        // Stored as the text "0", because the column is a string column.
                        dr["Pin2"] = 0;
                        dr["Name"] = SysDialogs.GetText("SRealUser");
                        dr["LastName"] = ds.Tables[0].Rows[i]["LastName"];
                    }
                    else
                    {
                        dr["Pin2"] = ds.Tables[0].Rows[i]["Pin2"];
                        dr["Name"] = ds.Tables[0].Rows[i]["Name"];
                        dr["LastName"] = ds.Tables[0].Rows[i]["LastName"];
                    }
                    // Stored as text. The event lookup below parses the same text again.
                    dr["ReadingTime"] = ds.Tables[0].Rows[i]["ReadingTime"].ToString();
                    dr["CardNumber"] = ds.Tables[0].Rows[i]["CardNumber"];
                    // ReadingTime must parse as a date, because event names are matched by the
                    // time of the reading.
                    dr["EventsName"] = GetEventName(ds.Tables[0].Rows[i]["Events"].ToString(), DateTime.Parse(ds.Tables[0].Rows[i]["ReadingTime"].ToString()));
                    mt_Record.Rows.Add(dr);
                }
                mt_Record.EndLoadData();
                // AcceptChanges marks the new rows as unchanged, so they carry no pending edits.
                mt_Record.AcceptChanges();

                // Only a successful query with an empty result reaches this check.
                if (mt_Record.Rows.Count < 1)
                {
                    // The empty-result dialog appears only for the direct query on the UI thread.
                    if (bShowNull)
                    {
                        SysDialogs.Warning("SSearchNull");
                    }
                }
            }

        }

        /// <summary>
        /// 为统计汇总表添加一个异常行
        /// </summary>
        private void AppendExceptRow(string eName)
        {
            // Builds the task's master row from CurPlan. The remark is the message composed by
            // CurPlanToRecord.
            DataRow row = mt_Master.NewRow();
            // Same key format as the detail rows. The relation built in SetDataSource(2) needs
            // every detail key to have a master row, and CurPlanToRecord always adds one.
            row["Key"] = DateTime.Parse(CurPlan.PlanDate).ToString("yyyyMMdd") + "-" + CurPlan.PlanID.ToString();
            row["PlanID"] = CurPlan.PlanID;
            // Shown as a short date. The key above uses yyyyMMdd instead, so it does not depend on
            // the display culture once the date has been parsed.
            row["PlanDate"] = DateTime.Parse(CurPlan.PlanDate).Date.ToShortDateString();
            row["StartTime"] = CurPlan.StartTime;
            row["FinishTime"] = CurPlan.FinishTime;
            row["RouteID"] = CurPlan.RouteID;
            row["RouteName"] = CurPlan.RouteName;
            // ShouldTags is the scheduled sequence text. RealTags is the deduplicated comma list
            // of tags read, as StatPlanRecord collected it.
            row["ShouldTags"] = CurPlan.ShouldTags;
            row["RealTags"] = CurPlan.RealTags;
            row["Intervals"] = CurPlan.Intervals;
            row["Errors"] = CurPlan.Errors;
            row["RoundMin"] = CurPlan.RoundMin;
            row["BeforeMin"] = CurPlan.BeforeMin;
            row["AfterMin"] = CurPlan.AfterMin;
            row["Style"] = CurPlan.Style;
            row["IsBatch"] = CurPlan.IsBatch;
            row["IsGroup"] = CurPlan.IsGroup;
            // Actual start and finish are left empty for a task without readings.
            if (!string.IsNullOrEmpty(CurPlan.RealTags))
            {
                // DateTime values go into string columns, so they appear in the culture's default
                // DateTime format.
                row["RealStart"] = CurPlan.RealStart;
                row["RealFinish"] = CurPlan.RealFinish;
            }
            row["Remark"] = eName;

            mt_Master.Rows.Add(row);
        }

        /// <summary>
        /// 添加统计汇总表未知人员异常信息
        /// </summary>
        /// <param name="Pin2Index">人员位置</param>
        /// <param name="sFldName">异常类型</param>
        private void AppendStatRow(int Pin2Index, string sFldName)
        {
            // sFldName is a comma list of mt_Stat column names. Each listed column starts at 1 and
            // all others at 0.
            string[] arr = sFldName.Split(',');
            // Creates the person's row on their first task in the query.
            DataRow row = mt_Stat.NewRow();
            // Pin2 is the primary key, so a second row with the same Pin2 would throw.
            // IncAnalyseRecord calls this only after Find has returned nothing.
            row["Pin2"] = CurPlan.RealUsers[Pin2Index].Pin2;
            // Pin2 0 collects absences and unknown persons under one row.
            if (CurPlan.RealUsers[Pin2Index].Pin2 == 0)
            {
                row["Name"] = SysDialogs.GetText("SRealUser");
            }
            else
            {
                row["Name"] = CurPlan.RealUsers[Pin2Index].Name;
            }
            row["LastName"] = CurPlan.RealUsers[Pin2Index].LastName;
            row["PlanQty"] = 1;
            // Only a field list of exactly "Absence" leaves the patrolled count at 0.
            if (sFldName == "Absence")
            {
                row["RealQty"] = 0;
            }
            else
            {
                row["RealQty"] = 1;
            }
            row["OKQty"] = 0;
            row["VSFailed"] = 0;
            row["OverTime"] = 0;
            row["MorePoint"] = 0;
            row["RepPatrol"] = 0;
            row["ErrPoint"] = 0;
            row["LeakPoint"] = 0;
            row["Absence"] = 0;
            // Example: "LeakPoint,OverTime" sets LeakPoint and OverTime to 1, "OKQty" sets OKQty
            // to 1, and "Absence" sets Absence to 1 with RealQty 0.
            for (int i = 0; i < arr.Length; i++)
            {
                row[arr[i]] = 1;
            }

            mt_Stat.Rows.Add(row);
        }

        /// <summary>
        /// 统计统计汇总表中人员情况异常记录
        /// </summary>
        private void IncAnalyseRecord(int Pin2Index, string strField)
        {
            // Rows.Find works only because Pin2 is the primary key of mt_Stat. Every call adds one
            // task for that person.
            DataRow row = mt_Stat.Rows.Find(CurPlan.RealUsers[Pin2Index].Pin2);
            // Looks up the person's running totals. The result is null on their first task, and a
            // new row is then created with the same fields.
            if (row == null)
            {
                AppendStatRow(Pin2Index, strField);
            }
            else
            {
                // Example: a row with PlanQty 3, RealQty 3 and OKQty 2, given the field list
                // "OverTime", becomes PlanQty 4, RealQty 4, OKQty 2, and its OverTime count rises
                // by 1.
                string[] arr = strField.Split(',');

                // The changes are grouped in one edit and committed together by EndEdit.
                row.BeginEdit();
                row["PlanQty"] = Convert.ToInt32(row["PlanQty"]) + 1;
                // An absence counts as planned but not as patrolled.
                if (strField != "Absence")
                {
                    row["RealQty"] = Convert.ToInt32(row["RealQty"]) + 1;
                }
                // Each name in strField must be a mt_Stat column exactly; any other name throws.
                for (int i = 0; i < arr.Length; i++)
                {
                    row[arr[i]] = Convert.ToInt32(row[arr[i]]) + 1;
                }
                row.EndEdit();
            }

        }

        /// <summary>
        /// 拼接异常情况统计字段
        /// </summary>
        /// <param name="strFields">之前异常情况统计字段</param>
        /// <param name="curFiled">是否引发的异常类型</param>
        /// <returns>返回统计字段,格式如:"VSOK,LeakPoint,OverTime"</returns>
        private string AppendField(string strFields, string curFiled)
        {
            // Joins with a comma and skips empty sides, so no leading or doubled comma appears.
            string strField = string.Empty;
            // Examples: ("", "LeakPoint") gives "LeakPoint", ("LeakPoint", "ErrPoint") gives
            // "LeakPoint,ErrPoint", and ("LeakPoint", "") gives "LeakPoint".
            if (string.IsNullOrEmpty(strFields))
            {
                strField = curFiled;
            }
            else if (string.IsNullOrEmpty(curFiled))
            {
                strField = strFields;
            }
            else
            {
                strField = strFields + "," + curFiled;
            }
            return strField;
        }

        /// <summary>
        /// 对应PatrolTag统计记录
        /// </summary>
        private void CurPlanToRecord()
        {
            // Builds one master row per task. The row is always added, because the message falls
            // back to "qualified".
            string strMessage = string.Empty;
            string strField = string.Empty;
            // Empty RealTags means no reading was matched to the task at all.
            if (string.IsNullOrEmpty(CurPlan.RealTags))
            {
                strMessage = SysDialogs.GetText("SLackPoint");
                // strField names mt_Stat columns for the counters, while strMessage holds the
                // localised text for the master remark.
                strField = "Absence";
                // No reading at all: one absence goes to the default user with Pin2 0.
                IncAnalyseRecord(0, strField);
            }
            else
            {
                // One message slot per kind, filled at most once per task. The remark lists them
                // in this fixed order: missed, wrong, extra, substitute, late, verification
                // failed.
                string[] strMsgs = new string[6];
                // Each entry of RealUsers is judged on its own, so one group task can add to
                // several persons' totals.
                for (int i = 0; i < CurPlan.RealUsers.Length; i++)
                {
                    strField = string.Empty;
                    if (CurPlan.RealUsers[i].Pin2 == 0)
                    {
                        // This text starts the remark, and the slot texts below are appended after
                        // it. With group 0 late and group 1 never started, the remark reads the
                        // missed text, " + ", then the late text.
                        strMessage = SysDialogs.GetText("SLackPoint");
                        strField = "Absence";
                        // A group that nobody started is counted as an absence for the default
                        // user with Pin2 0.
                        IncAnalyseRecord(i, strField);
                    }
                    else
                    {
                        // Each flag was raised during matching. Every raised flag adds one to its
                        // counter for this person and fills the task's message slot once.
                        if (CurPlan.RealUsers[i].LeakPoint)
                        {
                            if (string.IsNullOrEmpty(strMsgs[(int)StatusIndex.LeakPoint]))
                            {
                                strMsgs[(int)StatusIndex.LeakPoint] = SysDialogs.GetText("SLeakPoint");
                            }
                            strField = AppendField(strField, "LeakPoint");
                        }

                        if (CurPlan.RealUsers[i].ErrPoint)
                        {
                            if (string.IsNullOrEmpty(strMsgs[(int)StatusIndex.ErrPoint]))
                            {
                                strMsgs[(int)StatusIndex.ErrPoint] = SysDialogs.GetText("SErrPoint");
                            }
                            strField = AppendField(strField, "ErrPoint");
                        }

                        if (CurPlan.RealUsers[i].MorePoint)
                        {
                            if (string.IsNullOrEmpty(strMsgs[(int)StatusIndex.MorePoint]))
                            {
                                strMsgs[(int)StatusIndex.MorePoint] = SysDialogs.GetText("SMorePoint");
                            }
                            strField = AppendField(strField, "MorePoint");
                        }

                        if (CurPlan.RealUsers[i].RepPatrol)
                        {
                            if (string.IsNullOrEmpty(strMsgs[(int)StatusIndex.RepPatrol]))
                            {
                                strMsgs[(int)StatusIndex.RepPatrol] = SysDialogs.GetText("SRepPatrol");
                            }

                            strField = AppendField(strField, "RepPatrol");
                        }

                        if (CurPlan.RealUsers[i].OverTime)
                        {
                            if (string.IsNullOrEmpty(strMsgs[(int)StatusIndex.OverTime]))
                            {
                                strMsgs[(int)StatusIndex.OverTime] = SysDialogs.GetText("SOverTime");
                            }
                            strField = AppendField(strField, "OverTime");
                        }

                        // A failed verification anywhere among the group's readings counts once
                        // for its person.
                        if (!CurPlan.RealUsers[i].VSOK)
                        {
                            if (string.IsNullOrEmpty(strMsgs[(int)StatusIndex.VSFailed]))
                            {
                                strMsgs[(int)StatusIndex.VSFailed] = SysDialogs.GetText("SVSFailed");
                            }
                            strField = AppendField(strField, "VSFailed");
                        }

                        // 无异常情况OKQty自动+1
                        if (string.IsNullOrEmpty(strField))
                        {
                            // Each person with no flag in this task gets one qualified count.
                            strField = "OKQty";
                        }

                        // 统计原始记录
                        IncAnalyseRecord(i, strField);
                    }
                }

                // 拼接异常信息
                for (int i = 0; i < 6; i++)
                {
                    // Empty slots are skipped, so a task with only a late reading gets just the
                    // late text.
                    strMessage = AppendField(strMessage, strMsgs[i]);
                }

                // 标记为合格
                if (string.IsNullOrEmpty(strMessage))
                {
                    // The qualified text is used when no person in the task had any flag.
                    strMessage = SysDialogs.GetText("SQualified");
                }
            }

            // 增加统计
            if (!string.IsNullOrEmpty(strMessage))
            {
                // The master remark joins the kinds with " + " instead of commas.
                AppendExceptRow(strMessage.Replace(",", " + "));
            }
        }

        /// <summary>
        /// 为实巡序列快照添加一个巡更点
        /// </summary>
        private void AppendToDictSnap(int pRow, int RealID, bool Valid)
        {
            // Records which plan row read this tag and whether that reading has been accepted.
            // IsValidRecord decides from these snapshots.
            RealSnap rs = new RealSnap();
            // pRow is the reading's row in mt_PatrolPlan. Valid tells whether that reading has
            // been accepted into the sequence.
            rs.Row = pRow;
            rs.Valid = Valid;
            // Each tag ID keeps its readings in the order they were added, which is their row
            // order.
            if (CurPlan.RealDict.ContainsKey(RealID))
            {
                CurPlan.RealDict[RealID].Add(rs);
            }
            else
            {
                List<RealSnap> lirs = new List<RealSnap>();
                lirs.Add(rs);
                CurPlan.RealDict.Add(RealID, lirs);
            }
        }

        /// <summary>
        /// 更新实巡序列快照
        /// </summary>
        private void EditToDictSnap(int pRow, int RealID, bool Valid)
        {
            // Only the snapshot of this row changes. Other readings of the same tag keep their
            // state.
            for (int i = 0; i < CurPlan.RealDict[RealID].Count; i++)
            {
                if (CurPlan.RealDict[RealID][i].Row == pRow)
                {
                    // The element is read, changed and stored back. With a value type, changing
                    // the copy alone would be lost.
                    RealSnap rs = CurPlan.RealDict[RealID][i];
                    rs.Valid = Valid;
                    CurPlan.RealDict[RealID][i] = rs;
                }
            }
        }

        /// <summary>
        /// 实巡序列快照中判断是否为有效巡更
        /// </summary>
        /// <param name="pRow">为PatrolPlan中行号</param>
        /// <param name="RealID">为PatrolTag编号</param>
        /// <returns>当前巡更点是否应被归档</returns>
        private bool IsValidRecord(int pRow, int RealID)
        {
            bool rev = false;
            // Group tasks follow their own rule, which also accepts a repeated tag when the team
            // moved on to a later group in between.
            if (CurPlan.IsGroup)
            {
                rev = IsGroupValidRecord(pRow, RealID);
            }
            else
            {
                // PatrolPlan的行号在快照中则继续进行合法性判断
                if (CurPlan.RealDict[RealID].Count > 1)
                {
                    // Snapshots are appended in row order, so this walks the tag's readings oldest
                    // first. Earlier readings that were rejected are skipped. An earlier accepted
                    // one makes this reading a duplicate.
                    for (int i = 0; i < CurPlan.RealDict[RealID].Count; i++)
                    {
                        // Example: tag 7 read at rows 10 and 14, both deferred. For row 10 the
                        // first entry is row 10 itself and not the last, so the result is false.
                        // For row 14, row 10 is skipped as not accepted and row 14 is the last
                        // entry, so the result is true. Had row 10 been accepted, row 14 would get
                        // false.
                        if (CurPlan.RealDict[RealID][i].Row < pRow)
                        {
                            if (!CurPlan.RealDict[RealID][i].Valid)
                            {
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else if (i != CurPlan.RealDict[RealID].Count - 1)
                        {
                            // A later reading of the same tag exists, so this one is dropped and
                            // the later one gets its chance. Of repeated reads, only the last one
                            // that follows no accepted read is kept.
                            break;
                        }
                        else
                        {
                            rev = true;
                            break;
                        }
                    }
                }
                else
                {
                    // A tag read only once in this task is always accepted.
                    rev = true;
                }
            }
            return rev;
        }

        /// <summary>
        /// 实巡序列快照中判断是否为有效组巡更
        /// </summary>
        /// <param name="pRow">为PatrolPlan中行号</param>
        /// <param name="RealID">为PatrolTag编号</param>
        /// <returns>当前巡更点是否应被归档</returns>
        private bool IsGroupValidRecord(int pRow, int RealID)
        {
            // A tag outside the sequence gets index -1, which GetGroupIndex places in group 0.
            bool rev = false;
            // The group is taken from the first place this tag holds in TagArray. A tag listed in
            // two groups is always judged by the earlier one.
            int Index = GetGroupIndex(GetRealTagIndex(RealID, 0), 0);
            // A reading can only be accepted for the current group or a later one. A tag whose
            // first place in the sequence lies in an earlier group is never taken back.
            if (CurPlan.GroupIndex <= Index)
            {
                // A tag read once in the task is accepted whenever its group has not yet been
                // passed.
                if (CurPlan.RealDict[RealID].Count > 1)
                {
                    int nEnd;
                    // PatrolPlan的行号在快照中则继续进行合法性判断
                    for (int i = 0; i < CurPlan.RealDict[RealID].Count; i++)
                    {
                        if (CurPlan.RealDict[RealID][i].Row < pRow)
                        {
                            if (!CurPlan.RealDict[RealID][i].Valid)
                            {
                                continue;
                            }
                            break;
                        }
                        else if (i != CurPlan.RealDict[RealID].Count - 1)
                        {
                            // nEnd is the row of the next reading of the same tag. Only the rows
                            // strictly between the two are examined.
                            nEnd = CurPlan.RealDict[RealID][i + 1].Row;
                            // Between this reading and the next reading of the same tag, any
                            // reading whose tag belongs to a later group means the team moved on.
                            // This reading then counts, even though the tag is read again later.
                            for (int j = pRow + 1; j < nEnd; j++)
                            {
                                // A tag outside the sequence maps to group 0 here, so it never
                                // counts as a later group.
                                int id = int.Parse(mt_PatrolPlan.Rows[j]["TagID"].ToString());
                                int gIndex = GetGroupIndex(GetRealTagIndex(id, 0), 0);
                                // Example: GroupArray [0,2,5], and a tag at index 1 (group 0) read
                                // at rows 3 and 8. If row 5 read a tag at index 3, which is group
                                // 1, the reading at row 3 is accepted.
                                if (gIndex > Index)
                                {
                                    rev = true;
                                    break;
                                }
                            }
                            break;
                        }
                        else
                        {
                            rev = true;
                            break;
                        }
                    }
                }
                else
                {
                    rev = true;
                }
            }

            return rev;
        }

        /// <summary>
        /// 获取巡更点索引值
        /// </summary>
        /// <param name="TagIndex">应巡点索引</param>
        /// <param name="GroupIndex">当前组索引</param>
        /// <returns>当前巡更点所属于的GroupIndex</returns>
        private int GetGroupIndex(int TagIndex, int GroupIndex)
        {
            // Starts from GroupIndex and only moves forward, so the result is never below the
            // group passed in.
            int nIndex = GroupIndex;
            if (CurPlan.IsGroup)
            {
                // Returns the last group whose start offset is not beyond TagIndex. With
                // GroupArray [0,2,5], TagIndex 1 gives 0, 3 gives 1 and 5 gives 2. For a plan
                // without groups, the starting group is returned unchanged.
                for (int i = GroupIndex + 1; i < CurPlan.GroupArray.Length; i++)
                {
                    if (TagIndex < CurPlan.GroupArray[i])
                    {
                        break;
                    }
                    else
                    {
                        nIndex = i;
                    }
                }
            }

            return nIndex;
        }

        /// <summary>
        /// 设置当前巡更组数
        /// </summary>
        private void SetGroupIndex()
        {
            // The last group cannot be advanced past.
            if (CurPlan.GroupIndex != CurPlan.GroupArray.Length - 1)
            {
                // Example: GroupArray [0,2,5], GroupIndex 0 and TagIndex 5 move the group to 2 in
                // one call, while TagIndex 1 leaves it at 0.
                for (int i = CurPlan.GroupIndex + 1; i < CurPlan.GroupArray.Length; i++)
                {
                    if (CurPlan.TagIndex < CurPlan.GroupArray[i])
                    {
                        break;
                    }
                    else
                    {
                        CurPlan.GroupIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// 获取应巡点索引值
        /// </summary>
        /// <param name="RealID">实巡点ID</param>
        /// <param name="Index">开始查找应巡点索引,不为0则为LeakPoint</param>
        /// <returns>返回应巡点索引</returns>
        private int GetRealTagIndex(int RealID, int Index)
        {
            int nIndex = -1;
            // Returns the first match at or after Index, or -1 when the tag is not in the
            // sequence.
            for (int i = Index; i < CurPlan.TagArray.Length; i++)
            {
                // Each entry of TagArray must parse as an integer. An empty entry, such as one
                // left by a trailing separator, throws.
                if (int.Parse(CurPlan.TagArray[i]) == RealID)
                {
                    nIndex = i;
                    break;
                }
            }

            return nIndex;

        }

        /// <summary>
        /// 初始化巡逻人员信息
        /// </summary>
        private void SetDefaultUserToPlan(int index = 0)
        {
            // Pin2 0 together with the default user's name marks the task as unattended. The name
            // is the same text used for readings without a person.
            CurPlan.RealUsers[index].Pin2 = 0;
            CurPlan.RealUsers[index].Name = SysDialogs.GetText("SRealUser");
        }

        /// <summary>
        /// 巡逻人员计划
        /// </summary>
        /// <param name="pRow">为PatrolPlan中行号</param>
        private void SetRealUserToPlan(int pRow)
        {
            // 设置开始时间
            if (!CurPlan.IsStart)
            {
                CurPlan.RealStart = DateTime.Parse(mt_PatrolPlan.Rows[pRow]["ReadingTime"].ToString());
                // RealStart is taken once per task, from the first matched reading.
                CurPlan.IsStart = true;
            }
            // 设置实巡人员
            CurPlan.RealUsers[CurPlan.GroupIndex].Pin2 = int.Parse(mt_PatrolPlan.Rows[pRow]["RecordPin2"].ToString());
            // Name and last name are taken from the reading itself, not from the loaded user list.
            CurPlan.RealUsers[CurPlan.GroupIndex].Name = mt_PatrolPlan.Rows[pRow]["RecordName"].ToString();
            CurPlan.RealUsers[CurPlan.GroupIndex].LastName = mt_PatrolPlan.Rows[pRow]["RecordLastName"].ToString();
            // Verification result of the reading that assigned the group's person. CheckPoint
            // clears it again if that or any later reading fails.
            CurPlan.RealUsers[CurPlan.GroupIndex].VSOK = GPFunction.VSIsOK(int.Parse(mt_PatrolPlan.Rows[pRow]["VSNeed"].ToString()), int.Parse(mt_PatrolPlan.Rows[pRow]["VSReal"].ToString()));

        }

        /// <summary>
        /// 定点计划检测是否超时
        /// </summary>
        /// <param name="RealID"></param>
        /// <param name="RecordTime"></param>
        private void CheckCustomInterVal(int RealID, DateTime RecordTime)
        {
            // TagIndex here is the position being timed. It differs from CurPlan.TagIndex only for
            // a wrong-tag reading.
            int TagIndex = CurPlan.TagIndex;
            // For a wrong-tag reading, the timing of the tag's first place in the sequence is
            // used, not the expected position.
            if (RealID != int.Parse(CurPlan.TagArray[TagIndex]))
            {
                TagIndex = GetRealTagIndex(RealID, 0);
                // A tag outside the sequence is timed at the expected position.
                if (TagIndex < 0)
                {
                    TagIndex = CurPlan.TagIndex;
                }
            }
            // 第一组序列
            if ((TagIndex == 0) || CurPlan.IntervalArray[TagIndex] > 0)
            {
                // Only the first tag and tags with a positive interval are timed. Each timed tag's
                // slot is the plan start plus the running interval total.
                DateTime dtInter = CurPlan.PlanStart.AddMinutes(CurPlan.IntervalFirst[TagIndex]);
                
                // A reading is on time within [slot - error, slot + error + 1 minute). With the
                // start at 08:00, a running total of 25 and an error of 5, that is 08:20:00 up to
                // but not including 08:31:00.
                if (dtInter.AddMinutes(-CurPlan.ErrorArray[TagIndex]) > RecordTime ||
                    RecordTime >= dtInter.AddMinutes(CurPlan.ErrorArray[TagIndex] + 1))
                {
                    // Only the group's current person is flagged. The status slot then shows the
                    // lateness on the detail row written next.
                    CurPlan.RealUsers[CurPlan.GroupIndex].OverTime = true;
                    m_TagStatus[(int)StatusIndex.OverTime] = "SOverTime";
                }
            }
        }

        /// <summary>
        /// 巡更点计划检测(多巡、代巡、超时)
        /// </summary>
        /// <param name="pRow">为PatrolPlan中行号</param>
        /// <param name="RealID">为PatrolTag编号</param>
        private void CheckPoint(int pRow, int RealID, DateTime RecordTime)
        {
            // 检测时间是否超时(方式为定点计划)
            if (CurPlan.Style == (int)TimeType.CustomTime || CurPlan.Style == (int)TimeType.InturalTime)
            {
                // These two styles are the only ones for which RecordToCurPlan fills the interval
                // arrays that CheckCustomInterVal reads.
                CheckCustomInterVal(RealID, RecordTime);
            }
            // 检测时间是否超时(方式为巡更开始时间加允许时间)
            else if (CurPlan.IsStart && string.IsNullOrEmpty(m_TagStatus[(int)StatusIndex.OverTime]))
            {
                // For other timing styles, lateness is checked only after the first matched
                // reading, and at most once per detail row.
                if (GPFunction.TimeIsOver(CurPlan.PlanStart, CurPlan.PlanFinish, CurPlan.RealStart, RecordTime,
                    CurPlan.RoundMin, CurPlan.BeforeMin, CurPlan.AfterMin))
                {
                    // GPFunction.TimeIsOver decides from the plan window, the actual start, the
                    // reading time and the three minute settings.
                    m_TagStatus[(int)StatusIndex.OverTime] = "SOverTime";
                    if (!CurPlan.RealUsers[CurPlan.GroupIndex].OverTime)
                    {
                        CurPlan.RealUsers[CurPlan.GroupIndex].OverTime = true;
                    }
                }
            }

            // 检测是否为代巡
            if (CurPlan.RealUsers[CurPlan.GroupIndex].Pin2 != int.Parse(mt_PatrolPlan.Rows[pRow]["RecordPin2"].ToString()))
            {
                // A reading by someone other than the person assigned to the group counts as a
                // substitute patrol.
                m_TagStatus[(int)StatusIndex.RepPatrol] = "SRepPatrol";
                // The first reading in a group sets the group's person, so it never counts as a
                // substitute. Later readings by anyone else do.
                if (!CurPlan.RealUsers[CurPlan.GroupIndex].RepPatrol)
                {
                    CurPlan.RealUsers[CurPlan.GroupIndex].RepPatrol = true;
                }
            }

            // 检测验证是否成功
            if (!GPFunction.VSIsOK(int.Parse(mt_PatrolPlan.Rows[pRow]["VSNeed"].ToString()),
                int.Parse(mt_PatrolPlan.Rows[pRow]["VSReal"].ToString())))
            {
                // Failed verification is shown on this detail row and is recorded once for the
                // group's person.
                m_TagStatus[(int)StatusIndex.VSFailed] = "SVSFailed";
                if (CurPlan.RealUsers[CurPlan.GroupIndex].VSOK)
                {
                    CurPlan.RealUsers[CurPlan.GroupIndex].VSOK = false;
                }

            }
        }

        /// <summary>
        /// 巡逻人员计划
        /// </summary>
        /// <param name="pRow">为PatrolPlan中行号</param>
        private void AssignedPlanUser(int pRow, int RealID, DateTime RecordTime)
        {
            // 设置巡更组
            if (CurPlan.IsGroup)
            {
                // Moves the group forward when TagIndex has crossed into the next group's range.
                // It never moves back.
                SetGroupIndex();
            }
            // 设置巡更人员
            if (CurPlan.RealUsers[CurPlan.GroupIndex].Pin2 == 0)
            {
                // Pin2 0 means nobody has been assigned to this group yet.
                SetRealUserToPlan(pRow);
            }

            // 检测异常
            CheckPoint(pRow, RealID, RecordTime);

            // 显示检测到的异常点
            AppendShowRecord(pRow);

            // Advances past the expected tag only after the detail row is written, because
            // AppendShowRecord reads TagArray[TagIndex].
            CurPlan.TagIndex++;
        }

        /// <summary>
        /// 实时与计划比对点
        /// </summary>
        /// <param name="pRow">为PatrolPlan中行号</param>
        /// <param name="RealID">为PatrolTag编号</param>
        private void CheckRecord(int pRow, int RealID)
        {
            // 设置巡更结束时间
            CurPlan.RealFinish = DateTime.Parse(mt_PatrolPlan.Rows[pRow]["ReadingTime"].ToString());

            // 当前巡更点为没有异常
            if (CurPlan.TagIndex < CurPlan.TagArray.Length)
            {
                // 未检测到异常,则直接比对
                if ((CurPlan.ExceptRows.Count == 0) && RealID == int.Parse(CurPlan.TagArray[CurPlan.TagIndex]))
                {
                    // Every reading is recorded in RealDict, valid or not. The later scan in
                    // AnalyseRealSnap relies on RealDict.ContainsKey meaning "read at least once
                    // in this task".
                    AppendToDictSnap(pRow, RealID, true);
                    // 执行比对
                    AssignedPlanUser(pRow, RealID, CurPlan.RealFinish);
                }
                // 发现异常
                else
                {
                    // After the first mismatch, all further readings of the task are deferred,
                    // even ones that match, because ExceptRows is no longer empty. AnalyseRealSnap
                    // replays them in row order.
                    AppendToDictSnap(pRow, RealID, false);
                    // The row is kept for AnalyseRealSnap, which replays ExceptRows in the order
                    // the rows were added.
                    CurPlan.ExceptRows.Add(pRow);
                }
            }
            // 当前巡更点为多点异常
            else
            {
                // More readings than scheduled tags: the reading gets its own detail row and the
                // group's person is flagged once, however many extra readings follow.
                m_TagStatus[(int)StatusIndex.MorePoint] = "SMorePoint";
                // 显示检测到的异常点
                AppendShowRecord(pRow);
                // 计数一个异常点
                if (!CurPlan.RealUsers[CurPlan.GroupIndex].MorePoint)
                {
                    // The flag is set once, so the summary counts one extra-reading problem per
                    // person and task, not one per extra reading.
                    CurPlan.RealUsers[CurPlan.GroupIndex].MorePoint = true;
                }
            }
        }

        /// <summary>
        /// 分析实巡序列快照(拦截错点、漏点、补数据)
        /// </summary>
        private void AnalyseRealSnap()
        {
            // 组内比对
            if (!string.IsNullOrEmpty(CurPlan.RealTags))
            {
                // 执行校准
                for (int i = 0; i < CurPlan.ExceptRows.Count; i++)
                {
                    // Deferred rows are replayed in reading order, and TagIndex keeps moving
                    // forward as they are matched.
                    int pRow = CurPlan.ExceptRows[i];
                    // 当前值为多巡
                    if (CurPlan.TagIndex >= CurPlan.TagArray.Length)
                    {
                        // The MorePoint slot is the one AppendShowRecord checks to decide whether a
                        // scheduled tag exists for the row. Setting it keeps TagArray from being
                        // indexed past its end.
                        m_TagStatus[(int)StatusIndex.MorePoint] = "SMorePoint";
                        // 显示检测到的异常点
                        AppendShowRecord(pRow);
                    }
                    // 不是多点,则直接比对
                    else
                    {
                        // TagIndex is below TagArray.Length here, so indexing is in range.
                        int expectedTagID = int.Parse(CurPlan.TagArray[CurPlan.TagIndex]);
                        // readTagID is the tag actually read, and RecordTime is its reading time,
                        // both taken from the deferred row.
                        int readTagID = int.Parse(mt_PatrolPlan.Rows[pRow]["TagID"].ToString());
                        DateTime RecordTime = DateTime.Parse(mt_PatrolPlan.Rows[pRow]["ReadingTime"].ToString());

                        // 出现异常
                        if (expectedTagID != readTagID)
                        {
                            // nIndex is the starting group handed to GetGroupIndex during the scan
                            // below.
                            int nIndex = 0, nGroupIndex;
                            // Scans forward from the expected position for the first tag that was
                            // read anywhere in this task. Every tag passed on the way becomes a
                            // missed tag with its own detail row.
                            for (int j = CurPlan.TagIndex; j < CurPlan.TagArray.Length; j++)
                            {
                                expectedTagID = int.Parse(CurPlan.TagArray[j]);

                                // 检测快照中是否有相同实巡点
                                if (CurPlan.RealDict.ContainsKey(expectedTagID))
                                {
                                    // 定位到当前巡更点
                                    CurPlan.TagIndex = j;
                                    // Stops on the first tag that was read anywhere in the task,
                                    // even if that reading comes later than this one.
                                    break;
                                }

                                // 标记为漏点
                                CurPlan.TagIndex = j;
                                // Each skipped tag gets its own missed-tag detail row. The
                                // deferred reading's columns stay empty on those rows.
                                m_TagStatus[(int)StatusIndex.LeakPoint] = "SLeakPoint";
                                // 显示检测到的漏点
                                AppendShowRecord(pRow);
                                // nIndex stays 0, so the group is found from the current TagIndex.
                                // TagIndex follows j during this scan.
                                nGroupIndex = GetGroupIndex(CurPlan.TagIndex, nIndex);
                                // The missed tag is charged to the person of the group that
                                // contains it, not necessarily the current group.
                                if (!CurPlan.RealUsers[nGroupIndex].LeakPoint)
                                {
                                    CurPlan.RealUsers[nGroupIndex].LeakPoint = true;
                                }

                                // 异常点仍然继续,则发现readTagID点为多点异常
                                if (j == CurPlan.TagArray.Length - 1)
                                {
                                    // The scan reached the last tag without finding any tag that
                                    // was read. The deferred reading is then extra, and TagIndex
                                    // is pushed past the end.
                                    m_TagStatus[(int)StatusIndex.MorePoint] = "SMorePoint";
                                    // 显示检测到的异常点
                                    AppendShowRecord(pRow);
                                    // 计数一个异常点
                                    if (!CurPlan.RealUsers[CurPlan.GroupIndex].MorePoint)
                                    {
                                        CurPlan.RealUsers[CurPlan.GroupIndex].MorePoint = true;
                                    }

                                    // TagIndex past the end makes the check below stop the replay.
                                    CurPlan.TagIndex = j + 1;
                                }
                            }

                            // 当前巡更点已经超出
                            if (CurPlan.TagIndex >= CurPlan.TagArray.Length)
                            {
                                // Once every expected tag is used up, the deferred readings still
                                // left in ExceptRows are neither shown nor counted.
                                break;
                            }

                            // 测试readTagID是否为有效记录,若无效记录,则丢弃
                            if (IsValidRecord(pRow, readTagID))
                            {
                                // The reading is accepted at the current position but flagged as a
                                // wrong tag. This happens even when skipped tags ended the scan on
                                // this same tag.
                                m_TagStatus[(int)StatusIndex.ErrPoint] = "SErrPoint";
                                // readTagID 有效,则添加到当前的巡更记录快照中
                                AssignedPlanUser(pRow, readTagID, RecordTime);
                                // Marks the snapshot valid only after assignment. Later calls to
                                // IsValidRecord then treat this reading as already accepted.
                                EditToDictSnap(pRow, readTagID, true);
                                // The group's person gets the wrong-tag flag once per task,
                                // however many wrong readings are accepted.
                                if (!CurPlan.RealUsers[CurPlan.GroupIndex].ErrPoint)
                                {
                                    CurPlan.RealUsers[CurPlan.GroupIndex].ErrPoint = true;
                                }
                            }
                            else
                            {
                                // readTagID 无效,则为多点异常
                                m_TagStatus[(int)StatusIndex.MorePoint] = "SMorePoint";
                                // 显示检测到的异常点
                                AppendShowRecord(pRow);
                                // 计数一个异常点
                                if (!CurPlan.RealUsers[CurPlan.GroupIndex].MorePoint)
                                {
                                    CurPlan.RealUsers[CurPlan.GroupIndex].MorePoint = true;
                                }
                            }

                        }
                        // 同一个巡更点,则顺延
                        else
                        {
                            // The deferred reading turned out to match the expected tag, so it is
                            // assigned as a normal reading.
                            AssignedPlanUser(pRow, readTagID, RecordTime);
                            // Marked valid so that later readings of this tag are judged against
                            // it as already accepted.
                            EditToDictSnap(pRow, readTagID, true);
                        }
                    }
                }

                // 快照比对结束后,计划任务中仍然存在剩余巡更点,则剩余部分全部为漏点
                if (CurPlan.TagIndex < CurPlan.TagArray.Length)
                {
                    // Every expected tag not reached by the readings becomes a detail row.
                    int index = CurPlan.TagIndex;
                    // Example: six scheduled tags and TagIndex 4 after the replay give detail rows
                    // for the tags at index 4 and 5.
                    for (int i = index; i < CurPlan.TagArray.Length; i++)
                    {
                        // Tags inside the current group are missed points charged to that group's
                        // person. Tags in a later group that nobody started are marked as
                        // remaining and charged to nobody.
                        int GroupIndex = GetGroupIndex(CurPlan.TagIndex, CurPlan.GroupIndex);
                        if (GroupIndex != CurPlan.GroupIndex)
                        {
                            // Setting the Remain slot also keeps the reading columns empty in
                            // AppendShowRecord, just as the missed-tag slot does.
                            m_TagStatus[(int)StatusIndex.Remain] = "SLackPoint";
                        }
                        else
                        {
                            if (!CurPlan.RealUsers[GroupIndex].LeakPoint)
                            {
                                CurPlan.RealUsers[GroupIndex].LeakPoint = true;
                            }
                            m_TagStatus[(int)StatusIndex.LeakPoint] = "SLeakPoint";
                        }

                        // Row 0 is passed because these tags have no reading of their own.
                        AppendShowRecord(0);
                        // TagIndex advances with i, so GetGroupIndex above sees each tag's own
                        // position.
                        CurPlan.TagIndex++;
                    }
                }
            }

            // 统计当前异常记录
            CurPlanToRecord();
        }

        /// <summary>
        /// 为当前巡更计划赋值
        /// </summary>
        /// <param name="pRow">为PatrolPlan中行号</param>
        private void RecordToCurPlan(int pRow)
        {
            // 巡更任务设置
            CurPlan.PlanID = int.Parse(mt_PatrolPlan.Rows[pRow]["PlanID"].ToString());
            // PlanDate is kept as a short date string in the current culture, and it is parsed
            // again in several places. Those later parses depend on the same culture.
            CurPlan.PlanDate = DateTime.Parse(mt_PatrolPlan.Rows[pRow]["PlanDate"].ToString()).Date.ToShortDateString();
            // StartTime and FinishTime are kept as text for the master row and combined with
            // PlanDate to form the plan window.
            CurPlan.StartTime = mt_PatrolPlan.Rows[pRow]["StartTime"].ToString();
            CurPlan.FinishTime = mt_PatrolPlan.Rows[pRow]["FinishTime"].ToString();
            // PlanStart anchors the per-tag timing slots and the tag names that GetShouldName
            // looks up.
            CurPlan.PlanStart = DateTime.Parse(CurPlan.PlanDate + " " + CurPlan.StartTime);
            CurPlan.PlanFinish = DateTime.Parse(CurPlan.PlanDate + " " + CurPlan.FinishTime);
            // A finish earlier than the start means the task runs past midnight. Start 22:00 and
            // finish 06:00 on day D become D 22:00 to D+1 06:00.
            if (CurPlan.PlanFinish < CurPlan.PlanStart)
            {
                CurPlan.PlanFinish = CurPlan.PlanFinish.AddDays(1);
            }

            CurPlan.RouteID = int.Parse(mt_PatrolPlan.Rows[pRow]["RouteID"].ToString());
            CurPlan.RouteName = mt_PatrolPlan.Rows[pRow]["RouteName"].ToString();
            // Tags holds the scheduled sequence. A comma separates tags, and a semicolon separates
            // groups.
            CurPlan.ShouldTags = mt_PatrolPlan.Rows[pRow]["Tags"].ToString();
            CurPlan.Intervals = mt_PatrolPlan.Rows[pRow]["Intervals"].ToString();
            CurPlan.Errors = mt_PatrolPlan.Rows[pRow]["Errors"].ToString();
            // Empty minute settings count as 0 rather than failing the parse.
            if (string.IsNullOrEmpty(mt_PatrolPlan.Rows[pRow]["RoundMin"].ToString()))
            {
                CurPlan.RoundMin = 0;
            }
            else
            {
                CurPlan.RoundMin = int.Parse(mt_PatrolPlan.Rows[pRow]["RoundMin"].ToString());
            }
            if (string.IsNullOrEmpty(mt_PatrolPlan.Rows[pRow]["BeforeMin"].ToString()))
            {
                CurPlan.BeforeMin = 0;
            }
            else
            {
                CurPlan.BeforeMin = int.Parse(mt_PatrolPlan.Rows[pRow]["BeforeMin"].ToString());
            }
            if (string.IsNullOrEmpty(mt_PatrolPlan.Rows[pRow]["AfterMin"].ToString()))
            {
                CurPlan.AfterMin = 0;
            }
            else
            {
                CurPlan.AfterMin = int.Parse(mt_PatrolPlan.Rows[pRow]["AfterMin"].ToString());
            }
            if (string.IsNullOrEmpty(mt_PatrolPlan.Rows[pRow]["Style"].ToString()))
            {
                CurPlan.Style = 0;
            }
            else
            {
                CurPlan.Style = int.Parse(mt_PatrolPlan.Rows[pRow]["Style"].ToString());
            }
            // bool.Parse accepts only "True" or "False" text, in any case. Any other value stops
            // the whole analysis.
            CurPlan.IsBatch = bool.Parse(mt_PatrolPlan.Rows[pRow]["IsBatch"].ToString());
            CurPlan.IsGroup = bool.Parse(mt_PatrolPlan.Rows[pRow]["IsGroup"].ToString());
            // An empty TagID means the task has no reading at all. It is then recorded as an
            // absence for the default user.
            CurPlan.RealTags = mt_PatrolPlan.Rows[pRow]["TagID"].ToString();

            if (!string.IsNullOrEmpty(CurPlan.RealTags))
            {
                // 初始化实巡信息,给实巡点加上参数与索引
                if (CurPlan.RealDict == null)
                {
                    // The same collections are reused for every task, so they are cleared instead
                    // of reallocated.
                    CurPlan.RealDict = new Dictionary<int, List<RealSnap>>();
                    // RealDict and ExceptRows are created for the first task that has readings and
                    // are reused afterwards.
                    CurPlan.ExceptRows = new List<int>();
                }
                else
                {
                    CurPlan.RealDict.Clear();
                    CurPlan.ExceptRows.Clear();
                }

                // IsStart is reset so the first matched reading of this task sets RealStart.
                CurPlan.IsStart = false;
                // Seeds the duplicate check in StatPlanRecord with the first reading, so an
                // identical second row is skipped.
                CurPlan.PriorPin2 = int.Parse(mt_PatrolPlan.Rows[pRow]["RecordPin2"].ToString());
                CurPlan.PriorTagID = int.Parse(mt_PatrolPlan.Rows[pRow]["TagID"].ToString());

                // 分析应与实际比对的情况
                CurPlan.TagArray = CurPlan.ShouldTags.Split(new char[] { ',', ';' });
                // Splitting on both ',' and ';' flattens the groups into one ordered sequence. The
                // ';' positions are kept separately in GroupArray.
                CurPlan.TagIndex = 0;

                // Every task starts at the first tag and the first group.
                CurPlan.GroupIndex = 0;
                if (CurPlan.IsGroup)
                {
                    string[] group = CurPlan.ShouldTags.Split(';');
                    CurPlan.RealUsers = new PlanUser[group.Length];
                    // One PlanUser per group. The first person to read a tag in a group becomes
                    // that group's person.
                    CurPlan.GroupArray = new int[group.Length];
                    CurPlan.GroupArray[0] = 0;
                    // Each start is the previous start plus the previous group's tag count. For
                    // "1,2;3,4,5;6", group 1 starts at 0 + 2 = 2 and group 2 at 2 + 3 = 5.
                    for (int i = 1; i < group.Length; i++)
                    {
                        // GroupArray[i] is the index in TagArray where group i starts. For
                        // "1,2;3,4,5;6" it becomes [0,2,5] and TagArray holds six tags.
                        CurPlan.GroupArray[i] = CurPlan.GroupArray[i - 1] + group[i - 1].Split(',').Length;
                    }
                }
                else
                {
                    // A task without groups has a single person for the whole sequence.
                    CurPlan.RealUsers = new PlanUser[1];
                }

                if (CurPlan.Style == (int)TimeType.CustomTime || CurPlan.Style == (int)TimeType.InturalTime)
                {
                    int IntervalTime = 0;
                    string[] interval = CurPlan.Intervals.Split(',');
                    // Errors is split the same way. Each entry is the allowed deviation in minutes
                    // around that tag's slot.
                    string[] error = CurPlan.Errors.Split(',');
                    int length = interval.Length;

                    CurPlan.IntervalFirst = new int[length];
                    CurPlan.IntervalArray = new int[length];
                    CurPlan.ErrorArray = new int[length];

                    for (int i = 0; i < length; i++)
                    {
                        CurPlan.IntervalArray[i] = int.Parse(interval[i]);
                        CurPlan.ErrorArray[i] = int.Parse(error[i]);
                        IntervalTime += CurPlan.IntervalArray[i];
                        // IntervalFirst holds running totals of minutes from the plan start.
                        // Intervals "0,10,15" give [0,10,25]. Errors needs at least as many
                        // entries as Intervals, and CheckCustomInterVal needs one entry per tag.
                        CurPlan.IntervalFirst[i] = IntervalTime;
                    }
                }
            }
            else
            {
                // The default user has Pin2 0. CurPlanToRecord reads that as an absence.
                CurPlan.RealUsers = new PlanUser[1];
                // 初始化巡逻人员信息
                SetDefaultUserToPlan();
            }

            // 添加一行数据到巡更详情
            if (!string.IsNullOrEmpty(CurPlan.RealTags))
            {
                // The first reading of the task is compared here. StatPlanRecord handles the
                // following ones.
                CheckRecord(pRow, CurPlan.PriorTagID);
            }


        }

        /// <summary>
        /// 统计巡更任务
        /// </summary>
        private void StatPlanRecord()
        {
            // Resets the sentinel so the first row always starts a new task.
            CurPlan.PlanID = 0;
            if (mt_PatrolPlan.Rows.Count > 0)
            {
                // The count is taken once. No rows are added to the table during the walk.
                int RecordCount = mt_PatrolPlan.Rows.Count;
                for (int nRow = 0; nRow < RecordCount; nRow++)
                {
                    // 比对是否为相同的计划任务
                    if (CurPlan.PlanID == int.Parse(mt_PatrolPlan.Rows[nRow]["PlanID"].ToString())
                        && DateTime.Parse(CurPlan.PlanDate) == DateTime.Parse(mt_PatrolPlan.Rows[nRow]["PlanDate"].ToString()))
                    {
                        // 比对是否为当前计划
                        int Pin2 = int.Parse(mt_PatrolPlan.Rows[nRow]["RecordPin2"].ToString());
                        int TagID = int.Parse(mt_PatrolPlan.Rows[nRow]["TagID"].ToString());
                        // A reading with the same person and tag as the one before it is skipped.
                        // A card read twice in a row counts once and does not show up as an extra
                        // reading.
                        if ((CurPlan.PriorPin2 != Pin2) || (CurPlan.PriorTagID != TagID))
                        {
                            // The prior values move only for readings that are kept. A run of
                            // identical readings is therefore compared against its first reading.
                            CurPlan.PriorPin2 = Pin2;
                            CurPlan.PriorTagID = TagID;
                            // RealTags keeps the deduplicated sequence of tags read, which is
                            // shown in the master row.
                            CurPlan.RealTags += "," + TagID.ToString();
                            // Each kept reading after the first goes through CheckRecord, just as
                            // RecordToCurPlan sends the first one there.
                            CheckRecord(nRow, TagID);
                        }
                    }
                    else
                    {
                        // PlanID 0 is the start sentinel set above. The first row therefore opens
                        // a task without analysing an empty one. A real task with PlanID 0 would
                        // be merged into that start.
                        if (CurPlan.PlanID != 0)
                        {
                            // 分析快照,以计划任务为基准进行分析
                            AnalyseRealSnap();
                        }
                        // 赋值当前计划任务
                        RecordToCurPlan(nRow);
                    }

                    if (nRow * 30 / RecordCount != nRow - 30 / RecordCount) // 等于30除以大小的商数乘以进度条步长
                    {
                        m_waitform.ShowProgress(70 + nRow * 30 / RecordCount);
                    }
                }
                // 避免漏项未更新到统计项数据
                AnalyseRealSnap();

                // The plan rows are only needed during matching, so they are dropped once all
                // tasks are analysed.
                mt_PatrolPlan.Rows.Clear();
            }

        }

        /// <summary>
        /// 加载巡更任务应巡点改动资料
        /// </summary>
        private void LoadHisTagList()
        {
            // Rebuilt for every analysis from the tag history within the query range.
            m_ShouldModels.Clear();
            DataSet ds = RecordLogBll.GetHisTagList(m_StatModel.StartTime, m_StatModel.FinishTime);
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    HisModel his = new HisModel();
                    // Same parsing as LoadHisEventList. A parse error here ends the analysis
                    // through QueryData's catch.
                    his.ID = int.Parse(ds.Tables[0].Rows[i]["TagID"].ToString());
                    his.Name = ds.Tables[0].Rows[i]["TagName"].ToString();
                    his.MinTime = DateTime.Parse(ds.Tables[0].Rows[i]["StartTime"].ToString());
                    if (string.IsNullOrEmpty(ds.Tables[0].Rows[i]["FinishTime"].ToString()))
                    {
                        his.MaxTime = DateTime.Parse(ds.Tables[0].Rows[i]["CurTime"].ToString());
                    }
                    else
                    {
                        his.MaxTime = DateTime.Parse(ds.Tables[0].Rows[i]["FinishTime"].ToString());
                    }
                    if (m_ShouldModels.ContainsKey(his.ID))
                    {
                        m_ShouldModels[his.ID].Add(his);
                    }
                    else
                    {
                        List<HisModel> liHis = new List<HisModel>();
                        liHis.Add(his);
                        m_ShouldModels.Add(his.ID, liHis);
                    }
                }
            }
        }

        /// <summary>
        /// 根据计划日期查找应巡点
        /// </summary>
        private string GetShouldName(int TagID)
        {
            string strShouldName = string.Empty;
            if (m_ShouldModels.ContainsKey(TagID))
            {
                List<HisModel> liHis = m_ShouldModels[TagID];
                // When several intervals cover the plan start, the first one in load order wins.
                for (int i = 0; i < liHis.Count; i++)
                {
                    // Uses the tag name in effect at the plan start; a renamed tag shows the name
                    // it had then. Empty when no history interval covers that time.
                    if (liHis[i].MinTime <= CurPlan.PlanStart && liHis[i].MaxTime >= CurPlan.PlanStart)
                    {
                        strShouldName = liHis[i].Name;
                        break;
                    }
                }
            }
            return strShouldName;
        }

        /// <summary>
        /// 附加异常信息,用于明细表中
        /// </summary>
        /// <param name="strMsgs">之前字符串</param>
        /// <param name="curMsg">当前语言字段</param>
        /// <returns>返回合并后的字符串</returns>
        private string AppendMessage(string strMsgs, string curMsg)
        {
            // Unlike AppendField, the new part is a text key, which is localised here, and the
            // separator is " + ".
            string strMsg = string.Empty;
            if (string.IsNullOrEmpty(strMsgs))
            {
                strMsg = SysDialogs.GetText(curMsg);
            }
            else if (string.IsNullOrEmpty(curMsg))
            {
                strMsg = strMsgs;
            }
            else
            {
                strMsg = strMsgs + " + " + SysDialogs.GetText(curMsg);
            }
            return strMsg;
        }

        /// <summary>
        /// 初始化巡更点巡更状态
        /// </summary>
        private void IniTagStatus()
        {
            // One slot per status kind, matched by index between writers and AppendShowRecord.
            for (int i = 0; i < m_TagStatus.Length; i++)
            {
                m_TagStatus[i] = string.Empty;
            }
        }

        /// <summary>
        /// 计算完毕后,直接将巡更点数据显示到巡更报表详情中
        /// </summary>
        /// <param name="pRow"></param>
        private void AppendShowRecord(int pRow)
        {
            // Example: with the late and failed-verification slots set, the remark is their two
            // localised texts joined with " + ". With every slot empty, the remark is empty.
            string strMsg = string.Empty;
            // Statuses are joined in slot order with " + " and localised.
            for (int i = 0; i < m_TagStatus.Length; i++)
            {
                strMsg = AppendMessage(strMsg, m_TagStatus[i]);
            }

            DataRow dr = mt_Detail.NewRow();
            // The key is the plan date as yyyyMMdd, a dash and PlanID. It must equal the master
            // row's key for the detail to appear under it.
            dr["Key"] = DateTime.Parse(CurPlan.PlanDate).ToString("yyyyMMdd") + "-" + CurPlan.PlanID.ToString();

            int TagID;
            // 应巡点不存在
            if (string.IsNullOrEmpty(m_TagStatus[(int)StatusIndex.MorePoint]))
            {
                // When the MorePoint slot is empty, the row shows the scheduled tag at TagIndex.
                // TagIndex must then be inside TagArray.
                TagID = int.Parse(CurPlan.TagArray[CurPlan.TagIndex]);
                // The scheduled tag's ID and its name at plan start fill the expected-tag columns.
                dr["TagID"] = TagID;
                dr["TagName"] = GetShouldName(TagID);
            }

            // 实巡点存在
            if (string.IsNullOrEmpty(m_TagStatus[(int)StatusIndex.LeakPoint] + m_TagStatus[(int)StatusIndex.Remain]))
            {
                // The reading's own columns are filled only when the LeakPoint and Remain slots
                // are both empty.
                dr["RealID"] = mt_PatrolPlan.Rows[pRow]["TagID"];
                // The reading's columns come from row pRow of mt_PatrolPlan. AnalyseRealSnap
                // passes row 0 for tags that have no reading, and this block is skipped for them.
                dr["RealTag"] = mt_PatrolPlan.Rows[pRow]["TagName"];
                dr["ReadingTime"] = mt_PatrolPlan.Rows[pRow]["ReadingTime"];
                dr["Pin2"] = mt_PatrolPlan.Rows[pRow]["RecordPin2"];
                dr["Name"] = mt_PatrolPlan.Rows[pRow]["RecordName"];
                dr["LastName"] = mt_PatrolPlan.Rows[pRow]["RecordLastName"];
            }

            // The statuses are cleared after every detail row, so a flag raised for one reading
            // never carries into the next row.
            dr["Remark"] = strMsg;
            mt_Detail.Rows.Add(dr);

            // 初始化细节信息
            IniTagStatus();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源,为 true;否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The tab items and the context menu are
            // registered in it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            this.DetailView = new GridView();
            this.clm_Detail_Key = new GridColumn();
            this.clm_Detail_TagID = new GridColumn();
            this.clm_Detail_Tag = new GridColumn();
            this.clm_Detail_Interval = new GridColumn();
            this.clm_Detail_Error = new GridColumn();
            this.clm_Detail_RealID = new GridColumn();
            this.clm_Detail_RealTag = new GridColumn();
            this.clm_Detail_Pin2 = new GridColumn();
            this.clm_Detail_Name = new GridColumn();
            this.clm_Detail_LastName = new GridColumn();
            this.clm_Detail_Time = new GridColumn();
            this.clm_Detail_Remark = new GridColumn();
            this.gc_Report = new GridControl();
            this.MasterView = new GridView();
            this.clm_Master_Key = new GridColumn();
            this.clm_Master_PlanID = new GridColumn();
            this.clm_Master_Route = new GridColumn();
            this.clm_Master_Pin2 = new GridColumn();
            this.clm_Master_Name = new GridColumn();
            this.clm_Master_LastName = new GridColumn();
            this.clm_Master_PlanDate = new GridColumn();
            this.repositoryItemTextEdit5 = new RepositoryItemTextEdit();
            this.clm_Master_StartTime = new GridColumn();
            this.clm_Master_FinishTime = new GridColumn();
            this.clm_Master_RoundMin = new GridColumn();
            this.clm_Master_ShouldTags = new GridColumn();
            this.clm_Master_RealTags = new GridColumn();
            this.clm_Master_RealStart = new GridColumn();
            this.clm_Master_RealFinish = new GridColumn();
            this.clm_Master_Remark = new GridColumn();
            this.repositoryItemHyperLinkEdit2 = new RepositoryItemHyperLinkEdit();
            this.repositoryItemTextEdit3 = new RepositoryItemTextEdit();
            this.MenuPanelEx = new System.Windows.Forms.ToolStrip();
            this.btn_Reset = new System.Windows.Forms.ToolStripButton();
            this.btn_Original = new System.Windows.Forms.ToolStripButton();
            this.btn_Statistical = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Export = new System.Windows.Forms.ToolStripButton();
            this.btn_Print = new System.Windows.Forms.ToolStripButton();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.gbx_SearchCondition = new System.Windows.Forms.GroupBox();
            this.btn_SelectUser = new System.Windows.Forms.Button();
            this.txt_Pin2 = new DevExpress.XtraEditors.TextEdit();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtBeginTime = new System.Windows.Forms.DateTimePicker();
            this.cmb_Event = new System.Windows.Forms.ComboBox();
            this.lbl_EvnetType = new System.Windows.Forms.Label();
            this.lbl_UserPin2 = new System.Windows.Forms.Label();
            this.cmb_Route = new System.Windows.Forms.ComboBox();
            this.lbl_Route = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtBeginDate = new System.Windows.Forms.DateTimePicker();
            this.lbl_DateTime = new System.Windows.Forms.Label();
            this.tc_Report = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.ti_Report = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.gc_Record = new GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Original = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Statistical = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.RecordView = new GridView();
            this.clm_Record_Route = new GridColumn();
            this.clm_Record_Tags = new GridColumn();
            this.clm_Record_TagID = new GridColumn();
            this.clm_Record_TagName = new GridColumn();
            this.clm_Record_Style = new GridColumn();
            this.clm_Record_Pin2 = new GridColumn();
            this.clm_Record_Name = new GridColumn();
            this.clm_Record_LastName = new GridColumn();
            this.clm_Record_ReadingTime = new GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.clm_Record_CardNo = new GridColumn();
            this.clm_Record_EventName = new GridColumn();
            this.ti_Record = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.gc_Statistical = new GridControl();
            this.StatView = new GridView();
            this.clm_Stat_Pin2 = new GridColumn();
            this.clm_Stat_Name = new GridColumn();
            this.clm_Stat_LastName = new GridColumn();
            this.clm_Stat_PlanQty = new GridColumn();
            this.clm_Stat_RealQty = new GridColumn();
            this.clm_Stat_OKQty = new GridColumn();
            this.clm_Stat_VSFailed = new GridColumn();
            this.clm_Stat_OverTime = new GridColumn();
            this.clm_Stat_MorePoint = new GridColumn();
            this.clm_Stat_RepPatrol = new GridColumn();
            this.clm_Stat_ErrPoint = new GridColumn();
            this.clm_Stat_LeakPoint = new GridColumn();
            this.clm_Stat_LackQty = new GridColumn();
            this.clm_Stat_OKLV = new GridColumn();
            this.repositoryItemCalcEdit1 = new RepositoryItemCalcEdit();
            this.repositoryItemProgressBar1 = new RepositoryItemProgressBar();
            this.repositoryItemMarqueeProgressBar1 = new RepositoryItemMarqueeProgressBar();
            this.repositoryItemTrackBar1 = new RepositoryItemTrackBar();
            this.repositoryItemProgressBar2 = new RepositoryItemProgressBar();
            this.repositoryItemTextEdit4 = new RepositoryItemTextEdit();
            this.ti_Stat = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.DetailView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Report)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            this.MenuPanelEx.SuspendLayout();
            this.gbx_SearchCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Pin2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tc_Report)).BeginInit();
            this.tc_Report.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Record)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecordView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.tabControlPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Statistical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            this.SuspendLayout();
            // 
            // DetailView
            // 
            this.DetailView.Columns.AddRange(new GridColumn[] {
            this.clm_Detail_Key,
            this.clm_Detail_TagID,
            this.clm_Detail_Tag,
            this.clm_Detail_Interval,
            this.clm_Detail_Error,
            this.clm_Detail_RealID,
            this.clm_Detail_RealTag,
            this.clm_Detail_Pin2,
            this.clm_Detail_Name,
            this.clm_Detail_LastName,
            this.clm_Detail_Time,
            this.clm_Detail_Remark});
            this.DetailView.GridControl = this.gc_Report;
            this.DetailView.Name = "DetailView";
            this.DetailView.OptionsBehavior.Editable = false;
            this.DetailView.OptionsBehavior.FocusLeaveOnTab = true;
            this.DetailView.OptionsNavigation.UseTabKey = false;
            this.DetailView.OptionsView.ShowGroupPanel = false;
            this.DetailView.PaintStyleName = "Office2003";
            this.DetailView.ViewCaption = "详细情况";
            // 
            // clm_Detail_Key
            // 
            this.clm_Detail_Key.Caption = "Key";
            this.clm_Detail_Key.Name = "clm_Detail_Key";
            // 
            // clm_Detail_TagID
            // 
            this.clm_Detail_TagID.Caption = "应巡编号";
            this.clm_Detail_TagID.MinWidth = 60;
            this.clm_Detail_TagID.Name = "clm_Detail_TagID";
            this.clm_Detail_TagID.Visible = true;
            this.clm_Detail_TagID.VisibleIndex = 0;
            this.clm_Detail_TagID.Width = 60;
            // 
            // clm_Detail_Tag
            // 
            this.clm_Detail_Tag.Caption = "应巡名称";
            this.clm_Detail_Tag.MinWidth = 80;
            this.clm_Detail_Tag.Name = "clm_Detail_Tag";
            this.clm_Detail_Tag.Visible = true;
            this.clm_Detail_Tag.VisibleIndex = 1;
            this.clm_Detail_Tag.Width = 89;
            // 
            // clm_Detail_Interval
            // 
            this.clm_Detail_Interval.Caption = "间隔";
            this.clm_Detail_Interval.Name = "clm_Detail_Interval";
            this.clm_Detail_Interval.Visible = true;
            this.clm_Detail_Interval.VisibleIndex = 2;
            this.clm_Detail_Interval.Width = 45;
            // 
            // clm_Detail_Error
            // 
            this.clm_Detail_Error.Caption = "误差";
            this.clm_Detail_Error.Name = "clm_Detail_Error";
            this.clm_Detail_Error.Visible = true;
            this.clm_Detail_Error.VisibleIndex = 3;
            this.clm_Detail_Error.Width = 45;
            // 
            // clm_Detail_RealID
            // 
            this.clm_Detail_RealID.Caption = "实巡编号";
            this.clm_Detail_RealID.MinWidth = 60;
            this.clm_Detail_RealID.Name = "clm_Detail_RealID";
            this.clm_Detail_RealID.Visible = true;
            this.clm_Detail_RealID.VisibleIndex = 4;
            this.clm_Detail_RealID.Width = 60;
            // 
            // clm_Detail_RealTag
            // 
            this.clm_Detail_RealTag.Caption = "实巡名称";
            this.clm_Detail_RealTag.MinWidth = 80;
            this.clm_Detail_RealTag.Name = "clm_Detail_RealTag";
            this.clm_Detail_RealTag.Visible = true;
            this.clm_Detail_RealTag.VisibleIndex = 5;
            this.clm_Detail_RealTag.Width = 80;
            // 
            // clm_Detail_Pin2
            // 
            this.clm_Detail_Pin2.Caption = "人员编号";
            this.clm_Detail_Pin2.MinWidth = 60;
            this.clm_Detail_Pin2.Name = "clm_Detail_Pin2";
            this.clm_Detail_Pin2.Visible = true;
            this.clm_Detail_Pin2.VisibleIndex = 7;
            this.clm_Detail_Pin2.Width = 60;
            // 
            // clm_Detail_Name
            // 
            this.clm_Detail_Name.Caption = "姓名";
            this.clm_Detail_Name.MinWidth = 80;
            this.clm_Detail_Name.Name = "clm_Detail_Name";
            this.clm_Detail_Name.Visible = true;
            this.clm_Detail_Name.VisibleIndex = 8;
            this.clm_Detail_Name.Width = 80;
            // 
            // clm_Detail_LastName
            // 
            this.clm_Detail_LastName.Caption = "姓氏";
            this.clm_Detail_LastName.MinWidth = 80;
            this.clm_Detail_LastName.Name = "clm_Detail_LastName";
            this.clm_Detail_LastName.Visible = true;
            this.clm_Detail_LastName.VisibleIndex = 9;
            this.clm_Detail_LastName.Width = 80;
            // 
            // clm_Detail_Time
            // 
            this.clm_Detail_Time.Caption = "巡更时间";
            this.clm_Detail_Time.MinWidth = 100;
            this.clm_Detail_Time.Name = "clm_Detail_Time";
            this.clm_Detail_Time.Visible = true;
            this.clm_Detail_Time.VisibleIndex = 6;
            this.clm_Detail_Time.Width = 100;
            // 
            // clm_Detail_Remark
            // 
            this.clm_Detail_Remark.Caption = "描述";
            this.clm_Detail_Remark.MinWidth = 80;
            this.clm_Detail_Remark.Name = "clm_Detail_Remark";
            this.clm_Detail_Remark.Visible = true;
            this.clm_Detail_Remark.VisibleIndex = 10;
            this.clm_Detail_Remark.Width = 80;
            // 
            // gc_Report
            // 
            this.gc_Report.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.DetailView;
            gridLevelNode1.RelationName = "SubView";
            this.gc_Report.LevelTree.Nodes.AddRange(new GridLevelNode[] {
            gridLevelNode1});
            this.gc_Report.Location = new System.Drawing.Point(1, 1);
            this.gc_Report.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.gc_Report.MainView = this.MasterView;
            this.gc_Report.Name = "gc_Report";
            this.gc_Report.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit5,
            this.repositoryItemHyperLinkEdit2});
            this.gc_Report.Size = new System.Drawing.Size(898, 285);
            this.gc_Report.TabIndex = 25;
            this.gc_Report.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MasterView,
            this.DetailView});
            // 
            // MasterView
            // 
            this.MasterView.Columns.AddRange(new GridColumn[] {
            this.clm_Master_Key,
            this.clm_Master_PlanID,
            this.clm_Master_Route,
            this.clm_Master_Pin2,
            this.clm_Master_Name,
            this.clm_Master_LastName,
            this.clm_Master_PlanDate,
            this.clm_Master_StartTime,
            this.clm_Master_FinishTime,
            this.clm_Master_RoundMin,
            this.clm_Master_ShouldTags,
            this.clm_Master_RealTags,
            this.clm_Master_RealStart,
            this.clm_Master_RealFinish,
            this.clm_Master_Remark});
            this.MasterView.GridControl = this.gc_Report;
            this.MasterView.Name = "MasterView";
            this.MasterView.OptionsBehavior.Editable = false;
            this.MasterView.OptionsView.RowAutoHeight = true;
            this.MasterView.OptionsView.ShowGroupPanel = false;
            this.MasterView.PaintStyleName = "Office2003";
            // 
            // clm_Master_Key
            // 
            this.clm_Master_Key.Caption = "Key";
            this.clm_Master_Key.Name = "clm_Master_Key";
            // 
            // clm_Master_PlanID
            // 
            this.clm_Master_PlanID.Caption = "编号";
            this.clm_Master_PlanID.Name = "clm_Master_PlanID";
            this.clm_Master_PlanID.OptionsFilter.AllowFilter = false;
            // 
            // clm_Master_Route
            // 
            this.clm_Master_Route.Caption = "巡更路线";
            this.clm_Master_Route.Name = "clm_Master_Route";
            this.clm_Master_Route.Visible = true;
            this.clm_Master_Route.VisibleIndex = 0;
            this.clm_Master_Route.Width = 101;
            // 
            // clm_Master_Pin2
            // 
            this.clm_Master_Pin2.Caption = "人员编号";
            this.clm_Master_Pin2.Name = "clm_Master_Pin2";
            this.clm_Master_Pin2.Width = 65;
            // 
            // clm_Master_Name
            // 
            this.clm_Master_Name.Caption = "姓名";
            this.clm_Master_Name.Name = "clm_Master_Name";
            this.clm_Master_Name.Width = 57;
            // 
            // clm_Master_LastName
            // 
            this.clm_Master_LastName.Caption = "姓氏";
            this.clm_Master_LastName.Name = "clm_Master_LastName";
            this.clm_Master_LastName.Width = 55;
            // 
            // clm_Master_PlanDate
            // 
            this.clm_Master_PlanDate.Caption = "任务日期";
            this.clm_Master_PlanDate.ColumnEdit = this.repositoryItemTextEdit5;
            this.clm_Master_PlanDate.Name = "clm_Master_PlanDate";
            this.clm_Master_PlanDate.Visible = true;
            this.clm_Master_PlanDate.VisibleIndex = 1;
            this.clm_Master_PlanDate.Width = 60;
            // 
            // repositoryItemTextEdit5
            // 
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            // 
            // clm_Master_StartTime
            // 
            this.clm_Master_StartTime.Caption = "开始时间";
            this.clm_Master_StartTime.Name = "clm_Master_StartTime";
            this.clm_Master_StartTime.Visible = true;
            this.clm_Master_StartTime.VisibleIndex = 2;
            this.clm_Master_StartTime.Width = 54;
            // 
            // clm_Master_FinishTime
            // 
            this.clm_Master_FinishTime.Caption = "结束时间";
            this.clm_Master_FinishTime.Name = "clm_Master_FinishTime";
            this.clm_Master_FinishTime.Visible = true;
            this.clm_Master_FinishTime.VisibleIndex = 3;
            this.clm_Master_FinishTime.Width = 61;
            // 
            // clm_Master_RoundMin
            // 
            this.clm_Master_RoundMin.Caption = "限时";
            this.clm_Master_RoundMin.Name = "clm_Master_RoundMin";
            this.clm_Master_RoundMin.Visible = true;
            this.clm_Master_RoundMin.VisibleIndex = 4;
            this.clm_Master_RoundMin.Width = 65;
            // 
            // clm_Master_ShouldTags
            // 
            this.clm_Master_ShouldTags.Caption = "应巡序列";
            this.clm_Master_ShouldTags.Name = "clm_Master_ShouldTags";
            this.clm_Master_ShouldTags.OptionsFilter.AllowFilter = false;
            this.clm_Master_ShouldTags.Visible = true;
            this.clm_Master_ShouldTags.VisibleIndex = 5;
            this.clm_Master_ShouldTags.Width = 84;
            // 
            // clm_Master_RealTags
            // 
            this.clm_Master_RealTags.Caption = "实巡序列";
            this.clm_Master_RealTags.Name = "clm_Master_RealTags";
            this.clm_Master_RealTags.Visible = true;
            this.clm_Master_RealTags.VisibleIndex = 6;
            this.clm_Master_RealTags.Width = 88;
            // 
            // clm_Master_RealStart
            // 
            this.clm_Master_RealStart.Caption = "实巡开始时间";
            this.clm_Master_RealStart.Name = "clm_Master_RealStart";
            this.clm_Master_RealStart.Visible = true;
            this.clm_Master_RealStart.VisibleIndex = 7;
            // 
            // clm_Master_RealFinish
            // 
            this.clm_Master_RealFinish.Caption = "实巡结束时间";
            this.clm_Master_RealFinish.Name = "clm_Master_RealFinish";
            this.clm_Master_RealFinish.Visible = true;
            this.clm_Master_RealFinish.VisibleIndex = 8;
            // 
            // clm_Master_Remark
            // 
            this.clm_Master_Remark.Caption = "描述";
            this.clm_Master_Remark.Name = "clm_Master_Remark";
            this.clm_Master_Remark.Visible = true;
            this.clm_Master_Remark.VisibleIndex = 9;
            this.clm_Master_Remark.Width = 74;
            // 
            // repositoryItemHyperLinkEdit2
            // 
            this.repositoryItemHyperLinkEdit2.AutoHeight = false;
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.AutoSize = false;
            this.MenuPanelEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Reset,
            this.btn_Original,
            this.btn_Statistical,
            this.toolStripSeparator2,
            this.btn_Export,
            this.btn_Print});
            this.MenuPanelEx.Location = new System.Drawing.Point(0, 0);
            this.MenuPanelEx.Name = "MenuPanelEx";
            this.MenuPanelEx.Size = new System.Drawing.Size(900, 38);
            this.MenuPanelEx.TabIndex = 17;
            this.MenuPanelEx.Text = "toolStrip1";
            // 
            // btn_Reset
            // 
            this.btn_Reset.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_219;
            this.btn_Reset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Reset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Reset.Name = "btn_Reset";
            this.btn_Reset.Size = new System.Drawing.Size(113, 35);
            this.btn_Reset.Text = "重置查询条件";
            this.btn_Reset.Click += new System.EventHandler(this.btn_Reset_Click);
            // 
            // btn_Original
            // 
            this.btn_Original.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_21;
            this.btn_Original.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Original.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Original.Name = "btn_Original";
            this.btn_Original.Size = new System.Drawing.Size(89, 35);
            this.btn_Original.Text = "原始记录";
            this.btn_Original.Click += new System.EventHandler(this.btn_Original_Click);
            // 
            // btn_Statistical
            // 
            this.btn_Statistical.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_81;
            this.btn_Statistical.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Statistical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Statistical.Name = "btn_Statistical";
            this.btn_Statistical.Size = new System.Drawing.Size(89, 35);
            this.btn_Statistical.Text = "统计分析";
            this.btn_Statistical.Click += new System.EventHandler(this.btn_Statistical_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_Export
            // 
            this.btn_Export.Image = Resource.Export;
            this.btn_Export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.Size = new System.Drawing.Size(65, 35);
            this.btn_Export.Text = "导出";
            this.btn_Export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // btn_Print
            // 
            this.btn_Print.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_61;
            this.btn_Print.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(65, 35);
            this.btn_Print.Text = "打印";
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // pnl_Interlock
            // 
            this.pnl_Interlock.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Interlock.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Interlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Interlock.Location = new System.Drawing.Point(0, 38);
            this.pnl_Interlock.Name = "pnl_Interlock";
            this.pnl_Interlock.Size = new System.Drawing.Size(900, 23);
            this.pnl_Interlock.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Interlock.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Interlock.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Interlock.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Interlock.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Interlock.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Interlock.Style.GradientAngle = 90;
            this.pnl_Interlock.TabIndex = 18;
            this.pnl_Interlock.Text = "数据统计";
            // 
            // gbx_SearchCondition
            // 
            this.gbx_SearchCondition.BackColor = System.Drawing.Color.White;
            this.gbx_SearchCondition.Controls.Add(this.btn_SelectUser);
            this.gbx_SearchCondition.Controls.Add(this.txt_Pin2);
            this.gbx_SearchCondition.Controls.Add(this.dtEndTime);
            this.gbx_SearchCondition.Controls.Add(this.dtBeginTime);
            this.gbx_SearchCondition.Controls.Add(this.cmb_Event);
            this.gbx_SearchCondition.Controls.Add(this.lbl_EvnetType);
            this.gbx_SearchCondition.Controls.Add(this.lbl_UserPin2);
            this.gbx_SearchCondition.Controls.Add(this.cmb_Route);
            this.gbx_SearchCondition.Controls.Add(this.lbl_Route);
            this.gbx_SearchCondition.Controls.Add(this.dtEndDate);
            this.gbx_SearchCondition.Controls.Add(this.label2);
            this.gbx_SearchCondition.Controls.Add(this.dtBeginDate);
            this.gbx_SearchCondition.Controls.Add(this.lbl_DateTime);
            this.gbx_SearchCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbx_SearchCondition.Location = new System.Drawing.Point(0, 61);
            this.gbx_SearchCondition.Name = "gbx_SearchCondition";
            this.gbx_SearchCondition.Size = new System.Drawing.Size(900, 126);
            this.gbx_SearchCondition.TabIndex = 12;
            this.gbx_SearchCondition.TabStop = false;
            // 
            // btn_SelectUser
            // 
            this.btn_SelectUser.Location = new System.Drawing.Point(571, 92);
            this.btn_SelectUser.Name = "btn_SelectUser";
            this.btn_SelectUser.Size = new System.Drawing.Size(22, 21);
            this.btn_SelectUser.TabIndex = 40;
            this.btn_SelectUser.Text = "…";
            this.btn_SelectUser.UseVisualStyleBackColor = true;
            this.btn_SelectUser.Click += new System.EventHandler(this.btn_SelectUser_Click);
            // 
            // txt_Pin2
            // 
            this.txt_Pin2.EditValue = "";
            this.txt_Pin2.Location = new System.Drawing.Point(130, 92);
            this.txt_Pin2.Name = "txt_Pin2";
            this.txt_Pin2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txt_Pin2.Size = new System.Drawing.Size(438, 21);
            this.txt_Pin2.TabIndex = 38;
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "HH:mm";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(508, 20);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(60, 21);
            this.dtEndTime.TabIndex = 32;
            this.dtEndTime.Value = new System.DateTime(2011, 10, 19, 23, 59, 0, 0);
            // 
            // dtBeginTime
            // 
            this.dtBeginTime.CustomFormat = "HH:mm";
            this.dtBeginTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBeginTime.Location = new System.Drawing.Point(258, 20);
            this.dtBeginTime.Name = "dtBeginTime";
            this.dtBeginTime.ShowUpDown = true;
            this.dtBeginTime.Size = new System.Drawing.Size(60, 21);
            this.dtBeginTime.TabIndex = 30;
            this.dtBeginTime.Value = new System.DateTime(2011, 10, 19, 0, 0, 0, 0);
            // 
            // cmb_Event
            // 
            this.cmb_Event.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Event.FormattingEnabled = true;
            this.cmb_Event.Location = new System.Drawing.Point(443, 56);
            this.cmb_Event.Name = "cmb_Event";
            this.cmb_Event.Size = new System.Drawing.Size(125, 20);
            this.cmb_Event.TabIndex = 37;
            this.cmb_Event.SelectedIndexChanged += new System.EventHandler(this.cmb_Event_SelectedIndexChanged);
            // 
            // lbl_EvnetType
            // 
            this.lbl_EvnetType.AutoSize = true;
            this.lbl_EvnetType.Location = new System.Drawing.Point(339, 60);
            this.lbl_EvnetType.Name = "lbl_EvnetType";
            this.lbl_EvnetType.Size = new System.Drawing.Size(29, 12);
            this.lbl_EvnetType.TabIndex = 44;
            this.lbl_EvnetType.Text = "事件";
            this.lbl_EvnetType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_UserPin2
            // 
            this.lbl_UserPin2.AutoSize = true;
            this.lbl_UserPin2.Location = new System.Drawing.Point(16, 96);
            this.lbl_UserPin2.Name = "lbl_UserPin2";
            this.lbl_UserPin2.Size = new System.Drawing.Size(53, 12);
            this.lbl_UserPin2.TabIndex = 42;
            this.lbl_UserPin2.Text = "人员编号";
            this.lbl_UserPin2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmb_Route
            // 
            this.cmb_Route.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Route.FormattingEnabled = true;
            this.cmb_Route.Location = new System.Drawing.Point(130, 56);
            this.cmb_Route.Name = "cmb_Route";
            this.cmb_Route.Size = new System.Drawing.Size(125, 20);
            this.cmb_Route.TabIndex = 36;
            // 
            // lbl_Route
            // 
            this.lbl_Route.AutoSize = true;
            this.lbl_Route.Location = new System.Drawing.Point(16, 60);
            this.lbl_Route.Name = "lbl_Route";
            this.lbl_Route.Size = new System.Drawing.Size(53, 12);
            this.lbl_Route.TabIndex = 40;
            this.lbl_Route.Text = "巡更路线";
            this.lbl_Route.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(380, 20);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(125, 21);
            this.dtEndDate.TabIndex = 31;
            this.dtEndDate.Value = new System.DateTime(2011, 10, 19, 16, 3, 0, 0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(339, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 12);
            this.label2.TabIndex = 30;
            this.label2.Text = "---";
            // 
            // dtBeginDate
            // 
            this.dtBeginDate.CustomFormat = "yyyy-MM-dd";
            this.dtBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBeginDate.Location = new System.Drawing.Point(130, 20);
            this.dtBeginDate.Name = "dtBeginDate";
            this.dtBeginDate.Size = new System.Drawing.Size(125, 21);
            this.dtBeginDate.TabIndex = 29;
            this.dtBeginDate.Value = new System.DateTime(2011, 10, 19, 16, 3, 0, 0);
            // 
            // lbl_DateTime
            // 
            this.lbl_DateTime.AutoSize = true;
            this.lbl_DateTime.Location = new System.Drawing.Point(16, 24);
            this.lbl_DateTime.Name = "lbl_DateTime";
            this.lbl_DateTime.Size = new System.Drawing.Size(53, 12);
            this.lbl_DateTime.TabIndex = 28;
            this.lbl_DateTime.Text = "起止时间";
            this.lbl_DateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tc_Report
            // 
            this.tc_Report.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tc_Report.CanReorderTabs = true;
            this.tc_Report.Controls.Add(this.tabControlPanel2);
            this.tc_Report.Controls.Add(this.tabControlPanel4);
            this.tc_Report.Controls.Add(this.tabControlPanel1);
            this.tc_Report.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_Report.Location = new System.Drawing.Point(0, 187);
            this.tc_Report.Name = "tc_Report";
            this.tc_Report.SelectedTabFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.tc_Report.SelectedTabIndex = 0;
            this.tc_Report.Size = new System.Drawing.Size(900, 313);
            this.tc_Report.TabIndex = 15;
            this.tc_Report.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tc_Report.Tabs.Add(this.ti_Record);
            this.tc_Report.Tabs.Add(this.ti_Report);
            this.tc_Report.Tabs.Add(this.ti_Stat);
            this.tc_Report.Text = "tabControl1";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.gc_Report);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(900, 287);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 5;
            this.tabControlPanel2.TabItem = this.ti_Report;
            // 
            // ti_Report
            // 
            this.ti_Report.AttachedControl = this.tabControlPanel2;
            this.ti_Report.Name = "ti_Report";
            this.ti_Report.Text = "报表";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.gc_Record);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(900, 287);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.ti_Record;
            // 
            // gc_Record
            // 
            this.gc_Record.ContextMenuStrip = this.contextMenuStrip1;
            this.gc_Record.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Record.Location = new System.Drawing.Point(1, 1);
            this.gc_Record.MainView = this.RecordView;
            this.gc_Record.Name = "gc_Record";
            this.gc_Record.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gc_Record.Size = new System.Drawing.Size(898, 285);
            this.gc_Record.TabIndex = 15;
            this.gc_Record.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RecordView});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Reset,
            this.menu_Original,
            this.menu_Statistical,
            this.toolStripSeparator4,
            this.menu_Export,
            this.menu_Print});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(143, 120);
            // 
            // menu_Reset
            // 
            this.menu_Reset.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_219;
            this.menu_Reset.Name = "menu_Reset";
            this.menu_Reset.Size = new System.Drawing.Size(142, 22);
            this.menu_Reset.Text = "重置查询条件";
            this.menu_Reset.Click += new System.EventHandler(this.btn_Reset_Click);
            // 
            // menu_Original
            // 
            this.menu_Original.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_21;
            this.menu_Original.Name = "menu_Original";
            this.menu_Original.Size = new System.Drawing.Size(142, 22);
            this.menu_Original.Text = "原始记录";
            this.menu_Original.Click += new System.EventHandler(this.btn_Original_Click);
            // 
            // menu_Statistical
            // 
            this.menu_Statistical.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_81;
            this.menu_Statistical.Name = "menu_Statistical";
            this.menu_Statistical.Size = new System.Drawing.Size(142, 22);
            this.menu_Statistical.Text = "统计分析";
            this.menu_Statistical.Click += new System.EventHandler(this.btn_Statistical_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(139, 6);
            // 
            // menu_Export
            // 
            this.menu_Export.Image = global::OBMEVAN.Patrol.Properties.Resources.Export;
            this.menu_Export.Name = "menu_Export";
            this.menu_Export.Size = new System.Drawing.Size(142, 22);
            this.menu_Export.Text = "导出";
            this.menu_Export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // menu_Print
            // 
            this.menu_Print.Image = global::OBMEVAN.Patrol.Properties.Resources.Icon_61;
            this.menu_Print.Name = "menu_Print";
            this.menu_Print.Size = new System.Drawing.Size(142, 22);
            this.menu_Print.Text = "打印";
            // 
            // RecordView
            // 
            this.RecordView.Columns.AddRange(new GridColumn[] {
            this.clm_Record_Route,
            this.clm_Record_Tags,
            this.clm_Record_TagID,
            this.clm_Record_TagName,
            this.clm_Record_Style,
            this.clm_Record_Pin2,
            this.clm_Record_Name,
            this.clm_Record_LastName,
            this.clm_Record_ReadingTime,
            this.clm_Record_CardNo,
            this.clm_Record_EventName});
            this.RecordView.GridControl = this.gc_Record;
            this.RecordView.Name = "RecordView";
            this.RecordView.OptionsBehavior.Editable = false;
            this.RecordView.OptionsView.RowAutoHeight = true;
            this.RecordView.OptionsView.ShowGroupPanel = false;
            this.RecordView.PaintStyleName = "Office2003";
            // 
            // clm_Record_Route
            // 
            this.clm_Record_Route.Caption = "巡更路线";
            this.clm_Record_Route.Name = "clm_Record_Route";
            this.clm_Record_Route.Visible = true;
            this.clm_Record_Route.VisibleIndex = 0;
            this.clm_Record_Route.Width = 106;
            // 
            // clm_Record_Tags
            // 
            this.clm_Record_Tags.Caption = "地点序列";
            this.clm_Record_Tags.Name = "clm_Record_Tags";
            this.clm_Record_Tags.Visible = true;
            this.clm_Record_Tags.VisibleIndex = 1;
            this.clm_Record_Tags.Width = 84;
            // 
            // clm_Record_TagID
            // 
            this.clm_Record_TagID.Caption = "实巡编号";
            this.clm_Record_TagID.Name = "clm_Record_TagID";
            this.clm_Record_TagID.Visible = true;
            this.clm_Record_TagID.VisibleIndex = 2;
            this.clm_Record_TagID.Width = 59;
            // 
            // clm_Record_TagName
            // 
            this.clm_Record_TagName.Caption = "实巡名称";
            this.clm_Record_TagName.Name = "clm_Record_TagName";
            this.clm_Record_TagName.Visible = true;
            this.clm_Record_TagName.VisibleIndex = 3;
            this.clm_Record_TagName.Width = 71;
            // 
            // clm_Record_Style
            // 
            this.clm_Record_Style.Caption = "类型";
            this.clm_Record_Style.Name = "clm_Record_Style";
            this.clm_Record_Style.Width = 85;
            // 
            // clm_Record_Pin2
            // 
            this.clm_Record_Pin2.Caption = "人员编号";
            this.clm_Record_Pin2.Name = "clm_Record_Pin2";
            this.clm_Record_Pin2.Visible = true;
            this.clm_Record_Pin2.VisibleIndex = 4;
            this.clm_Record_Pin2.Width = 54;
            // 
            // clm_Record_Name
            // 
            this.clm_Record_Name.Caption = "姓名";
            this.clm_Record_Name.Name = "clm_Record_Name";
            this.clm_Record_Name.Visible = true;
            this.clm_Record_Name.VisibleIndex = 5;
            this.clm_Record_Name.Width = 59;
            // 
            // clm_Record_LastName
            // 
            this.clm_Record_LastName.Caption = "姓氏";
            this.clm_Record_LastName.Name = "clm_Record_LastName";
            this.clm_Record_LastName.Visible = true;
            this.clm_Record_LastName.VisibleIndex = 6;
            this.clm_Record_LastName.Width = 67;
            // 
            // clm_Record_ReadingTime
            // 
            this.clm_Record_ReadingTime.Caption = "巡更时间";
            this.clm_Record_ReadingTime.ColumnEdit = this.repositoryItemTextEdit1;
            this.clm_Record_ReadingTime.Name = "clm_Record_ReadingTime";
            this.clm_Record_ReadingTime.Visible = true;
            this.clm_Record_ReadingTime.VisibleIndex = 7;
            this.clm_Record_ReadingTime.Width = 62;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // clm_Record_CardNo
            // 
            this.clm_Record_CardNo.Caption = "卡号";
            this.clm_Record_CardNo.Name = "clm_Record_CardNo";
            this.clm_Record_CardNo.OptionsFilter.AllowFilter = false;
            this.clm_Record_CardNo.Width = 107;
            // 
            // clm_Record_EventName
            // 
            this.clm_Record_EventName.Caption = "事件";
            this.clm_Record_EventName.Name = "clm_Record_EventName";
            this.clm_Record_EventName.Visible = true;
            this.clm_Record_EventName.VisibleIndex = 8;
            this.clm_Record_EventName.Width = 72;
            // 
            // ti_Record
            // 
            this.ti_Record.AttachedControl = this.tabControlPanel1;
            this.ti_Record.Name = "ti_Record";
            this.ti_Record.Text = "原始记录";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.gc_Statistical);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(900, 287);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 4;
            this.tabControlPanel4.TabItem = this.ti_Stat;
            // 
            // gc_Statistical
            // 
            this.gc_Statistical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Statistical.Location = new System.Drawing.Point(1, 1);
            this.gc_Statistical.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.gc_Statistical.MainView = this.StatView;
            this.gc_Statistical.Name = "gc_Statistical";
            this.gc_Statistical.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCalcEdit1,
            this.repositoryItemProgressBar1,
            this.repositoryItemMarqueeProgressBar1,
            this.repositoryItemTrackBar1,
            this.repositoryItemProgressBar2,
            this.repositoryItemTextEdit4});
            this.gc_Statistical.Size = new System.Drawing.Size(898, 285);
            this.gc_Statistical.TabIndex = 24;
            this.gc_Statistical.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.StatView});
            // 
            // StatView
            // 
            this.StatView.Columns.AddRange(new GridColumn[] {
            this.clm_Stat_Pin2,
            this.clm_Stat_Name,
            this.clm_Stat_LastName,
            this.clm_Stat_PlanQty,
            this.clm_Stat_RealQty,
            this.clm_Stat_OKQty,
            this.clm_Stat_VSFailed,
            this.clm_Stat_OverTime,
            this.clm_Stat_MorePoint,
            this.clm_Stat_RepPatrol,
            this.clm_Stat_ErrPoint,
            this.clm_Stat_LeakPoint,
            this.clm_Stat_LackQty,
            this.clm_Stat_OKLV});
            this.StatView.GridControl = this.gc_Statistical;
            this.StatView.Name = "StatView";
            this.StatView.OptionsBehavior.Editable = false;
            this.StatView.OptionsView.RowAutoHeight = true;
            this.StatView.OptionsView.ShowGroupPanel = false;
            this.StatView.PaintStyleName = "Office2003";
            // 
            // clm_Stat_Pin2
            // 
            this.clm_Stat_Pin2.Caption = "人员编号";
            this.clm_Stat_Pin2.Name = "clm_Stat_Pin2";
            this.clm_Stat_Pin2.Visible = true;
            this.clm_Stat_Pin2.VisibleIndex = 0;
            this.clm_Stat_Pin2.Width = 55;
            // 
            // clm_Stat_Name
            // 
            this.clm_Stat_Name.Caption = "姓名";
            this.clm_Stat_Name.Name = "clm_Stat_Name";
            this.clm_Stat_Name.Visible = true;
            this.clm_Stat_Name.VisibleIndex = 1;
            this.clm_Stat_Name.Width = 89;
            // 
            // clm_Stat_LastName
            // 
            this.clm_Stat_LastName.Caption = "姓氏";
            this.clm_Stat_LastName.Name = "clm_Stat_LastName";
            this.clm_Stat_LastName.Visible = true;
            this.clm_Stat_LastName.VisibleIndex = 2;
            this.clm_Stat_LastName.Width = 70;
            // 
            // clm_Stat_PlanQty
            // 
            this.clm_Stat_PlanQty.Caption = "应巡";
            this.clm_Stat_PlanQty.Name = "clm_Stat_PlanQty";
            this.clm_Stat_PlanQty.Visible = true;
            this.clm_Stat_PlanQty.VisibleIndex = 3;
            this.clm_Stat_PlanQty.Width = 59;
            // 
            // clm_Stat_RealQty
            // 
            this.clm_Stat_RealQty.Caption = "实巡";
            this.clm_Stat_RealQty.Name = "clm_Stat_RealQty";
            this.clm_Stat_RealQty.Visible = true;
            this.clm_Stat_RealQty.VisibleIndex = 4;
            this.clm_Stat_RealQty.Width = 70;
            // 
            // clm_Stat_OKQty
            // 
            this.clm_Stat_OKQty.Caption = "合格";
            this.clm_Stat_OKQty.Name = "clm_Stat_OKQty";
            this.clm_Stat_OKQty.Visible = true;
            this.clm_Stat_OKQty.VisibleIndex = 5;
            this.clm_Stat_OKQty.Width = 47;
            // 
            // clm_Stat_VSFailed
            // 
            this.clm_Stat_VSFailed.Caption = "验证失败";
            this.clm_Stat_VSFailed.Name = "clm_Stat_VSFailed";
            this.clm_Stat_VSFailed.Visible = true;
            this.clm_Stat_VSFailed.VisibleIndex = 6;
            this.clm_Stat_VSFailed.Width = 70;
            // 
            // clm_Stat_OverTime
            // 
            this.clm_Stat_OverTime.Caption = "超时";
            this.clm_Stat_OverTime.Name = "clm_Stat_OverTime";
            this.clm_Stat_OverTime.Visible = true;
            this.clm_Stat_OverTime.VisibleIndex = 7;
            this.clm_Stat_OverTime.Width = 54;
            // 
            // clm_Stat_MorePoint
            // 
            this.clm_Stat_MorePoint.Caption = "多巡";
            this.clm_Stat_MorePoint.Name = "clm_Stat_MorePoint";
            this.clm_Stat_MorePoint.Visible = true;
            this.clm_Stat_MorePoint.VisibleIndex = 8;
            this.clm_Stat_MorePoint.Width = 70;
            // 
            // clm_Stat_RepPatrol
            // 
            this.clm_Stat_RepPatrol.Caption = "代巡";
            this.clm_Stat_RepPatrol.Name = "clm_Stat_RepPatrol";
            this.clm_Stat_RepPatrol.Visible = true;
            this.clm_Stat_RepPatrol.VisibleIndex = 9;
            this.clm_Stat_RepPatrol.Width = 70;
            // 
            // clm_Stat_ErrPoint
            // 
            this.clm_Stat_ErrPoint.Caption = "错巡";
            this.clm_Stat_ErrPoint.ColumnEdit = this.repositoryItemTextEdit3;
            this.clm_Stat_ErrPoint.Name = "clm_Stat_ErrPoint";
            this.clm_Stat_ErrPoint.Visible = true;
            this.clm_Stat_ErrPoint.VisibleIndex = 10;
            this.clm_Stat_ErrPoint.Width = 50;
            // 
            // clm_Stat_LeakPoint
            // 
            this.clm_Stat_LeakPoint.Caption = "漏巡";
            this.clm_Stat_LeakPoint.Name = "clm_Stat_LeakPoint";
            this.clm_Stat_LeakPoint.Visible = true;
            this.clm_Stat_LeakPoint.VisibleIndex = 11;
            this.clm_Stat_LeakPoint.Width = 73;
            // 
            // clm_Stat_LackQty
            // 
            this.clm_Stat_LackQty.Caption = "缺勤";
            this.clm_Stat_LackQty.Name = "clm_Stat_LackQty";
            this.clm_Stat_LackQty.Visible = true;
            this.clm_Stat_LackQty.VisibleIndex = 12;
            this.clm_Stat_LackQty.Width = 46;
            // 
            // clm_Stat_OKLV
            // 
            this.clm_Stat_OKLV.Caption = "合格率";
            this.clm_Stat_OKLV.DisplayFormat.FormatString = "0.00%";
            this.clm_Stat_OKLV.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.clm_Stat_OKLV.Name = "clm_Stat_OKLV";
            this.clm_Stat_OKLV.Visible = true;
            this.clm_Stat_OKLV.VisibleIndex = 13;
            this.clm_Stat_OKLV.Width = 58;
            // 
            // repositoryItemCalcEdit1
            // 
            this.repositoryItemCalcEdit1.AutoHeight = false;
            this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Mask.EditMask = "##0.00%";
            this.repositoryItemTextEdit4.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit4.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // ti_Stat
            // 
            this.ti_Stat.AttachedControl = this.tabControlPanel4;
            this.ti_Stat.Name = "ti_Stat";
            this.ti_Stat.Text = "统计汇总";
            // 
            // GP_RecordLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.tc_Report);
            this.Controls.Add(this.gbx_SearchCondition);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_RecordLog";
            this.Size = new System.Drawing.Size(900, 500);
            ((System.ComponentModel.ISupportInitialize)(this.DetailView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Report)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            this.gbx_SearchCondition.ResumeLayout(false);
            this.gbx_SearchCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Pin2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tc_Report)).EndInit();
            this.tc_Report.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Record)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RecordView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.tabControlPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Statistical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// 历史资料资料结构
    /// </summary>
    public struct HisModel
    {
        /// <summary>
        /// 活动状态
        /// </summary>
        public bool flag;
        /// <summary>
        /// 标识符
        /// </summary>
        public int ID;
        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 有效开始时间
        /// </summary>
        public DateTime MinTime;
        /// <summary>
        /// 有效结束时间
        /// </summary>
        public DateTime MaxTime;
    }
}
