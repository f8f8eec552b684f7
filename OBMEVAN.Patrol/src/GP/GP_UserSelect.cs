/*
 * Shows people in a check-box grid and hands the Pin2 values of the ticked rows back to the caller
 * as one comma-separated string through RefreshDataEvent. The constructor builds the mt_User
 * schema and then branches on the style. Style 1 shows the search panel and uses strParam as the
 * title. Any other style hides the search panel and reads strParam as the Pin2 values to pre-tick.
 * loadDept then fills the department combo and its m_Dept index map, and LoadUserInfo fills
 * mt_User from the BLL query chosen by the style. grd_DataView.Tag carries the ticked count that
 * CheckPermission reads to enable OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// Summary description for GP_UserSelect.
    /// </summary>
    public class GP_UserSelect : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the last data set returned by the BLL; each LoadUserInfo call overwrites it, and
        /// only its first table is read.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Stores the mode chosen in the constructor; CheckPermission reads it, and
        /// btn_Search_Click passes it on so every search runs the same BLL query as the first load.
        /// </summary>
        private int m_iStyle;

        #region 方法接口
        /// <summary>
        /// Raised only from btn_OK_Click, and only when mt_User has rows; with no subscriber the
        /// selection is dropped but the dialog still closes.
        /// </summary>
        public event GPSelectUserHandle RefreshDataEvent;

        #endregion

        #region 变量定义
        /// <summary>
        /// The single table behind the grid: InitDataTableSet builds its schema once, and each load
        /// replaces its rows. btn_OK_Click reads Pin2 from it by row position.
        /// </summary>
        private DataTable mt_User = new DataTable();
        /// <summary>
        /// Filled only by IniSelectedUser and never cleared. Every reload therefore ticks the same
        /// pre-selected people again, and ticks the user made before a search are not carried over.
        /// </summary>
        private List<int> m_Pins = new List<int>();
        /// <summary>
        /// Supplies both user lists that LoadUserInfo can load.
        /// </summary>
        private OBMEVAN.Data.GPBLL.GP_User m_PatrolUserBll = new OBMEVAN.Data.GPBLL.GP_User(MainForm._ia);
        /// <summary>
        /// Filled in loadDept in step with the combo items, so a combo index can be looked up
        /// directly in GetQueryCondition.
        /// </summary>
        private Dictionary<int, int> m_Dept = new Dictionary<int, int>();     //<索引，部门ID>
        /// <summary>
        /// Shown top-most while OK builds the result and hidden on both the success and error
        /// paths.
        /// </summary>
        private ImagesForm imagesForm = new ImagesForm();

        #endregion

        #region 窗体加载
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand PersonBand;
        private Panel pnl_TopMain;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Exit;
        private Panel pnl_Condition;
        private DevComponents.DotNetBar.ButtonX btn_Search;
        private DevExpress.XtraEditors.TextEdit txt_LastName;
        private Label lbl_LastName;
        private DevExpress.XtraEditors.TextEdit txt_Pin;
        private DevExpress.XtraEditors.TextEdit txt_FirstName;
        private Label lbl_Pin2;
        private Label lbl_FirstName;
        private ComboBox cmb_Dept;
        private Label lbl_Dept;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_User_Pin2;
        private DevExpress.XtraGrid.Columns.GridColumn clm_User_Name;
        private DevExpress.XtraGrid.Columns.GridColumn clm_User_LastName;
        private DevExpress.XtraGrid.Columns.GridColumn clm_User_TempTotal;
        private DevExpress.XtraGrid.Columns.GridColumn clm_User_CardNo;
        private DevExpress.XtraGrid.Columns.GridColumn clm_User_Checked;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.PanelControl pnl_UpDown;
        private DevExpress.XtraEditors.PictureEdit pic_UpDown;

        /// <summary>
        /// 功能选择
        /// </summary>
        /// <param name="iStyle">为1：区域选择;为2:巡更保全人员</param>
        /// <param name="strParam">传入参数</param>
        public GP_UserSelect(int iStyle, string strParam)
        {
            // Must run first, because every following step reads or changes controls that it
            // creates.
            InitializeComponent();
            try
            {
                OBMEVAN.ConfigManager.initLang.LocaleForm(this, this.Name);
                DevExpressHelper.InitImageList(DataView, "clm_User_Checked"); //添加选中列多选框

                // The schema and grid field names must exist before LoadUserInfo adds rows by
                // column position and binds the grid.
                InitDataTableSet();
                // For the "chs" language the last-name column and its search field are hidden and
                // excluded from filtering.
                if (OBMEVAN.ConfigManager.initLang.Lang == "chs")
                {
                    clm_User_LastName.Visible = false;
                    clm_User_LastName.OptionsFilter.AllowFilter = false;
                    lbl_LastName.Visible = false;
                    txt_LastName.Visible = false;
                }
                else
                {
                    clm_User_LastName.Visible = true;
                    clm_User_LastName.OptionsFilter.AllowFilter = true;
                    lbl_LastName.Visible = true;
                    txt_LastName.Visible = true;
                }

                // Style 1 only sets the title, so the caller's strParam is never parsed as Pin2
                // values in that mode.
                if (iStyle == 1)
                {
                    this.Text = strParam;
                    this.pnl_UpDown.Visible = true;
                    this.pnl_Condition.Visible = true;
                }
                else
                {
                    // Only style 2 pre-selects people and hides the search panel, so its list
                    // always loads unfiltered.
                    IniSelectedUser(strParam);
                    this.pnl_UpDown.Visible = false;
                    this.pnl_Condition.Visible = false;
                }

                this.pic_UpDown.Visible = false;//隐藏图片

                // m_iStyle is set after the branch above, so if IniSelectedUser throws,
                // CheckPermission in the catch still sees 0 and keeps OK disabled.
                this.m_iStyle = iStyle;
                // loadDept and LoadUserInfo each catch and report their own errors, so a
                // department failure does not stop the user list from loading, and neither reaches
                // the catch below.
                loadDept();
                // The first load passes no condition, so the full list for the chosen style
                // appears.
                LoadUserInfo(iStyle);

            }
            catch
            {
                // A failed load still sets the OK button state from whatever was counted before
                // the error.
                CheckPermission();
                Utils.SysDialogs.Warning("SDataLoadFailed");
            }
        }


        //验证权限
        private void CheckPermission()
        {
            // The ticked count comes from the grid Tag rather than from recounting mt_User. For
            // example, in style 1 a Tag of 0 disables OK and a Tag of 2 enables it.
            int count = 0;
            // The Tag is null until a load has run, which is the case when the constructor fails
            // before LoadUserInfo.
            if (this.grd_DataView.Tag != null)
            {
                // LoadUserInfo stores an int in the Tag, and the value is parsed back from its
                // text.
                count = int.Parse(this.grd_DataView.Tag.ToString());
            }

            // In style 2 OK stays enabled even with nothing ticked, so the caller can receive an
            // empty list and clear its selection; in style 1 at least one ticked row is needed.
            this.btn_OK.Enabled = (count > 0) || (m_iStyle == 2);
        }

        /// <summary>
        /// 初始化表的结构
        /// </summary>
        private void InitDataTableSet()
        {
            // Pin2 is stored as int so the primary key and lookups compare numbers rather than
            // text.
            this.mt_User.Columns.Add("Pin2").DataType = typeof(int);
            // Column order matters: LoadUserInfo writes row[0] to row[5] by position, so adding or
            // reordering columns here must be matched there.
            this.mt_User.Columns.Add("Name");
            this.mt_User.Columns.Add("LastName");
            this.mt_User.Columns.Add("TempTotal");
            this.mt_User.Columns.Add("CardNo");
            // Checked is the only Boolean column; LoadUserInfo sets it to true or false from
            // m_Pins.
            this.mt_User.Columns.Add("Checked", System.Type.GetType("System.Boolean"));
            this.mt_User.PrimaryKey = new DataColumn[1] { this.mt_User.Columns["Pin2"] };
            // These field names bind each grid column to the table column of the same name, so
            // they must match the names added above.
            this.clm_User_Pin2.FieldName = "Pin2";
            this.clm_User_Name.FieldName = "Name";
            this.clm_User_LastName.FieldName = "LastName";
            this.clm_User_TempTotal.FieldName = "TempTotal";
            this.clm_User_CardNo.FieldName = "CardNo";
            this.clm_User_Checked.FieldName = "Checked";
        }

        /// <summary>
        /// 初始化选中的人员
        /// </summary>
        private void IniSelectedUser(string strPins = "")
        {
            // Null or empty leaves m_Pins empty, so nothing is pre-ticked. For example, "3,7,12"
            // gives 3, 7 and 12, and "3, 7" also parses because int.Parse accepts surrounding
            // spaces.
            if (!string.IsNullOrEmpty(strPins))
            {
                // Every part must parse as an int; an empty part such as the one after a trailing
                // comma throws, and the constructor's catch reports a load failure.
                string[] strSplit = strPins.Split(',');
                for (int i = 0; i < strSplit.Length; i++)
                {
                    m_Pins.Add(int.Parse(strSplit[i]));
                }
            }
        }

        /// <summary>
        /// 加载人员信息
        /// </summary>
        private void LoadUserInfo(int iStyle, string strWhere = "")
        {
            // Errors are shown through SysDialogs.Except and not rethrown, so neither the
            // constructor nor a search sees a failed load.
            try
            {
                // Rows are cleared first so each search replaces the previous result instead of
                // adding to it.
                mt_User.Rows.Clear();

                // Style 1 reads the general user list and any other style reads the patrol list;
                // the same strWhere fragment from GetQueryCondition is passed to either.
                if (iStyle == 1)    //区域
                {
                    ds = m_PatrolUserBll.GetUserList(strWhere);
                }
                else                //巡更保全人员
                {
                    ds = m_PatrolUserBll.GetPatrolList(strWhere);
                }

                if (ds != null && ds.Tables.Count > 0)
                {
                    // Counts only pre-ticked rows. For example, with m_Pins holding 3 and 7 and a
                    // result that contains Pin2 3, 5 and 7, the count is 2.
                    int intCount = 0;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = this.mt_User.NewRow();

                        // Pin2 is typed int and is the primary key, so a non-numeric or duplicate
                        // value from the data set throws here and the whole load ends in the catch
                        // below, leaving the grid with only the rows added so far.
                        row[0] = ds.Tables[0].Rows[i]["Pin2"].ToString();
                        // The columns apart from Pin2 and Checked are plain string columns, so the
                        // grid sorts TempTotal as text, putting "10" before "9".
                        row[1] = ds.Tables[0].Rows[i]["Name"].ToString();
                        row[2] = ds.Tables[0].Rows[i]["LastName"].ToString();
                        row[3] = ds.Tables[0].Rows[i]["TempTotal"].ToString();
                        row[4] = ds.Tables[0].Rows[i]["CardNo"].ToString();
                        // A row starts ticked only if its Pin2 was passed in by the caller; in
                        // style 1 m_Pins stays empty, so nothing is pre-ticked.
                        if (m_Pins.IndexOf(int.Parse(ds.Tables[0].Rows[i]["Pin2"].ToString())) >= 0)
                        {
                            row[5] = true;
                            intCount++;
                        }
                        else
                        {
                            row[5] = false;
                        }
                        // The primary key on Pin2 is checked as each row is added.
                        this.mt_User.Rows.Add(row);
                    }
                    // The Tag holds the count of pre-ticked rows, which CheckPermission reads to
                    // decide whether OK is enabled; if the data set is null or has no tables the
                    // Tag keeps its old value.
                    grd_DataView.Tag = intCount;
                }
                // Accepting changes leaves the loaded rows as unmodified, so later edits to
                // Checked are the only changes in the table.
                this.mt_User.AcceptChanges();
                // The same table instance is rebound on every load, so the grid always shows the
                // current mt_User.
                this.grd_DataView.DataSource = mt_User;
                CheckPermission();
                // The header check box is reset after each load.
                GPFunction.SetColumnHeaderChecked(DataView, -1);
                //自动调整列宽
                DataView.BestFitColumns();
            }
            catch (Exception ex)
            {
                Utils.SysDialogs.Except(ex.Message);
            }
        }
        #endregion

        #region 事件控制
        /// <summary>
        /// The view is set non-editable in InitializeComponent, so Checked cells are not changed by
        /// the grid's own cell editor, only by code such as the helper called here.
        /// </summary>
        private void DataView_Click(object sender, System.EventArgs e)
        {

            // Clicks toggle the Checked cell through the helper, after which the OK state is
            // recalculated.
            GPFunction.DevGridViewClick(sender);
            CheckPermission();
        }

        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // After a column filter change the OK state is recalculated.
            GPFunction.ColumnFilterChanged(sender);
            CheckPermission();
        }

        /// <summary>
        /// Collects the Pin2 of each ticked row in the order GetCheckedRows returns, raises
        /// RefreshDataEvent once, then closes the dialog.
        /// </summary>
        private void btn_OK_Click(object sender, System.EventArgs e)
        {
            // OK is disabled while the list is built so a second click cannot raise the event
            // twice.
            this.btn_OK.Enabled = false;

            try
            {

                // With no rows at all the event is not raised, so the caller receives nothing
                // rather than an empty string.
                if (mt_User.Rows.Count > 0)//判断是否有数据
                {
                    imagesForm.TopMost = true;
                    imagesForm.Show();
                    // Lets the busy form paint before the work below runs on the UI thread.
                    Application.DoEvents();

                    string strPin2s = string.Empty;
                    // The returned values are used directly as positions in mt_User.Rows, so they
                    // must follow the table's row order.
                    int[] checkedRows = DevExpressHelper.GetCheckedRows(DataView, "Checked");
                    // Only the first index is range-checked; every later index is assumed to be a
                    // valid row of mt_User as well.
                    if (checkedRows != null && checkedRows.Length > 0 && (checkedRows[0] >= 0 && checkedRows[0] < this.mt_User.Rows.Count))
                    {
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            // Builds the result as a comma-separated list with no leading comma,
                            // e.g. ticked rows with Pin2 3, 7 and 12 give "3,7,12".
                            if (string.IsNullOrEmpty(strPin2s))
                            {
                                strPin2s = mt_User.Rows[checkedRows[i]]["Pin2"].ToString();
                            }
                            else
                            {
                                strPin2s = strPin2s + "," + mt_User.Rows[checkedRows[i]]["Pin2"].ToString();
                            }
                        }
                    }

                    if (RefreshDataEvent != null)
                    {
                        // The handler receives an empty string when no row is ticked.
                        this.RefreshDataEvent(strPin2s);
                    }
                    // Hidden before Close; if the handler throws, the catch hides it instead.
                    imagesForm.Hide();
                }
                else
                {
                    Utils.SysDialogs.Warning("SNoData");
                }
                // The dialog closes whether or not there was data; on an exception it stays open
                // and OK is enabled again.
                this.Close();
            }
            catch (Exception ex)
            {
                imagesForm.Hide();
                Utils.SysDialogs.Except(ex.Message);
            }

            this.btn_OK.Enabled = true;

        }

        private void btn_Exit_Click(object sender, System.EventArgs e)
        {
            // Closes without raising RefreshDataEvent.
            this.Close();
        }

        /// <summary>
        /// 清除查询条件
        /// </summary>
        private void ClearQueryCondition()
        {
            txt_Pin.Text = "";
            txt_FirstName.Text = "";
            txt_LastName.Text = "";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private string EscapeSqlValue(string strValue)
        {
            // Doubling single quotes keeps a value such as O'Neil inside its string literal.
            return strValue.Replace("'", "''");
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private string GetQueryCondition()
        {
            // Starts empty, so with no conditions the BLL gets an empty string, as on the first
            // load.
            string strSql = "";

            //部门
            if (cmb_Dept.SelectedIndex > 0 && m_Dept.ContainsKey(cmb_Dept.SelectedIndex))
            {
                // m_Dept maps combo index to department ID, for example index 1 to the first
                // department returned by the BLL.
                strSql = "and U.DefaultDeptID = " + m_Dept[cmb_Dept.SelectedIndex].ToString() + " ";
            }

            // Text is trimmed first, so a box holding only spaces adds no clause.
            if (!string.IsNullOrEmpty(txt_Pin.Text.Trim()))
            {
                // The ID is matched exactly and the name fields with a substring LIKE; each clause
                // starts with "and", so the caller's query has to supply the leading condition.
                strSql = strSql + "and U.Badgenumber = '" + EscapeSqlValue(txt_Pin.Text.Trim()) + "' ";
            }
            if (!string.IsNullOrEmpty(txt_FirstName.Text.Trim()))
            {
                // Only quotes are escaped, so a % or _ typed by the user still acts as a LIKE
                // wildcard.
                strSql = strSql + "and U.Name like '%" + EscapeSqlValue(txt_FirstName.Text.Trim()) + "%' ";
            }
            if (!string.IsNullOrEmpty(txt_LastName.Text.Trim()))
            {
                strSql = strSql + "and U.LastName like '%" + EscapeSqlValue(txt_LastName.Text.Trim()) + "%' ";
            }

            // Example: department index 2 mapped to ID 5, Pin "1001" and name "Li" give "and
            // U.DefaultDeptID = 5 and U.Badgenumber = '1001' and U.Name like '%Li%' ".
            return strSql;
        }

        /// <summary>
        /// 加载部门
        /// </summary>
        private void loadDept()
        {
            // Departments are loaded once; later calls from pic_UpDown_Click return early so the
            // combo items and m_Dept stay aligned.
            if (cmb_Dept.Items.Count > 0)
            {
                return;
            }
            try
            {
                OBMEVAN.Data.GPBLL.DepartmentsBll dp = new OBMEVAN.Data.GPBLL.DepartmentsBll(MainForm._ia);
                List<OBMEVAN.Data.GPModel.Departments> lstDepartments = null;
                lstDepartments = dp.GetModelList("");

                // The placeholder sits at index 0, which GetQueryCondition treats as no department
                // filter.
                cmb_Dept.Items.Add("-----");

                if (lstDepartments != null && lstDepartments.Count > 0)
                {
                    for (int j = 0; j < lstDepartments.Count; j++)
                    {
                        // The combo shows only names; the matching ID is stored in m_Dept under
                        // the same index.
                        cmb_Dept.Items.Add(lstDepartments[j].DEPTNAME);//用名称的方式不用序列
                        // Keys start at 1 because index 0 of the combo is the placeholder.
                        m_Dept.Add(j + 1, lstDepartments[j].DEPTID);
                    }
                }

                // Selecting the placeholder leaves the department filter off. If the BLL returns
                // null or an empty list, the placeholder is the only item.
                cmb_Dept.SelectedIndex = 0;//默认选择
            }
            catch (System.Exception ex)
            {
                // If the BLL throws after the placeholder was added, the combo already has an
                // item, and the early return above keeps later calls from loading again.
                Utils.SysDialogs.Except(ex.Message);
            }

        }

        /// <summary>
        /// 展开关闭更多条件
        /// </summary>
        private void pic_UpDown_Click(object sender, EventArgs e)
        {
            // Toggles the search panel: the collapsed state shows mini_bottom, as set in the
            // designer, and the expanded state shows mini_top.
            if (this.pnl_Condition.Visible)
            {
                this.pic_UpDown.Image = global::OBMEVAN.Patrol.Properties.Resources.mini_bottom;
                // Collapsing does not reload the grid, so the last search result stays on screen.
                this.pnl_Condition.Visible = false;
                // Hiding the search panel clears the text conditions, but the department choice is
                // kept.
                ClearQueryCondition();
            }
            else
            {
                this.pnl_Condition.Visible = true;
                this.pic_UpDown.Image = global::OBMEVAN.Patrol.Properties.Resources.mini_top;
                // Reloading departments is a no-op once the combo has items.
                loadDept();
            }
        }

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        private void btn_Search_Click(object sender, EventArgs e)
        {
            // The fragment is rebuilt from the current controls on each click, so a collapsed
            // panel, whose text boxes have been cleared, filters only by department.
            string strWhere = GetQueryCondition();

            // The reload replaces all rows and ticks again only the people in m_Pins.
            LoadUserInfo(m_iStyle, strWhere);
        }
        #endregion

        #region 资源释放
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called through Dispose rather than from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            // The base Form releases the window handle and its child controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_UserSelect));
            this.PersonBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.pnl_TopMain = new System.Windows.Forms.Panel();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_User_Pin2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_User_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_User_LastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_User_TempTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_User_CardNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_User_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnl_UpDown = new DevExpress.XtraEditors.PanelControl();
            this.pic_UpDown = new DevExpress.XtraEditors.PictureEdit();
            this.pnl_Condition = new System.Windows.Forms.Panel();
            this.btn_Search = new DevComponents.DotNetBar.ButtonX();
            this.txt_LastName = new DevExpress.XtraEditors.TextEdit();
            this.lbl_LastName = new System.Windows.Forms.Label();
            this.txt_Pin = new DevExpress.XtraEditors.TextEdit();
            this.txt_FirstName = new DevExpress.XtraEditors.TextEdit();
            this.lbl_Pin2 = new System.Windows.Forms.Label();
            this.lbl_FirstName = new System.Windows.Forms.Label();
            this.cmb_Dept = new System.Windows.Forms.ComboBox();
            this.lbl_Dept = new System.Windows.Forms.Label();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Exit = new DevComponents.DotNetBar.ButtonX();
            this.pnl_TopMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_UpDown)).BeginInit();
            this.pnl_UpDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UpDown.Properties)).BeginInit();
            this.pnl_Condition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Pin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FirstName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // PersonBand
            // 
            this.PersonBand.Name = "PersonBand";
            // 
            // pnl_TopMain
            // 
            this.pnl_TopMain.Controls.Add(this.grd_DataView);
            this.pnl_TopMain.Controls.Add(this.pnl_UpDown);
            this.pnl_TopMain.Controls.Add(this.pnl_Condition);
            this.pnl_TopMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_TopMain.Location = new System.Drawing.Point(0, 0);
            this.pnl_TopMain.Name = "pnl_TopMain";
            this.pnl_TopMain.Size = new System.Drawing.Size(594, 412);
            this.pnl_TopMain.TabIndex = 120;
            // 
            // grd_DataView
            // 
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_DataView.Location = new System.Drawing.Point(0, 75);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.grd_DataView.Size = new System.Drawing.Size(594, 337);
            this.grd_DataView.TabIndex = 131;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_User_Pin2,
            this.clm_User_Name,
            this.clm_User_LastName,
            this.clm_User_TempTotal,
            this.clm_User_CardNo,
            this.clm_User_Checked});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.Name = "DataView";
            this.DataView.OptionsBehavior.Editable = false;
            this.DataView.OptionsBehavior.FocusLeaveOnTab = true;
            this.DataView.OptionsNavigation.UseTabKey = false;
            this.DataView.OptionsView.RowAutoHeight = true;
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.OptionsView.ShowIndicator = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            // 
            // clm_User_Pin2
            // 
            this.clm_User_Pin2.Caption = "人员编号";
            this.clm_User_Pin2.Name = "clm_User_Pin2";
            this.clm_User_Pin2.Visible = true;
            this.clm_User_Pin2.VisibleIndex = 1;
            this.clm_User_Pin2.Width = 57;
            // 
            // clm_User_Name
            // 
            this.clm_User_Name.Caption = "姓名";
            this.clm_User_Name.Name = "clm_User_Name";
            this.clm_User_Name.Visible = true;
            this.clm_User_Name.VisibleIndex = 2;
            this.clm_User_Name.Width = 87;
            // 
            // clm_User_LastName
            // 
            this.clm_User_LastName.Caption = "姓氏";
            this.clm_User_LastName.Name = "clm_User_LastName";
            this.clm_User_LastName.Visible = true;
            this.clm_User_LastName.VisibleIndex = 3;
            this.clm_User_LastName.Width = 89;
            // 
            // clm_User_TempTotal
            // 
            this.clm_User_TempTotal.Caption = "指纹数";
            this.clm_User_TempTotal.Name = "clm_User_TempTotal";
            this.clm_User_TempTotal.Visible = true;
            this.clm_User_TempTotal.VisibleIndex = 4;
            this.clm_User_TempTotal.Width = 71;
            // 
            // clm_User_CardNo
            // 
            this.clm_User_CardNo.Caption = "卡号";
            this.clm_User_CardNo.Name = "clm_User_CardNo";
            this.clm_User_CardNo.Visible = true;
            this.clm_User_CardNo.VisibleIndex = 5;
            this.clm_User_CardNo.Width = 94;
            // 
            // clm_User_Checked
            // 
            this.clm_User_Checked.Name = "clm_User_Checked";
            this.clm_User_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_User_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_User_Checked.OptionsColumn.FixedWidth = true;
            this.clm_User_Checked.OptionsColumn.ShowCaption = false;
            this.clm_User_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_User_Checked.OptionsFilter.AllowFilter = false;
            this.clm_User_Checked.Visible = true;
            this.clm_User_Checked.VisibleIndex = 0;
            this.clm_User_Checked.Width = 36;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // pnl_UpDown
            // 
            this.pnl_UpDown.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.pnl_UpDown.Appearance.Options.UseBackColor = true;
            this.pnl_UpDown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.pnl_UpDown.Controls.Add(this.pic_UpDown);
            this.pnl_UpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_UpDown.Location = new System.Drawing.Point(0, 63);
            this.pnl_UpDown.Name = "pnl_UpDown";
            this.pnl_UpDown.Size = new System.Drawing.Size(594, 12);
            this.pnl_UpDown.TabIndex = 130;
            // 
            // pic_UpDown
            // 
            this.pic_UpDown.EditValue = global::OBMEVAN.Patrol.Properties.Resources.mini_bottom;
            this.pic_UpDown.Location = new System.Drawing.Point(278, 2);
            this.pic_UpDown.Name = "pic_UpDown";
            this.pic_UpDown.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pic_UpDown.Properties.Appearance.Options.UseBackColor = true;
            this.pic_UpDown.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pic_UpDown.Size = new System.Drawing.Size(38, 8);
            this.pic_UpDown.TabIndex = 1;
            this.pic_UpDown.Click += new System.EventHandler(this.pic_UpDown_Click);
            // 
            // pnl_Condition
            // 
            this.pnl_Condition.Controls.Add(this.btn_Search);
            this.pnl_Condition.Controls.Add(this.txt_LastName);
            this.pnl_Condition.Controls.Add(this.lbl_LastName);
            this.pnl_Condition.Controls.Add(this.txt_Pin);
            this.pnl_Condition.Controls.Add(this.txt_FirstName);
            this.pnl_Condition.Controls.Add(this.lbl_Pin2);
            this.pnl_Condition.Controls.Add(this.lbl_FirstName);
            this.pnl_Condition.Controls.Add(this.cmb_Dept);
            this.pnl_Condition.Controls.Add(this.lbl_Dept);
            this.pnl_Condition.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Condition.Location = new System.Drawing.Point(0, 0);
            this.pnl_Condition.Name = "pnl_Condition";
            this.pnl_Condition.Size = new System.Drawing.Size(594, 63);
            this.pnl_Condition.TabIndex = 127;
            // 
            // btn_Search
            // 
            this.btn_Search.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Search.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Search.Location = new System.Drawing.Point(484, 16);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(98, 34);
            this.btn_Search.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Search.TabIndex = 52;
            this.btn_Search.Text = "搜索";
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // txt_LastName
            // 
            this.txt_LastName.EditValue = "";
            this.txt_LastName.Location = new System.Drawing.Point(375, 38);
            this.txt_LastName.Name = "txt_LastName";
            this.txt_LastName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txt_LastName.Size = new System.Drawing.Size(100, 21);
            this.txt_LastName.TabIndex = 51;
            // 
            // lbl_LastName
            // 
            this.lbl_LastName.AutoSize = true;
            this.lbl_LastName.Location = new System.Drawing.Point(240, 42);
            this.lbl_LastName.Name = "lbl_LastName";
            this.lbl_LastName.Size = new System.Drawing.Size(29, 12);
            this.lbl_LastName.TabIndex = 55;
            this.lbl_LastName.Text = "姓氏";
            this.lbl_LastName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Pin
            // 
            this.txt_Pin.EditValue = "";
            this.txt_Pin.Location = new System.Drawing.Point(375, 9);
            this.txt_Pin.Name = "txt_Pin";
            this.txt_Pin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txt_Pin.Size = new System.Drawing.Size(100, 21);
            this.txt_Pin.TabIndex = 49;
            // 
            // txt_FirstName
            // 
            this.txt_FirstName.EditValue = "";
            this.txt_FirstName.Location = new System.Drawing.Point(111, 37);
            this.txt_FirstName.Name = "txt_FirstName";
            this.txt_FirstName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txt_FirstName.Size = new System.Drawing.Size(100, 21);
            this.txt_FirstName.TabIndex = 50;
            // 
            // lbl_Pin2
            // 
            this.lbl_Pin2.AutoSize = true;
            this.lbl_Pin2.Location = new System.Drawing.Point(240, 12);
            this.lbl_Pin2.Name = "lbl_Pin2";
            this.lbl_Pin2.Size = new System.Drawing.Size(53, 12);
            this.lbl_Pin2.TabIndex = 52;
            this.lbl_Pin2.Text = "人员编号";
            this.lbl_Pin2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_FirstName
            // 
            this.lbl_FirstName.AutoSize = true;
            this.lbl_FirstName.Location = new System.Drawing.Point(16, 42);
            this.lbl_FirstName.Name = "lbl_FirstName";
            this.lbl_FirstName.Size = new System.Drawing.Size(29, 12);
            this.lbl_FirstName.TabIndex = 51;
            this.lbl_FirstName.Text = "姓名";
            this.lbl_FirstName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmb_Dept
            // 
            this.cmb_Dept.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Dept.FormattingEnabled = true;
            this.cmb_Dept.Location = new System.Drawing.Point(111, 8);
            this.cmb_Dept.Name = "cmb_Dept";
            this.cmb_Dept.Size = new System.Drawing.Size(100, 20);
            this.cmb_Dept.TabIndex = 48;
            // 
            // lbl_Dept
            // 
            this.lbl_Dept.AutoSize = true;
            this.lbl_Dept.Location = new System.Drawing.Point(16, 12);
            this.lbl_Dept.Name = "lbl_Dept";
            this.lbl_Dept.Size = new System.Drawing.Size(29, 12);
            this.lbl_Dept.TabIndex = 50;
            this.lbl_Dept.Text = "部门";
            this.lbl_Dept.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(347, 424);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(108, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 123;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Exit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Exit.Location = new System.Drawing.Point(475, 424);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(108, 23);
            this.btn_Exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Exit.TabIndex = 124;
            this.btn_Exit.Text = "取消";
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // GP_UserSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 458);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.pnl_TopMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GP_UserSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择";
            this.pnl_TopMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_UpDown)).EndInit();
            this.pnl_UpDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_UpDown.Properties)).EndInit();
            this.pnl_Condition.ResumeLayout(false);
            this.pnl_Condition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Pin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FirstName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
