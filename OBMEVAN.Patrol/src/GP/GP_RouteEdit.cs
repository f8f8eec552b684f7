/*
 * Builds or edits a patrol route in a dialog. It loads active checkpoints and every event from the
 * data layer, lets the user move checkpoints into an ordered list split into numbered groups, and
 * offers a choice of seven timing styles. The input is then validated and saved as a GP_Route
 * model. Three DataTables back the three grids, and each grid's Tag carries its checked-row count,
 * which CheckPermission reads to enable or disable buttons. Move handlers mark rows with Delete
 * and then call AcceptChanges, so indices taken before a loop stay valid during it. On save,
 * CheckData fills a positional string list that GetCurRouteModel turns into the model, and
 * RefreshDataEvent hands the saved model to the owner.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.WorkPublic;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Patrol.Properties;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// Dialog for adding (id &lt;= 0) or editing a patrol route. Checkpoints move from the left
    /// grid (mt_AllTag) to the ordered right grid (mt_RouteTag). Each tag is in exactly one of the
    /// two tables, because moving a row adds it to one table and deletes it from the other.
    /// </summary>
    public class GP_RouteEdit : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Route being edited; zero or less means a new route. SaveDataToDB tests for exactly zero.
        /// </summary>
        private int m_id;
        /// <summary>
        /// Backs grd_ATagView. Rows leave this table through Delete followed by AcceptChanges, and
        /// return as new rows appended at the end, so its order is not the database order once tags
        /// have moved back.
        /// </summary>
        private DataTable mt_AllTag = new DataTable();
        /// <summary>
        /// Row order is the route order. Group holds a group number that GetRouteTags turns into
        /// ';' separators. Interval, Error and Group are string columns, so every reader parses
        /// them with int.Parse or int.TryParse.
        /// </summary>
        private DataTable mt_RouteTag = new DataTable();
        /// <summary>
        /// Holds every event from the database plus a Checked flag. GetRouteEvents turns the
        /// checked rows into the route's Events list.
        /// </summary>
        private DataTable mt_Event = new DataTable();
        /// <summary>
        /// Data-access object for routes. It is used for loading, the uniqueness checks in
        /// CheckData, Add, Update and the ID lookup after an add.
        /// </summary>
        private OBMEVAN.Data.GPBLL.GP_Route RouteBll = new OBMEVAN.Data.GPBLL.GP_Route(MainForm._ia);
        /// <summary>
        /// The route as loaded from the database. For a new route it stays a default-constructed
        /// model. CheckData compares RoundMin, BeforeMin and AfterMin against it to decide whether
        /// the task-length checks must run.
        /// </summary>
        private OBMEVAN.Data.GPModel.GP_Route m_RouteModel = new OBMEVAN.Data.GPModel.GP_Route();
        /// <summary>
        /// Shared scratch DataSet that LoadAllTagList and LoadRouteEventList each overwrite. Its
        /// contents are read only right after each fill.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Interval style, 0..6, taken from the checked radio button's TabIndex minus 10. It is
        /// saved as GP_Route.Style and read back by SetRadioBoxChecked.
        /// </summary>
        private int m_Checkedid;
        private IContainer components;
        private Panel pnl_TopMain;
        private DevComponents.DotNetBar.ButtonX btn_cancel;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        public DevComponents.DotNetBar.PanelEx pnl_GridView;
        private Panel pnl_TagView;
        public DevComponents.DotNetBar.PanelEx pnl_Move;
        private DevComponents.DotNetBar.ButtonX btn_RemoveAll;
        private DevComponents.DotNetBar.ButtonX btn_Remove;
        private DevComponents.DotNetBar.ButtonX btn_Append;
        private DevComponents.DotNetBar.ButtonX btn_AppendAll;
        private GridControl grd_ATagView;
        private BandedGridView ATagView;
        private BandedGridColumn clm_ATag_ID;
        private BandedGridColumn clm_ATag_Name;
        private Splitter splitter2;
        private Panel pnl_Event;
        private GridControl grd_EventView;
        private PanelControl pnl_Condition;
        private BandedGridColumn clm_ATag_Checked;
        private DevComponents.DotNetBar.ButtonX btn_Insert;
        private GridBand ATagBand;
        private BandedGridView EventView;
        private GridBand EventBand;
        private BandedGridColumn clm_Event_Checked;
        private BandedGridColumn clm_Event_ID;
        private BandedGridColumn clm_EventName;
        private DevComponents.DotNetBar.ButtonX btn_MoveDown;
        private DevComponents.DotNetBar.ButtonX btn_MoveUp;
        private DevComponents.DotNetBar.ButtonX btn_SaveAndContinue;
        private OBMEVAN.Patrol.Pub.TextBoxTT txtSiteFilter;
        public DevComponents.DotNetBar.PanelEx pnl_Options;
        private RadioButton rbt_Alone;
        private RadioButton rbt_Average;
        private RadioButton rbt_Unlimited;
        private RadioButton rbt_FirstAndLast;
        private RadioButton rbt_First;
        private RadioButton rbt_NoOrder;
        private CheckBox chk_RouteSort;
        private DevComponents.DotNetBar.PanelEx pnl_OptionsLine;
        public DevComponents.DotNetBar.PanelEx pnl_Params;
        private DevComponents.DotNetBar.PanelEx pnl_ParamsLine;
        private DevComponents.DotNetBar.LabelX lbl_Param;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_ErrorMin;
        private Label lb_Error;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_RoundMin;
        private Label lab_X1;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private Label lb_RouteName;
        private Label lb_Round;
        public DevComponents.DotNetBar.PanelEx pnl_Help;
        private Label lab_OK;
        private Label lab_OverTime;
        private Label lab_LeakPoint;
        private Label lab_LackPoint;
        private Label lab_OutTime;
        private Label lab_Limit;
        private LabelControl lab_Blue;
        private LabelControl lab_Yellow;
        private LabelControl lab_Red;
        private PictureEdit pic_Egg;
        private Label lab_Error;
        private RadioButton rbt_Last;
        private CheckBox chk_IsBatch;
        private DevComponents.DotNetBar.ButtonX btn_Group;
        public DevComponents.DotNetBar.PanelEx pnl_Custom;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_AvgInterval;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_AvgError;
        private Label label2;
        private Label label1;
        private GridControl grd_RTagView;
        private BandedGridView RTagView;
        private GridBand RTagBand;
        private BandedGridColumn clm_RTag_Checked;
        private BandedGridColumn clm_RTag_Name;
        private BandedGridColumn clm_RTag_ID;
        private BandedGridColumn clm_RTag_Interval;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEditInterval;
        private BandedGridColumn clm_RTag_Error;
        private BandedGridColumn clm_RTag_Group;
        /// <summary>
        /// Raised by AppendRoute and EditRoute after a successful save. It passes m_id (zero or
        /// less for a new route) and the saved model, so the owner can refresh its list.
        /// </summary>
        public event GPEventHandler RefreshDataEvent;
        /// <summary>
        /// The order matters: InitDataTableSet must bind the column field names before any rows are
        /// loaded, and InitGetRouteData returns the saved event list that LoadRouteEventList needs.
        /// </summary>
        public GP_RouteEdit(int id, string cap)
        {
            // Must run first, because every later step touches designer-created controls and
            // columns.
            this.InitializeComponent();
            this.m_id = id;
            // Save-and-continue only makes sense when creating, so it is hidden when editing.
            this.btn_SaveAndContinue.Visible = (id <= 0);
            try
            {
                // cap is assigned after localisation, so the caption passed in is what the form
                // ends up showing.
                OBMEVAN.ConfigManager.initLang.LocaleForm(this, base.Name);
                // The batch checkbox is shown only when batch patrol is enabled for the program.
                // It is still read and saved in either case.
                this.chk_IsBatch.Visible = Program.m_UseBatchPatrol;
                OBMEVAN.Utils.DevExpressHelper.InitImageList(this.ATagView, "clm_ATag_Checked");
                OBMEVAN.Utils.DevExpressHelper.InitImageList(this.RTagView, "clm_RTag_Checked");
                OBMEVAN.Utils.DevExpressHelper.InitImageList(this.EventView, "clm_Event_Checked");
                base.Text = cap;
                // The original captions are stored in Tag so later code can rebuild them, either
                // with a count appended or after showing a "no data" text.
                this.lb_Round.Tag = this.lb_Round.Text;
                // The band captions are kept so LoadAllTagList and CheckPermission can restore
                // them after showing a "none" text or appending a count.
                this.ATagBand.Tag = this.ATagBand.Caption;
                this.EventBand.Tag = this.EventBand.Caption;
                this.InitDataTableSet();
                this.LoadButtonTooltip();
                string sEvents = this.InitGetRouteData(id);
                this.LoadRouteEventList(sEvents);
            }
            catch
            {
                OBMEVAN.Utils.SysDialogs.Warning("SDataLoadFailed", new object[0]);
            }
            // This runs even if loading failed, so the buttons still reflect whatever was loaded.
            this.CheckPermission();
            // These run after loading, whether or not it succeeded, so the route grid and its
            // Interval and Error columns end up editable. The designer leaves RTagView editable
            // but sets no explicit values here.
            this.RTagView.OptionsBehavior.Editable = true;
            this.RTagView.OptionsBehavior.ReadOnly = false;
            this.clm_RTag_Interval.OptionsColumn.AllowEdit = true;
            this.clm_RTag_Interval.OptionsColumn.ReadOnly = false;
            this.clm_RTag_Error.OptionsColumn.AllowEdit = true;
            this.clm_RTag_Error.OptionsColumn.ReadOnly = false;
        }
        /// <summary>
        /// Replaces the designer's fixed tooltips with localised texts looked up by resource key.
        /// It also brings pnl_Help to the front, so it draws above the grids when it is made
        /// visible (the designer starts it hidden).
        /// </summary>
        private void LoadButtonTooltip()
        {
            this.btn_AppendAll.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SMoveRightAll", new object[0]);
            this.btn_Append.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SMoveRight", new object[0]);
            this.btn_Insert.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SInsertRight", new object[0]);
            this.btn_Remove.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SMoveLeft", new object[0]);
            this.btn_RemoveAll.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SMoveLeftAll", new object[0]);
            this.btn_MoveUp.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SMoveUp", new object[0]);
            this.btn_MoveDown.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SMoveDown", new object[0]);
            this.btn_Group.Tooltip = OBMEVAN.Utils.SysDialogs.GetText("SGrouping", new object[0]);
            this.pnl_Help.BringToFront();
        }
        /// <summary>
        /// Checked is typed Boolean because other code reads it back with bool.Parse. TagID is the
        /// primary key of mt_AllTag so LoadRouteTagList can use Rows.Find.
        /// </summary>
        private void InitDataTableSet()
        {
            // Columns added by name only default to string, which is why Checked alone is given an
            // explicit Boolean type. TagID is therefore stored as text, and Rows.Find later
            // receives string IDs.
            this.mt_AllTag.Columns.Add("Checked", Type.GetType("System.Boolean"));
            this.mt_AllTag.Columns.Add("TagID");
            this.mt_AllTag.Columns.Add("TagName");
            // FieldName binds each grid column to the DataTable column of the same name. It must
            // match the names added just above, or the grid shows empty cells.
            this.clm_ATag_Checked.FieldName = "Checked";
            this.clm_ATag_ID.FieldName = "TagID";
            this.clm_ATag_Name.FieldName = "TagName";
            // Making TagID the key also forbids duplicate IDs, so a second row with the same TagID
            // makes Rows.Add throw. LoadAllTagList's catch then reports it.
            this.mt_AllTag.PrimaryKey = new DataColumn[]
			{
				this.mt_AllTag.Columns["TagID"]
			};
            this.mt_RouteTag.Columns.Add("Checked", Type.GetType("System.Boolean"));
            this.mt_RouteTag.Columns.Add("TagID");
            this.mt_RouteTag.Columns.Add("TagName");
            // Interval, Error and Group get no type, so integer values written later are stored as
            // their text. For example, Group 1 is stored as "1".
            this.mt_RouteTag.Columns.Add("Interval");
            this.mt_RouteTag.Columns.Add("Error");
            this.mt_RouteTag.Columns.Add("Group");
            this.clm_RTag_Checked.FieldName = "Checked";
            this.clm_RTag_ID.FieldName = "TagID";
            this.clm_RTag_Name.FieldName = "TagName";
            this.clm_RTag_Interval.FieldName = "Interval";
            this.clm_RTag_Error.FieldName = "Error";
            this.clm_RTag_Group.FieldName = "Group";
            // The event table has its own Checked column. LoadRouteEventList fills it from the
            // route's stored event list.
            this.mt_Event.Columns.Add("Checked", Type.GetType("System.Boolean"));
            this.mt_Event.Columns.Add("EventID");
            this.mt_Event.Columns.Add("EventName");
            this.clm_Event_Checked.FieldName = "Checked";
            this.clm_Event_ID.FieldName = "EventID";
            this.clm_EventName.FieldName = "EventName";
        }
        /// <summary>
        /// Each grid's Tag holds how many of its rows are checked, as a string or an int; null
        /// counts as zero. Those counts decide which move buttons are enabled.
        /// </summary>
        private void CheckPermission()
        {
            int checkedTagCount = 0;
            if (this.grd_ATagView.Tag != null)
            {
                // The Tag is parsed through ToString, so it works whether a handler stored an int
                // (such as --checkedCount) or a string (such as LoadRouteEventList).
                checkedTagCount = int.Parse(this.grd_ATagView.Tag.ToString());
            }
            if (checkedTagCount <= 0)
            {
                // When no tag on the left is checked, the view's column header is updated with the
                // value -1.
                OBMEVAN.Patrol.GPFunction.SetColumnHeaderChecked(this.ATagView, -1);
            }
            int checkedRouteTagCount = 0;
            if (this.grd_RTagView.Tag != null)
            {
                checkedRouteTagCount = int.Parse(this.grd_RTagView.Tag.ToString());
            }
            if (checkedRouteTagCount <= 0)
            {
                OBMEVAN.Patrol.GPFunction.SetColumnHeaderChecked(this.RTagView, -1);
            }
            if (this.mt_Event.Rows.Count < 1)
            {
                // With no events at all, the band shows the localised "no data" text in place of
                // the counted caption, and the check column header switches to image 1.
                this.EventBand.Caption = OBMEVAN.Utils.SysDialogs.GetTextEx("SNoneData", "SEvent", new object[0]);
                this.EventView.Columns["Checked"].ImageIndex = 1;
            }
            else
            {
                int checkedEventCount = 0;
                if (this.grd_EventView.Tag != null)
                {
                    checkedEventCount = int.Parse(this.grd_EventView.Tag.ToString());
                }
                if (checkedEventCount <= 0)
                {
                    OBMEVAN.Patrol.GPFunction.SetColumnHeaderChecked(this.EventView, -1);
                }
                // The caption is the original text saved in Tag with the count appended; for
                // example, three checked events append "3".
                this.EventBand.Caption = this.EventBand.Tag.ToString() + checkedEventCount.ToString();
                // A route may hold at most 32 events. CheckData enforces the same limit when
                // saving.
                this.btn_OK.Enabled = (checkedEventCount <= 32);
            }
            // Appending all needs at least one tag on the left; appending only the checked ones
            // needs a checked count above zero.
            this.btn_AppendAll.Enabled = (this.mt_AllTag.Rows.Count > 0);
            this.btn_Append.Enabled = (checkedTagCount > 0);
            this.btn_Remove.Enabled = (checkedRouteTagCount > 0);
            // Removing all needs a route row. Remove, and so Group, need at least one checked
            // route row.
            this.btn_RemoveAll.Enabled = (this.mt_RouteTag.Rows.Count > 0);
            // Insert places tags before the focused route row, so it needs both a route row to aim
            // at and a tag to move.
            this.btn_Insert.Enabled = (this.mt_RouteTag.Rows.Count > 0 && this.mt_AllTag.Rows.Count > 0);
            // Move up needs a row above the focused one, and move down needs a row below it.
            this.btn_MoveUp.Enabled = (this.mt_RouteTag.Rows.Count > 0 && this.RTagView.GetFocusedDataSourceRowIndex() > 0);
            // For example, with 4 route rows and the focus on index 3, the test 3 < 3 fails, so
            // Down is disabled; the same focus passes 3 > 0, so Up is enabled.
            this.btn_MoveDown.Enabled = (this.mt_RouteTag.Rows.Count > 0 && this.RTagView.GetFocusedDataSourceRowIndex() < this.mt_RouteTag.Rows.Count - 1);
            this.btn_Group.Enabled = this.btn_Remove.Enabled;
            // Called last because any change in route row count can change whether the round time
            // is derived or typed.
            this.SetRoundEnabled();
        }
        /// <summary>
        /// Maps a stored Style to its radio button. Styles 0..2 are the ordered modes and 3..6 the
        /// unordered ones, so the ordered checkbox is set to match. Any other value leaves the
        /// defaults.
        /// </summary>
        private void SetRadioBoxChecked(int checkid)
        {
            switch (checkid)
            {
                case (int)EPatrolRouteStyle.LimitedTimeUnlimitedSKIP:
                    // The designer starts chk_RouteSort checked, so setting it true again raises
                    // no CheckedChanged. Only the radio button change takes effect.
                    this.chk_RouteSort.Checked = true;
                    this.rbt_Unlimited.Checked = true;
                    return;
                case (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP:
                    this.chk_RouteSort.Checked = true;
                    this.rbt_Average.Checked = true;
                    // Average mode shows the average interval and error inputs.
                    this.pnl_Custom.Visible = true;
                    return;
                case (int)EPatrolRouteStyle.CustomIntervalSKIP:
                    this.chk_RouteSort.Checked = true;
                    this.rbt_Alone.Checked = true;
                    return;
                case (int)EPatrolRouteStyle.NoSeq1SKIP:
                    // In the unordered styles, clearing the checkbox raises
                    // chk_RouteSort_CheckedChanged, which shows the unordered buttons and selects
                    // rbt_NoOrder. The next line then picks the stored button where it differs.
                    this.chk_RouteSort.Checked = false;
                    this.rbt_NoOrder.Checked = true;
                    return;
                case (int)EPatrolRouteStyle.NoSeq2SKIP:
                    this.chk_RouteSort.Checked = false;
                    this.rbt_First.Checked = true;
                    return;
                case (int)EPatrolRouteStyle.NoSeq3SKIP:
                    this.chk_RouteSort.Checked = false;
                    this.rbt_Last.Checked = true;
                    return;
                case (int)EPatrolRouteStyle.NoSeq4SKIP:
                    this.chk_RouteSort.Checked = false;
                    this.rbt_FirstAndLast.Checked = true;
                    return;
                // Unknown styles keep the designer state: ordered checked and rbt_Unlimited
                // selected, which gives m_Checkedid 0.
                default:
                    return;
            }
        }
        /// <summary>
        /// Loads all active tags first, because LoadRouteTagList moves the route's tags out of that
        /// list. Returns the route's comma-separated event IDs, or an empty string for a new route
        /// or on failure.
        /// </summary>
        private string InitGetRouteData(int RouteID)
        {
            string result = string.Empty;
            // Runs for new and existing routes alike, so the left grid is populated before any
            // route tags are taken from it.
            this.LoadAllTagList();
            // Only a positive ID is looked up. Zero or a negative ID gets the empty route table
            // bound at the end.
            if (RouteID > 0)
            {
                try
                {
                    // The numeric ID is concatenated into the filter string, so no quoting is
                    // needed.
                    this.m_RouteModel = this.RouteBll.GetModel("RouteID = " + RouteID.ToString());
                    this.chk_IsBatch.Checked = this.m_RouteModel.IsBatch;
                    // The style must be set before LoadRouteTagList, which reads rbt_Alone to
                    // decide whether to take per-tag intervals.
                    this.SetRadioBoxChecked(this.m_RouteModel.Style);
                    // result is set before the remaining steps, so if a later step throws, the
                    // catch still returns the event list read here.
                    result = this.m_RouteModel.Events;
                    this.LoadRouteTagList(this.m_RouteModel);
                    this.txt_Name.Text = this.m_RouteModel.RouteName;
                    // RoundMin and BeforeMin are shown as plain numbers. AfterMin is not shown,
                    // because every style except per-tag saves it equal to BeforeMin.
                    this.txt_RoundMin.Text = this.m_RouteModel.RoundMin.ToString();
                    this.txt_ErrorMin.Text = this.m_RouteModel.BeforeMin.ToString();
                    if (this.m_RouteModel.Style == (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP)
                    {
                        // In average mode Intervals is stored as "0,avg,avg,…", so element [1] is
                        // the average. For example, "0,5,5" gives 5. This needs at least two tags.
                        this.txt_AvgInterval.Text = this.m_RouteModel.Intervals.Split(new char[]
						{
							','
						})[1];
                        // The average error goes into txt_AvgError from BeforeMin, since
                        // GetRouteTags saves the average error as both BeforeMin and AfterMin.
                        this.txt_AvgError.Text = this.m_RouteModel.BeforeMin.ToString();
                    }
                    // Returns here without reaching the binding below, because LoadRouteTagList
                    // has already bound grd_RTagView.
                    return result;
                }
                catch (Exception ex)
                {
                    // On failure the message is shown and whatever was loaded up to that point
                    // stays on the form.
                    OBMEVAN.Utils.SysDialogs.Except(ex.Message);
                    return result;
                }
            }
            // The new-route path. LoadRouteTagList is not called here, so the empty route table
            // must be bound explicitly.
            this.grd_RTagView.DataSource = this.mt_RouteTag;
            return result;
        }
        private void LoadAllTagList()
        {
            try
            {
                // Clearing first lets save-and-continue call this again without duplicating rows
                // or hitting the TagID primary key.
                this.mt_AllTag.Rows.Clear();
                string filter = string.Empty;
                // SQL Server stores the Active flag as a bit, so it is compared with 1. Access keeps
                // True as -1 and compares it with true.
                if (OBMEVAN.ConfigManager.AppSite.Instance.DataType == OBMEVAN.ConfigManager.DataType.MSSQLSERVER)
                {
                    filter = "Active = 1";
                }
                else
                {
                    filter = "Active = true";
                }
                OBMEVAN.Data.GPBLL.GP_Tag tagBll = new OBMEVAN.Data.GPBLL.GP_Tag(MainForm._ia);
                // Filtering on Active keeps inactive tags off the left list. LoadRouteTagList then
                // skips stored IDs that are not found there.
                this.ds = tagBll.GetList(filter);
                // If no DataSet or table comes back, the caption is left as it was and the grid
                // binds to the cleared, empty table.
                if (this.ds != null && this.ds.Tables.Count > 0)
                {
                    for (int i = 0; i < this.ds.Tables[0].Rows.Count; i++)
                    {
                        // Only Checked, TagID and TagName are copied; every row starts unchecked.
                        DataRow dataRow = this.mt_AllTag.NewRow();
                        dataRow["Checked"] = false;
                        dataRow["TagID"] = this.ds.Tables[0].Rows[i]["TagID"];
                        dataRow["TagName"] = this.ds.Tables[0].Rows[i]["TagName"];
                        this.mt_AllTag.Rows.Add(dataRow);
                    }
                    // The caption shows a localised "search found nothing" text when no active
                    // tags exist, and otherwise restores the caption kept in Tag.
                    if (this.mt_AllTag.Rows.Count < 1)
                    {
                        this.ATagBand.Caption = OBMEVAN.Utils.SysDialogs.GetText("SSearchNull", new object[0]);
                    }
                    else
                    {
                        this.ATagBand.Caption = this.ATagBand.Tag.ToString();
                    }
                }
                // AcceptChanges makes the freshly added rows Unchanged, so later Delete calls
                // remove them outright on the next AcceptChanges.
                this.mt_AllTag.AcceptChanges();
                // Binding happens after the rows are accepted, so the grid shows the table in its
                // committed state.
                this.grd_ATagView.DataSource = this.mt_AllTag;
                this.ATagView.BestFitColumns();
            }
            catch (Exception ex)
            {
                // Any exception, including a duplicate TagID from the primary key, ends up here as
                // a message. The grid may then be left unbound.
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        /// <summary>
        /// Tags is stored as groups separated by ';', with IDs inside a group separated by ','.
        /// Intervals and Errors are flat comma lists in the same tag order. For example, Tags
        /// "7,8;9" gives groups {7,8} and {9} with Group 0,0,1, and tagCount 3.
        /// </summary>
        private void LoadRouteTagList(OBMEVAN.Data.GPModel.GP_Route model)
        {
            this.mt_RouteTag.Rows.Clear();
            // Splitting on ';' gives one entry per group; an empty Tags string gives a single
            // empty group.
            string[] groups = model.Tags.Split(new char[]
			{
				';'
			});
            // Splitting on both separators counts every ID. For example, "7,8;9" gives 3. The
            // count only sizes the placeholder arrays used outside per-tag mode.
            int tagCount = model.Tags.Split(new char[]
			{
				',',
				';'
			}).Length;
            // offset is the position in the flat interval and error lists of the first tag of the
            // current group.
            int offset = 0;
            string[] intervals = new string[tagCount];
            string[] errors = new string[tagCount];
            // Only the per-tag ("alone") mode keeps its own values for each tag. Every other mode
            // shows 0 in those columns.
            if (this.rbt_Alone.Checked)
            {
                // In per-tag mode the arrays are replaced by the stored lists, so their lengths
                // come from the saved Intervals and Errors, not from tagCount.
                intervals = model.Intervals.Split(new char[]
				{
					','
				});
                errors = model.Errors.Split(new char[]
				{
					','
				});
            }
            // BeginLoadData suspends notifications, index maintenance and constraint checks on
            // both tables while rows move between them.
            this.mt_AllTag.BeginLoadData();
            this.mt_RouteTag.BeginLoadData();
            for (int i = 0; i < groups.Length; i++)
            {
                // Each group's IDs are read in stored order, so the route rows come out in the
                // saved sequence.
                string[] tagIds = groups[i].Split(new char[]
				{
					','
				});
                for (int j = 0; j < tagIds.Length; j++)
                {
                    // TagID is a string column, so the string ID from the split is looked up
                    // directly. An ID not present returns null.
                    DataRow allTagRow = this.mt_AllTag.Rows.Find(tagIds[j]);
                    // IDs that are no longer among the active tags are skipped. offset still moves
                    // past them, so the interval and error lists stay aligned.
                    if (allTagRow != null)
                    {
                        DataRow routeTagRow = this.mt_RouteTag.NewRow();
                        routeTagRow["Checked"] = false;
                        routeTagRow["TagID"] = allTagRow["TagID"];
                        routeTagRow["TagName"] = allTagRow["TagName"];
                        if (this.rbt_Alone.Checked)
                        {
                            // offset + j is the tag's position in the flat lists. For example,
                            // with Tags "7,8;9" and Intervals "0,4,6", tag 9 has offset 2 and j 0,
                            // so it reads 6.
                            routeTagRow["Interval"] = intervals[offset + j];
                            routeTagRow["Error"] = errors[offset + j];
                        }
                        else
                        {
                            routeTagRow["Interval"] = "0";
                            routeTagRow["Error"] = "0";
                        }
                        // The group number is the index of the ';' segment, so groups start at 0.
                        // A segment whose IDs are all skipped leaves a gap in the numbering.
                        routeTagRow["Group"] = i;
                        this.mt_RouteTag.Rows.Add(routeTagRow);
                        // Delete only marks the row, so Find and indexing in this loop keep
                        // working until AcceptChanges below removes it.
                        allTagRow.Delete();
                    }
                }
                // offset advances by the group's size, including skipped IDs, so the next group
                // reads the right interval and error slots.
                offset += tagIds.Length;
            }
            // EndLoadData is called after the loop, so both tables resume index and constraint
            // checks only once all rows are in place.
            this.mt_RouteTag.EndLoadData();
            this.mt_AllTag.EndLoadData();
            // Accepting the route table commits the added rows, so later Delete calls on them
            // remove them at the next AcceptChanges.
            this.mt_RouteTag.AcceptChanges();
            this.grd_RTagView.DataSource = this.mt_RouteTag;
            // This commit physically removes the tags marked deleted above from the left list.
            this.mt_AllTag.AcceptChanges();
            this.RTagView.BestFitColumns();
        }
        /// <summary>
        /// Linear search with exact, case-sensitive string equality. An empty list returns false.
        /// </summary>
        private bool ExistsOfList(string[] List, string Value)
        {
            bool result = false;
            int count = List.Length;
            for (int i = 0; i < count; i++)
            {
                if (List[i] == Value)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Builds the event list from every event in the database and checks the ones whose ID
        /// appears in sEvents. The checked count goes into grd_EventView.Tag.
        /// </summary>
        private void LoadRouteEventList(string sEvents)
        {
            try
            {
                // Clearing first lets the list be rebuilt from scratch; the checked state comes
                // only from sEvents.
                this.mt_Event.Rows.Clear();
                OBMEVAN.Data.GPBLL.GP_Event eventBll = new OBMEVAN.Data.GPBLL.GP_Event(MainForm._ia);
                // An empty filter string requests every event.
                this.ds = eventBll.GetList("");
                int checkedCount = 0;
                if (this.ds != null && this.ds.Tables.Count > 0)
                {
                    string[] eventIds;
                    // A null or empty event list leaves eventIds empty, so every row starts
                    // unchecked and checkedCount stays 0.
                    if (!string.IsNullOrEmpty(sEvents))
                    {
                        eventIds = sEvents.Split(new char[]
						{
							','
						});
                    }
                    else
                    {
                        eventIds = new string[0];
                    }
                    for (int i = 0; i < this.ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dataRow = this.mt_Event.NewRow();
                        // The match uses the ID's text. For example, sEvents "3,7" checks the rows
                        // whose EventID prints as "3" or "7".
                        if (this.ExistsOfList(eventIds, this.ds.Tables[0].Rows[i]["EventID"].ToString()))
                        {
                            dataRow["Checked"] = true;
                            checkedCount++;
                        }
                        else
                        {
                            dataRow["Checked"] = false;
                        }
                        dataRow["EventID"] = this.ds.Tables[0].Rows[i]["EventID"];
                        dataRow["EventName"] = this.ds.Tables[0].Rows[i]["EventName"];
                        this.mt_Event.Rows.Add(dataRow);
                    }
                    // Reached only when the query returned a table; an empty table swaps the
                    // caption for the "no data" text.
                    if (this.mt_Event.Rows.Count < 1)
                    {
                        this.EventBand.Caption = OBMEVAN.Utils.SysDialogs.GetTextEx("SNoneData", "SEvent", new object[0]);
                    }
                }
                // Binding happens even when the query returned nothing, so the grid always shows
                // mt_Event.
                this.grd_EventView.DataSource = this.mt_Event;
                this.EventView.BestFitColumns();
                // Stored as a string. Every reader parses Tag through ToString, so a string and an
                // int work the same way.
                this.grd_EventView.Tag = checkedCount.ToString();
                // When every event is checked, or there are no events (0 == 0), the header image
                // switches to the all-checked state.
                if (checkedCount == this.mt_Event.Rows.Count)
                {
                    this.clm_Event_Checked.ImageIndex = 0;
                }
            }
            catch (Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        /// <summary>
        /// Unchecks all checked events and resets the count, for save-and-continue. The indices
        /// returned are only used when the first one lies inside the table.
        /// </summary>
        private void IniRouteEventList()
        {
            try
            {
                // With no event rows there is nothing to uncheck, but Tag is still reset below.
                if (this.mt_Event.Rows.Count > 0)
                {
                    int[] checkedRows = OBMEVAN.Patrol.GPFunction.GetCheckedRows(this.EventView, false);
                    if (checkedRows != null && checkedRows.Length > 0)
                    {
                        // The loop runs only when the first returned index falls inside mt_Event.
                        // Each index after it is used as returned.
                        bool inRange = checkedRows[0] >= 0 && checkedRows[0] < this.mt_Event.Rows.Count;
                        if (inRange)
                        {
                            for (int i = 0; i < checkedRows.Length; i++)
                            {
                                DataRow dataRow = this.mt_Event.Rows[checkedRows[i]];
                                if (dataRow != null)
                                {
                                    // BeginEdit and EndEdit wrap the change so the bound grid sees
                                    // one completed edit per row.
                                    dataRow.BeginEdit();
                                    dataRow["Checked"] = false;
                                    dataRow.EndEdit();
                                }
                            }
                        }
                    }
                }
                // Stored as an int here; readers call ToString before parsing, so this matches the
                // string form used elsewhere.
                this.grd_EventView.Tag = 0;
            }
            catch (Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        /// <summary>
        /// Ordered modes (0..2) and unordered modes (3..6) share screen positions, so only one set
        /// is visible at a time. Changing the checkbox selects the first mode of the newly visible
        /// set.
        /// </summary>
        private void chk_RouteSort_CheckedChanged(object sender, EventArgs e)
        {
            // Chained assignment: all three ordered buttons take the checkbox state, and the four
            // unordered buttons take its inverse. The designer leaves the checkbox disabled, so
            // only code changes it.
            this.rbt_Unlimited.Visible = (this.rbt_Average.Visible = (this.rbt_Alone.Visible = this.chk_RouteSort.Checked));
            this.rbt_NoOrder.Visible = (this.rbt_First.Visible = (this.rbt_Last.Visible = (this.rbt_FirstAndLast.Visible = !this.chk_RouteSort.Checked)));
            if (this.chk_RouteSort.Checked)
            {
                // Setting Checked raises rbt_Unlimited_CheckedChanged when the value changes,
                // which updates m_Checkedid, the panels and the round time.
                this.rbt_Unlimited.Checked = true;
                return;
            }
            this.rbt_NoOrder.Checked = true;
        }
        /// <summary>
        /// Reads an integer column from the last route row; it returns 0 when there are no rows or
        /// the cell is empty.
        /// </summary>
        private int GetLastValue(string Colname)
        {
            // Returns 0 for an empty route. A non-numeric cell would make int.Parse throw, but the
            // grid editor's mask admits only one or two digits.
            int value = 0;
            if (this.mt_RouteTag.Rows.Count > 0)
            {
                // The last row is the tail of the route, which gives AppendRouteTag the interval
                // and error to copy.
                string cellText = this.mt_RouteTag.Rows[this.mt_RouteTag.Rows.Count - 1][Colname].ToString();
                value = (string.IsNullOrEmpty(cellText) ? 0 : int.Parse(cellText));
            }
            return value;
        }
        /// <summary>
        /// Starts at row 1: the first checkpoint has no interval before it, so only the gaps
        /// between later points count toward the round time.
        /// </summary>
        private int GetSumInterval()
        {
            int sum = 0;
            // For example, intervals 0,4,6 give 4 + 6 = 10; row 0 is never added.
            for (int i = 1; i < this.mt_RouteTag.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.mt_RouteTag.Rows[i]["Interval"].ToString()))
                {
                    // Empty cells are skipped, so a cleared interval counts as 0.
                    sum += int.Parse(this.mt_RouteTag.Rows[i]["Interval"].ToString());
                }
            }
            return sum;
        }
        /// <summary>
        /// In modes 1 and 2 the round time is derived, not typed. Average mode gives avg × (points
        /// − 1); for example, 5 min with 4 points gives 15. Per-tag mode gives the sum of the
        /// intervals. With one point or none, both modes give 0. Other modes leave the field alone.
        /// </summary>
        private void SetRoundMin()
        {
            if (this.mt_RouteTag.Rows.Count > 1)
            {
                if (this.m_Checkedid == (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP)
                {
                    // An empty average or "0" sets the round time to "0". For example, average 5
                    // with 3 route rows gives 5 × 2 = 10.
                    if (!string.IsNullOrEmpty(this.txt_AvgInterval.Text) && this.txt_AvgInterval.Text.Trim() != "0")
                    {
                        // int.Parse reads the untrimmed text, which the KeyPress filter keeps to
                        // digits in 0..99.
                        this.txt_RoundMin.Text = (int.Parse(this.txt_AvgInterval.Text) * (this.mt_RouteTag.Rows.Count - 1)).ToString();
                        return;
                    }
                    this.txt_RoundMin.Text = "0";
                    return;
                }
                else if (this.m_Checkedid == (int)EPatrolRouteStyle.CustomIntervalSKIP)
                {
                    // Per-tag mode copies the sum of rows 1 onward, so editing any interval after
                    // row 0 changes the round time.
                    this.txt_RoundMin.Text = this.GetSumInterval().ToString();
                    return;
                }
            }
            else if (this.m_Checkedid == (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP || this.m_Checkedid == (int)EPatrolRouteStyle.CustomIntervalSKIP)
            {
                // Reached only with zero or one route row: both derived modes then show 0, while
                // the other modes keep the typed value.
                this.txt_RoundMin.Text = "0";
            }
        }
        private void SetRoundEnabled()
        {
            // The round time can be typed only when it isn't derived, meaning a mode other than 1
            // or 2, or an empty route.
            this.txt_RoundMin.Enabled = ((this.m_Checkedid != (int)EPatrolRouteStyle.CustomIntervalSKIP && this.m_Checkedid != (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP) || !(this.mt_RouteTag.Rows.Count > 0));
        }
        /// <summary>
        /// Shared handler for every mode radio button. It also fires for the button being
        /// unchecked, so the Checked test keeps only the newly selected one.
        /// </summary>
        private void rbt_Unlimited_CheckedChanged(object sender, EventArgs e)
        {
            // The designer wires all seven mode buttons to this handler, so sender is always one
            // of them.
            RadioButton radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                switch (radioButton.Name)
                {
                    case "rbt_NoOrder":
                    case "rbt_First":
                    case "rbt_Last":
                    case "rbt_FirstAndLast":
                    case "rbt_Unlimited":
                        // The single-error styles show the form-level error box and hide the
                        // per-row columns and the average panel. GetRouteTags then reads
                        // txt_ErrorMin.
                        this.lb_Error.Visible = (this.txt_ErrorMin.Visible = true);
                        this.clm_RTag_Interval.Visible = (this.clm_RTag_Error.Visible = false);
                        this.pnl_Custom.Visible = false;
                        break;
                    case "rbt_Average":
                        // Average mode hides the single error box; txt_AvgError_TextChanged copies
                        // the average error into it.
                        this.lb_Error.Visible = (this.txt_ErrorMin.Visible = false);
                        this.clm_RTag_Interval.Visible = (this.clm_RTag_Error.Visible = false);
                        this.pnl_Custom.Visible = true;
                        break;
                    case "rbt_Alone":
                        // Per-tag mode shows the Interval and Error columns, which
                        // LoadRouteTagList and GetRouteTags read row by row.
                        this.lb_Error.Visible = (this.txt_ErrorMin.Visible = false);
                        this.clm_RTag_Interval.Visible = (this.clm_RTag_Error.Visible = true);
                        this.pnl_Custom.Visible = false;
                        break;
                }
                // This relies on the mode buttons' TabIndex values being 10..16, in the same order
                // as the Style values 0..6. Renumbering the tab order would change the stored
                // style.
                this.m_Checkedid = radioButton.TabIndex - 10;
                // For example, rbt_Alone has TabIndex 12, so m_Checkedid becomes 2. The round time
                // is then recomputed, and whether it can be typed is updated.
                this.SetRoundMin();
                this.SetRoundEnabled();
            }
        }
        private void txtSiteFilter_TextChanged(object sender, EventArgs e)
        {
            // The text is trimmed, so a filter of only spaces clears the filter.
            string filterText = this.txtSiteFilter.Text.Trim();
            if (!string.IsNullOrEmpty(filterText))
            {
                // Single quotes are doubled so the name can sit inside the LIKE string literal.
                this.ATagView.ActiveFilterString = "TagName LIKE '%" + filterText.Replace("'", "''") + "%'";
                return;
            }
            // An empty filter removes the column filter and shows every remaining tag.
            this.ATagView.ClearColumnsFilter();
        }
        private void txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The 16 passed here matches the designer's MaxLength for txt_Name.
            OBMEVAN.Utils.CheckInfo.KeyPress(sender, e, 16);
        }
        private void txt_RoundMin_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer wires this one KeyDown handler to the round, error, average interval
            // and average error boxes.
            OBMEVAN.Utils.CheckInfo.NumberKeyDown(sender, e);
        }
        private void txt_RoundMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The round time is limited to 0..1439 minutes, which is one minute short of 24 h.
            OBMEVAN.Utils.CheckInfo.NumberKeyPress(sender, e, 0, 1439L);
        }
        private void txt_ErrorMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Error (and, through the designer wiring, the average inputs) are limited to 0..99
            // minutes.
            OBMEVAN.Utils.CheckInfo.NumberKeyPress(sender, e, 0, 99L);
        }
        private void lb_Error_MouseEnter(object sender, EventArgs e)
        {
        }
        private void lb_Error_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// In per-tag mode the first row's Interval cell (absolute column 3) is read-only, because
        /// the first point has no preceding interval. ReadOnly is set column-wide on each focus
        /// change, so it must be reset for every other cell.
        /// </summary>
        private void RTagView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Only per-tag mode needs this; in the other modes the Interval column is hidden.
            if (this.m_Checkedid == (int)EPatrolRouteStyle.CustomIntervalSKIP)
            {
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view = sender as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
                // AbsoluteIndex 3 is clm_RTag_Interval, because the designer adds the columns in
                // the order Checked, ID, Name, Interval, Error, Group.
                bool isFirstRowInterval = view.FocusedRowHandle == 0 && view.FocusedColumn.AbsoluteIndex == 3;
                if (isFirstRowInterval)
                {
                    view.FocusedColumn.OptionsColumn.ReadOnly = true;
                }
                else
                {
                    view.FocusedColumn.OptionsColumn.ReadOnly = false;
                }
            }
        }
        private void ATagView_Click(object sender, EventArgs e)
        {
            // The designer also wires this handler to RTagView and EventView clicks, so a check
            // toggled in any grid refreshes the buttons and captions.
            OBMEVAN.Patrol.GPFunction.DevGridViewClick(sender);
            this.CheckPermission();
        }
        private void ATagView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // Shared by all three views, so filtering any grid also re-evaluates the button
            // states.
            OBMEVAN.Patrol.GPFunction.ColumnFilterChanged(sender);
            this.CheckPermission();
        }
        /// <summary>
        /// Double-clicking a row moves that one tag to the route. If it was checked, the checked
        /// count is lowered first so the count stays right.
        /// </summary>
        private void ATagView_DoubleClick(object sender, EventArgs e)
        {
            // When the helper returns true, the handler ends without moving anything.
            if (OBMEVAN.Patrol.GPFunction.DevGridViewDoubleClick(sender))
            {
                return;
            }
            // The data-source index points into mt_AllTag, which holds only accepted rows at this
            // point, so the index names the clicked tag.
            int focusedDataSourceRowIndex = this.ATagView.GetFocusedDataSourceRowIndex();
            int checkedCount = 0;
            if (this.grd_ATagView.Tag != null)
            {
                checkedCount = int.Parse(this.grd_ATagView.Tag.ToString());
            }
            // The Boolean column prints as "True" or "False", which bool.Parse reads back.
            if (bool.Parse(this.mt_AllTag.Rows[focusedDataSourceRowIndex]["Checked"].ToString()))
            {
                this.grd_ATagView.Tag = --checkedCount;
            }
            // bInsert is false, so the tag goes to the end of the route. Its interval, error and
            // group still depend on the route grid's focus.
            this.AppendRouteTag(focusedDataSourceRowIndex, false);
            // Commits the Delete from AppendRouteTag and the new route row, so the left grid drops
            // the tag immediately.
            this.mt_AllTag.AcceptChanges();
            this.mt_RouteTag.AcceptChanges();
            this.CheckPermission();
        }
        /// <summary>
        /// Double-clicking a route row moves it back to the tag list. The group numbers are then
        /// closed up from that row's former position.
        /// </summary>
        private void RTagView_DoubleClick(object sender, EventArgs e)
        {
            if (OBMEVAN.Patrol.GPFunction.DevGridViewDoubleClick(sender))
            {
                return;
            }
            int focusedDataSourceRowIndex = this.RTagView.GetFocusedDataSourceRowIndex();
            int checkedCount = 0;
            if (this.grd_RTagView.Tag != null)
            {
                checkedCount = int.Parse(this.grd_RTagView.Tag.ToString());
            }
            // Same adjustment as for the left grid: a checked row leaving the route lowers the
            // route's checked count first.
            if (bool.Parse(this.mt_RouteTag.Rows[focusedDataSourceRowIndex]["Checked"].ToString()))
            {
                this.grd_RTagView.Tag = --checkedCount;
            }
            this.RemoveRouteTag(focusedDataSourceRowIndex);
            this.mt_AllTag.AcceptChanges();
            this.mt_RouteTag.AcceptChanges();
            // After removal, the row that followed now sits at the same index. For example, groups
            // 0,1,2 with row 1 removed become 0,2, and this call renumbers the 2 to 1.
            this.ChangeGroupID(focusedDataSourceRowIndex, false);
            this.CheckPermission();
        }
        /// <summary>
        /// Moves one tag into the route, then marks its mt_AllTag row deleted; the caller's
        /// AcceptChanges removes it. Intervals, errors and the group are taken before the insert,
        /// so they describe the route as it was.
        /// </summary>
        private void AppendRouteTag(int iRow, bool bInsert)
        {
            // Both values are read before the new row is added, so they come from the route's
            // current last row.
            int lastInterval = this.GetLastValue("Interval");
            int lastError = this.GetLastValue("Error");
            // NewRow only creates a detached row. It joins the table through InsertAt or Add
            // below.
            DataRow newRow = this.mt_RouteTag.NewRow();
            newRow["Checked"] = false;
            newRow["TagID"] = this.mt_AllTag.Rows[iRow]["TagID"];
            newRow["TagName"] = this.mt_AllTag.Rows[iRow]["TagName"];
            // The focus is read before the insert. It decides both the copied values and where
            // Insert places the row.
            int focusedDataSourceRowIndex = this.RTagView.GetFocusedDataSourceRowIndex();
            // With no focused row, or the first row focused, the new row gets zero values and
            // group 0. Otherwise it copies the last row's interval and error and joins the group
            // of the row above the focused one.
            if (focusedDataSourceRowIndex <= 0)
            {
                // Chained assignment sets Group, Error and Interval to 0 in one statement.
                newRow["Interval"] = (newRow["Error"] = (newRow["Group"] = 0));
            }
            else
            {
                newRow["Interval"] = lastInterval;
                newRow["Error"] = lastError;
                // For example, with the focus on row 3, the new row takes the Group of row 2.
                newRow["Group"] = this.mt_RouteTag.Rows[focusedDataSourceRowIndex - 1]["Group"];
            }
            if (bInsert)
            {
                // InsertAt places the new row at the focused position, so the focused row and all
                // rows after it shift down by one.
                this.mt_RouteTag.Rows.InsertAt(newRow, focusedDataSourceRowIndex);
                // Inserting at the top makes the new row the first point, so the former first row,
                // now at index 1, receives an interval and error of its own.
                if (this.rbt_Alone.Checked && focusedDataSourceRowIndex == 0 && this.mt_RouteTag.Rows.Count > 1 && lastInterval != 0)
                {
                    // Row 1 is the former first row, whose interval and error were 0. It takes the
                    // last row's values so it has a real interval.
                    DataRow nextRow = this.mt_RouteTag.Rows[1];
                    nextRow.BeginEdit();
                    nextRow["Interval"] = lastInterval;
                    nextRow["Error"] = lastError;
                    nextRow.EndEdit();
                }
            }
            else
            {
                // Without insert, the row always goes to the end of the route, whatever the focus.
                this.mt_RouteTag.Rows.Add(newRow);
            }
            // Only marked deleted here, so the indices of the caller's other checked rows stay
            // valid through its loop.
            this.mt_AllTag.Rows[iRow].Delete();
        }
        private void btn_AppendAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The indices refer to mt_AllTag rows. Deleted rows stay in the collection until
                // the AcceptChanges below, so every index stays valid during the loop.
                int[] checkedRows = OBMEVAN.Patrol.GPFunction.GetCheckedRows(this.ATagView, true);
                this.mt_AllTag.BeginLoadData();
                this.mt_RouteTag.BeginLoadData();
                for (int i = 0; i < checkedRows.Length; i++)
                {
                    this.AppendRouteTag(checkedRows[i], false);
                }
                // AcceptChanges runs before EndLoadData, removing the deleted left rows and
                // committing the added route rows together.
                this.mt_AllTag.AcceptChanges();
                this.mt_RouteTag.AcceptChanges();
                this.mt_RouteTag.EndLoadData();
                this.mt_AllTag.EndLoadData();
                // Everything checked has been moved, so the checked count is reset.
                this.grd_ATagView.Tag = 0;
                // Buttons are refreshed after the reset count, so Append is disabled again.
                this.CheckPermission();
                // The row count has changed, which changes a derived round time.
                this.SetRoundMin();
            }
            catch (Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        private void btn_Append_Click(object sender, EventArgs e)
        {
            // The Append and Insert buttons share this handler; the button name picks whether rows
            // are appended or inserted at the focus.
            bool bInsert = (sender as DevComponents.DotNetBar.ButtonX).Name == "btn_Insert";
            try
            {
                // A missing Tag counts as zero checked rows, and the handler then does nothing.
                int checkedCount = (this.grd_ATagView.Tag == null) ? 0 : int.Parse(this.grd_ATagView.Tag.ToString());
                if (checkedCount > 0)
                {
                    // Fetched only when the count is positive, so the loop runs over the rows the
                    // user checked.
                    int[] checkedRows = OBMEVAN.Patrol.GPFunction.GetCheckedRows(this.ATagView, false);
                    this.mt_AllTag.BeginLoadData();
                    this.mt_RouteTag.BeginLoadData();
                    for (int i = 0; i < checkedRows.Length; i++)
                    {
                        // Each call reads the route's current last row, so tags moved in one click
                        // copy values that may come from a tag added earlier in the same loop.
                        this.AppendRouteTag(checkedRows[i], bInsert);
                        // The count is lowered per moved row, so Tag keeps matching the rows that
                        // remain checked.
                        this.grd_ATagView.Tag = --checkedCount;
                    }
                    // The deletions become physical only here, after all indices from checkedRows
                    // have been used.
                    this.mt_AllTag.AcceptChanges();
                    this.mt_RouteTag.AcceptChanges();
                    this.mt_RouteTag.EndLoadData();
                    this.mt_AllTag.EndLoadData();
                    this.CheckPermission();
                    // The round time is recomputed after the route has grown.
                    this.SetRoundMin();
                }
            }
            catch (Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        /// <summary>
        /// Adds the tag back to the left list, then marks the route row deleted. The caller's
        /// AcceptChanges removes it; until then, later checked indices still point at the right
        /// rows.
        /// </summary>
        private void RemoveRouteTag(int iRow)
        {
            // The row goes back to mt_AllTag unchecked and at the end. Its Interval, Error and
            // Group are dropped.
            DataRow dataRow = this.mt_AllTag.NewRow();
            dataRow["Checked"] = false;
            dataRow["TagID"] = this.mt_RouteTag.Rows[iRow]["TagID"];
            dataRow["TagName"] = this.mt_RouteTag.Rows[iRow]["TagName"];
            this.mt_AllTag.Rows.Add(dataRow);
            // Only marked deleted, so indices for later checked rows still match during the
            // caller's loop.
            this.mt_RouteTag.Rows[iRow].Delete();
        }
        /// <summary>
        /// Closes gaps in the group numbers starting at iRow. The rows there are renumbered when
        /// their group is more than one above the previous row's, or always when bMoreRow is set.
        /// For example, groups 0,2,2 after a removal become 0,1,1.
        /// </summary>
        private void ChangeGroupID(int iRow, bool bMoreRow)
        {
            // Wrapped in BeginLoadData and AcceptChanges, so the group edits are committed even
            // when nothing is renumbered.
            this.mt_RouteTag.BeginLoadData();
            // Returns without changes when the route is empty or iRow is past the end, for example
            // after the last row was removed.
            if (this.mt_RouteTag.Rows.Count > 0 && iRow < this.mt_RouteTag.Rows.Count)
            {
                int previousGroup = 0;
                if (iRow != 0)
                {
                    // Row 0 has no row above, so previousGroup stays 0 and a first row in group 2
                    // is renumbered to 1.
                    previousGroup = int.Parse(this.mt_RouteTag.Rows[iRow - 1]["Group"].ToString());
                }
                int currentGroup = int.Parse(this.mt_RouteTag.Rows[iRow]["Group"].ToString());
                if (previousGroup + 1 < currentGroup || bMoreRow)
                {
                    // When the row already shares the previous row's group, numbering continues
                    // from that group; otherwise it starts one higher.
                    if (previousGroup != currentGroup)
                    {
                        previousGroup++;
                    }
                    this.ChangeGroupID(iRow, previousGroup);
                }
            }
            this.mt_RouteTag.AcceptChanges();
            this.mt_RouteTag.EndLoadData();
        }
        /// <summary>
        /// Renumbers the groups from iRow onward so they run consecutively from value, keeping rows
        /// that shared a group together. For example, starting at value 1, groups 3,3,5 become
        /// 1,1,2.
        /// </summary>
        private void ChangeGroupID(int iRow, int value)
        {
            // currentGroup tracks the original group of the row being scanned, so rows that shared
            // a number keep sharing the new one.
            int currentGroup = int.Parse(this.mt_RouteTag.Rows[iRow]["Group"].ToString());
            for (int i = iRow; i < this.mt_RouteTag.Rows.Count; i++)
            {
                // Each change of original group moves value up by one, so gaps of any size close
                // to steps of one.
                if (currentGroup != int.Parse(this.mt_RouteTag.Rows[i]["Group"].ToString()))
                {
                    currentGroup = int.Parse(this.mt_RouteTag.Rows[i]["Group"].ToString());
                    value++;
                }
                // Only rows whose number actually changes are edited, which avoids needless row
                // edits in the bound grid.
                if (currentGroup != value)
                {
                    this.mt_RouteTag.Rows[i].BeginEdit();
                    this.mt_RouteTag.Rows[i]["Group"] = value;
                    this.mt_RouteTag.Rows[i].EndEdit();
                }
            }
        }
        /// <summary>
        /// After removals, a new first row must not carry an interval or error. The values are
        /// cleared only when Error is non-zero.
        /// </summary>
        private void SetFirstRowValue()
        {
            if (this.mt_RouteTag.Rows.Count > 0)
            {
                // A cleared cell is empty and counts as 0.
                int error, interval;
                // TryParse leaves 0 when the text is empty or not a number, so a cleared cell
                // counts as zero.
                int.TryParse(this.mt_RouteTag.Rows[0]["Error"].ToString(), out error);
                int.TryParse(this.mt_RouteTag.Rows[0]["Interval"].ToString(), out interval);
                if (error != 0 || interval != 0)
                {
                    bool errorIsZero = error == 0;
                    if (!errorIsZero)
                    {
                        this.mt_RouteTag.Rows[0].BeginEdit();
                        this.mt_RouteTag.Rows[0]["Error"] = 0;
                        this.mt_RouteTag.Rows[0]["Interval"] = 0;
                        this.mt_RouteTag.Rows[0].EndEdit();
                        // Committed immediately, because this runs after the caller's own
                        // AcceptChanges.
                        this.mt_RouteTag.AcceptChanges();
                    }
                }
            }
        }
        private void btn_Remove_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing Tag counts as zero, and nothing is removed.
                int checkedCount = (this.grd_RTagView.Tag == null) ? 0 : int.Parse(this.grd_RTagView.Tag.ToString());
                if (checkedCount > 0)
                {
                    int[] checkedRows = OBMEVAN.Patrol.GPFunction.GetCheckedRows(this.RTagView, false);
                    this.mt_AllTag.BeginLoadData();
                    this.mt_RouteTag.BeginLoadData();
                    for (int i = 0; i < checkedRows.Length; i++)
                    {
                        // Rows are only marked deleted, so every later index in checkedRows still
                        // points at its original row.
                        this.RemoveRouteTag(checkedRows[i]);
                        this.grd_RTagView.Tag = --checkedCount;
                    }
                    // The left list gains the returned tags and the route loses the deleted rows
                    // in these two commits.
                    this.mt_AllTag.AcceptChanges();
                    this.mt_RouteTag.AcceptChanges();
                    this.mt_RouteTag.EndLoadData();
                    this.mt_AllTag.EndLoadData();
                    // The group numbers are closed up from the first removed position, after
                    // AcceptChanges has physically removed the rows.
                    this.ChangeGroupID(checkedRows[0], true);
                    // Then the first row is normalised, because it may be a former middle point.
                    this.SetFirstRowValue();
                    this.CheckPermission();
                    // Recomputed last, after the group and first-row fixes, because the row count
                    // has changed.
                    this.SetRoundMin();
                }
            }
            catch (Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        private void btn_RemoveAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Indices into mt_RouteTag; every one stays valid because RemoveRouteTag only
                // marks rows deleted.
                int[] checkedRows = OBMEVAN.Patrol.GPFunction.GetCheckedRows(this.RTagView, true);
                this.mt_AllTag.BeginLoadData();
                this.mt_RouteTag.BeginLoadData();
                for (int i = 0; i < checkedRows.Length; i++)
                {
                    this.RemoveRouteTag(checkedRows[i]);
                }
                this.mt_AllTag.AcceptChanges();
                this.mt_RouteTag.AcceptChanges();
                this.mt_RouteTag.EndLoadData();
                this.mt_AllTag.EndLoadData();
                // Everything has left the route, so its checked count is reset to 0.
                this.grd_RTagView.Tag = 0;
                this.CheckPermission();
                // With no route rows left, the derived modes set the round time to 0.
                this.SetRoundMin();
            }
            catch (Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        /// <summary>
        /// Swaps two adjacent route rows and moves the focus with the moved row. Interval and error
        /// stay in place when row 0 is involved, so the first point keeps its zero values. Group
        /// numbers are never swapped, so the grouping stays with the positions.
        /// </summary>
        private void ChangeRows(int iCurr, int iRow)
        {
            // iCurr's values are saved as text before its row is overwritten with iRow's values.
            string checkedValue = this.mt_RouteTag.Rows[iCurr]["Checked"].ToString();
            int tagId = int.Parse(this.mt_RouteTag.Rows[iCurr]["TagID"].ToString());
            string tagName = this.mt_RouteTag.Rows[iCurr]["TagName"].ToString();
            string interval = this.mt_RouteTag.Rows[iCurr]["Interval"].ToString();
            string error = this.mt_RouteTag.Rows[iCurr]["Error"].ToString();
            DataRow dataRow = this.mt_RouteTag.Rows[iCurr];
            dataRow.BeginEdit();
            dataRow["Checked"] = this.mt_RouteTag.Rows[iRow]["Checked"];
            dataRow["TagID"] = this.mt_RouteTag.Rows[iRow]["TagID"];
            dataRow["TagName"] = this.mt_RouteTag.Rows[iRow]["TagName"];
            // For example, moving row 1 up to 0 swaps only Checked, TagID and TagName. Row 0 keeps
            // its zero interval and error, and row 1 keeps its own.
            if (iCurr != 0 && iRow != 0)
            {
                dataRow["Interval"] = this.mt_RouteTag.Rows[iRow]["Interval"];
                dataRow["Error"] = this.mt_RouteTag.Rows[iRow]["Error"];
            }
            dataRow.EndEdit();
            dataRow = this.mt_RouteTag.Rows[iRow];
            dataRow.BeginEdit();
            // The saved Checked text "True" or "False" goes back into the Boolean column and is
            // converted on assignment.
            dataRow["Checked"] = checkedValue;
            dataRow["TagID"] = tagId;
            dataRow["TagName"] = tagName;
            if (iCurr != 0 && iRow != 0)
            {
                dataRow["Interval"] = interval;
                dataRow["Error"] = error;
            }
            dataRow.EndEdit();
            // Moving the focus with the row lets repeated clicks keep moving the same tag.
            if (iCurr > iRow)
            {
                this.RTagView.MovePrev();
            }
            else
            {
                this.RTagView.MoveNext();
            }
            // Commits the swap, then refreshes Up and Down for the new focus.
            this.mt_RouteTag.AcceptChanges();
            this.CheckPermission();
        }
        private void btn_MoveUp_Click(object sender, EventArgs e)
        {
            int focusedDataSourceRowIndex = this.RTagView.GetFocusedDataSourceRowIndex();
            // The Up button is enabled only when the focus is above 0, so iRow is never negative
            // when reached through it.
            this.ChangeRows(focusedDataSourceRowIndex, focusedDataSourceRowIndex - 1);
        }
        private void btn_MoveDown_Click(object sender, EventArgs e)
        {
            int focusedDataSourceRowIndex = this.RTagView.GetFocusedDataSourceRowIndex();
            // The Down button is enabled only when a row exists below the focus.
            this.ChangeRows(focusedDataSourceRowIndex, focusedDataSourceRowIndex + 1);
        }
        /// <summary>
        /// Puts the checked rows into one group; they must be consecutive. The new group is one
        /// past the group of the row above, and every later row is renumbered to follow on.
        /// </summary>
        private void btn_Group_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing Tag counts as zero, and nothing is grouped.
                int checkedCount = (this.grd_RTagView.Tag == null) ? 0 : int.Parse(this.grd_RTagView.Tag.ToString());
                if (checkedCount > 0)
                {
                    int[] checkedRows = OBMEVAN.Patrol.GPFunction.GetCheckedRows(this.RTagView, false);
                    for (int i = 0; i < checkedRows.Length - 1; i++)
                    {
                        // For example, checked rows 2,3,5 fail at 3 + 1 ≠ 5, show a warning and
                        // leave every group unchanged.
                        if (checkedRows[i] + 1 != checkedRows[i + 1])
                        {
                            OBMEVAN.Utils.SysDialogs.Warning("SSiteTogether", new object[0]);
                            return;
                        }
                    }
                    // When the selection starts at row 0, the new group is 0.
                    int groupId = 0;
                    if (checkedRows[0] > 0)
                    {
                        // For example, checking rows 2..3 when row 1 is in group 0 gives new group
                        // 1.
                        groupId = int.Parse(this.mt_RouteTag.Rows[checkedRows[0] - 1]["Group"].ToString()) + 1;
                    }
                    this.mt_RouteTag.BeginLoadData();
                    for (int j = 0; j < checkedRows.Length; j++)
                    {
                        this.mt_RouteTag.Rows[checkedRows[j]].BeginEdit();
                        this.mt_RouteTag.Rows[checkedRows[j]]["Group"] = groupId;
                        this.mt_RouteTag.Rows[checkedRows[j]].EndEdit();
                    }
                    int nextRow = checkedRows[checkedRows.Length - 1] + 1;
                    // When the selection ends at the last row, no renumbering follows.
                    if (nextRow < this.mt_RouteTag.Rows.Count)
                    {
                        // For example, groups 0,0,1,1,2 with rows 1..2 checked: the rows become 1,
                        // and from row 3 the groups become 2,3. The result is 0,1,1,2,3.
                        this.ChangeGroupID(nextRow, groupId + 1);
                    }
                    // AcceptChanges commits every group edit in one step before loading resumes.
                    this.mt_RouteTag.AcceptChanges();
                    this.mt_RouteTag.EndLoadData();
                }
            }
            catch (Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }
        /// <summary>
        /// In modes 1 and 2, a zero round time or a single point leaves nothing to space out. The
        /// user is asked whether to switch to unlimited; declining returns false and stops the
        /// save.
        /// </summary>
        private bool ChangeToUnLimit(string sKey)
        {
            bool result = true;
            // An empty round box counts as 0, which triggers the question below.
            int roundMin = string.IsNullOrEmpty(this.txt_RoundMin.Text) ? 0 : int.Parse(this.txt_RoundMin.Text);
            bool needConfirm = roundMin == 0 || this.mt_RouteTag.Rows.Count == 1;
            if (needConfirm)
            {
                bool confirmed = OBMEVAN.Utils.SysDialogs.Quese(sKey, new object[0]);
                if (confirmed)
                {
                    // Checking rbt_Unlimited raises its CheckedChanged, so m_Checkedid becomes 0
                    // before GetRouteTags serialises the route.
                    this.rbt_Unlimited.Checked = true;
                }
                else
                {
                    // Returning false makes CheckData stop the save without a further message.
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Writes the clipped error inside BeginEdit and EndEdit, so the grid shows the new value
        /// at once.
        /// </summary>
        private void UpdateTagError(DataRow row, int value)
        {
            row.BeginEdit();
            row["Error"] = value;
            row.EndEdit();
        }
        /// <summary>
        /// In per-tag mode each point must fit inside the round window. Its running interval total
        /// plus its own error may not exceed roundMin + the last point's error, and its error may
        /// not exceed the running total + the first point's error. Example: roundMin 20, intervals
        /// 0,10,10, errors 2,5,3. Row 1 gives 10+5 ≤ 23 and 5 ≤ 12, so it passes.
        /// </summary>
        private bool AloneOverflow()
        {
            // Called only with at least one route row, since rows 0 and Count − 1 are read
            // directly.
            bool result = true;
            int roundMin = string.IsNullOrEmpty(this.txt_RoundMin.Text) ? 0 : int.Parse(this.txt_RoundMin.Text);
            int sumInterval = 0;
            int firstError = 0;
            int lastError = 0;
            if (!string.IsNullOrEmpty(this.mt_RouteTag.Rows[0]["Error"].ToString()))
            {
                firstError = int.Parse(this.mt_RouteTag.Rows[0]["Error"].ToString());
            }
            if (!string.IsNullOrEmpty(this.mt_RouteTag.Rows[this.mt_RouteTag.Rows.Count - 1]["Error"].ToString()))
            {
                lastError = int.Parse(this.mt_RouteTag.Rows[this.mt_RouteTag.Rows.Count - 1]["Error"].ToString());
            }
            bool confirmed = false;
            for (int i = 0; i < this.mt_RouteTag.Rows.Count; i++)
            {
                // Row 0's interval is added as well. It is normally 0, so the running total
                // matches GetSumInterval.
                int interval = string.IsNullOrEmpty(this.mt_RouteTag.Rows[i]["Interval"].ToString()) ? 0 : int.Parse(this.mt_RouteTag.Rows[i]["Interval"].ToString());
                sumInterval += interval;
                // Empty cells count as 0, the same rule GetRouteTags uses when saving.
                int error = string.IsNullOrEmpty(this.mt_RouteTag.Rows[i]["Error"].ToString()) ? 0 : int.Parse(this.mt_RouteTag.Rows[i]["Error"].ToString());
                bool overflow = sumInterval + error > roundMin + lastError || error > sumInterval + firstError;
                if (overflow)
                {
                    // The largest error allowed is the smaller of the two bounds. It is offered to
                    // the user and applied.
                    int maxByRound = roundMin + lastError - sumInterval;
                    // Worked example: roundMin 20, intervals 0,10,10, errors 2,14,3. Row 1 gives
                    // 10 + 14 = 24 > 23, so it overflows. The round bound is 20 + 3 − 10 = 13, the
                    // first-error bound is 10 + 2 = 12, and the smaller, 12, is offered.
                    int maxError = sumInterval + firstError;
                    bool exceedsRound = maxError > maxByRound;
                    if (exceedsRound)
                    {
                        maxError = maxByRound;
                    }
                    // After the first confirmation, every later overflowing point is clipped
                    // without asking again. Declining at any point fails the check.
                    if (confirmed)
                    {
                        // Once the user has accepted one clip, later rows are fixed silently with
                        // their own computed limit.
                        this.UpdateTagError(this.mt_RouteTag.Rows[i], maxError);
                    }
                    else
                    {
                        // The message gets the tag name, 0 as the lower bound and the computed
                        // maximum.
                        bool accepted = OBMEVAN.Utils.SysDialogs.Quese("SAloneErrorOverflow", new object[]
						{
							this.mt_RouteTag.Rows[i]["TagName"].ToString(),
							0,
							maxError
						});
                        if (accepted)
                        {
                            this.UpdateTagError(this.mt_RouteTag.Rows[i], maxError);
                            confirmed = true;
                        }
                        else
                        {
                            // Declining stops the loop at once; rows clipped earlier keep their
                            // new values.
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Runs the extra checks for the two styles with derived timing. The other five styles
        /// always pass.
        /// </summary>
        private bool CheckLimitVailed()
        {
            bool result = true;
            switch (this.m_Checkedid)
            {
                case (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP:
                    {
                        // Average mode asks only whether to switch to unlimited.
                        result = this.ChangeToUnLimit("SAvgIntervalIsZero");
                        break;
                    }
                case (int)EPatrolRouteStyle.CustomIntervalSKIP:
                    {
                        result = this.ChangeToUnLimit("SAloneIntervalIsZero");
                        // The overflow check runs only if the user kept per-tag mode and the route
                        // has rows.
                        if (result && this.mt_RouteTag.Rows.Count > 0)
                        {
                            result = this.AloneOverflow();
                        }
                        break;
                    }
                case (int)EPatrolRouteStyle.LimitedTimeUnlimitedSKIP:
                case (int)EPatrolRouteStyle.NoSeq1SKIP:
                case (int)EPatrolRouteStyle.NoSeq2SKIP:
                case (int)EPatrolRouteStyle.NoSeq3SKIP:
                case (int)EPatrolRouteStyle.NoSeq4SKIP:
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Validates the form and fills list in a fixed order: [0] events, [1] tags, [2] intervals,
        /// [3] errors, [4] round minutes, [5] before minutes, [6] after minutes. GetCurRouteModel
        /// reads these indices, so GetRouteEvents must run before GetRouteTags.
        /// </summary>
        private bool CheckData(int id, List<string> list)
        {
            bool result = false;
            // The name is trimmed for this test, so a name of only spaces counts as empty.
            bool nameEmpty = string.IsNullOrEmpty(this.txt_Name.Text.Trim());
            if (nameEmpty)
            {
                OBMEVAN.Utils.SysDialogs.WarningEx("SCannotIsNull", "SName", new object[0]);
                this.txt_Name.Focus();
            }
            else
            {
                // This can switch the style to unlimited, so it runs before GetRouteTags reads
                // m_Checkedid.
                bool limitInvalid = !this.CheckLimitVailed();
                if (!limitInvalid)
                {
                    // Repeats the 32-event limit that CheckPermission uses to disable OK.
                    bool tooManyEvents = this.grd_EventView.Tag != null && int.Parse(this.grd_EventView.Tag.ToString()) > 32;
                    if (tooManyEvents)
                    {
                        OBMEVAN.Utils.SysDialogs.Warning("SInputIsOutOfLimit", new object[]
						{
							0,
							32
						});
                    }
                    else
                    {
                        // Events are added first, making them list[0]; GetRouteTags then appends
                        // the six entries that follow.
                        string routeEvents = this.GetRouteEvents();
                        list.Add(routeEvents);
                        string routeTags = this.GetRouteTags(list);
                        bool tagsEmpty = string.IsNullOrEmpty(routeTags);
                        if (tagsEmpty)
                        {
                            OBMEVAN.Utils.SysDialogs.WarningEx("SCannotIsNull", "SRouteTags", new object[0]);
                        }
                        else
                        {
                            // Any non-zero id runs the checks against tasks that already use this
                            // route.
                            bool isEdit = id != 0;
                            if (isEdit)
                            {
                                OBMEVAN.Data.GPBLL.GP_Task taskBll = new OBMEVAN.Data.GPBLL.GP_Task(MainForm._ia);
                                // list[4] is the round time, which GetRouteTags has already turned
                                // to "0" when empty.
                                int roundMin = int.Parse(list[4]);
                                // A round time of 0 or an unchanged one skips the task check.
                                // Otherwise it may not exceed the shortest task length using this
                                // route; a result of 0 means no limit.
                                bool roundChanged = roundMin != this.m_RouteModel.RoundMin && roundMin != 0;
                                if (roundChanged)
                                {
                                    int minTaskLength = taskBll.GetMinTaskLength(this.m_id);
                                    // For example, round 60 with a shortest task of 45 warns and
                                    // stops the save; a task length of 0 never blocks.
                                    bool roundTooLong = roundMin > minTaskLength && minTaskLength != 0;
                                    if (roundTooLong)
                                    {
                                        OBMEVAN.Utils.SysDialogs.Warning("SRoundGreater", new object[]
										{
											minTaskLength,
											roundMin
										});
                                        result = false;
                                        return result;
                                    }
                                }
                                int beforeMin = int.Parse(list[5]);
                                int afterMin = int.Parse(list[6]);
                                // The interval check runs when either error value differs from the
                                // loaded route.
                                bool errorChanged = beforeMin != this.m_RouteModel.BeforeMin || afterMin != this.m_RouteModel.AfterMin;
                                if (errorChanged)
                                {
                                    int minTaskIntervals = taskBll.GetMinTaskIntervals(this.m_id);
                                    // The before and after errors together must be strictly less
                                    // than the shortest task interval using this route; 0 means no
                                    // limit.
                                    bool errorTooLong = beforeMin + afterMin >= minTaskIntervals && minTaskIntervals != 0;
                                    // For example, before 5 and after 5 against a shortest
                                    // interval of 10 gives 10 ≥ 10, so the save is refused.
                                    if (errorTooLong)
                                    {
                                        OBMEVAN.Utils.SysDialogs.Warning("SSumGreater", new object[]
										{
											minTaskIntervals,
											beforeMin + afterMin
										});
                                        result = false;
                                        return result;
                                    }
                                }
                            }
                            // The trimmed name is the one checked here and saved by
                            // GetCurRouteModel.
                            string routeName = this.txt_Name.Text.Trim();
                            // Route names must be unique; the edited route itself is excluded from
                            // the search.
                            string where = "RouteName = '" + routeName.Replace("'", "''") + "' ";
                            // For a new route (id 0) every existing route is searched.
                            bool excludeSelf = id != 0;
                            if (excludeSelf)
                            {
                                where = where + "and RouteID <> " + id.ToString();
                            }
                            // Any matching route makes the name a duplicate.
                            bool nameExists = this.RouteBll.GetModelList(where).Count > 0;
                            if (nameExists)
                            {
                                OBMEVAN.Utils.SysDialogs.WarningEx("SDataHaved", "SName", new object[0]);
                            }
                            else
                            {
                                where = "Tags = '" + list[1] + "' ";
                                bool excludeSelfTags = id != 0;
                                if (excludeSelfTags)
                                {
                                    where = where + "and RouteID <> " + id.ToString();
                                }
                                // Tags are compared as exact strings, so the same points in
                                // another order or grouping, such as "7,8;9" and "7,8,9", count as
                                // different routes.
                                bool tagsExist = this.RouteBll.GetModelList(where).Count > 0;
                                if (tagsExist)
                                {
                                    OBMEVAN.Utils.SysDialogs.WarningEx("SDataHaved", "SRouteTags", new object[0]);
                                }
                                else
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Serialises the route rows into the Tags format (',' inside a group, ';' between groups)
        /// and appends the tags, intervals, errors, round, before and after values to list. For
        /// example, IDs 7,8,9 in groups 0,0,1 give "7,8;9".
        /// </summary>
        private string GetRouteTags(List<string> list)
        {
            string tags = string.Empty;
            string separator = string.Empty;
            int lastIndex = this.mt_RouteTag.Rows.Count - 1;
            int groupId = 0;
            string intervals = string.Empty;
            string errors = string.Empty;
            string beforeMin = string.Empty;
            string afterMin = string.Empty;
            // Average mode stores interval 0 for the first point and the average for every other.
            // For example, 3 points at avg 5 give "0,5,5", and each point's error is the average
            // error.
            if (this.m_Checkedid == (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP)
            {
                // Empty inputs save as "0", so the numbers parsed later never see an empty string.
                string avgInterval = string.IsNullOrEmpty(this.txt_AvgInterval.Text.Trim()) ? "0" : this.txt_AvgInterval.Text.Trim();
                string avgError = string.IsNullOrEmpty(this.txt_AvgError.Text.Trim()) ? "0" : this.txt_AvgError.Text.Trim();
                // Average mode saves the average error as both BeforeMin and AfterMin.
                afterMin = avgError;
                beforeMin = avgError;
                for (int i = 0; i <= lastIndex; i++)
                {
                    // A row with the same group number as the last one joins the current segment
                    // with ','. Any change of number starts a new segment with ';'.
                    if (groupId == int.Parse(this.mt_RouteTag.Rows[i]["Group"].ToString()))
                    {
                        tags = tags + separator + this.mt_RouteTag.Rows[i]["TagID"].ToString();
                    }
                    else
                    {
                        tags = tags + ";" + this.mt_RouteTag.Rows[i]["TagID"].ToString();
                        // groupId follows the new row's number, so the next row is compared with
                        // it.
                        groupId = int.Parse(this.mt_RouteTag.Rows[i]["Group"].ToString());
                    }
                    bool isFirst = i == 0;
                    if (isFirst)
                    {
                        // The first point gets interval "0" and the average error; each later
                        // point appends the average interval and the same error.
                        intervals = "0";
                        errors = beforeMin;
                    }
                    else
                    {
                        intervals = intervals + separator + avgInterval;
                        errors = errors + separator + beforeMin;
                    }
                    // The separator becomes ',' after the first row, so the first ID and value are
                    // written without a leading comma.
                    separator = ",";
                }
            }
            else if (this.m_Checkedid == (int)EPatrolRouteStyle.CustomIntervalSKIP)
            {
                for (int j = 0; j <= lastIndex; j++)
                {
                    // Same grouping rule as in average mode; this branch additionally copies each
                    // row's own interval and error.
                    if (groupId == int.Parse(this.mt_RouteTag.Rows[j]["Group"].ToString()))
                    {
                        tags = tags + separator + this.mt_RouteTag.Rows[j]["TagID"].ToString();
                    }
                    else
                    {
                        tags = tags + ";" + this.mt_RouteTag.Rows[j]["TagID"].ToString();
                        groupId = int.Parse(this.mt_RouteTag.Rows[j]["Group"].ToString());
                    }
                    // A cleared cell is saved as 0, as the analysis parses every value.
                    intervals = intervals + separator + (string.IsNullOrEmpty(this.mt_RouteTag.Rows[j]["Interval"].ToString()) ? "0" : this.mt_RouteTag.Rows[j]["Interval"].ToString());
                    errors = errors + separator + (string.IsNullOrEmpty(this.mt_RouteTag.Rows[j]["Error"].ToString()) ? "0" : this.mt_RouteTag.Rows[j]["Error"].ToString());
                    separator = ",";
                }
                // Skipped for an empty route, which leaves BeforeMin and AfterMin empty.
                if (lastIndex >= 0)
                {
                    // For example, errors 2,5,3 save BeforeMin 2 (first point) and AfterMin 3
                    // (last point).
                    beforeMin = (string.IsNullOrEmpty(this.mt_RouteTag.Rows[0]["Error"].ToString()) ? "0" : this.mt_RouteTag.Rows[0]["Error"].ToString());
                    afterMin = (string.IsNullOrEmpty(this.mt_RouteTag.Rows[lastIndex]["Error"].ToString()) ? "0" : this.mt_RouteTag.Rows[lastIndex]["Error"].ToString());
                }
            }
            else
            {
                // The remaining five styles save only the Tags string; Intervals and Errors stay
                // empty strings.
                for (int k = 0; k <= lastIndex; k++)
                {
                    if (groupId == int.Parse(this.mt_RouteTag.Rows[k]["Group"].ToString()))
                    {
                        tags = tags + separator + this.mt_RouteTag.Rows[k]["TagID"].ToString();
                    }
                    else
                    {
                        tags = tags + ";" + this.mt_RouteTag.Rows[k]["TagID"].ToString();
                        groupId = int.Parse(this.mt_RouteTag.Rows[k]["Group"].ToString());
                    }
                    separator = ",";
                }
                // The single error box becomes both BeforeMin and AfterMin.
                string errorMin = string.IsNullOrEmpty(this.txt_ErrorMin.Text.Trim()) ? "0" : this.txt_ErrorMin.Text.Trim();
                afterMin = errorMin;
                beforeMin = errorMin;
            }
            // The append order fixes the positions CheckData and GetCurRouteModel read: [1] tags,
            // [2] intervals, [3] errors, then round, before and after.
            list.Add(tags);
            list.Add(intervals);
            list.Add(errors);
            // An empty round box saves as "0", which keeps the int.Parse calls in CheckData and
            // GetCurRouteModel from failing.
            string roundMin = string.IsNullOrEmpty(this.txt_RoundMin.Text.Trim()) ? "0" : this.txt_RoundMin.Text.Trim();
            list.Add(roundMin);
            list.Add(beforeMin);
            list.Add(afterMin);
            return tags;
        }
        /// <summary>
        /// Returns the checked event IDs as a comma list, or an empty string when none are checked.
        /// </summary>
        private string GetRouteEvents()
        {
            // The result is built with ',' between IDs. With nothing checked it stays empty, which
            // saves as an event-free route.
            string events = string.Empty;
            for (int i = 0; i < this.mt_Event.Rows.Count; i++)
            {
                // The Boolean Checked column prints as "True" or "False", which bool.Parse reads.
                if (bool.Parse(this.mt_Event.Rows[i]["Checked"].ToString()))
                {
                    if (events == "")
                    {
                        events = this.mt_Event.Rows[i]["EventID"].ToString();
                    }
                    else
                    {
                        events = events + "," + this.mt_Event.Rows[i]["EventID"].ToString();
                    }
                }
            }
            return events;
        }
        /// <summary>
        /// Converts the positional list from CheckData into a new model. RouteID is left unset;
        /// EditRoute sets it, and AppendRoute looks it up after the add.
        /// </summary>
        private OBMEVAN.Data.GPModel.GP_Route GetCurRouteModel(List<string> list)
        {
            OBMEVAN.Data.GPModel.GP_Route model = new OBMEVAN.Data.GPModel.GP_Route();
            model.IsBatch = this.chk_IsBatch.Checked;
            model.RouteName = this.txt_Name.Text.Trim();
            model.Events = list[0];
            model.Tags = list[1];
            model.Intervals = list[2];
            model.Errors = list[3];
            // The style saved is the current mode index, which SetRadioBoxChecked turns back into
            // a button on the next load.
            model.Style = this.m_Checkedid;
            // The numbers parse safely because GetRouteTags replaces empty inputs with "0".
            model.RoundMin = int.Parse(list[4]);
            model.BeforeMin = int.Parse(list[5]);
            model.AfterMin = int.Parse(list[6]);
            model.IsBatch = this.chk_IsBatch.Checked;
            // A ';' appears only between groups, so its presence means the route has more than one
            // group.
            model.IsGroup = (model.Tags.IndexOf(";") > 0);
            // For example, "7,8;9" has ';' at index 3, so IsGroup is true, while "7,8,9" gives
            // false.
            return model;
        }
        private bool AppendRoute()
        {
            List<string> list = new List<string>();
            // An id of 0 tells CheckData this is a new route, so it skips the task checks and
            // searches every route for duplicates.
            bool invalid = !this.CheckData(0, list);
            bool result;
            if (invalid)
            {
                result = false;
            }
            else
            {
                try
                {
                    OBMEVAN.Data.GPModel.GP_Route curRouteModel = this.GetCurRouteModel(list);
                    // The exact Add result decides the outcome; false shows a save-failed warning,
                    // and the dialog stays open.
                    bool addFailed = !this.RouteBll.Add(curRouteModel);
                    if (addFailed)
                    {
                        OBMEVAN.Utils.SysDialogs.WarningEx("SSaveDataFailed", "SPatrolRoute", new object[0]);
                        result = false;
                    }
                    else
                    {
                        // The new ID is looked up by name, which CheckData has ensured is unique.
                        curRouteModel.RouteID = this.RouteBll.GetID("RouteName", curRouteModel.RouteName);
                        // The log text is "ID:" followed by the ID looked up by name, such as
                        // "ID:12".
                        string logText = "ID:" + curRouteModel.RouteID.ToString();
                        OperationLog.SaveOperationLog(logText, Operater.add, "GP_Route");
                        if (this.RefreshDataEvent != null)
                        {
                            // m_id is passed unchanged, so a new route reports its original
                            // zero-or-less ID together with the model that now carries the real
                            // RouteID.
                            this.RefreshDataEvent(this, null, this.m_id, curRouteModel);
                        }
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    // An exception is shown as a message and reported as a failed save, which
                    // keeps the dialog open.
                    OBMEVAN.Utils.SysDialogs.Except(ex.Message);
                    result = false;
                }
            }
            return result;
        }
        private bool EditRoute()
        {
            List<string> list = new List<string>();
            // Passing m_id makes CheckData run the task checks and leave this route out of the
            // duplicate searches.
            bool invalid = !this.CheckData(this.m_id, list);
            bool result;
            if (invalid)
            {
                result = false;
            }
            else
            {
                try
                {
                    OBMEVAN.Data.GPModel.GP_Route curRouteModel = this.GetCurRouteModel(list);
                    // The model from GetCurRouteModel carries no ID, so it is set here for Update
                    // to target the edited route.
                    curRouteModel.RouteID = this.m_id;
                    bool updateFailed = !this.RouteBll.Update(curRouteModel);
                    if (updateFailed)
                    {
                        OBMEVAN.Utils.SysDialogs.WarningEx("SSaveDataFailed", "SPatrolRoute", new object[0]);
                        result = false;
                    }
                    else
                    {
                        string logText = "ID:" + curRouteModel.RouteID.ToString();
                        // The log entry records a modification with the route's ID.
                        OperationLog.SaveOperationLog(logText, Operater.modify, "GP_Route");
                        if (this.RefreshDataEvent != null)
                        {
                            // The owner gets the same route ID and the saved model.
                            this.RefreshDataEvent(this, null, this.m_id, curRouteModel);
                        }
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    OBMEVAN.Utils.SysDialogs.Except(ex.Message);
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Save and continue clears the form for another new route. The tag list is reloaded from
        /// the database, because InitGetRouteData(0) rebuilds it from active tags.
        /// </summary>
        private void SaveDataToDB(bool bContinue = false)
        {
            bool isNew = this.m_id == 0;
            if (isNew)
            {
                // Save-and-continue is offered only here, since the constructor hides it when
                // editing.
                bool saved = this.AppendRoute();
                if (saved)
                {
                    if (bContinue)
                    {
                        // The success message comes before the reset, so the user sees it while
                        // the saved data is still on screen.
                        OBMEVAN.Utils.SysDialogs.Info("SOperationSuccess", new object[0]);
                        this.txt_Name.Clear();
                        // The route table is cleared along with the tag list; the timing style and
                        // average fields are kept for the next route.
                        this.mt_AllTag.Clear();
                        this.mt_RouteTag.Clear();
                        this.chk_IsBatch.Checked = false;
                        this.txt_RoundMin.Text = "0";
                        this.txt_ErrorMin.Text = "0";
                        // Reloads every active tag into the left grid and binds the now-empty
                        // route table.
                        this.InitGetRouteData(0);
                        // Unchecks the events and resets their count.
                        this.IniRouteEventList();
                        // Runs after both tables change, so the move buttons match the empty
                        // route.
                        this.CheckPermission();
                        this.txt_Name.Focus();
                    }
                    else
                    {
                        // Plain OK closes the dialog after a successful add.
                        base.Close();
                    }
                }
            }
            else
            {
                // Edits always close on success; a failed check or save leaves the dialog open.
                bool saved = this.EditRoute();
                if (saved)
                {
                    base.Close();
                }
            }
        }
        private void btn_SaveContinue_Click(object sender, EventArgs e)
        {
            // Saves and, for a new route, resets the form for another one.
            this.SaveDataToDB(true);
        }
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Saves and closes on success.
            this.SaveDataToDB(false);
        }
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; nothing has been written to the database.
            base.Close();
        }
        private void RTagView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }
        /// <summary>
        /// Column handle 3 is Interval. Editing it changes the derived round time.
        /// </summary>
        private void RTagView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Handle 3 is the Interval column, so only interval edits change the derived round
            // time; Error edits do not.
            int columnHandle = this.RTagView.FocusedColumn.ColumnHandle;
            if (columnHandle == 3)
            {
                this.SetRoundMin();
            }
        }
        private void txt_AvgInterval_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke in the average box recomputes the round time; SetRoundMin changes it
            // only in average mode.
            this.SetRoundMin();
        }
        /// <summary>
        /// In average mode the single error field mirrors the average error, so later code reading
        /// txt_ErrorMin stays consistent.
        /// </summary>
        private void txt_AvgError_TextChanged(object sender, EventArgs e)
        {
            // The copy is what GetRouteTags saves as the error when the style is later switched to
            // one of the single-error modes.
            this.txt_ErrorMin.Text = this.txt_AvgError.Text;
        }
        /// <summary>
        /// Odd-numbered groups are shaded so neighbouring groups can be told apart. The focused
        /// cell keeps its normal look.
        /// </summary>
        private void RTagView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // The group is read from the cell's display text and parsed, so each row's Group must
            // hold a number.
            int group = int.Parse(this.RTagView.GetRowCellDisplayText(e.RowHandle, this.RTagView.Columns["Group"]));
            // For example, groups 0,1,1,2 shade the two rows of group 1 and leave groups 0 and 2
            // plain.
            if (group % 2 == 1)
            {
                bool notFocusedCell = e.RowHandle != this.RTagView.FocusedRowHandle || e.Column.ColumnHandle != this.RTagView.FocusedColumn.ColumnHandle;
                if (notFocusedCell)
                {
                    // Two colours are given because the appearance can paint a gradient between
                    // them.
                    e.Appearance.BackColor = Color.LightSteelBlue;
                    e.Appearance.BackColor2 = Color.LightBlue;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Only managed designer components are disposed here; the base class handles the rest.
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout and event wiring. It sets the mode buttons' TabIndex values 10..16,
        /// which become m_Checkedid. The Append and Insert buttons share btn_Append_Click. RTagView
        /// and EventView reuse ATagView's click and filter handlers. pnl_Custom and pnl_Help start
        /// hidden, and chk_RouteSort starts checked but disabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GP_RouteEdit));
            this.pnl_TopMain = new Panel();
            this.pnl_GridView = new DevComponents.DotNetBar.PanelEx();
            this.pnl_TagView = new Panel();
            this.grd_RTagView = new GridControl();
            this.RTagView = new BandedGridView();
            this.RTagBand = new GridBand();
            this.clm_RTag_Checked = new BandedGridColumn();
            this.clm_RTag_Name = new BandedGridColumn();
            this.clm_RTag_ID = new BandedGridColumn();
            this.clm_RTag_Interval = new BandedGridColumn();
            this.TextEditInterval = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.clm_RTag_Error = new BandedGridColumn();
            this.clm_RTag_Group = new BandedGridColumn();
            this.pnl_Custom = new DevComponents.DotNetBar.PanelEx();
            this.label2 = new Label();
            this.label1 = new Label();
            this.txt_AvgInterval = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.txt_AvgError = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.txtSiteFilter = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.pnl_Move = new DevComponents.DotNetBar.PanelEx();
            this.btn_Group = new DevComponents.DotNetBar.ButtonX();
            this.btn_Insert = new DevComponents.DotNetBar.ButtonX();
            this.btn_MoveDown = new DevComponents.DotNetBar.ButtonX();
            this.btn_MoveUp = new DevComponents.DotNetBar.ButtonX();
            this.btn_RemoveAll = new DevComponents.DotNetBar.ButtonX();
            this.btn_Remove = new DevComponents.DotNetBar.ButtonX();
            this.btn_Append = new DevComponents.DotNetBar.ButtonX();
            this.btn_AppendAll = new DevComponents.DotNetBar.ButtonX();
            this.grd_ATagView = new GridControl();
            this.ATagView = new BandedGridView();
            this.ATagBand = new GridBand();
            this.clm_ATag_Checked = new BandedGridColumn();
            this.clm_ATag_Name = new BandedGridColumn();
            this.clm_ATag_ID = new BandedGridColumn();
            this.splitter2 = new Splitter();
            this.pnl_Event = new Panel();
            this.grd_EventView = new GridControl();
            this.EventView = new BandedGridView();
            this.EventBand = new GridBand();
            this.clm_Event_Checked = new BandedGridColumn();
            this.clm_Event_ID = new BandedGridColumn();
            this.clm_EventName = new BandedGridColumn();
            this.pnl_Help = new DevComponents.DotNetBar.PanelEx();
            this.lab_Error = new Label();
            this.pic_Egg = new PictureEdit();
            this.lab_OK = new Label();
            this.lab_OverTime = new Label();
            this.lab_LeakPoint = new Label();
            this.lab_LackPoint = new Label();
            this.lab_OutTime = new Label();
            this.lab_Limit = new Label();
            this.lab_Blue = new LabelControl();
            this.lab_Yellow = new LabelControl();
            this.lab_Red = new LabelControl();
            this.pnl_Condition = new PanelControl();
            this.pnl_Params = new DevComponents.DotNetBar.PanelEx();
            this.chk_IsBatch = new CheckBox();
            this.lb_Round = new Label();
            this.pnl_ParamsLine = new DevComponents.DotNetBar.PanelEx();
            this.lbl_Param = new DevComponents.DotNetBar.LabelX();
            this.txt_ErrorMin = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lb_Error = new Label();
            this.txt_RoundMin = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lab_X1 = new Label();
            this.txt_Name = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lb_RouteName = new Label();
            this.pnl_Options = new DevComponents.DotNetBar.PanelEx();
            this.rbt_Last = new RadioButton();
            this.pnl_OptionsLine = new DevComponents.DotNetBar.PanelEx();
            this.chk_RouteSort = new CheckBox();
            this.rbt_Alone = new RadioButton();
            this.rbt_FirstAndLast = new RadioButton();
            this.rbt_Unlimited = new RadioButton();
            this.rbt_Average = new RadioButton();
            this.rbt_NoOrder = new RadioButton();
            this.rbt_First = new RadioButton();
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_SaveAndContinue = new DevComponents.DotNetBar.ButtonX();
            this.pnl_TopMain.SuspendLayout();
            this.pnl_GridView.SuspendLayout();
            this.pnl_TagView.SuspendLayout();
            ((ISupportInitialize)this.grd_RTagView).BeginInit();
            ((ISupportInitialize)this.RTagView).BeginInit();
            ((ISupportInitialize)this.TextEditInterval).BeginInit();
            this.pnl_Custom.SuspendLayout();
            this.pnl_Move.SuspendLayout();
            ((ISupportInitialize)this.grd_ATagView).BeginInit();
            ((ISupportInitialize)this.ATagView).BeginInit();
            this.pnl_Event.SuspendLayout();
            ((ISupportInitialize)this.grd_EventView).BeginInit();
            ((ISupportInitialize)this.EventView).BeginInit();
            this.pnl_Help.SuspendLayout();
            ((ISupportInitialize)this.pic_Egg.Properties).BeginInit();
            ((ISupportInitialize)this.pnl_Condition).BeginInit();
            this.pnl_Condition.SuspendLayout();
            this.pnl_Params.SuspendLayout();
            this.pnl_Options.SuspendLayout();
            base.SuspendLayout();
            this.pnl_TopMain.Controls.Add(this.pnl_GridView);
            this.pnl_TopMain.Controls.Add(this.pnl_Help);
            this.pnl_TopMain.Controls.Add(this.pnl_Condition);
            this.pnl_TopMain.Dock = DockStyle.Top;
            this.pnl_TopMain.Location = new Point(0, 0);
            this.pnl_TopMain.Name = "pnl_TopMain";
            this.pnl_TopMain.Size = new Size(882, 468);
            this.pnl_TopMain.TabIndex = 61;
            this.pnl_GridView.CanvasColor = SystemColors.Control;
            this.pnl_GridView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_GridView.Controls.Add(this.pnl_TagView);
            this.pnl_GridView.Controls.Add(this.splitter2);
            this.pnl_GridView.Controls.Add(this.pnl_Event);
            this.pnl_GridView.Dock = DockStyle.Fill;
            this.pnl_GridView.Location = new Point(0, 96);
            this.pnl_GridView.Name = "pnl_GridView";
            this.pnl_GridView.Size = new Size(882, 372);
            this.pnl_GridView.Style.Alignment = StringAlignment.Center;
            this.pnl_GridView.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_GridView.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_GridView.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_GridView.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_GridView.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_GridView.Style.GradientAngle = 90;
            this.pnl_GridView.TabIndex = 95;
            this.pnl_TagView.Controls.Add(this.grd_RTagView);
            this.pnl_TagView.Controls.Add(this.pnl_Custom);
            this.pnl_TagView.Controls.Add(this.txtSiteFilter);
            this.pnl_TagView.Controls.Add(this.pnl_Move);
            this.pnl_TagView.Controls.Add(this.grd_ATagView);
            this.pnl_TagView.Dock = DockStyle.Fill;
            this.pnl_TagView.Location = new Point(0, 0);
            this.pnl_TagView.Name = "pnl_TagView";
            this.pnl_TagView.Size = new Size(661, 372);
            this.pnl_TagView.TabIndex = 21;
            this.grd_RTagView.Dock = DockStyle.Fill;
            this.grd_RTagView.Location = new Point(282, 0);
            this.grd_RTagView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_RTagView.MainView = this.RTagView;
            this.grd_RTagView.Name = "grd_RTagView";
            this.grd_RTagView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				this.TextEditInterval
			});
            this.grd_RTagView.Size = new Size(379, 340);
            this.grd_RTagView.TabIndex = 58;
            this.grd_RTagView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.RTagView
			});
            this.RTagView.Bands.AddRange(new GridBand[]
			{
				this.RTagBand
			});
            this.RTagView.Columns.AddRange(new BandedGridColumn[]
			{
				this.clm_RTag_Checked,
				this.clm_RTag_ID,
				this.clm_RTag_Name,
				this.clm_RTag_Interval,
				this.clm_RTag_Error,
				this.clm_RTag_Group
			});
            this.RTagView.GridControl = this.grd_RTagView;
            this.RTagView.Name = "RTagView";
            this.RTagView.OptionsBehavior.FocusLeaveOnTab = true;
            this.RTagView.OptionsNavigation.UseTabKey = false;
            this.RTagView.OptionsSelection.InvertSelection = true;
            this.RTagView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.RTagView.OptionsView.RowAutoHeight = true;
            this.RTagView.OptionsView.ShowGroupPanel = false;
            this.RTagView.OptionsView.ShowIndicator = false;
            this.RTagView.PaintStyleName = "Office2003";
            this.RTagView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.RTagView_CustomDrawCell);
            this.RTagView.RowCellStyle += new RowCellStyleEventHandler(this.RTagView_RowCellStyle);
            this.RTagView.ShowingEditor += new CancelEventHandler(this.RTagView_ShowingEditor);
            this.RTagView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.RTagView_CellValueChanged);
            this.RTagView.ColumnFilterChanged += new EventHandler(this.ATagView_ColumnFilterChanged);
            this.RTagView.Click += new EventHandler(this.ATagView_Click);
            this.RTagView.DoubleClick += new EventHandler(this.RTagView_DoubleClick);
            this.RTagBand.AppearanceHeader.Options.UseTextOptions = true;
            this.RTagBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.RTagBand.Caption = "已选择地点";
            this.RTagBand.Columns.Add(this.clm_RTag_Checked);
            this.RTagBand.Columns.Add(this.clm_RTag_Name);
            this.RTagBand.Columns.Add(this.clm_RTag_ID);
            this.RTagBand.Columns.Add(this.clm_RTag_Interval);
            this.RTagBand.Columns.Add(this.clm_RTag_Error);
            this.RTagBand.Columns.Add(this.clm_RTag_Group);
            this.RTagBand.Name = "RTagBand";
            this.RTagBand.OptionsBand.AllowMove = false;
            this.RTagBand.Width = 377;
            this.clm_RTag_Checked.Name = "clm_RTag_Checked";
            this.clm_RTag_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_RTag_Checked.OptionsColumn.AllowMove = false;
            this.clm_RTag_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_RTag_Checked.OptionsColumn.FixedWidth = true;
            this.clm_RTag_Checked.OptionsColumn.ShowCaption = false;
            this.clm_RTag_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_RTag_Checked.OptionsFilter.AllowFilter = false;
            this.clm_RTag_Checked.Visible = true;
            this.clm_RTag_Checked.Width = 36;
            this.clm_RTag_Name.Caption = "地点";
            this.clm_RTag_Name.Name = "clm_RTag_Name";
            this.clm_RTag_Name.OptionsColumn.AllowMove = false;
            this.clm_RTag_Name.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_RTag_Name.OptionsFilter.AllowAutoFilter = false;
            this.clm_RTag_Name.OptionsFilter.AllowFilter = false;
            this.clm_RTag_Name.Visible = true;
            this.clm_RTag_Name.Width = 341;
            this.clm_RTag_ID.Caption = "编号";
            this.clm_RTag_ID.Name = "clm_RTag_ID";
            this.clm_RTag_ID.Width = 43;
            this.clm_RTag_Interval.Caption = "间隔";
            this.clm_RTag_Interval.ColumnEdit = this.TextEditInterval;
            this.clm_RTag_Interval.Name = "clm_RTag_Interval";
            this.clm_RTag_Interval.OptionsColumn.AllowMove = false;
            this.clm_RTag_Interval.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_RTag_Interval.OptionsFilter.AllowFilter = false;
            this.TextEditInterval.AutoHeight = false;
            this.TextEditInterval.BorderStyle = BorderStyles.NoBorder;
            this.TextEditInterval.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.TextEditInterval.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.TextEditInterval.Mask.EditMask = "\\d{1,2}";
            this.TextEditInterval.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.TextEditInterval.Name = "TextEditInterval";
            this.clm_RTag_Error.Caption = "误差";
            this.clm_RTag_Error.ColumnEdit = this.TextEditInterval;
            this.clm_RTag_Error.Name = "clm_RTag_Error";
            this.clm_RTag_Error.OptionsColumn.AllowMove = false;
            this.clm_RTag_Error.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_RTag_Error.OptionsFilter.AllowFilter = false;
            this.clm_RTag_Group.Caption = "组号";
            this.clm_RTag_Group.Name = "clm_RTag_Group";
            this.clm_RTag_Group.OptionsColumn.AllowMove = false;
            this.clm_RTag_Group.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_RTag_Group.OptionsFilter.AllowAutoFilter = false;
            this.clm_RTag_Group.OptionsFilter.AllowFilter = false;
            this.pnl_Custom.CanvasColor = SystemColors.Window;
            this.pnl_Custom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Custom.Controls.Add(this.label2);
            this.pnl_Custom.Controls.Add(this.label1);
            this.pnl_Custom.Controls.Add(this.txt_AvgInterval);
            this.pnl_Custom.Controls.Add(this.txt_AvgError);
            this.pnl_Custom.Dock = DockStyle.Bottom;
            this.pnl_Custom.Location = new Point(282, 340);
            this.pnl_Custom.Name = "pnl_Custom";
            this.pnl_Custom.Size = new Size(379, 32);
            this.pnl_Custom.Style.Alignment = StringAlignment.Center;
            this.pnl_Custom.Style.BackColor1.Color = Color.White;
            this.pnl_Custom.Style.BackColor2.Color = Color.White;
            this.pnl_Custom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Custom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Custom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Custom.Style.GradientAngle = 90;
            this.pnl_Custom.TabIndex = 56;
            this.pnl_Custom.Visible = false;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(220, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 12);
            this.label2.TabIndex = 157;
            this.label2.Text = "误差";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(28, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 156;
            this.label1.Text = "间隔";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.txt_AvgInterval.Location = new Point(108, 6);
            this.txt_AvgInterval.Name = "txt_AvgInterval";
            this.txt_AvgInterval.Size = new Size(40, 21);
            this.txt_AvgInterval.TabIndex = 155;
            this.txt_AvgInterval.Text = "0";
            this.txt_AvgInterval.TextChanged += new EventHandler(this.txt_AvgInterval_TextChanged);
            this.txt_AvgInterval.KeyDown += new KeyEventHandler(this.txt_RoundMin_KeyDown);
            this.txt_AvgInterval.KeyPress += new KeyPressEventHandler(this.txt_ErrorMin_KeyPress);
            this.txt_AvgError.Location = new Point(300, 6);
            this.txt_AvgError.Name = "txt_AvgError";
            this.txt_AvgError.Size = new Size(40, 21);
            this.txt_AvgError.TabIndex = 153;
            this.txt_AvgError.Text = "0";
            this.txt_AvgError.TextChanged += new EventHandler(this.txt_AvgError_TextChanged);
            this.txt_AvgError.KeyDown += new KeyEventHandler(this.txt_RoundMin_KeyDown);
            this.txt_AvgError.KeyPress += new KeyPressEventHandler(this.txt_ErrorMin_KeyPress);
            this.txtSiteFilter.BackColor = SystemColors.Window;
            this.txtSiteFilter.Location = new Point(36, 23);
            this.txtSiteFilter.Name = "txtSiteFilter";
            this.txtSiteFilter.Size = new Size(203, 21);
            this.txtSiteFilter.TabIndex = 39;
            this.txtSiteFilter.TextChanged += new EventHandler(this.txtSiteFilter_TextChanged);
            this.pnl_Move.CanvasColor = SystemColors.Control;
            this.pnl_Move.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Move.Controls.Add(this.btn_Group);
            this.pnl_Move.Controls.Add(this.btn_Insert);
            this.pnl_Move.Controls.Add(this.btn_MoveDown);
            this.pnl_Move.Controls.Add(this.btn_MoveUp);
            this.pnl_Move.Controls.Add(this.btn_RemoveAll);
            this.pnl_Move.Controls.Add(this.btn_Remove);
            this.pnl_Move.Controls.Add(this.btn_Append);
            this.pnl_Move.Controls.Add(this.btn_AppendAll);
            this.pnl_Move.Dock = DockStyle.Left;
            this.pnl_Move.Location = new Point(240, 0);
            this.pnl_Move.Name = "pnl_Move";
            this.pnl_Move.Size = new Size(42, 372);
            this.pnl_Move.Style.Alignment = StringAlignment.Center;
            this.pnl_Move.Style.BackColor1.Color = Color.FromArgb(175, 210, 255);
            this.pnl_Move.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Move.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Move.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Move.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Move.Style.GradientAngle = 90;
            this.pnl_Move.TabIndex = 41;
            this.btn_Group.AccessibleRole = AccessibleRole.PushButton;
            this.btn_Group.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_Group.Image = Resources.log;
            this.btn_Group.Location = new Point(5, 317);
            this.btn_Group.Name = "btn_Group";
            this.btn_Group.Size = new Size(32, 23);
            this.btn_Group.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Group.TabIndex = 52;
            this.btn_Group.Tooltip = "分组";
            this.btn_Group.Click += new EventHandler(this.btn_Group_Click);
            this.btn_Insert.AccessibleRole = AccessibleRole.PushButton;
            this.btn_Insert.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_Insert.Location = new Point(5, 126);
            this.btn_Insert.Name = "btn_Insert";
            this.btn_Insert.Size = new Size(32, 23);
            this.btn_Insert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Insert.TabIndex = 47;
            this.btn_Insert.Text = "≥";
            this.btn_Insert.Tooltip = "向右插入";
            this.btn_Insert.Click += new EventHandler(this.btn_Append_Click);
            this.btn_MoveDown.AccessibleRole = AccessibleRole.PushButton;
            this.btn_MoveDown.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_MoveDown.Location = new Point(5, 285);
            this.btn_MoveDown.Name = "btn_MoveDown";
            this.btn_MoveDown.Size = new Size(32, 23);
            this.btn_MoveDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_MoveDown.TabIndex = 51;
            this.btn_MoveDown.Text = "∨";
            this.btn_MoveDown.Tooltip = "下移";
            this.btn_MoveDown.Click += new EventHandler(this.btn_MoveDown_Click);
            this.btn_MoveUp.AccessibleRole = AccessibleRole.PushButton;
            this.btn_MoveUp.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_MoveUp.Location = new Point(5, 253);
            this.btn_MoveUp.Name = "btn_MoveUp";
            this.btn_MoveUp.Size = new Size(32, 23);
            this.btn_MoveUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_MoveUp.TabIndex = 50;
            this.btn_MoveUp.Text = "∧";
            this.btn_MoveUp.Tooltip = "上移";
            this.btn_MoveUp.Click += new EventHandler(this.btn_MoveUp_Click);
            this.btn_RemoveAll.AccessibleRole = AccessibleRole.PushButton;
            this.btn_RemoveAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_RemoveAll.Location = new Point(5, 190);
            this.btn_RemoveAll.Name = "btn_RemoveAll";
            this.btn_RemoveAll.Size = new Size(32, 23);
            this.btn_RemoveAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_RemoveAll.TabIndex = 49;
            this.btn_RemoveAll.Text = "<<";
            this.btn_RemoveAll.Tooltip = "全部左移";
            this.btn_RemoveAll.Click += new EventHandler(this.btn_RemoveAll_Click);
            this.btn_Remove.AccessibleRole = AccessibleRole.PushButton;
            this.btn_Remove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_Remove.Location = new Point(5, 158);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Size = new Size(32, 23);
            this.btn_Remove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Remove.TabIndex = 48;
            this.btn_Remove.Text = "<";
            this.btn_Remove.Tooltip = "左移";
            this.btn_Remove.Click += new EventHandler(this.btn_Remove_Click);
            this.btn_Append.AccessibleRole = AccessibleRole.PushButton;
            this.btn_Append.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_Append.Location = new Point(5, 94);
            this.btn_Append.Name = "btn_Append";
            this.btn_Append.Size = new Size(32, 23);
            this.btn_Append.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Append.TabIndex = 46;
            this.btn_Append.Text = ">";
            this.btn_Append.Tooltip = "右移";
            this.btn_Append.Click += new EventHandler(this.btn_Append_Click);
            this.btn_AppendAll.AccessibleRole = AccessibleRole.PushButton;
            this.btn_AppendAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_AppendAll.Location = new Point(5, 62);
            this.btn_AppendAll.Name = "btn_AppendAll";
            this.btn_AppendAll.Size = new Size(32, 23);
            this.btn_AppendAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_AppendAll.TabIndex = 45;
            this.btn_AppendAll.Text = ">>";
            this.btn_AppendAll.Tooltip = "全部右移";
            this.btn_AppendAll.Click += new EventHandler(this.btn_AppendAll_Click);
            this.grd_ATagView.Dock = DockStyle.Left;
            this.grd_ATagView.Location = new Point(0, 0);
            this.grd_ATagView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_ATagView.MainView = this.ATagView;
            this.grd_ATagView.Name = "grd_ATagView";
            this.grd_ATagView.Size = new Size(240, 372);
            this.grd_ATagView.TabIndex = 40;
            this.grd_ATagView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.ATagView
			});
            this.ATagView.Appearance.BandPanel.ForeColor = Color.Black;
            this.ATagView.Appearance.BandPanel.Options.UseForeColor = true;
            this.ATagView.Bands.AddRange(new GridBand[]
			{
				this.ATagBand
			});
            this.ATagView.Columns.AddRange(new BandedGridColumn[]
			{
				this.clm_ATag_ID,
				this.clm_ATag_Name,
				this.clm_ATag_Checked
			});
            this.ATagView.GridControl = this.grd_ATagView;
            this.ATagView.Name = "ATagView";
            this.ATagView.OptionsBehavior.Editable = false;
            this.ATagView.OptionsBehavior.FocusLeaveOnTab = true;
            this.ATagView.OptionsNavigation.UseTabKey = false;
            this.ATagView.OptionsSelection.InvertSelection = true;
            this.ATagView.OptionsView.RowAutoHeight = true;
            this.ATagView.OptionsView.ShowGroupPanel = false;
            this.ATagView.OptionsView.ShowIndicator = false;
            this.ATagView.PaintStyleName = "Office2003";
            this.ATagView.ColumnFilterChanged += new EventHandler(this.ATagView_ColumnFilterChanged);
            this.ATagView.Click += new EventHandler(this.ATagView_Click);
            this.ATagView.DoubleClick += new EventHandler(this.ATagView_DoubleClick);
            this.ATagBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ATagBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ATagBand.Caption = "未选择地点";
            this.ATagBand.Columns.Add(this.clm_ATag_Checked);
            this.ATagBand.Columns.Add(this.clm_ATag_Name);
            this.ATagBand.Columns.Add(this.clm_ATag_ID);
            this.ATagBand.Name = "ATagBand";
            this.ATagBand.OptionsBand.AllowMove = false;
            this.ATagBand.Width = 217;
            this.clm_ATag_Checked.Name = "clm_ATag_Checked";
            this.clm_ATag_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_ATag_Checked.OptionsColumn.AllowMove = false;
            this.clm_ATag_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_ATag_Checked.OptionsColumn.FixedWidth = true;
            this.clm_ATag_Checked.OptionsColumn.ShowCaption = false;
            this.clm_ATag_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_ATag_Checked.OptionsFilter.AllowFilter = false;
            this.clm_ATag_Checked.Visible = true;
            this.clm_ATag_Checked.Width = 36;
            this.clm_ATag_Name.Name = "clm_ATag_Name";
            this.clm_ATag_Name.OptionsColumn.AllowMove = false;
            this.clm_ATag_Name.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_ATag_Name.OptionsFilter.AllowFilter = false;
            this.clm_ATag_Name.Visible = true;
            this.clm_ATag_Name.Width = 181;
            this.clm_ATag_ID.Caption = "编号";
            this.clm_ATag_ID.Name = "clm_ATag_ID";
            this.clm_ATag_ID.Width = 44;
            this.splitter2.BackColor = Color.FromArgb(194, 217, 247);
            this.splitter2.Dock = DockStyle.Right;
            this.splitter2.Location = new Point(661, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new Size(3, 372);
            this.splitter2.TabIndex = 105;
            this.splitter2.TabStop = false;
            this.pnl_Event.Controls.Add(this.grd_EventView);
            this.pnl_Event.Dock = DockStyle.Right;
            this.pnl_Event.Location = new Point(664, 0);
            this.pnl_Event.Name = "pnl_Event";
            this.pnl_Event.Size = new Size(218, 372);
            this.pnl_Event.TabIndex = 31;
            this.grd_EventView.Dock = DockStyle.Fill;
            this.grd_EventView.Location = new Point(0, 0);
            this.grd_EventView.MainView = this.EventView;
            this.grd_EventView.Name = "grd_EventView";
            this.grd_EventView.Size = new Size(218, 372);
            this.grd_EventView.TabIndex = 56;
            this.grd_EventView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.EventView
			});
            this.EventView.Bands.AddRange(new GridBand[]
			{
				this.EventBand
			});
            this.EventView.Columns.AddRange(new BandedGridColumn[]
			{
				this.clm_Event_Checked,
				this.clm_Event_ID,
				this.clm_EventName
			});
            this.EventView.GridControl = this.grd_EventView;
            this.EventView.IndicatorWidth = 35;
            this.EventView.Name = "EventView";
            this.EventView.OptionsBehavior.FocusLeaveOnTab = true;
            this.EventView.OptionsNavigation.UseTabKey = false;
            this.EventView.OptionsSelection.InvertSelection = true;
            this.EventView.OptionsView.ShowGroupPanel = false;
            this.EventView.OptionsView.ShowIndicator = false;
            this.EventView.PaintStyleName = "Office2003";
            this.EventView.ColumnFilterChanged += new EventHandler(this.ATagView_ColumnFilterChanged);
            this.EventView.Click += new EventHandler(this.ATagView_Click);
            this.EventBand.AppearanceHeader.Options.UseTextOptions = true;
            this.EventBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EventBand.Caption = "已选择事件(最大 32)：";
            this.EventBand.Columns.Add(this.clm_Event_Checked);
            this.EventBand.Columns.Add(this.clm_Event_ID);
            this.EventBand.Columns.Add(this.clm_EventName);
            this.EventBand.Name = "EventBand";
            this.EventBand.OptionsBand.AllowMove = false;
            this.EventBand.Width = 216;
            this.clm_Event_Checked.Name = "clm_Event_Checked";
            this.clm_Event_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Event_Checked.OptionsColumn.AllowMove = false;
            this.clm_Event_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_Event_Checked.OptionsColumn.FixedWidth = true;
            this.clm_Event_Checked.OptionsColumn.ShowCaption = false;
            this.clm_Event_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_Event_Checked.OptionsFilter.AllowFilter = false;
            this.clm_Event_Checked.Visible = true;
            this.clm_Event_Checked.Width = 36;
            this.clm_Event_ID.Caption = "ID";
            this.clm_Event_ID.Name = "clm_Event_ID";
            this.clm_EventName.Caption = "事件";
            this.clm_EventName.Name = "clm_EventName";
            this.clm_EventName.OptionsColumn.AllowMove = false;
            this.clm_EventName.Visible = true;
            this.clm_EventName.Width = 180;
            this.pnl_Help.CanvasColor = SystemColors.Window;
            this.pnl_Help.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Help.Controls.Add(this.lab_Error);
            this.pnl_Help.Controls.Add(this.pic_Egg);
            this.pnl_Help.Controls.Add(this.lab_OK);
            this.pnl_Help.Controls.Add(this.lab_OverTime);
            this.pnl_Help.Controls.Add(this.lab_LeakPoint);
            this.pnl_Help.Controls.Add(this.lab_LackPoint);
            this.pnl_Help.Controls.Add(this.lab_OutTime);
            this.pnl_Help.Controls.Add(this.lab_Limit);
            this.pnl_Help.Controls.Add(this.lab_Blue);
            this.pnl_Help.Controls.Add(this.lab_Yellow);
            this.pnl_Help.Controls.Add(this.lab_Red);
            this.pnl_Help.Location = new Point(504, 103);
            this.pnl_Help.Name = "pnl_Help";
            this.pnl_Help.Size = new Size(394, 210);
            this.pnl_Help.Style.Alignment = StringAlignment.Center;
            this.pnl_Help.Style.BackColor1.Color = Color.White;
            this.pnl_Help.Style.BackColor2.Color = Color.White;
            this.pnl_Help.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Help.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Help.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Help.Style.GradientAngle = 90;
            this.pnl_Help.TabIndex = 150;
            this.pnl_Help.Visible = false;
            this.lab_Error.AutoSize = true;
            this.lab_Error.Location = new Point(40, 142);
            this.lab_Error.Name = "lab_Error";
            this.lab_Error.Size = new Size(161, 12);
            this.lab_Error.TabIndex = 128;
            this.lab_Error.Text = "2.误差时间(0:不允许有误差)";
            this.lab_Error.TextAlign = ContentAlignment.MiddleLeft;
            this.pic_Egg.EditValue = resources.GetObject("pic_Egg.EditValue");
            this.pic_Egg.Location = new Point(56, 2);
            this.pic_Egg.Name = "pic_Egg";
            this.pic_Egg.Properties.BorderStyle = BorderStyles.NoBorder;
            this.pic_Egg.Size = new Size(282, 75);
            this.pic_Egg.TabIndex = 127;
            this.lab_OK.AutoSize = true;
            this.lab_OK.Location = new Point(324, 86);
            this.lab_OK.Name = "lab_OK";
            this.lab_OK.Size = new Size(29, 12);
            this.lab_OK.TabIndex = 126;
            this.lab_OK.Text = "合格";
            this.lab_OK.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_OverTime.AutoSize = true;
            this.lab_OverTime.Location = new Point(199, 86);
            this.lab_OverTime.Name = "lab_OverTime";
            this.lab_OverTime.Size = new Size(29, 12);
            this.lab_OverTime.TabIndex = 125;
            this.lab_OverTime.Text = "超时";
            this.lab_OverTime.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_LeakPoint.AutoSize = true;
            this.lab_LeakPoint.Location = new Point(76, 86);
            this.lab_LeakPoint.Name = "lab_LeakPoint";
            this.lab_LeakPoint.Size = new Size(29, 12);
            this.lab_LeakPoint.TabIndex = 124;
            this.lab_LeakPoint.Text = "漏巡";
            this.lab_LeakPoint.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_LackPoint.AutoSize = true;
            this.lab_LackPoint.Location = new Point(40, 186);
            this.lab_LackPoint.Name = "lab_LackPoint";
            this.lab_LackPoint.Size = new Size(101, 12);
            this.lab_LackPoint.TabIndex = 123;
            this.lab_LackPoint.Text = "4.漏巡时间(缺勤)";
            this.lab_LackPoint.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_OutTime.AutoSize = true;
            this.lab_OutTime.Location = new Point(40, 164);
            this.lab_OutTime.Name = "lab_OutTime";
            this.lab_OutTime.Size = new Size(149, 12);
            this.lab_OutTime.TabIndex = 122;
            this.lab_OutTime.Text = "3.超时时间(0:不允许超时)";
            this.lab_OutTime.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_Limit.AutoSize = true;
            this.lab_Limit.Location = new Point(40, 120);
            this.lab_Limit.Name = "lab_Limit";
            this.lab_Limit.Size = new Size(125, 12);
            this.lab_Limit.TabIndex = 121;
            this.lab_Limit.Text = "1.路线限时(0:不限时)";
            this.lab_Limit.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_Blue.Appearance.BackColor = Color.Lime;
            this.lab_Blue.AutoSizeMode = LabelAutoSizeMode.None;
            this.lab_Blue.Location = new Point(292, 90);
            this.lab_Blue.Name = "lab_Blue";
            this.lab_Blue.Size = new Size(24, 3);
            this.lab_Blue.TabIndex = 120;
            this.lab_Yellow.Appearance.BackColor = Color.Yellow;
            this.lab_Yellow.AutoSizeMode = LabelAutoSizeMode.None;
            this.lab_Yellow.Location = new Point(169, 90);
            this.lab_Yellow.Name = "lab_Yellow";
            this.lab_Yellow.Size = new Size(24, 3);
            this.lab_Yellow.TabIndex = 119;
            this.lab_Red.Appearance.BackColor = Color.Red;
            this.lab_Red.AutoSizeMode = LabelAutoSizeMode.None;
            this.lab_Red.Location = new Point(46, 90);
            this.lab_Red.Name = "lab_Red";
            this.lab_Red.Size = new Size(24, 3);
            this.lab_Red.TabIndex = 118;
            this.pnl_Condition.Appearance.BackColor = Color.White;
            this.pnl_Condition.Appearance.Options.UseBackColor = true;
            this.pnl_Condition.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnl_Condition.Controls.Add(this.pnl_Params);
            this.pnl_Condition.Controls.Add(this.pnl_Options);
            this.pnl_Condition.Dock = DockStyle.Top;
            this.pnl_Condition.Location = new Point(0, 0);
            this.pnl_Condition.Name = "pnl_Condition";
            this.pnl_Condition.Size = new Size(882, 96);
            this.pnl_Condition.TabIndex = 94;
            this.pnl_Params.CanvasColor = SystemColors.Window;
            this.pnl_Params.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Params.Controls.Add(this.chk_IsBatch);
            this.pnl_Params.Controls.Add(this.lb_Round);
            this.pnl_Params.Controls.Add(this.pnl_ParamsLine);
            this.pnl_Params.Controls.Add(this.lbl_Param);
            this.pnl_Params.Controls.Add(this.txt_ErrorMin);
            this.pnl_Params.Controls.Add(this.lb_Error);
            this.pnl_Params.Controls.Add(this.txt_RoundMin);
            this.pnl_Params.Controls.Add(this.lab_X1);
            this.pnl_Params.Controls.Add(this.txt_Name);
            this.pnl_Params.Controls.Add(this.lb_RouteName);
            this.pnl_Params.Location = new Point(442, 3);
            this.pnl_Params.Name = "pnl_Params";
            this.pnl_Params.Size = new Size(408, 88);
            this.pnl_Params.Style.Alignment = StringAlignment.Center;
            this.pnl_Params.Style.BackColor1.Color = Color.White;
            this.pnl_Params.Style.BackColor2.Color = Color.White;
            this.pnl_Params.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Params.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Params.Style.GradientAngle = 90;
            this.pnl_Params.TabIndex = 145;
            this.chk_IsBatch.AutoSize = true;
            this.chk_IsBatch.Location = new Point(262, 3);
            this.chk_IsBatch.Name = "chk_IsBatch";
            this.chk_IsBatch.RightToLeft = RightToLeft.No;
            this.chk_IsBatch.Size = new Size(72, 16);
            this.chk_IsBatch.TabIndex = 26;
            this.chk_IsBatch.Text = "批次巡更";
            this.chk_IsBatch.UseVisualStyleBackColor = true;
            this.lb_Round.AutoSize = true;
            this.lb_Round.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.lb_Round.ForeColor = SystemColors.ControlText;
            this.lb_Round.Location = new Point(16, 64);
            this.lb_Round.Name = "lb_Round";
            this.lb_Round.Size = new Size(29, 12);
            this.lb_Round.TabIndex = 155;
            this.lb_Round.Text = "限时";
            this.lb_Round.TextAlign = ContentAlignment.MiddleLeft;
            this.lb_Round.MouseEnter += new EventHandler(this.lb_Error_MouseEnter);
            this.lb_Round.MouseLeave += new EventHandler(this.lb_Error_MouseLeave);
            this.pnl_ParamsLine.CanvasColor = SystemColors.Control;
            this.pnl_ParamsLine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_ParamsLine.Location = new Point(16, 20);
            this.pnl_ParamsLine.Name = "pnl_ParamsLine";
            this.pnl_ParamsLine.Size = new Size(374, 2);
            this.pnl_ParamsLine.Style.Alignment = StringAlignment.Center;
            this.pnl_ParamsLine.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_ParamsLine.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_ParamsLine.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnl_ParamsLine.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_ParamsLine.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_ParamsLine.Style.GradientAngle = 90;
            this.pnl_ParamsLine.TabIndex = 154;
            this.lbl_Param.AutoSize = true;
            this.lbl_Param.BackgroundStyle.Class = "";
            this.lbl_Param.Location = new Point(16, 3);
            this.lbl_Param.Name = "lbl_Param";
            this.lbl_Param.Size = new Size(93, 18);
            this.lbl_Param.TabIndex = 153;
            this.lbl_Param.Text = "时间单位：分钟";
            this.txt_ErrorMin.Location = new Point(344, 60);
            this.txt_ErrorMin.Name = "txt_ErrorMin";
            this.txt_ErrorMin.Size = new Size(40, 21);
            this.txt_ErrorMin.TabIndex = 146;
            this.txt_ErrorMin.Text = "0";
            this.txt_ErrorMin.KeyDown += new KeyEventHandler(this.txt_RoundMin_KeyDown);
            this.txt_ErrorMin.KeyPress += new KeyPressEventHandler(this.txt_ErrorMin_KeyPress);
            this.lb_Error.AutoSize = true;
            this.lb_Error.Cursor = Cursors.Default;
            this.lb_Error.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.lb_Error.ForeColor = SystemColors.ControlText;
            this.lb_Error.Location = new Point(260, 64);
            this.lb_Error.Name = "lb_Error";
            this.lb_Error.Size = new Size(29, 12);
            this.lb_Error.TabIndex = 150;
            this.lb_Error.Text = "误差";
            this.lb_Error.TextAlign = ContentAlignment.MiddleLeft;
            this.lb_Error.MouseEnter += new EventHandler(this.lb_Error_MouseEnter);
            this.lb_Error.MouseLeave += new EventHandler(this.lb_Error_MouseLeave);
            this.txt_RoundMin.Location = new Point(100, 60);
            this.txt_RoundMin.Name = "txt_RoundMin";
            this.txt_RoundMin.Size = new Size(40, 21);
            this.txt_RoundMin.TabIndex = 145;
            this.txt_RoundMin.Text = "0";
            this.txt_RoundMin.KeyDown += new KeyEventHandler(this.txt_RoundMin_KeyDown);
            this.txt_RoundMin.KeyPress += new KeyPressEventHandler(this.txt_RoundMin_KeyPress);
            this.lab_X1.AutoSize = true;
            this.lab_X1.ForeColor = Color.Red;
            this.lab_X1.Location = new Point(293, 34);
            this.lab_X1.Name = "lab_X1";
            this.lab_X1.Size = new Size(11, 12);
            this.lab_X1.TabIndex = 149;
            this.lab_X1.Text = "*";
            this.txt_Name.Location = new Point(100, 30);
            this.txt_Name.MaxLength = 16;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new Size(189, 21);
            this.txt_Name.TabIndex = 144;
            this.txt_Name.KeyPress += new KeyPressEventHandler(this.txt_Name_KeyPress);
            this.lb_RouteName.AutoSize = true;
            this.lb_RouteName.Location = new Point(16, 34);
            this.lb_RouteName.Name = "lb_RouteName";
            this.lb_RouteName.Size = new Size(29, 12);
            this.lb_RouteName.TabIndex = 147;
            this.lb_RouteName.Text = "名称";
            this.lb_RouteName.TextAlign = ContentAlignment.MiddleLeft;
            this.pnl_Options.CanvasColor = SystemColors.Window;
            this.pnl_Options.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Options.Controls.Add(this.rbt_Last);
            this.pnl_Options.Controls.Add(this.pnl_OptionsLine);
            this.pnl_Options.Controls.Add(this.chk_RouteSort);
            this.pnl_Options.Controls.Add(this.rbt_Alone);
            this.pnl_Options.Controls.Add(this.rbt_FirstAndLast);
            this.pnl_Options.Controls.Add(this.rbt_Unlimited);
            this.pnl_Options.Controls.Add(this.rbt_Average);
            this.pnl_Options.Controls.Add(this.rbt_NoOrder);
            this.pnl_Options.Controls.Add(this.rbt_First);
            this.pnl_Options.Location = new Point(3, 4);
            this.pnl_Options.Name = "pnl_Options";
            this.pnl_Options.Size = new Size(408, 88);
            this.pnl_Options.Style.Alignment = StringAlignment.Center;
            this.pnl_Options.Style.BackColor1.Color = Color.White;
            this.pnl_Options.Style.BackColor2.Color = Color.White;
            this.pnl_Options.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Options.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Options.Style.GradientAngle = 90;
            this.pnl_Options.TabIndex = 38;
            this.rbt_Last.AutoSize = true;
            this.rbt_Last.Location = new Point(196, 46);
            this.rbt_Last.Name = "rbt_Last";
            this.rbt_Last.Size = new Size(83, 16);
            this.rbt_Last.TabIndex = 15;
            this.rbt_Last.Text = "尾点外无序";
            this.rbt_Last.UseVisualStyleBackColor = true;
            this.rbt_Last.Visible = false;
            this.rbt_Last.CheckedChanged += new EventHandler(this.rbt_Unlimited_CheckedChanged);
            this.pnl_OptionsLine.CanvasColor = SystemColors.Control;
            this.pnl_OptionsLine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_OptionsLine.Location = new Point(16, 20);
            this.pnl_OptionsLine.Name = "pnl_OptionsLine";
            this.pnl_OptionsLine.Size = new Size(350, 2);
            this.pnl_OptionsLine.Style.Alignment = StringAlignment.Center;
            this.pnl_OptionsLine.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_OptionsLine.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_OptionsLine.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnl_OptionsLine.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_OptionsLine.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_OptionsLine.Style.GradientAngle = 90;
            this.pnl_OptionsLine.TabIndex = 142;
            this.chk_RouteSort.AutoSize = true;
            this.chk_RouteSort.Checked = true;
            this.chk_RouteSort.CheckState = CheckState.Checked;
            this.chk_RouteSort.Enabled = false;
            this.chk_RouteSort.Location = new Point(16, 3);
            this.chk_RouteSort.Name = "chk_RouteSort";
            this.chk_RouteSort.RightToLeft = RightToLeft.No;
            this.chk_RouteSort.Size = new Size(72, 16);
            this.chk_RouteSort.TabIndex = 1;
            this.chk_RouteSort.Text = "路线有序";
            this.chk_RouteSort.UseVisualStyleBackColor = true;
            this.chk_RouteSort.CheckedChanged += new EventHandler(this.chk_RouteSort_CheckedChanged);
            this.rbt_Alone.AutoSize = true;
            this.rbt_Alone.Location = new Point(16, 68);
            this.rbt_Alone.Name = "rbt_Alone";
            this.rbt_Alone.Size = new Size(83, 16);
            this.rbt_Alone.TabIndex = 12;
            this.rbt_Alone.Text = "自定义间隔";
            this.rbt_Alone.UseVisualStyleBackColor = true;
            this.rbt_Alone.CheckedChanged += new EventHandler(this.rbt_Unlimited_CheckedChanged);
            this.rbt_FirstAndLast.AutoSize = true;
            this.rbt_FirstAndLast.Location = new Point(16, 68);
            this.rbt_FirstAndLast.Name = "rbt_FirstAndLast";
            this.rbt_FirstAndLast.Size = new Size(95, 16);
            this.rbt_FirstAndLast.TabIndex = 16;
            this.rbt_FirstAndLast.Text = "首尾点外无序";
            this.rbt_FirstAndLast.UseVisualStyleBackColor = true;
            this.rbt_FirstAndLast.Visible = false;
            this.rbt_FirstAndLast.CheckedChanged += new EventHandler(this.rbt_Unlimited_CheckedChanged);
            this.rbt_Unlimited.AutoSize = true;
            this.rbt_Unlimited.Checked = true;
            this.rbt_Unlimited.Location = new Point(16, 24);
            this.rbt_Unlimited.Name = "rbt_Unlimited";
            this.rbt_Unlimited.Size = new Size(83, 16);
            this.rbt_Unlimited.TabIndex = 10;
            this.rbt_Unlimited.TabStop = true;
            this.rbt_Unlimited.Text = "间隔无限制";
            this.rbt_Unlimited.UseVisualStyleBackColor = true;
            this.rbt_Unlimited.CheckedChanged += new EventHandler(this.rbt_Unlimited_CheckedChanged);
            this.rbt_Average.AutoSize = true;
            this.rbt_Average.Location = new Point(16, 46);
            this.rbt_Average.Name = "rbt_Average";
            this.rbt_Average.Size = new Size(83, 16);
            this.rbt_Average.TabIndex = 11;
            this.rbt_Average.Text = "间隔平均化";
            this.rbt_Average.UseVisualStyleBackColor = true;
            this.rbt_Average.CheckedChanged += new EventHandler(this.rbt_Unlimited_CheckedChanged);
            this.rbt_NoOrder.AutoSize = true;
            this.rbt_NoOrder.Location = new Point(16, 24);
            this.rbt_NoOrder.Name = "rbt_NoOrder";
            this.rbt_NoOrder.Size = new Size(59, 16);
            this.rbt_NoOrder.TabIndex = 13;
            this.rbt_NoOrder.Text = "全无序";
            this.rbt_NoOrder.UseVisualStyleBackColor = true;
            this.rbt_NoOrder.Visible = false;
            this.rbt_NoOrder.CheckedChanged += new EventHandler(this.rbt_Unlimited_CheckedChanged);
            this.rbt_First.AutoSize = true;
            this.rbt_First.Location = new Point(16, 46);
            this.rbt_First.Name = "rbt_First";
            this.rbt_First.Size = new Size(83, 16);
            this.rbt_First.TabIndex = 14;
            this.rbt_First.Text = "首点外无序";
            this.rbt_First.UseVisualStyleBackColor = true;
            this.rbt_First.Visible = false;
            this.rbt_First.CheckedChanged += new EventHandler(this.rbt_Unlimited_CheckedChanged);
            this.btn_cancel.AccessibleRole = AccessibleRole.PushButton;
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_cancel.Location = new Point(729, 481);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(142, 23);
            this.btn_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_cancel.TabIndex = 90;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            this.btn_OK.AccessibleRole = AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_OK.Location = new Point(567, 481);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(142, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 89;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_SaveAndContinue.AccessibleRole = AccessibleRole.PushButton;
            this.btn_SaveAndContinue.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_SaveAndContinue.Location = new Point(405, 481);
            this.btn_SaveAndContinue.Name = "btn_SaveAndContinue";
            this.btn_SaveAndContinue.Size = new Size(142, 23);
            this.btn_SaveAndContinue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_SaveAndContinue.TabIndex = 88;
            this.btn_SaveAndContinue.Text = "保存并继续";
            this.btn_SaveAndContinue.Click += new EventHandler(this.btn_SaveContinue_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(882, 515);
            base.Controls.Add(this.btn_SaveAndContinue);
            base.Controls.Add(this.btn_cancel);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.pnl_TopMain);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "GP_RouteEdit";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新增";
            this.pnl_TopMain.ResumeLayout(false);
            this.pnl_GridView.ResumeLayout(false);
            this.pnl_TagView.ResumeLayout(false);
            this.pnl_TagView.PerformLayout();
            ((ISupportInitialize)this.grd_RTagView).EndInit();
            ((ISupportInitialize)this.RTagView).EndInit();
            ((ISupportInitialize)this.TextEditInterval).EndInit();
            this.pnl_Custom.ResumeLayout(false);
            this.pnl_Custom.PerformLayout();
            this.pnl_Move.ResumeLayout(false);
            ((ISupportInitialize)this.grd_ATagView).EndInit();
            ((ISupportInitialize)this.ATagView).EndInit();
            this.pnl_Event.ResumeLayout(false);
            ((ISupportInitialize)this.grd_EventView).EndInit();
            ((ISupportInitialize)this.EventView).EndInit();
            this.pnl_Help.ResumeLayout(false);
            this.pnl_Help.PerformLayout();
            ((ISupportInitialize)this.pic_Egg.Properties).EndInit();
            ((ISupportInitialize)this.pnl_Condition).EndInit();
            this.pnl_Condition.ResumeLayout(false);
            this.pnl_Params.ResumeLayout(false);
            this.pnl_Params.PerformLayout();
            this.pnl_Options.ResumeLayout(false);
            this.pnl_Options.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
