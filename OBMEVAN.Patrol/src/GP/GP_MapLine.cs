/*
 * A WinForms dialog for adding or deleting connection lines between the sites of one map. In add
 * mode it collects pending lines in mt_Line, either as a chosen A/B pair or from adjacent map
 * sites along a stored route, and saves them to GP_MapLine in an ADO batch. In delete mode it
 * lists the map's existing lines and deletes the checked ones through GP_ElecMap.DelLines. mt_Line
 * is the shared state: it backs the grid, feeds the duplicate checks in SelectedIndexChange and
 * ExistsLine, and is the source for saving. The constructor must run InitDataTableSet before the
 * loaders, and LoadSites before LoadRoutes; after each user action CheckPermission re-derives
 * which buttons are enabled, and btn_OK_Click dispatches to AddMapLines or DelMapLines, which
 * raise RefreshDataEvent.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;
using ADODB;
using DevExpress.XtraBars;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// 添加或删除 地图连接线调用窗体。
    /// </summary>
    public class GP_MapLine : DevComponents.DotNetBar.Office2007Form
    {
        #region 事件
        /// <summary>
        /// 添加/删除地图连接线的事件。
        /// </summary>
        public event EventHandler RefreshDataEvent;
        #endregion

        #region 字段
        /// <summary>
        /// Filled only by LoadSites, with each site key as text. ContainsPoint and btn_Append_Click
        /// match route tag strings against it exactly, so a tag written as " 2" with a space does
        /// not match site 2.
        /// </summary>
        private List<string> m_SiteList = new List<string>(); //查询列表。
        /// <summary>
        /// Blocks cmb_TagAs_SelectedIndexChanged until LoadSites has bound both combos. In delete
        /// mode LoadSites never runs, so the flag stays true and the handler never does anything.
        /// </summary>
        private bool m_Initing = true;
        /// <summary>
        /// Holds pending lines in add mode and the map's existing lines in delete mode. Columns are
        /// ID, TagAID, Line, TagBID and Checked. It is bound to grd_DataView, and ExistsLine,
        /// SelectedIndexChange, AddMapLines and DelMapLines all read its rows.
        /// </summary>
        private DataTable mt_Line = new DataTable();
        /// <summary>
        /// btn_OK_Click shows this window and hides it in its finally block. While the window is
        /// up, the save methods push progress percentages and info lines to it.
        /// </summary>
        private WaitForm m_wait = WaitForm.Instance; //显示等待窗口。
        /// <summary>
        /// Sites is keyed by site ID and gives each site's name plus its Starts and Ends line keys.
        /// Lines is keyed by line ID and gives both end IDs. Map.id is written into each saved line
        /// and into the operation logs.
        /// </summary>
        private MapInfo m_MapInfo;
        #endregion

        #region 构造
        /// <summary>
        /// 添加或删除 地图连接线调用窗体构造。
        /// </summary>
        /// <param name="bAdd">true:添加; false:删除</param>
        /// <param name="map">地图信息。</param>
        public GP_MapLine(bool bAdd, MapInfo map)
        {
            // The designer call must come first, because every statement below touches controls it
            // creates.
            InitializeComponent();
            try
            {
                //加载窗体双语字典。
                initLang.LocaleForm(this, this.Name);

                DevExpressHelper.InitImageList(DataView, "clm_Checked");
                //控制界面当前使用的模式。
                this.pnl_Interlock.Visible = bAdd;
                // The map must be stored before the loaders below, which all read m_MapInfo.
                this.m_MapInfo = map; //先保存地图信息。
                // Overwrites the designer's fixed tooltip text with localized text looked up
                // through SysDialogs.
                this.btn_Append.Tooltip = SysDialogs.GetText("SAddData", "");
                this.btn_Delete.Tooltip = SysDialogs.GetText("SDelData", "");
                // The columns must exist before AppendLine or the grid binding uses them.
                this.InitDataTableSet(); //构造需要保持数据的表格。

                // pnl_Interlock.Visible, set above from bAdd, is the mode flag that
                // CheckPermission and btn_OK_Click read later. The branch here only decides which
                // lists get loaded.
                if (bAdd)//添加界面初始化。
                {
                    this.LoadSites();
                    this.LoadRoutes();
                }
                else //删除界面初始化。
                {
                    this.LoadLines();
                }
            }
            catch
            {
                // The loaders catch their own exceptions and report them with SysDialogs.Except.
                // This generic warning therefore covers exceptions raised by the other setup
                // steps.
                SysDialogs.Warning("SDataLoadFailed");
            }
            finally
            {
                // Runs even if loading failed, so the buttons reflect whatever data actually
                // loaded.
                CheckPermission();
            }
        }
        #endregion

        #region 函数
        /// <summary>
        /// Recomputes Enabled for Append, Delete and OK from the mode, the combo contents, the
        /// grid's Tag and the row count of mt_Line. It must be called after every action that
        /// changes any of these.
        /// </summary>
        private void CheckPermission()
        {
            int iSelectRows = 0;
            if (this.grd_DataView.Tag != null)
            {
                // The grid Tag holds the selected row count as text. Null means no selection.
                iSelectRows = int.Parse(this.grd_DataView.Tag.ToString());
            }

            // Route mode needs at least one route, and pair mode needs items in both end lists.
            // This reads the checkbox, while btn_Append_Click reads cmb_Route.Visible;
            // chk_FromRoute_CheckedChanged keeps the two in step.
            this.btn_Append.Enabled = (this.chk_FromRoute.Checked && this.cmb_Route.Items.Count > 0) ||
                (!this.chk_FromRoute.Checked && this.cmb_TagAs.Items.Count > 0 && this.cmb_TagBs.Items.Count > 0);

            // Delete depends only on the selection count parsed from the grid's Tag above.
            this.btn_Delete.Enabled = (iSelectRows > 0);

            // OK needs rows plus, in delete mode, at least one selected row. Add mode sends every
            // row in the grid.
            this.btn_OK.Enabled = (this.mt_Line.Rows.Count > 0 && 
                (iSelectRows > 0 || this.pnl_Interlock.Visible));
        }

        /// <summary>
        /// Defines the schema of mt_Line and points each grid column at its column by name. It must
        /// run once, before any AppendLine call or grid binding, since adding the columns a second
        /// time would throw.
        /// </summary>
        private void InitDataTableSet()
        {
            // ID, TagAID and TagBID are typed as int. Line is left as a default string column.
            this.mt_Line.Columns.Add("ID").DataType = typeof(int); //流水号。
            this.mt_Line.Columns.Add("TagAID").DataType = typeof(int);  //编号。
            this.mt_Line.Columns.Add("Line");
              //名称Line。
            this.mt_Line.Columns.Add("TagBID").DataType = typeof(int); //编号。
            // This boolean column backs the grid's check column, and DelMapLines asks for checked
            // rows by the name "Checked".
            this.mt_Line.Columns.Add("Checked", Type.GetType("System.Boolean"));

            // The binding is by name only, so renaming a DataTable column above also requires
            // changing the matching FieldName here.
            this.clm_ID.FieldName = "ID";
            this.clm_TagAID.FieldName = "TagAID";
            this.clm_Line.FieldName = "Line";
            this.clm_TagBID.FieldName = "TagBID";
            this.clm_Checked.FieldName = "Checked";
        }

        #region 删除
        /// <summary>
        /// Delete-mode loader. It fills mt_Line with one row per entry in m_MapInfo.Lines, using
        /// the line's dictionary key as ID, and then binds the grid.
        /// </summary>
        private void LoadLines() //ReLoadLines
        {
            try
            {
                // Clearing first means a repeat call replaces the rows instead of adding
                // duplicates.
                this.mt_Line.Rows.Clear();
                foreach (var item in this.m_MapInfo.Lines)
                {
                    int TagAID = item.Value.TagAID;
                    int TagBID = item.Value.TagBID;
                    // Both ends must be keys in Sites, or the indexer throws and the catch reports
                    // it.
                    this.AppendLine(item.Key, TagAID, this.m_MapInfo.Sites[TagAID].SiteName,
                        TagBID, this.m_MapInfo.Sites[TagBID].SiteName);
                }
                // Resets the selection count, since the grid was just rebuilt.
                this.grd_DataView.Tag = 0;
                // Marks the rows as unchanged before binding, so the grid starts from a settled
                // state.
                this.mt_Line.AcceptChanges();
                this.grd_DataView.DataSource = this.mt_Line;
                GPFunction.SetColumnHeaderChecked(this.DataView, -1);
                this.DataView.BestFitColumns();
            }
            catch (Exception e)
            {
                SysDialogs.Except(e.Message);
            }
        }
        #endregion
        /// <summary>
        /// 向连接线表格添加一行。
        /// </summary>
        /// <param name="id">数据库中地图连接线ID列值。</param>
        /// <param name="AID">起始端点ID。</param>
        /// <param name="AName">起始端点名称。</param>
        /// <param name="BID">结束端点ID。</param>
        /// <param name="BName">结束端点名称。</param>
        private void AppendLine(int id, int AID, string AName, int BID, string BName)
        {
            // Builds one grid row. The Line text joins the two site names with dashes, so names
            // "A" and "B" give "A------B".
            DataRow nRow = this.mt_Line.NewRow();
            // The ID is 0 for lines not yet saved. In delete mode it is the database key used by
            // DelLines.
            nRow["ID"] = id;
            nRow["TagAID"] = AID;
            nRow["Line"] = AName + "------" + BName;
            nRow["TagBID"] = BID;
            nRow["Checked"] = false; //初始化默认值。
            // The row is visible to ExistsLine and SelectedIndexChange as soon as it is added,
            // even before AcceptChanges runs.
            this.mt_Line.Rows.Add(nRow);
        }
        /// <summary>
        /// 加载地图上的站点到端点列表。
        /// </summary>
        private void LoadSites()
        {
            // Add-mode loader. It builds a table of site keys and names from m_MapInfo.Sites,
            // binds it to the A list and a copy to the B list, records each key in m_SiteList, and
            // then applies the first B filter.
            try
            {
                // Removes the placeholder entries that the designer put into both combos, before
                // they are bound.
                this.cmb_TagAs.Items.Clear();
                this.cmb_TagBs.Items.Clear();

                DataTable dt = new DataTable();
                // Both columns are untyped, so the value shown is text. SelectedIndexChange and
                // btn_Append_Click turn SelectedValue back into an int with int.Parse.
                dt.Columns.Add("TagID");
                dt.Columns.Add("TagName");
                DataRow nRow;
                foreach (var item in this.m_MapInfo.Sites)
                {
                    nRow = dt.NewRow();
                    nRow["TagID"] = item.Key;
                    nRow["TagName"] = item.Value.SiteName;
                    dt.Rows.Add(nRow);

                    // m_SiteList holds site keys as strings so route tag text can be matched
                    // directly with IndexOf.
                    this.m_SiteList.Add(item.Key.ToString());
                }
                dt.AcceptChanges();

                this.cmb_TagAs.DataSource = dt;
                this.cmb_TagAs.DisplayMember = "TagName";
                this.cmb_TagAs.ValueMember = "TagID";
                // B gets its own copy so that filtering B's DefaultView does not also filter the A
                // list.
                DataTable dtb = dt.Copy();
                this.cmb_TagBs.DataSource = dtb;
                this.cmb_TagBs.DisplayMember = "TagName";
                this.cmb_TagBs.ValueMember = "TagID";
                // Cleared only after both combos are bound. Binding raises SelectedIndexChanged,
                // and SelectedIndexChange needs cmb_TagBs to have its DataSource.
                this.m_Initing = false;
                // SelectedIndexChange parses cmb_TagAs.SelectedValue, so it is called only when
                // the list has at least one site to be selected.
                if (this.cmb_TagAs.Items.Count > 0)
                {
                    this.SelectedIndexChange();
                }

            }
            catch (Exception e)
            {
                SysDialogs.Except(e.Message);
            }
        }
        /// <summary>
        /// 加载可用于创建连接线的路线列表。
        /// </summary>
        private void LoadRoutes()
        {
            try
            {
                // Clears the designer placeholders as well. On a map with no sites the route list
                // therefore stays empty, and CheckPermission keeps Append disabled in route mode.
                this.cmb_Route.Items.Clear();
                // Routes are loaded only when the map has sites, since ContainsPoint can never
                // match otherwise. This makes LoadSites a precondition, hence the call order in
                // the constructor.
                if (this.m_SiteList.Count>0)
                {
                    OBMEVAN.Data.GPBLL.GP_Route routeBLL = new OBMEVAN.Data.GPBLL.GP_Route(MainForm._ia);
                    // Requests routes from GP_Route with an empty filter string. Each route's Tags
                    // text is kept as the combo value, which btn_Append_Click splits later.
                    List<OBMEVAN.Data.GPModel.GP_Route> routelist = routeBLL.GetModelList("");
                    DataTable dtRoute = new DataTable();
                    dtRoute.Columns.Add("Tags");
                    dtRoute.Columns.Add("RouteName");
                    for (int i = 0; i < routelist.Count;i++ )
                    {
                        string routetags = routelist[i].Tags;
                        //路线中包含相邻的两个地图站点时增加。
                        if (this.ContainsPoint(routetags))
                        {
                            DataRow row = dtRoute.NewRow();
                            row["Tags"] = routelist[i].Tags;
                            row["RouteName"] = routelist[i].RouteName;
                            dtRoute.Rows.Add(row);
                        }
                    }
                    dtRoute.AcceptChanges();
                    this.cmb_Route.DataSource = dtRoute;
                    this.cmb_Route.DisplayMember = "RouteName";
                    this.cmb_Route.ValueMember = "Tags";
                }
            }
            catch (Exception e)
            {
                SysDialogs.Except(e.Message);
            }
        }
        /// <summary>
        /// 判断路线中是否存在相邻的两个地图站点。
        /// </summary>
        /// <param name="routetags">路线站点列表。</param>
        /// <returns>存在返回true。</returns>
        private bool ContainsPoint(string routetags)
        {
            // Returns true as soon as two consecutive tags are both map sites. Example: with sites
            // 1, 2 and 3, the tags "1,x,2;3" give true, because x resets the run at 2 and 3 then
            // follows 2. The tags "1,x,2" give false.
            bool b = false;
            bool bPrePoint = false;
            // Route tags may be separated by commas or semicolons. Only two map sites next to each
            // other in the route count; a non-site between them breaks the run.
            string[] sArray = routetags.Split(new char[2] { ',', ';' });
            for (int j = 0; j < sArray.Length; j++)
            {
                if (this.m_SiteList.IndexOf(sArray[j]) >= 0)
                {
                    if (bPrePoint)
                    {
                        b = true;
                        break;
                    }
                    else
                    {
                        bPrePoint = true;
                    }
                }
                else
                {
                    bPrePoint = false;
                }
            }
            return b;
        }
        /// <summary>
        /// 选中一个元素后，改变其对应的的另一个端点列表。
        /// </summary>
        private void SelectedIndexChange()
        {
            // Builds strNot, the list of B candidates to hide for the current A. Example: A=5 has
            // a map line starting at 5 to 7, a map line ending at 5 from 3, and a pending row 9–5.
            // strNot becomes "5,7,3,9", and the filter reads "TagID not in (5,7,3,9)".
            int i_tagAID = int.Parse(this.cmb_TagAs.SelectedValue.ToString());
            string strNot = i_tagAID.ToString();
            // The selected A must be a key in Sites, which holds because the A list is built from
            // those keys.
            MapSite TagA = this.m_MapInfo.Sites[i_tagAID];
            int i;
            for (i = 0; i < TagA.Starts.Count; i++)
            {
                // Starts holds the line keys where this site is end A, so the other end is TagBID.
                // For Ends the other end is TagAID.
                strNot += "," + this.m_MapInfo.Lines[TagA.Starts[i]].TagBID.ToString();
            }
            for (i = 0; i < TagA.Ends.Count; i++)
            {
                strNot += "," + this.m_MapInfo.Lines[TagA.Ends[i]].TagAID.ToString();
            }
            // A pending row matches whichever of its two columns holds A, and the other column is
            // then added to the list.
            for (i = 0; i < this.mt_Line.Rows.Count; i++)
            {
                if (i_tagAID == int.Parse(this.mt_Line.Rows[i]["TagAID"].ToString()))
                {
                    strNot += "," + int.Parse(this.mt_Line.Rows[i]["TagBID"].ToString());
                }
                else if (i_tagAID == int.Parse(this.mt_Line.Rows[i]["TagBID"].ToString()))
                {
                    strNot += "," + int.Parse(this.mt_Line.Rows[i]["TagAID"].ToString());
                }
            }
            // The cast relies on LoadSites having bound a DataTable, the copy, as the B source.
            DataTable dt = (DataTable)this.cmb_TagBs.DataSource;
            // Hides the chosen A itself, every checkpoint already linked to it on the map, and
            // every one linked to it in the pending grid. This keeps B from producing a self-loop
            // or a duplicate line. strNot always starts with A's ID, so the IN list is never
            // empty.
            dt.DefaultView.RowFilter = "TagID not in (" + strNot + ")";
        }

        /// <summary>
        /// Returns true when A and B are already joined in either direction, on the saved map or in
        /// mt_Line. The map is checked through A's Starts, comparing TagBID, and Ends, comparing
        /// TagAID. Each later stage is skipped once a match is found. TagAID must be a key in
        /// Sites.
        /// </summary>
        private bool ExistsLine(int TagAID, int TagBID)
        {
            bool bExists = false;
            MapSite tagA = this.m_MapInfo.Sites[TagAID];
            int i;
            for (i = 0; i < tagA.Starts.Count; i++)
            {
                if (TagBID == this.m_MapInfo.Lines[tagA.Starts[i]].TagBID)
                {
                    bExists = true;
                    break;
                }
            }
            if (!bExists)
            {
                for (i = 0; i < tagA.Ends.Count; i++)
                {
                    if (TagBID == this.m_MapInfo.Lines[tagA.Ends[i]].TagAID)
                    {
                        bExists = true;
                        break;
                    }
                }
            }
            if (!bExists)
            {
                for (i = 0; i < this.mt_Line.Rows.Count; i++)
                {
                    int TagAID_T = int.Parse(this.mt_Line.Rows[i]["TagAID"].ToString());
                    int TagBID_T = int.Parse(this.mt_Line.Rows[i]["TagBID"].ToString());
                    // Pending grid rows are compared in both directions, as the database check is.
                    if ((TagAID == TagAID_T && TagBID == TagBID_T) || (TagAID == TagBID_T && TagBID == TagAID_T))
                    {
                        bExists = true;
                        break;
                    }
                }
            }
            return bExists;
        }

        #endregion

        #region 控件事件处理
        /// <summary>
        /// 选择根据路线创建或根据地图控件连接创建地图连接线。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_FromRoute_CheckedChanged(object sender, EventArgs e)
        {
            // Switches which inputs are visible. btn_Append_Click picks its mode from
            // cmb_Route.Visible set here, not from the checkbox itself.
            if (this.chk_FromRoute.Checked)
            {
                this.cmb_Route.Visible = true;
                this.cmb_TagAs.Visible = false;
                this.lb_line.Visible = false;
                this.cmb_TagBs.Visible = false;
            }
            else
            {
                this.cmb_Route.Visible = false;
                this.cmb_TagAs.Visible = true;
                this.lb_line.Visible = true;
                this.cmb_TagBs.Visible = true;
            }
            this.CheckPermission();
        }

        /// <summary>
        /// Repeats the B filter whenever A changes, once loading is finished.
        /// </summary>
        private void cmb_TagAs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_Initing)
            {
                this.SelectedIndexChange();
                this.CheckPermission();
            }
        }

        private void btn_Append_Click(object sender, EventArgs e)
        {
            int iAppend = 0;
            // cmb_Route is visible exactly when chk_FromRoute is checked, so this is route mode.
            if (this.cmb_Route.Visible) //根据路径创建连接线。
            {
                //相邻的有效节点依次连线组成路径。
                bool bPrePoint = false; //前一个轨迹点是否是有效轨迹点
                // SelectedValue is the route's Tags string, because LoadRoutes set ValueMember to
                // "Tags".
                string strPoint = this.cmb_Route.SelectedValue.ToString();
                string[] sArray = strPoint.Split(new char[2] { ',', ';' });
                for (int i = 0; i < sArray.Length; i++)
                {
                    if (this.m_SiteList.IndexOf(sArray[i]) >= 0) //当前路径节点是否在地图站点中。
                    {
                        // Consecutive site nodes are joined pairwise. Example: with "1,2,x,3" on a
                        // map of sites 1, 2 and 3, only 1–2 is added.
                        if (bPrePoint)
                        {
                            // sArray[i-1] is known to be a site because bPrePoint is only true
                            // after a site entry, so both IDs parse and key into Sites.
                            int s1 = int.Parse(sArray[i - 1]);
                            int s2 = int.Parse(sArray[i]);
                            // ExistsLine also sees rows that AppendLine added earlier in this
                            // loop. A route that runs 1,2,…,2,1 therefore adds the 1–2 line only
                            // once.
                            if (!this.ExistsLine(s1, s2))
                            {
                                this.AppendLine(0, s1, this.m_MapInfo.Sites[s1].SiteName,
                                    s2, this.m_MapInfo.Sites[s2].SiteName);
                                iAppend++;
                            }
                        }
                        else
                        {
                            bPrePoint = true;
                        }
                    }
                    else
                    {
                        bPrePoint = false;
                    }
                }
            }
            else
            {
                // No ExistsLine check here, since SelectedIndexChange already filtered B to
                // unlinked checkpoints.
                int i_tagAID = int.Parse(this.cmb_TagAs.SelectedValue.ToString());
                // The B combo has already been filtered by SelectedIndexChange, so B is neither A
                // itself nor an existing partner of A.
                int i_tagBID = int.Parse(this.cmb_TagBs.SelectedValue.ToString());
                this.AppendLine(0, i_tagAID, this.m_MapInfo.Sites[i_tagAID].SiteName,
                    i_tagBID, this.m_MapInfo.Sites[i_tagBID].SiteName);
                iAppend++;
            }
            // Rerun after adding, from a route too, so the new pairs are hidden from B.
            this.SelectedIndexChange();

            if (iAppend > 0)
            {
                this.mt_Line.AcceptChanges();
                // The add-mode constructor path never binds the grid, so binding happens on the
                // first successful append.
                if (this.grd_DataView.DataSource == null)
                {
                    this.grd_DataView.DataSource = this.mt_Line;
                    this.DataView.BestFitColumns();
                }
                GPFunction.SetColumnHeaderChecked(this.DataView, -1);
            }
            else
            {
                // Reached only in route mode, when every adjacent pair already exists.
                SysDialogs.WarningEx("SSaveDataFailed", "SSite");
            }
            this.CheckPermission();
        }

        /// <summary>
        /// After the GPFunction helper has acted on the grid, CheckPermission reads the row count
        /// and selection again, so OK and Delete match the result.
        /// </summary>
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            GPFunction.DeleteDataViewRecord(this.DataView);
            this.CheckPermission();
        }

        /// <summary>
        /// CheckPermission runs after the GPFunction click handler, because the buttons it sets
        /// depend on the grid Tag and row count.
        /// </summary>
        private void DataView_Click(object sender, EventArgs e)
        {
            GPFunction.DevGridViewClick(sender);
            this.CheckPermission();
        }

        /// <summary>
        /// The button states are re-derived after a filter change, for the same reason as after a
        /// click.
        /// </summary>
        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            GPFunction.ColumnFilterChanged(sender);
            this.CheckPermission();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Disabled while saving to stop a second click. It is re-enabled only on the path
            // where Close was not reached.
            this.btn_OK.Enabled = false;
            try
            {
                // CheckPermission already requires rows before OK is enabled. This check gives a
                // warning if OK is reached with an empty table anyway.
                if (this.mt_Line.Rows.Count > 0)
                {
                    m_wait.ShowEx();
                    m_wait.ShowProgress(0);
                    // The panel's visibility is the mode flag. It is visible only when the form
                    // was built with bAdd true.
                    if (this.pnl_Interlock.Visible) //添加地图连接线。
                    {
                        this.AddMapLines();
                    }
                    else
                    {
                        this.DelMapLines();
                    }
                    m_wait.ShowProgress(100);
                }
                else
                {
                    SysDialogs.Warning("SNoData");
                }
                // The dialog closes even when there was nothing to save.
                this.Close();
            }
            catch (Exception m)
            {
                // An exception from saving skips Close, so the dialog stays open with its grid
                // unchanged.
                SysDialogs.Except(m.Message);
            }
            finally
            {
                //关闭等待窗口。
                m_wait.HideEx(false);
            }
            this.btn_OK.Enabled = true;
        }

        /// <summary>
        /// Closes without saving and without raising RefreshDataEvent.
        /// </summary>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 主要实现函数。

        /// <summary>
        /// Save callback that AddMapLines attaches to DbHelperADODB.SaveDataToDB. It gets a
        /// connection and recordset along with the list in buf. It drops pairs that are already
        /// saved for this map, inserts the rest through a table recordset, then reads back each new
        /// ID. It returns the list it was given, changed in place. Progress moves through 14,
        /// 15–35, 36, 37–77, 78 and 79–89. It needs at least one line, because it reads InLines[0].
        /// </summary>
        private object SaveLinesToDB(Connection conn, Recordset rs,
            object missing, object buf)
        {
            List<LineModel> InLines = (List<LineModel>)buf;


            // This is the original count, used as the progress divisor for the duplicate scan even
            // while lines are being removed.
            int iCount = InLines.Count;
            // The pair is matched both ways, so A–B and B–A count as the same line. MapID is
            // formatted in now, while the two tag IDs are left as {0}/{1} for each line.
            string strSelect = string.Format("Select ID from GP_MapLine where MapID={0} ", InLines[0].MapID)
                + "and ((TagAID ={0} and TagBID = {1}) or (TagAID ={1} and TagBID = {0}))";

            m_wait.ShowProgress(14);
            //剔除已经存在的站点信息。
            int iStep = 0;
            // Loops over a copy because matching lines are removed from InLines while iterating.
            // Removing from the list being enumerated would throw.
            foreach (LineModel item in InLines.ToArray())
            {
                rs.Open(
                    string.Format(strSelect, item.TagAID, item.TagBID), 
                    conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
                // Any returned row means this pair already exists on this map in either direction,
                // so the line is not inserted again.
                if (!rs.EOF || !rs.BOF)
                {
                    InLines.Remove(item);
                }
                rs.Close();
                iStep++;
                // Progress moves only when the 0–20 band value changes. Example: with 40 lines it
                // steps every second line, and 15 + 20 ends at 35 before the fixed 36.
                if (iStep * 20 / iCount != (iStep - 1) * 20 / iCount)
                {
                    m_wait.ShowProgress(15 + iStep * 20 / iCount);
                }
            }

            m_wait.Infos(SysDialogs.GetText("SIniDataFinish"));
            m_wait.ShowProgress(36);
                    
            //插入无重复的站点信息。
            if (InLines.Count > 0)
            {
                // The counters restart over the reduced list, so the insert band is measured
                // against what is actually inserted.
                iStep = 0;
                iCount = InLines.Count;
                m_wait.Infos(SysDialogs.GetText("SSavingData"));
                // Opens GP_MapLine by table name, with a keyset cursor and optimistic locking, so
                // that AddNew and Update can append rows.
                rs.Open("GP_MapLine", conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdTable);
                foreach (LineModel item in InLines.ToArray())
                {
                    try
                    {
                        iStep++;
                        // Passing missing for both optional arguments adds an empty row, whose
                        // fields are set one by one below.
                        rs.AddNew(missing, missing);
                        rs.Fields["MapID"].Value = item.MapID;
                        rs.Fields["TagAID"].Value = item.TagAID;
                        rs.Fields["TagBID"].Value = item.TagBID;
                        rs.Update(missing, missing);
                        // Same banding over 0–40 on top of 37, so the insert phase ends at 77
                        // before the fixed 78.
                        if (iStep * 40 / iCount != (iStep - 1) * 40 / iCount)
                        {
                            m_wait.ShowProgress(37 + iStep * 40 / iCount);
                        }
                    }
                    catch (Exception e)
                    {
                        m_wait.Infos(e.Message);
                        string strLine = string.Format("MapID={0},TagAID={1},TagBID={2}",
                            item.MapID, item.TagAID, item.TagBID);
                        m_wait.Infos(strLine);
                        // A line that fails to insert is dropped from the list, so the returned
                        // lines and their numbering cover only the rows that did not throw.
                        InLines.Remove(item);
                    }
                }
                rs.UpdateBatch(AffectEnum.adAffectAll);
                // The new IDs are not read straight after UpdateBatch. They are queried again
                // below with a fresh select.
                rs.Close(); //不能立即读取流水号。

                //此处读取添加记录后流水号。
                int iStartID = 0;
                // The first kept line is looked up by its exact A/B order to find its ID. This is
                // the start of the run that the numbering below counts up from.
                strSelect = string.Format("Select ID FROM GP_MapLine "
                    + "Where MapID = {0} and TagAID={1} and TagBID={2}",
                    InLines[0].MapID, InLines[0].TagAID, InLines[0].TagBID);
                // If the first line cannot be found, a message is shown and iStartID stays 0.
                rs.Open(strSelect, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
                if (rs.BOF && rs.EOF)
                {
                    System.Windows.Forms.MessageBox.Show("Select Error");
                }
                else
                {
                    iStartID = int.Parse(rs.Fields["ID"].Value.ToString());
                }
                rs.Close();

                //更新待返回封装对象流水号。
                iCount = InLines.Count;
                m_wait.ShowProgress(78);
                for (int i = 0; i < iCount; i++)
                {
                    LineModel nInLine = InLines[i];
                    // Each line's ID is read back by its exact MapID and A/B order, so the IDs
                    // need not be consecutive.
                    rs.Open(string.Format("Select ID FROM GP_MapLine "
                        + "Where MapID = {0} and TagAID={1} and TagBID={2}",
                        nInLine.MapID, nInLine.TagAID, nInLine.TagBID),
                        conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
                    // A line whose own lookup returns no row takes iStartID plus its list
                    // position. Example: start 120 at index 3 gives 123.
                    nInLine.ID = (rs.BOF && rs.EOF) ? iStartID + i : int.Parse(rs.Fields["ID"].Value.ToString());
                    rs.Close();
                    InLines[i] = nInLine;

                    // Banding over 0–10 from 79, ending at 89 before AddMapLines sets 90.
                    if (i * 10 / iCount != (i + 1) * 10 / iCount)
                    {
                        m_wait.ShowProgress(79 + (i + 1) * 10 / iCount);
                    }
                }
                m_wait.Infos(SysDialogs.GetText("SSaveDataFinish"));
            }
            return InLines;
        }

        /// <summary>
        /// Turns every mt_Line row into a LineModel that carries the current map's ID, then passes
        /// the list to the ADO batch helper with SaveLinesToDB as the worker. After that it logs
        /// the ID range and raises RefreshDataEvent.
        /// </summary>
        private void AddMapLines()
        {
            if (this.mt_Line.Rows.Count > 0)
            {
                //初始化数据。
                m_wait.Infos(SysDialogs.GetText("SIningData"));
                int iCount = this.mt_Line.Rows.Count;
                // Every line is saved under this one map, so SaveLinesToDB can read MapID from the
                // first list entry.
                int iMapID = m_MapInfo.Map.id;

                //封装待保存数据。
                List<LineModel> InLines = new List<LineModel>();
                m_wait.ShowProgress(2);
                if (iCount > 0)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        int tagAID = int.Parse(this.mt_Line.Rows[i]["TagAID"].ToString());
                        int tagBID = int.Parse(this.mt_Line.Rows[i]["TagBID"].ToString());
                        LineModel nInLine = new LineModel { MapID = iMapID, TagAID = tagAID, TagBID = tagBID };
                        InLines.Add(nInLine);
                        // Banding over 0–10 from 3, ending at 13 before the save starts at 14.
                        if ((i + 1) * 10 / iCount != i * 10 / iCount)
                        {
                            m_wait.ShowProgress(3 + (i + 1) * 10 / iCount);
                        }
                    }

                    DbHelperADODB helper = new DbHelperADODB();
                    helper.SaveDataToDB += new DbHelperADODB.SaveDataHandle(SaveLinesToDB);
                    // BatchWithADO calls SaveLinesToDB with this list and returns what it returns,
                    // so InLines becomes only the lines actually inserted, now carrying IDs.
                    InLines = (List<LineModel>)helper.BatchWithADO(InLines);
                    // Unsubscribe so a later use of the helper does not call back into this form.
                    helper.SaveDataToDB -= new DbHelperADODB.SaveDataHandle(SaveLinesToDB);
                }

                // The null check covers a result from BatchWithADO that is not a list. Only a
                // non-empty result is logged.
                if (InLines != null && InLines.Count > 0)
                {
                    m_wait.ShowProgress(90);
                    //保存操作记录。
                    string strLog = "MapID:" + iMapID.ToString() + ",ID:" 
                        + InLines[0].ID.ToString() + "--" + InLines[InLines.Count - 1].ID.ToString();
                    OperationLog.SaveOperationLog(strLog, Operater.add, "GP_MapLine");
                    m_wait.ShowProgress(92);
                }
                if (RefreshDataEvent != null)
                {
                    // The event is raised even when nothing was inserted. The sender is the list
                    // of saved lines, not this form.
                    RefreshDataEvent(InLines, null);
                }
            }

        }

        /// <summary>
        /// Collects the ID column of the checked rows into a comma-separated list, passes it to
        /// GP_ElecMap.DelLines, logs it, and raises RefreshDataEvent. The checked indexes are used
        /// directly as row positions in mt_Line.
        /// </summary>
        private void DelMapLines()
        {
            int[] iCheckedRows = DevExpressHelper.GetCheckedRows(this.DataView, "Checked");
            // Only the first checked index is range-checked before the rows are indexed.
            if (iCheckedRows != null && iCheckedRows.Length > 0 && 
                iCheckedRows[0] >= 0 &&
                iCheckedRows[0] < this.mt_Line.Rows.Count)
            {
                //处理网格，删除节点至数据库。
                string strIDs = string.Empty; //保存删除取回的流水号。
                // Example: checked rows whose IDs are 12 and 15 give "12,15". The first ID goes in
                // without a leading comma.
                for (int i = 0; i < iCheckedRows.Length; i++)
                {
                    if (string.IsNullOrEmpty(strIDs))
                    {
                        strIDs = this.mt_Line.Rows[iCheckedRows[i]]["ID"].ToString();
                    }
                    else
                    {
                        strIDs += "," + this.mt_Line.Rows[iCheckedRows[i]]["ID"].ToString();    
                    }
                }
                if (!string.IsNullOrEmpty(strIDs))
                {
                    OBMEVAN.Data.GPBLL.GP_ElecMap bllMap = new OBMEVAN.Data.GPBLL.GP_ElecMap(MainForm._ia);
                    if (!bllMap.DelLines(strIDs))
                    {
                        SysDialogs.WarningEx("SDeleteDataFailed", "SLine");
                        // On failure nothing is logged and RefreshDataEvent is not raised.
                        return;
                    }
                    //保存操作日志。
                    string strLog = "MapID:" + this.m_MapInfo.Map.id.ToString() + "ID:" + strIDs;
                    OperationLog.SaveOperationLog(strLog, Operater.delete, "GP_MapLine");
                }
                if (RefreshDataEvent != null)
                {
                    // In delete mode the sender is the comma-separated ID string, which can be
                    // empty.
                    RefreshDataEvent(strIDs, null);
                }
            }
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Designer container of components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand PersonBand;
        private System.Windows.Forms.Panel pnl_TopMain;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Exit;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        /// <summary>
        /// Main view of grd_DataView. Its columns are bound to mt_Line by FieldName in
        /// InitDataTableSet.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_TagAID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Line;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Checked;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Holds every add-mode input. Its Visible value is what CheckPermission and btn_OK_Click
        /// test to tell add mode from delete mode.
        /// </summary>
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        private System.Windows.Forms.Label lb_line;
        private DevExpress.XtraGrid.Columns.GridColumn clm_TagBID;
        private System.Windows.Forms.ComboBox cmb_TagBs;
        private System.Windows.Forms.ComboBox cmb_TagAs;
        private DevComponents.DotNetBar.ButtonX btn_Delete;
        private DevComponents.DotNetBar.ButtonX btn_Append;
        /// <summary>
        /// Starts checked in the designer. Its handler is attached after Checked is set, so the
        /// handler does not run during layout, and the designer sets the matching visibilities
        /// directly.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_FromRoute;
        private System.Windows.Forms.ComboBox cmb_Route;
        private DevExpress.XtraGrid.Columns.GridColumn clm_ID;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose, then lets the base
            // form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The combos get placeholder items that the loaders clear, and route mode
        /// is shown at start, with cmb_TagAs, lb_line and cmb_TagBs hidden. btn_OK starts disabled
        /// until CheckPermission enables it. The grid, checkbox, combo and button events are
        /// attached to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_MapLine));
            this.PersonBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.pnl_TopMain = new System.Windows.Forms.Panel();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_TagAID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Line = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_TagBID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.cmb_Route = new System.Windows.Forms.ComboBox();
            this.chk_FromRoute = new System.Windows.Forms.CheckBox();
            this.btn_Delete = new DevComponents.DotNetBar.ButtonX();
            this.btn_Append = new DevComponents.DotNetBar.ButtonX();
            this.cmb_TagBs = new System.Windows.Forms.ComboBox();
            this.cmb_TagAs = new System.Windows.Forms.ComboBox();
            this.lb_line = new System.Windows.Forms.Label();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Exit = new DevComponents.DotNetBar.ButtonX();
            this.pnl_TopMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.pnl_Interlock.SuspendLayout();
            this.SuspendLayout();
            // 
            // PersonBand
            // 
            this.PersonBand.Name = "PersonBand";
            // 
            // pnl_TopMain
            // 
            this.pnl_TopMain.Controls.Add(this.grd_DataView);
            this.pnl_TopMain.Controls.Add(this.pnl_Interlock);
            this.pnl_TopMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_TopMain.Location = new System.Drawing.Point(0, 0);
            this.pnl_TopMain.Name = "pnl_TopMain";
            this.pnl_TopMain.Size = new System.Drawing.Size(533, 412);
            this.pnl_TopMain.TabIndex = 120;
            // 
            // grd_DataView
            // 
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 39);
            this.grd_DataView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.grd_DataView.Size = new System.Drawing.Size(533, 373);
            this.grd_DataView.TabIndex = 135;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_ID,
            this.clm_TagAID,
            this.clm_Line,
            this.clm_TagBID,
            this.clm_Checked});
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
            // clm_ID
            // 
            this.clm_ID.Caption = "ID";
            this.clm_ID.Name = "clm_ID";
            // 
            // clm_TagAID
            // 
            this.clm_TagAID.Caption = "编号";
            this.clm_TagAID.Name = "clm_TagAID";
            this.clm_TagAID.OptionsColumn.AllowEdit = false;
            this.clm_TagAID.Width = 57;
            // 
            // clm_Line
            // 
            this.clm_Line.Caption = "名称";
            this.clm_Line.Name = "clm_Line";
            this.clm_Line.OptionsColumn.AllowEdit = false;
            this.clm_Line.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_Line.Visible = true;
            this.clm_Line.VisibleIndex = 1;
            this.clm_Line.Width = 94;
            // 
            // clm_TagBID
            // 
            this.clm_TagBID.Caption = "编号";
            this.clm_TagBID.Name = "clm_TagBID";
            this.clm_TagBID.OptionsColumn.AllowEdit = false;
            this.clm_TagBID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // clm_Checked
            // 
            this.clm_Checked.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.clm_Checked.Name = "clm_Checked";
            this.clm_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_Checked.OptionsColumn.FixedWidth = true;
            this.clm_Checked.OptionsColumn.ShowCaption = false;
            this.clm_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_Checked.OptionsFilter.AllowFilter = false;
            this.clm_Checked.Visible = true;
            this.clm_Checked.VisibleIndex = 0;
            this.clm_Checked.Width = 36;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // pnl_Interlock
            // 
            this.pnl_Interlock.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Interlock.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)7;
            this.pnl_Interlock.Controls.Add(this.cmb_Route);
            this.pnl_Interlock.Controls.Add(this.chk_FromRoute);
            this.pnl_Interlock.Controls.Add(this.btn_Delete);
            this.pnl_Interlock.Controls.Add(this.btn_Append);
            this.pnl_Interlock.Controls.Add(this.cmb_TagBs);
            this.pnl_Interlock.Controls.Add(this.cmb_TagAs);
            this.pnl_Interlock.Controls.Add(this.lb_line);
            this.pnl_Interlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Interlock.Location = new System.Drawing.Point(0, 0);
            this.pnl_Interlock.Name = "pnl_Interlock";
            this.pnl_Interlock.Size = new System.Drawing.Size(533, 39);
            this.pnl_Interlock.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Interlock.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            this.pnl_Interlock.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            this.pnl_Interlock.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
            this.pnl_Interlock.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            this.pnl_Interlock.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.pnl_Interlock.Style.GradientAngle = 90;
            this.pnl_Interlock.TabIndex = 134;
            // 
            // cmb_Route
            // 
            this.cmb_Route.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Route.FormattingEnabled = true;
            this.cmb_Route.Items.AddRange(new object[] {
            "简体中文",
            "English"});
            this.cmb_Route.Location = new System.Drawing.Point(160, 8);
            this.cmb_Route.Name = "cmb_Route";
            this.cmb_Route.Size = new System.Drawing.Size(283, 20);
            this.cmb_Route.TabIndex = 11;
            // 
            // chk_FromRoute
            // 
            this.chk_FromRoute.AutoSize = true;
            this.chk_FromRoute.Checked = true;
            this.chk_FromRoute.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_FromRoute.Location = new System.Drawing.Point(12, 12);
            this.chk_FromRoute.Name = "chk_FromRoute";
            this.chk_FromRoute.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chk_FromRoute.Size = new System.Drawing.Size(72, 16);
            this.chk_FromRoute.TabIndex = 10;
            this.chk_FromRoute.Text = "按照路线";
            this.chk_FromRoute.UseVisualStyleBackColor = true;
            this.chk_FromRoute.CheckedChanged += new System.EventHandler(this.chk_FromRoute_CheckedChanged);
            // 
            // btn_Delete
            // 
            this.btn_Delete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Delete.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btn_Delete.Image = ((System.Drawing.Image)(resources.GetObject("btn_Delete.Image")));
            this.btn_Delete.Location = new System.Drawing.Point(488, 8);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(32, 23);
            this.btn_Delete.Style = (DevComponents.DotNetBar.eDotNetBarStyle)7;
            this.btn_Delete.TabIndex = 16;
            this.btn_Delete.Tooltip = "删除";
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_Append
            // 
            this.btn_Append.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Append.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btn_Append.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Append.Image = ((System.Drawing.Image)(resources.GetObject("btn_Append.Image")));
            this.btn_Append.Location = new System.Drawing.Point(450, 8);
            this.btn_Append.Name = "btn_Append";
            this.btn_Append.Size = new System.Drawing.Size(32, 23);
            this.btn_Append.Style = (DevComponents.DotNetBar.eDotNetBarStyle)7;
            this.btn_Append.TabIndex = 15;
            this.btn_Append.Tooltip = "新增";
            this.btn_Append.Click += new System.EventHandler(this.btn_Append_Click);
            // 
            // cmb_TagBs
            // 
            this.cmb_TagBs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_TagBs.FormattingEnabled = true;
            this.cmb_TagBs.Items.AddRange(new object[] {
            "简体中文",
            "English"});
            this.cmb_TagBs.Location = new System.Drawing.Point(323, 8);
            this.cmb_TagBs.Name = "cmb_TagBs";
            this.cmb_TagBs.Size = new System.Drawing.Size(120, 20);
            this.cmb_TagBs.TabIndex = 13;
            this.cmb_TagBs.Visible = false;
            // 
            // cmb_TagAs
            // 
            this.cmb_TagAs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_TagAs.FormattingEnabled = true;
            this.cmb_TagAs.Items.AddRange(new object[] {
            "简体中文",
            "English"});
            this.cmb_TagAs.Location = new System.Drawing.Point(160, 8);
            this.cmb_TagAs.Name = "cmb_TagAs";
            this.cmb_TagAs.Size = new System.Drawing.Size(120, 20);
            this.cmb_TagAs.TabIndex = 12;
            this.cmb_TagAs.Visible = false;
            this.cmb_TagAs.SelectedIndexChanged += new System.EventHandler(this.cmb_TagAs_SelectedIndexChanged);
            // 
            // lb_line
            // 
            this.lb_line.AutoSize = true;
            this.lb_line.Location = new System.Drawing.Point(286, 12);
            this.lb_line.Name = "lb_line";
            this.lb_line.Size = new System.Drawing.Size(41, 12);
            this.lb_line.TabIndex = 155;
            this.lb_line.Text = "------";
            this.lb_line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_line.Visible = false;
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(286, 423);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(108, 23);
            this.btn_OK.Style = (DevComponents.DotNetBar.eDotNetBarStyle)7;
            this.btn_OK.TabIndex = 123;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Exit.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btn_Exit.Location = new System.Drawing.Point(414, 423);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(108, 23);
            this.btn_Exit.Style = (DevComponents.DotNetBar.eDotNetBarStyle)7;
            this.btn_Exit.TabIndex = 124;
            this.btn_Exit.Text = "取消";
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // GP_MapLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 458);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.pnl_TopMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GP_MapLine";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择";
            this.pnl_TopMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.pnl_Interlock.ResumeLayout(false);
            this.pnl_Interlock.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
