/*
 * Lets the user tick points (tags) to add to a map or remove from it, and writes the choice to the
 * database. The constructor uses the add flag to query either tags not yet on the map or tags
 * already on it. It copies the results into the local table that the grid shows. The grid's Tag
 * holds the checked count, which enables OK. On OK the checked rows go either to AddMapTags, which
 * finds a free spot on the map for each one and inserts it, or to DelMapTags, which deletes them
 * in one call; both log the IDs and raise RefreshDataEvent.
 */
#region 命名空间引用部分
using System;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using System.Data;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Patrol.Pub;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using OBMEVAN.Data;
using OBMEVAN.Utils;
#endregion

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// 文 件 名：GP_MapSite.cs
    /// 文件功能描述：选择添加到地图或从地图删除的点位
    /// </summary>
    public partial class GP_MapSite : Office2007Form
    {
        #region 成员变量及属性
        /// <summary>
        /// 初始地图对象
        /// </summary>
        private MapInfo m_MapInfo;
        /// <summary>
        /// 编码块尺寸
        /// </summary>
        System.Drawing.Size m_SiteSize;
        /// <summary>
        /// 添加点位
        /// </summary>
        private bool m_bAddSite = false;
        /// <summary>
        /// 地图ID
        /// </summary>
        private int m_MapID = 0;
        /// <summary>
        /// 接收添加或删除的信息
        /// </summary>
        public event EventHandler RefreshDataEvent;
        /// <summary>
        /// 点位列表
        /// </summary>
        private DataTable mt_Tag = new DataTable();
        /// <summary>
        /// 窗口遮罩层
        /// </summary>
        ImagesForm imagesForm = new ImagesForm();
        #endregion
        #region 窗体初始化
        /// <summary>
        /// GP_MapSite类的构造方法
        /// </summary>
        public GP_MapSite(bool bAdd, MapInfo map, System.Drawing.Size sz)
        {
            // InitializeComponent must run first because every later step uses the grid, columns
            // and buttons it creates.
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                DevExpressHelper.InitImageList(this.DataView, "clm_Checked");
                this.m_bAddSite = bAdd;
                this.m_MapInfo = map;
                this.m_MapID = map.Map.id;
                this.m_SiteSize = sz;

                // The columns must exist and be bound before LoadTags fills rows by position.
                this.InitDataTableSet();
                string strWhere = string.Empty;
                // Add mode lists only tags with no GP_MapTag row for this map, and remove mode
                // lists only those that have one; for map 7 the filter becomes TagID in (Select
                // TagID From GP_MapTag Where MapID = 7).
                if (bAdd)
                {
                    strWhere = "TagID not in (Select TagID From GP_MapTag Where MapID = " + this.m_MapID + ")";
                }
                else
                {
                    strWhere = "TagID in (Select TagID From GP_MapTag Where MapID = " + this.m_MapID + ")";
                }
                this.LoadTags(strWhere);
            }
            catch
            {
                // LoadTags reports its own errors, so this catch covers setup failures such as a
                // null map; OK is re-evaluated, which disables it while the grid's Tag is still
                // unset.
                this.CheckPermission();
                OBMEVAN.Utils.SysDialogs.Warning("SDataLoadFailed");
            }
        }

        /// <summary>
        /// 按钮使用权限
        /// </summary>
        private void CheckPermission()
        {
            // The grid's Tag holds the number of checked rows; null, as before the first load,
            // counts as zero and keeps OK disabled.
            int checkedCount = 0;
            if (this.grd_DataView.Tag != null)
            {
                checkedCount = int.Parse(this.grd_DataView.Tag.ToString());
            }
            //确定
            this.btn_OK.Enabled = checkedCount > 0;
        }

        /// <summary>
        /// 初始化对象渲染、转换数据。
        /// </summary>
        private void InitDataTableSet()
        {
            // 增加列
            this.mt_Tag.Columns.Add("TagID").DataType = typeof(Int32);
            // LoadTags writes rows by index 0 to 3, so TagID, TagName, TagSN and Checked must stay
            // in this order.
            this.mt_Tag.Columns.Add("TagName");
            this.mt_Tag.Columns.Add("TagSN");
            this.mt_Tag.Columns.Add("Checked", System.Type.GetType("System.Boolean"));
            // 设置主键
            this.mt_Tag.PrimaryKey = new DataColumn[] { this.mt_Tag.Columns["TagID"] };

            // 为单元格列绑定字段
            this.clm_TagID.FieldName = "TagID";
            // The grid columns read these field names, and AddMapTags and DelMapTags read row
            // values back through the same FieldName properties.
            this.clm_TagName.FieldName = "TagName";
            this.clm_CardNo.FieldName = "TagSN";
            //报表选择列
            this.clm_Checked.FieldName = "Checked";
        }

        /// <summary>
        /// 取出所有信息点
        /// </summary>
        private void LoadTags(string strWhere = "")
        {
            try
            {
                this.mt_Tag.Rows.Clear();
                OBMEVAN.Data.GPBLL.GP_Tag tag = new OBMEVAN.Data.GPBLL.GP_Tag(MainForm._ia);
                DataSet ds = tag.GetList(strWhere);
                if ((ds != null) && (ds.Tables.Count > 0))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow newrow = mt_Tag.NewRow();
                        // The typed column converts the ID text back to Int32; because TagID is
                        // the primary key, a repeated ID in the result throws and is reported by
                        // the catch below.
                        newrow[0] = ds.Tables[0].Rows[i]["TagID"].ToString();
                        newrow[1] = ds.Tables[0].Rows[i]["TagName"].ToString();
                        newrow[2] = ds.Tables[0].Rows[i]["TagSN"].ToString();
                        newrow[3] = false;
                        this.mt_Tag.Rows.Add(newrow);
                    }
                    // The checked count is reset to zero only when the query returned a table;
                    // otherwise Tag keeps its earlier value.
                    this.grd_DataView.Tag = 0;
                }
                this.mt_Tag.AcceptChanges();
                this.grd_DataView.DataSource = mt_Tag;
                // With the count reset to zero, a freshly loaded list starts with OK disabled.
                this.CheckPermission();
                GPFunction.SetColumnHeaderChecked(this.DataView, -1);
                DataView.BestFitColumns();
            }
            catch (Exception exp)
            {
                OBMEVAN.Utils.SysDialogs.Except(exp.Message);
            }
        }

        /// <summary>
        /// 按文本内容过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_Name_TextChanged(object sender, EventArgs e)
        {
            // Matches names that contain the trimmed text anywhere, and single quotes are doubled
            // to stay inside the literal, so A'B becomes TagName LIKE '%A''B%'; empty text clears
            // the column filters instead.
            string strName = this.txt_Name.Text.Trim();
            if (!string.IsNullOrEmpty(strName))
            {
                DataView.ActiveFilterString = clm_TagName.FieldName + " LIKE '%" + strName.Replace("'", "''") + "%'";
            }
            else
            {
                DataView.ClearColumnsFilter();
            }
        }

        /// <summary>
        /// Grid单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataView_Click(object sender, EventArgs e)
        {
            // The shared helper handles the click first, and the OK state is then recomputed from
            // whatever count it leaves in the grid's Tag.
            GPFunction.DevGridViewClick(sender);
            this.CheckPermission();
        }

        /// <summary>
        /// Grid过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // After the helper reacts to the new filter, OK is recomputed from the grid's Tag, as
            // in the click handler.
            GPFunction.ColumnFilterChanged(sender);
            this.CheckPermission();
        }
        #endregion
        #region 窗口按钮事件

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.btn_OK.Enabled = false;
            try
            {
                if (this.mt_Tag.Rows.Count > 0)
                {
                    // The mask is shown topmost, and DoEvents lets it paint before the database
                    // work blocks the UI thread.
                    imagesForm.TopMost = true;
                    imagesForm.Show();
                    Application.DoEvents();
                    OBMEVAN.Data.GPBLL.GP_ElecMap map = new OBMEVAN.Data.GPBLL.GP_ElecMap(MainForm._ia);
                    if (this.m_bAddSite)
                    {
                        AddMapTags(map);
                    }
                    else
                    {
                        DelMapTags(map);
                    }
                    imagesForm.Hide();
                }
                else
                {
                    OBMEVAN.Utils.SysDialogs.Warning("SNoData");
                }
                // AddMapTags and DelMapTags show their own warning on a failed call and return
                // normally, so the form closes in those cases too.
                this.Close();
            }
            catch (Exception exp)
            {
                // On an exception the form stays open and OK is enabled again below, so the user
                // can retry.
                imagesForm.Hide();
                OBMEVAN.Utils.SysDialogs.Except(exp.Message);
            }
            this.btn_OK.Enabled = true;
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// 判断在地图上是否已经有监控点
        /// </summary>
        /// <param name="Px">控件X坐标位置</param>
        /// <param name="Py">控件Y坐标位置</param>
        private bool ExsitControl(MapInfo model, int Px, int Py)
        {
            // Probes points over a box 112 px wide and 60 px tall starting at (Px, Py), stepping
            // by the site size, and stops at the first point that hits a child control of the map
            // shape. With a 40 by 20 size, Px 112 and Py 0, X takes 112, 152 and 192 (232 passes
            // 224 and wraps), and Y takes 0, 20, 40 and 60, so twelve points are checked.
            bool bRet = false;

            int Right = Px + 56 * 2;
            int Bottom = Py + 60;
            Point point = new Point(Px, Py);

            while (point.Y <= Bottom)
            {
                if (model.Shape.GetChildAtPoint(point) != null)
                {
                    bRet = true;
                    break;
                }
                point.X += m_SiteSize.Width;
                if (point.X > Right)
                {
                    point.X = Px;
                    point.Y += m_SiteSize.Height;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 设置控制位置
        /// </summary>
        /// <param name="model">地图模型MapInfo</param>
        /// <param name="iStart">开始搜索位置</param>
        /// <param name="PointX">X坐标位置</param>
        /// <param name="PointY">Y坐标位置</param>
        /// <returns></returns>
        private int GetControllocation(MapInfo model, int iStart, ref int PointX, ref int PointY)
        {
            // Slots are numbered row by row, each 112 px wide and 48 px tall, and the search
            // starts one past iStart. On a map 600 px wide there are 5 slots per row, so index 7
            // is row 1, column 2, at (224, 48); if that box is free the control is placed at (272,
            // 60).
            int index = iStart + 1;
            while (true)
            {
                // A map narrower than 112 px gives slotsPerRow 0, and the divide below throws
                // DivideByZeroException.
                int slotsPerRow = model.Map.width / 112;
                int rowIndex = index / slotsPerRow;
                int colIndex = index % slotsPerRow;
                int va_PX = colIndex * 112;
                int va_PY = rowIndex * 48;

                if (!ExsitControl(model, va_PX, va_PY))
                {
                    PointX = va_PX + 48;
                    PointY = va_PY + 12;
                    break;
                }
                ++index;
            }
            // The loop ends only through the break, so both ref values are set whenever an index
            // is returned.
            return index;
        }

        /// <summary>
        /// 将选中的点位信息添加到数据库
        /// </summary>
        /// <param name="bll"></param>
        private void AddMapTags(OBMEVAN.Data.GPBLL.GP_ElecMap bll)
        {
            int[] rows = DevExpressHelper.GetCheckedRows(this.DataView, "Checked");
            if (rows != null && rows.Length > 0 && rows[0] >= 0 && rows[0] < mt_Tag.Rows.Count)
            {
                //添加判断
                string strtagID = string.Empty;
                // iIndex carries the last slot taken; the call passes iIndex + 1 and the search
                // starts one past that, so from -1 the first tag tries slot 1 and, if slot 1 is
                // free, the next tag starts at slot 3.
                int iIndex = -1;
                List<OBMEVAN.Data.GPModel.GP_ElecMap> modelList = new List<OBMEVAN.Data.GPModel.GP_ElecMap>();
                for (int i = 0; i < rows.Length; i++)
                {
                    if (string.IsNullOrEmpty(strtagID))
                    {
                        strtagID = mt_Tag.Rows[rows[i]][clm_TagID.FieldName].ToString();
                    }
                    else
                    {
                        strtagID += "," + mt_Tag.Rows[rows[i]][clm_TagID.FieldName];
                    }
                    OBMEVAN.Data.GPModel.GP_ElecMap model = new OBMEVAN.Data.GPModel.GP_ElecMap();
                    model.MapID = m_MapID;
                    model.TagID = int.Parse(mt_Tag.Rows[rows[i]][clm_TagID.FieldName].ToString());
                    model.TagName = mt_Tag.Rows[rows[i]][clm_TagName.FieldName].ToString();
                    model.TagSN = mt_Tag.Rows[rows[i]][clm_CardNo.FieldName].ToString();
                    int PosX = 24 * 2;
                    int PosY = 12;
                    iIndex = GetControllocation(this.m_MapInfo, iIndex + 1, ref PosX, ref PosY);
                    model.PointX = PosX;
                    model.PointY = PosY;
                    modelList.Add(model);
                    // Rows are inserted one at a time. On the first failure the method warns and
                    // returns, so rows already added stay in the database while the log entry and
                    // RefreshDataEvent are skipped.
                    if (!bll.Add(model))
                    {
                        OBMEVAN.Utils.SysDialogs.WarningEx("SSaveDataFailed", "SSite");
                        return;
                    }
                }
                if (!string.IsNullOrEmpty(strtagID))
                {
                    string detail = "MapID:" + m_MapID.ToString() + ",ID:" + strtagID;
                    OperationLog.SaveOperationLog(detail, Operater.add, "GP_MapTag");
                }
                // Subscribers receive the list of new models as the sender, with positions already
                // filled in.
                if (RefreshDataEvent != null)
                    RefreshDataEvent(modelList, null);
            }
        }

        /// <summary>
        /// 将选中的点位信息从数据库删除
        /// </summary>
        /// <param name="bll"></param>
        private void DelMapTags(OBMEVAN.Data.GPBLL.GP_ElecMap bll)
        {
            int[] rows = DevExpressHelper.GetCheckedRows(this.DataView, "Checked");
            if (rows != null && rows.Length > 0 && rows[0] >= 0 && rows[0] < mt_Tag.Rows.Count)
            {
                string strtagID = string.Empty;
                // The IDs are joined with commas, for example 12,15,20, and removed in a single
                // DeleteList call for this map.
                for (int i = 0; i < rows.Length; i++)
                {
                    if (string.IsNullOrEmpty(strtagID))
                    {
                        strtagID = mt_Tag.Rows[rows[i]][clm_TagID.FieldName].ToString();
                    }
                    else
                    {
                        strtagID += "," + mt_Tag.Rows[rows[i]][clm_TagID.FieldName];
                    }
                }
                if (!string.IsNullOrEmpty(strtagID))
                {
                    if (!bll.DeleteList(m_MapID, strtagID))
                    {
                        OBMEVAN.Utils.SysDialogs.WarningEx("SDeleteDataFailed", "SSite");
                        return;
                    }
                    string detail = "MapID:" + m_MapID.ToString() + ",ID:" + strtagID;
                    OperationLog.SaveOperationLog(detail, Operater.delete, "GP_MapTag");
                }
                // Unlike AddMapTags, this passes subscribers the comma-joined ID string as the
                // sender.
                if (RefreshDataEvent != null)
                    RefreshDataEvent(strtagID, null);
            }
        }
    }
}
