/*
 * Edits the patrol tasks of one route: each task is a start and finish time of day, a flag for
 * crossing midnight and seven weekday flags. The constructor shows the route, seeds the batch
 * fields from the route's minute settings and, when id is above zero, loads that task and locks
 * everything but the weekdays. Saving goes through SaveDataToDB. An existing task is rewritten
 * with Update. A new one is checked by CheckSelectData, then AppendPatrolTask expands the form
 * into one or many tasks with GetTaskList and writes them in one AddBatch call. m_Route, set once
 * in the constructor, feeds the title, the key filters, the validation and the slot building.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OBMEVAN.Utils;
using OBMEVAN.Data.GPModel;

using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// 任务管理
    /// </summary>
    public partial class GP_TaskEdit : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// TaskID
        /// </summary>
        private int m_id;
        /// <summary>
        /// 事件处理程序
        /// </summary>
        public event GPEventHandler RefreshDataEvent = null;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="cap">说明窗口的有效操作信息</param>
        public GP_TaskEdit(int id, string cap, GP_Route model)
        {
            // Must run first, since every later step reads or moves designer controls.
            InitializeComponent();

            try
            {
                initLang.LocaleForm(this, this.Name);

                //显示基础信息
                m_id = id;
                this.Text = cap;
                m_Route = model;
                // A null model throws here and lands in the catch below, so the form still opens
                // with a generic load warning.
                pnl_Title.Text = m_Route.RouteName + "(" + SysDialogs.GetText("SRoundMin", m_Route.RoundMin) + ")";
                // Centres the batch checkbox horizontally inside its panel.
                chk_BatAdd.Left = (pnl_BatAdd.Width - chk_BatAdd.Width) / 2;
                // Both pickers start at today's midnight, so only the time of day differs between
                // them. Each assignment fires dtp_StartTime_ValueChanged, and once both are equal
                // OutOfDay ends up unchecked.
                dtp_FinishTime.Value = dtp_StartTime.Value = System.DateTime.Now.Date;

                // Right-aligns the select-all link so that it ends at x = 60. The next line clamps
                // it at 0 if the text is wider.
                llb_SelAll.Left = 60 - llb_SelAll.Width;
                if (llb_SelAll.Left < 0) { llb_SelAll.Left = 0; }

                // Save-and-continue is offered only when creating, because the edit path always
                // closes the form.
                btn_SaveAndContinue.Visible = (id <= 0);

                //批量时间初始化
                if (m_Route.RoundMin == 0)
                {
                    // A RoundMin of 0 is treated as 1 minute, the same minimum used by
                    // txt_PatrolMin_KeyPress and CheckSelectData.
                    txt_PatrolMin.Text = "1";
                }
                else
                {
                    txt_PatrolMin.Text = m_Route.RoundMin.ToString();
                }
                if (m_Route.IsBatch)
                {
                    txt_RestMin.Text = "1";
                }
                else
                {
                    // This is the smallest rest value CheckSelectData accepts for non-batch
                    // routes, because it rejects anything <= BeforeMin + AfterMin. For example, 5
                    // + 10 + 1 = 16.
                    txt_RestMin.Text = (m_Route.BeforeMin + m_Route.AfterMin + 1).ToString();
                }
                //初始化控件状态
                InitGetTaskModel(id);
            }
            catch
            {
                SysDialogs.Warning("SDataLoadFailed");
            }
        }
        
        #region 初始化动态GetTaskModel

        /// <summary>
        /// Does nothing for new tasks (TaskID &lt;= 0), so the constructor defaults stay in place.
        /// </summary>
        private void InitGetTaskModel(int TaskID)
        {
            if (TaskID > 0)
            {
                try
                {
                    OBMEVAN.Data.GPBLL.GP_Task bllTask = new OBMEVAN.Data.GPBLL.GP_Task(MainForm._ia);

                    GP_Task model = new GP_Task();
                    model = bllTask.GetModel("TaskID = " + TaskID.ToString());

                    // Setting the pickers fires ValueChanged, which recomputes OutOfDay. The
                    // stored OutOfDay is therefore applied after them so it wins.
                    dtp_StartTime.Value = model.StartTime;
                    dtp_FinishTime.Value = model.FinishTime;
                    chk_OutOfDay.Checked = model.OutOfDay;
                    
                    // Times are locked and the batch controls hidden because the update path
                    // writes back a single task built from these controls, so only the weekday
                    // boxes can really change.
                    dtp_StartTime.Enabled = false;
                    dtp_FinishTime.Enabled = false;
                    pnl_BatAdd.Visible = false;
                    lbl_PatrolMin.Visible = txt_PatrolMin.Visible = label2.Visible = false;
                    lbl_RestMin.Visible = txt_RestMin.Visible = label3.Visible = false;

                    // Weeks holds seven '0'/'1' characters, index 0 = Sunday through 6 = Saturday,
                    // the same order GetTaskModel writes. A shorter string makes Substring throw,
                    // and that is reported by the catch below.
                    chk_Sunday.Checked = (model.Weeks.Substring(0, 1) == "1");
                    chk_Monday.Checked = (model.Weeks.Substring(1, 1) == "1");
                    chk_Tuesday.Checked = (model.Weeks.Substring(2, 1) == "1");
                    chk_Wednesday.Checked = (model.Weeks.Substring(3, 1) == "1");
                    chk_Thursday.Checked = (model.Weeks.Substring(4, 1) == "1");
                    chk_Friday.Checked = (model.Weeks.Substring(5, 1) == "1");
                    chk_Saturday.Checked = (model.Weeks.Substring(6, 1) == "1");

                }
                catch (Exception ex)
                {
                    SysDialogs.Except(ex.Message);
                }
            }
            
        }

        #endregion 初始化动态GetTaskModel


        /// <summary>
        /// 重写Dispose方法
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
        /// Replaced by the constructor's model before any handler can read it.
        /// </summary>
        private GP_Route m_Route = new GP_Route();

        /// <summary>
        /// 查看照片
        /// </summary>
        private ImagesForm imagesForm = new ImagesForm();
        #region 页面效果方法

        /// <summary>
        /// 全选星期
        /// </summary>
        private void llb_SelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.chk_Sunday.Checked = true;
            this.chk_Monday.Checked = true;
            this.chk_Tuesday.Checked = true;
            this.chk_Wednesday.Checked = true;
            this.chk_Thursday.Checked = true;
            this.chk_Friday.Checked = true;
            this.chk_Saturday.Checked = true;
        }

        /// <summary>
        /// 反选星期
        /// </summary>
        private void llb_SelReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each day is flipped on its own, so a Mon–Fri selection becomes Sat–Sun.
            chk_Sunday.Checked = !chk_Sunday.Checked;
            chk_Monday.Checked = !chk_Monday.Checked;
            chk_Tuesday.Checked = !chk_Tuesday.Checked;
            chk_Wednesday.Checked = !chk_Wednesday.Checked;
            chk_Thursday.Checked = !chk_Thursday.Checked;
            chk_Friday.Checked = !chk_Friday.Checked;
            chk_Saturday.Checked = !chk_Saturday.Checked;
        }

        /// <summary>
        /// 是否批量新增任务
        /// </summary>
        private void chk_BatAdd_CheckedChanged(object sender, EventArgs e)
        {
            // The batch inputs are editable only in batch mode. GetTaskList and CheckSelectData
            // read them only when the box is checked.
            txt_PatrolMin.Enabled = chk_BatAdd.Checked;
            txt_RestMin.Enabled = chk_BatAdd.Checked;
        }

        /// <summary>
        /// 控制只能输入数字
        /// </summary>
        private void txt_PatrolMin_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer also wires txt_RestMin's KeyDown here.
            OBMEVAN.Utils.CheckInfo.NumberKeyDown(sender, e);
        }

        private void txt_PatrolMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lower bound for the patrol length: RoundMin, or 1 when it is 0.
            int minNum = m_Route.RoundMin; if(minNum == 0) { minNum++; }

            int intervalMin, interval;
            System.DateTime tm = dtp_FinishTime.Value;
            // Uses TimeOfDay so the picker dates do not matter. The result is negative when the
            // finish is earlier, until OutOfDay adds a day. Example: 22:00 to 06:00 gives -960 +
            // 1440 = 480.
            intervalMin = (int)(tm.TimeOfDay - dtp_StartTime.Value.TimeOfDay).TotalMinutes;
            if(chk_OutOfDay.Checked)
            {
                intervalMin += 1440;
            }
            // Upper bound is the smaller of the span and 1439 − BeforeMin − AfterMin. With Before
            // 10 and After 20 that is 1409, so a 480-minute span caps input at 480.
            interval = 1440 - (m_Route.BeforeMin + m_Route.AfterMin) - 1;
            if (intervalMin < interval) { interval = intervalMin; }

            OBMEVAN.Utils.CheckInfo.NumberKeyPress(sender, e, minNum, interval);
        }

        /// <summary>
        /// 控制只能输入数字
        /// </summary>
        private void txt_RestMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            int minNum = 1; //分钟最小数值
            // Uses the same rule as the save check: for routes that are not IsBatch the minimum is
            // before+after+1, otherwise it is 1.
            if (!m_Route.IsBatch)
            {
                minNum = m_Route.BeforeMin + m_Route.AfterMin + 1;
            }

            // The rest interval is capped at 1440 minutes, one day.
            OBMEVAN.Utils.CheckInfo.NumberKeyPress(sender, e, minNum, 1440);
        }
        #endregion 页面效果方法

        #region 与数据库相关的方法

        /// <summary>
        /// 时间控制
        /// </summary>
        private void dtp_StartTime_ValueChanged(object sender, EventArgs e)
        {
            // Wired to both pickers. OutOfDay is derived, not chosen by the user (its checkbox is
            // disabled): a finish earlier than the start, e.g. 22:00 to 02:00, means the task
            // crosses midnight.
            chk_OutOfDay.Checked = (dtp_StartTime.Value > dtp_FinishTime.Value);
        }

        /// <summary>
        /// 获取任务实体
        /// </summary>
        private GP_Task GetTaskModel()
        {
            // TaskID stays 0 for inserts. The update path overwrites it with m_id.
            GP_Task model = new GP_Task();
            model.TaskID = 0;
            model.StartTime = dtp_StartTime.Value;
            model.FinishTime = dtp_FinishTime.Value;
            model.OutOfDay = chk_OutOfDay.Checked;
            model.RouteID = m_Route.RouteID;
            model.Weeks = (chk_Sunday.Checked ? "1" : "0")
                        + (chk_Monday.Checked ? "1" : "0")
                        + (chk_Tuesday.Checked ? "1" : "0")
                        + (chk_Wednesday.Checked ? "1" : "0")
                        + (chk_Thursday.Checked ? "1" : "0")
                        + (chk_Friday.Checked ? "1" : "0")
                        + (chk_Saturday.Checked ? "1" : "0");
            model.Flag = 0;

            return model;
        }

        /// <summary>
        /// 获取任务的批量列表
        /// 当前不是批量时，返回一条数据
        /// </summary>
        private List<GP_Task> GetTaskList()
        {
            // In batch mode the range is cut into slots: each slot lasts patrolMin and is followed
            // by resMin of rest.
            List<GP_Task> lstTask = new List<GP_Task>();
            if (chk_BatAdd.Checked)
            {
                int patrolMin = int.Parse(txt_PatrolMin.Text);//巡更范围
                int resMin = int.Parse(txt_RestMin.Text);//巡更间隔
                // interMin is the minimum time that must remain from a slot's start to the range
                // end. When RoundMin is 0 it is half the patrol length, rounded up, e.g. 25 → 13.
                int interMin = m_Route.RoundMin; if(interMin == 0) { interMin = (int)Math.Ceiling(patrolMin / 2.0f); }

                System.DateTime dtStart = dtp_StartTime.Value;
                System.DateTime dtEnd = dtp_FinishTime.Value;
                if (chk_OutOfDay.Checked) { dtEnd = dtEnd.AddDays(1); }
                // Only the slot start is tested, so a slot's finish can fall after dtEnd. Example:
                // 08:00–10:00, patrol 30, rest 10, RoundMin 20 gives 08:00, 08:40 and 09:20; next
                // start 10:00 < 10:20, stop.
                while(dtEnd >= dtStart.AddMinutes(interMin))
                {
                    GP_Task itemTask = GetTaskModel();
                    itemTask.StartTime = dtStart;
                    itemTask.FinishTime = dtStart.AddMinutes(patrolMin);
                    // Set per slot, so only the slots that actually pass midnight get the flag.
                    itemTask.OutOfDay = (itemTask.FinishTime.Date > itemTask.StartTime.Date);
                    lstTask.Add(itemTask);

                    dtStart = itemTask.FinishTime.AddMinutes(resMin);
                }
            }
            else
            {
                GP_Task itemTask = GetTaskModel();
                lstTask.Add(itemTask);
            }
            // Can be empty when the range is shorter than interMin. AppendPatrolTask reports that
            // case.
            return lstTask;
        }



        /// <summary>
        /// 判断输入的时间范围
        /// </summary>
        private bool CheckSelectData()
        {
            //时间格式判断
            int limitMin = 1440; //最大间隔对应的时间，1440分钟
            System.DateTime dtStart;
            System.DateTime dtDeadline;

            // Equal times are rejected outright; with equal values OutOfDay is unchecked and the
            // span would be zero.
            if (dtp_StartTime.Value.TimeOfDay == dtp_FinishTime.Value.TimeOfDay)
            {
                SysDialogs.Warning("SStartEndTimeSamed");
                return false;
            }

            dtStart = dtp_StartTime.Value;
            dtDeadline = dtp_FinishTime.Value;
            if (chk_OutOfDay.Checked) { dtDeadline = dtDeadline.AddDays(1); }

            // The span, including the added day when crossing midnight, must be at least RoundMin.
            if (dtStart.AddMinutes(m_Route.RoundMin) > dtDeadline)
            {
                SysDialogs.Warning("SIntervalLess", m_Route.RoundMin);
                return false;
            }
            TimeSpan ts = dtDeadline - dtStart;
            // limitMin becomes the real span in minutes and serves as the patrol-length ceiling
            // below.
            limitMin = Convert.ToInt32(Math.Ceiling(ts.TotalMinutes));

            //批量新增任务
            if (chk_BatAdd.Checked)
            {
                //巡更时间检查
                if (string.IsNullOrEmpty(txt_PatrolMin.Text))
                {
                    SysDialogs.WarningEx("SCannotIsNull", "SPatrolTime");
                    txt_PatrolMin.Focus();
                    return false;
                }

                //巡更时间范围检查
                int minPatrol = m_Route.RoundMin;
                // Same zero-means-one rule as the constructor and the key filter.
                if(minPatrol == 0) { minPatrol++; }
                if (int.Parse(txt_PatrolMin.Text) < minPatrol
                    || int.Parse(txt_PatrolMin.Text) > limitMin)
                {
                    SysDialogs.Warning("SInputIsOutOfLimit", minPatrol, limitMin);
                    txt_PatrolMin.Focus();
                    return false;
                }

                //间隔时间非空检查
                if (string.IsNullOrEmpty(txt_RestMin.Text))
                {
                    SysDialogs.WarningEx("SCannotIsNull", "SRestTime");
                    txt_RestMin.Focus();
                    return false;
                }

                if (!m_Route.IsBatch) //非全批量需要对前后时间范围参数设置进行限定
                {
                    int restMin = m_Route.BeforeMin + m_Route.AfterMin;
                    // The rest must exceed BeforeMin + AfterMin, so the smallest allowed value is
                    // their sum plus one.
                    if (int.Parse(txt_RestMin.Text) <= restMin)
                    {
                        SysDialogs.Warning("SIntervalGreater", restMin);
                        txt_RestMin.Focus();
                        return false;
                    }
                }
            }

            //查询时间包含
            if (!m_Route.IsBatch)
            {
                // Non-batch routes refuse a range that ContainsRecord reports as overlapping
                // existing tasks on the route, given the combined before/after minutes. Batch
                // routes skip this query.
                OBMEVAN.Data.GPBLL.GP_Task bllTask = new OBMEVAN.Data.GPBLL.GP_Task(MainForm._ia);
                int totalMin = m_Route.BeforeMin + m_Route.AfterMin;
                if (bllTask.ContainsRecord(
                    m_Route.RouteID,
                    dtStart,
                    dtDeadline,
                    totalMin))
                {
                    SysDialogs.Warning("SCannotContainsTaskedTime");
                    dtp_StartTime.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 追加巡更任务
        /// </summary>
        private bool AppendPatrolTask()
        {
            bool isOK = false;
            try
            {
                OBMEVAN.Data.GPBLL.GP_Task bllTask = new OBMEVAN.Data.GPBLL.GP_Task(MainForm._ia);
                // Built only after CheckSelectData has passed in SaveDataToDB.
                List<GP_Task> lstTask = GetTaskList();
                if (lstTask.Count == 0)
                {
                    SysDialogs.Warning("SNoFixDateTime");
                    return false;
                }
                // All slots are inserted in one call. The first and last IDs are then looked up so
                // that the log records the range of IDs.
                if (bllTask.AddBatch(lstTask))
                {
                    int startID = bllTask.GetID(lstTask[0]);
                    int endID = bllTask.GetID(lstTask[lstTask.Count - 1]);

                    string strText = string.Format("ID:{0}---{1}", startID, endID);
                    OperationLog.SaveOperationLog(strText, OPEmType.TaskSave, "GP_Task");
                    if (RefreshDataEvent != null)
                    {
                        // Passes -1 and no model, unlike the update path, which passes the task ID
                        // and the new task.
                        RefreshDataEvent(this, null, -1, null);
                    }
                    isOK = true;
                }
                else
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SPatrolTask");
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
            return isOK;
        }

        /// <summary>
        /// Guards against a second save starting while one runs. It is set only after the user
        /// confirms and is cleared in finally, so every return resets it.
        /// </summary>
        private bool m_Tasking = false;
        /// <summary>
        /// 保存当前数据到数据库
        /// </summary>
        /// <param name="bContinue">保存并继续</param>
        private void SaveDataToDB(bool bContinue = false)
        {
            if (m_Tasking) { return; }

            if (!SysDialogs.Quese("SIsSaveCurrentTask")) { return; }

            m_Tasking = true;

            try
            {
                OBMEVAN.Data.GPBLL.GP_Task bllTask = new OBMEVAN.Data.GPBLL.GP_Task(MainForm._ia);
                // Updating skips CheckSelectData, because the times are locked and only the
                // weekday string can differ.
                if (m_id > 0)
                {
                    GP_Task newModel = GetTaskModel();
                    newModel.TaskID = m_id;
                    if (!bllTask.Update(newModel))
                    {
                        SysDialogs.WarningEx("SSaveDataFailed", "SPatrolTask");
                        return;
                    }

                    string strText = "ID:" + newModel.TaskID.ToString();
                    OperationLog.SaveOperationLog(strText, OPEmType.UpdateInfo, "GP_Task");
                    if (RefreshDataEvent != null)
                    {
                        RefreshDataEvent(this, null, m_id, newModel);
                    }
                    this.Close();
                }
                else
                {
                    // Validation must pass before anything is written. With bContinue the form
                    // stays open with its current values for the next entry.
                    if (!CheckSelectData()) { return; }
                    if (!AppendPatrolTask()) { return; }

                    if (bContinue) { SysDialogs.Info("SOperationSuccess"); }
                    else { this.Close(); }
                }
            }
            finally
            {
                m_Tasking = false;
            }
        }

        #endregion 与数据库相关的方法

        private void DoEvent(bool Start = true)
        {
            this.btn_Save.Enabled = (!Start);
            this.btn_Cancel.Enabled = (!Start);
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            SaveDataToDB(false);
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_SaveAndContinue_Click(object sender, EventArgs e)
        {
            SaveDataToDB(true);
        }            
    }
}
