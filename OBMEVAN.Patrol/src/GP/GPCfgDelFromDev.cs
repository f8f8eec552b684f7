/*
 * Provides a dialog that deletes user, route and patrol-record tables from a connected patrol
 * device. The constructor may hide the selection row and force records only. The Delete button
 * disables the controls and starts StartUpdate on a separate thread. StartUpdate asks for
 * confirmation and then calls DeleteFormMachine. DeleteFormMachine connects, resolves a reader ID
 * from the device serial number, deletes either everything at once or table by table, disconnects
 * and writes an operation log entry. The worker and the UI thread share m_isStop and m_thead, and
 * every UI change from the worker goes through ShowMsgInfo, ShowProgress or OnFinish, which
 * marshal with Invoke.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using OBMEVAN.Utils;
using OBMEVAN.Interactive;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol.GP
{
	/// <summary>
	/// 删除设备数据表
	/// </summary>
	public class GPCfgDelFromDev : DevComponents.DotNetBar.Office2007Form
	{
        #region instance function and variable

        // GP_Config表绑定到Bll类中
        private readonly GP_Config ConfigBll = new GP_Config(MainForm._ia);

        // 停止标志
        private bool m_isStop = false;

        // 删除数据的工作线程
        private Thread m_thead;

        // 定义 在线操作 类
        private GPOnlineOP m_online = new GPOnlineOP();

        /// <summary>
        /// Must equal the vertical space freed by hiding the checkbox row, or the lower controls
        /// overlap or leave a gap.
        /// </summary>
        private int m_TopOffset = 44;    // 通讯方式为rs485时，设置上下移动44px
        
		/// <summary>
		/// InitializeComponent must run first because the localisation, right-alignment and layout
		/// shift below all act on the controls it creates.
		/// </summary>
		public GPCfgDelFromDev()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
        	try
        	{
        		initLang.LocaleForm(this, this.Name);
				// Right-aligns the link to x = 362 after localisation may have changed its width;
				// e.g. width 29 gives Left 333.
				llab_SelAll_up.Left = 362 - llab_SelAll_up.Width;
        		
				// 此处用作联机判断
				if (OnlineOP.CheckConnect(2,true))
				{
					// When the connection check passes, only the record box stays checked and the
					// user cannot change it. DeleteFormMachine then takes the per-table path:
					// DeleteRoute and DeleteUser return false, DeleteRecord runs, and deleteResult
					// becomes "001" if that delete succeeds.
					lbl_Param.Visible= false;
					chk_User.Visible = false;
					chk_Route.Visible = false;
					chk_Record.Visible = false;
					chk_Record.Checked = true;
					llab_SelAll_up.Visible = false;
					llab_SelReverse_up.Visible = false;
						
					// Every control below the hidden row moves up by the same offset and the form
					// shrinks to match. For example, btn_Delete goes from Top 250 to 206, and the
					// form loses 44 pixels of height.
					lb_progress.Top -= m_TopOffset;
					progressBarUp.Top -= m_TopOffset;
					txt_UpLoadInfo.Top -= m_TopOffset;
					btn_Delete.Top -= m_TopOffset;
					btn_exit.Top -= m_TopOffset;
					Height -= m_TopOffset;
				}
        	}
			catch(Exception ex)
			{
				// The exception is shown and not rethrown, so the form is still created even if
				// localisation or the connection check failed partway.
				SysDialogs.Except(ex.Message);
			}
        }

        // 修改数据后 变更控件状态
        private void BtnEnabled(bool iseable)
        {
            // Called with false before the worker starts and with true from OnFinish on the UI
            // thread. Because Exit is disabled too, closing the window is the only way out during
            // a run, and FormClosing handles that case.
            chk_Route.Enabled = iseable;
            chk_User.Enabled = iseable;
            chk_Record.Enabled = iseable;
            // chk_User is set twice; the value is the same both times.
            chk_User.Enabled = iseable;
            llab_SelAll_up.Enabled = iseable;
            llab_SelReverse_up.Enabled = iseable;

            btn_Delete.Enabled = iseable;
            btn_exit.Enabled = iseable;
        }

        private void llab_SelAll_up_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Select-all only sets unchecked boxes, so checked ones raise no extra change events.
            if (!chk_Record.Checked)
            { chk_Record.Checked = true; }

            if (!chk_Route.Checked)
            { chk_Route.Checked = true; }

            if (!chk_User.Checked)
            { chk_User.Checked = true; }
        }

        /// <summary>
        /// Each box is flipped on its own, so the link is not a select-none. For example, if only
        /// Record is checked, it becomes unchecked and Route and User become checked.
        /// </summary>
        private void llab_SelReverse_up_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            chk_Record.Checked = !chk_Record.Checked;
            chk_Route.Checked = !chk_Route.Checked;
            chk_User.Checked = !chk_User.Checked;
        }

        //delete
        private void btn_Detele_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_thead == null)
                {
                    // Controls are disabled first so the checkbox state the worker reads cannot
                    // change mid-run.
                    BtnEnabled(false);
                    // Cleared here because a close that was cancelled during an earlier run left
                    // the flag set, which would make every step of this run skip at once.
                    m_isStop= false;
                    this.Cursor = Cursors.WaitCursor;

                    // A Thread created this way is a foreground thread by default, so it keeps the
                    // process alive until StartUpdate returns.
                    m_thead = new Thread(new ThreadStart(StartUpdate));
                    m_thead.Start();
                }
            }
            catch (Exception ex)
            {
                // Only thread creation or start can fail here; errors raised later are reported by
                // StartUpdate itself.
                ShowMsgInfo(ex.Message);
                this.Cursor = Cursors.Default;
                BtnEnabled(true);
            }
        }

        // exit
        private void btn_exit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which cancels the close while a worker is still running.
            this.Close();
        }

        private void GPCfgDelDevTab_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a request: the worker reads this flag between steps and never aborts a device
            // call already in progress.
            m_isStop = true;
            if (m_thead != null)
            {
                // The close is cancelled while the worker runs so the form is not disposed under
                // it; m_isStop is set above, so the worker stops at its next check and the user
                // must close again once it ends.
                e.Cancel = true;
            }
        }

        #region 非UI线程调用函数

        // 委托 用于显示提示信息
        private void ShowMsgInfo(string InfoStr)
        {
            // Progress and messages sent after the form is hidden or disposed are dropped, so a
            // late worker call does not throw on a dead handle.
            if (this.Visible && !this.IsDisposed)
            {
                // Calls from the worker re-enter this same method on the UI thread through Invoke
                // and then return, so the append below always runs on the UI thread.
                if (this.InvokeRequired)
                {
                    Info pt = new Info(ShowMsgInfo);
                    // Invoke blocks the worker until the UI thread has appended the text, keeping
                    // messages in order.
                    this.Invoke(pt, new object[] { InfoStr });
                    return;
                }

                // Each entry is prefixed with the local time in DateTime's default format, and
                // AppendText scrolls the box to the new line.
                txt_UpLoadInfo.AppendText(string.Format("{0} {1}{2}", DateTime.Now, InfoStr, Environment.NewLine));
                // Refresh repaints at once instead of waiting for a queued paint message.
                this.Refresh();
            }
        }

        /// <summary>
        /// Both overloads forward to m_online, and this one passes an empty parameter key. In this
        /// form, callers pass true for bOnline only with failure messages.
        /// </summary>
        private string  GetMsgInfo(string key,bool bOnline =false)
        {
            return m_online.GetMsgInfo(key, "", bOnline);
        }
        private string GetMsgInfo(string key,string paramkey, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, paramkey, bOnline);
        }
        // 委托 用于显示当前进度
        private delegate void ShowProgressHandle(int prg);
        /// <summary>
        /// Uses the same guard and Invoke round-trip as ShowMsgInfo, so updates sent after the form
        /// closes are dropped.
        /// </summary>
        private void ShowProgress(int prg)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    ShowProgressHandle pt = new ShowProgressHandle(ShowProgress);
                    this.Invoke(pt, new object[] { prg });
                    return;
                }

                // Clamped to 0..100, the bar's default range, because the ProgressBar setter
                // throws outside its range.
                if (prg >= 100)
                {
                    prg = 100;
                }
                if (prg < 0)
                {
                    prg = 0;
                }

                progressBarUp.Value = prg;
                this.Refresh();
            }
        }

        /// <summary>
        /// Invoked from the worker when it ends; re-enables the controls on the UI thread.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            // If the form is already hidden or disposed, the controls are not re-enabled and the
            // cursor is not reset, because there is no form left to show them.
            if (this.Visible && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    EventHandler UpdateComplete = new EventHandler(OnFinish);
                    this.Invoke(UpdateComplete, new object[] { sender, e });
                    return;
                }

                BtnEnabled(true);
                this.Cursor = Cursors.Default;

                // After a close request, the final repaint is skipped.
                if (!m_isStop)
                {
                    this.Refresh();
                }
            }
        }


        #endregion

        /// <summary>
        /// Entry point of the worker thread. It never touches controls directly except by reading
        /// the checkboxes, and it always ends with OnFinish and clears m_thead, whether the user
        /// confirms, cancels or an exception escapes.
        /// </summary>
        private void StartUpdate()
        {
            try
            {
                // Message key used for the confirmation question when the link is not RS485.
                string sText = "SISDeleteSelData";
                // On RS485 the constructor hid the choices and forced only patrol records, so the
                // prompt must match that.
                if (OnlineOP.ConnectStyle == (byte)OnlineOP.eConvertStyle.encs_485)
                {
                    sText = "SIsDeletePatrolRecord";
                }

                // The confirmation dialog is shown from the worker thread; the RS485 wording asks
                // only about patrol records because only that box is available on that link.
                if (SysDialogs.Quese(sText))
                {

                    ShowMsgInfo(GetMsgInfo("SPatrolEquipment"));
                    DeleteFormMachine();
                }
            }
            catch (Exception ex)
            {
                // On any exception the link is dropped and the bar filled so the dialog does not
                // look stuck mid-run.
                OnlineOP.Disconnect();
                // Forces the bar to full so the failed run ends visibly before the error text is
                // appended.
                ShowProgress(100);
                ShowMsgInfo(ex.Message);
            }

            // 完成函数修改控件属性，需要通过 invoke 调用委托完成
            OnFinish(this, null);
            // Cleared last, after OnFinish has re-enabled the buttons; while it is non-null the
            // Delete click starts no second worker and FormClosing cancels the close.
            m_thead = null;
        }

        /// <summary>
        /// 删除设备数据表
        /// </summary>
        private void DeleteFormMachine()
        {
            // If no box is checked, the device is never contacted and the progress bar is left
            // untouched.
            if (chk_User.Checked  || chk_Route.Checked || chk_Record.Checked)
            {
                // Progress bands: DeleteAll 6 to 96; otherwise route 36 to 65, user 6 to 35,
                // record 66 to 96. The bar can move backwards because route runs before user.
                ShowProgress(0);
                // A stop request that arrives before this point skips connecting entirely, and the
                // bar goes straight from 0 to 100 at the end.
                if (!m_isStop)
                {
                     ShowProgress(1);
                     ShowMsgInfo(GetMsgInfo("SConnectingDevice"));

                     // If the connection fails, there is no disconnect attempt and no log entry;
                     // control falls through to ShowProgress(100).
                     if (!OnlineOP.Connect(true))
                     {
                         ShowMsgInfo(GetMsgInfo("SConnectFailed", true));
                     }
                     else
                     {
                         ShowMsgInfo(GetMsgInfo("SConnectSuccess"));
                         ShowProgress(5);

                         // 读取机号
                         int nReaderID = 0;
                         // "000" means that no table was deleted; the log entry below is written
                         // only when the code differs from this.
                         string deleteResult = "000";
                         // The serial number is read even if a stop request arrives just
                         // afterwards, because the stop check comes after this read.
                         string sDevNumber = OnlineOP.GetDeviceParam("~SerialNumber");

                            // 读取该记录绑定的设备Machine
                         if (!m_isStop)
                         {
                             // Without a serial number the device cannot be matched to a reader
                             // ID, so nothing is deleted, but the device is still disconnected
                             // below.
                             if (string.IsNullOrEmpty(sDevNumber))
                             {
                                 ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SSerialNumber", true));
                             }
                             else
                             {
                                 // nReaderID stays 0 if no delete runs; it is only written to the
                                 // log entry.
                                 nReaderID = ConfigBll.GetReaderID(sDevNumber);
                                 // 从设备中删除
                                 ShowMsgInfo(GetMsgInfo("SDeleteDataStart"));
                                 // All three checked takes the single whole-device delete instead
                                 // of three table deletes; any other mix goes table by table.
                                 if (chk_User.Checked  && chk_Route.Checked && chk_Record.Checked)
                                 {

                                     // 删除一切
                                     if (DeleteAll())
                                     {
                                         // Log code is one digit per table in the order route,
                                         // user, record; "111" means all three went in a single
                                         // DeleteAll call.
                                         deleteResult = "111";
                                     }
                                 }
                                 else
                                 {
                                      // The call order route, user, record fixes the digit order
                                      // of deleteResult and the progress sequence. Example: only route
                                      // and record succeed gives "1" + "0" + "1" = "101".
                                     deleteResult = GPFunction.ifthen(DeleteRoute(), 1, 0).ToString();
                                     // String concatenation evaluates left to right, so DeleteUser
                                     // runs only after DeleteRoute has finished, and DeleteRecord
                                     // runs last.
                                     deleteResult += GPFunction.ifthen(DeleteUser(), 1, 0);
                                     deleteResult += GPFunction.ifthen(DeleteRecord(), 1, 0);
                                   
                                 }
                             }
                         }

                         // 最后段关闭网络
                         if (OnlineOP.Disconnect())
                         {
                             ShowMsgInfo(GetMsgInfo("SDisconnectSuccessed"));
                         }
                         else
                         {
                             ShowMsgInfo(GetMsgInfo("SDisconnectFailed", true));
                         }

                         //数据删除完毕
                         ShowMsgInfo(GetMsgInfo("SDeleteDataEnd"));

                         // 将删除信息保存到操作日志
                         if (deleteResult != "000")
                         {
                             // The entry has the form reader ID, colon, the SDelData text
                             // formatted with an empty argument and trimmed, then the code in
                             // parentheses. For example, reader 3 with code "101" gives "3:"
                             // followed by that text and "(101)".
                             string sOpInfo = string.Format("{0}:{1}({2})", nReaderID, string.Format(GetMsgInfo("SDelData"), "").Trim(), deleteResult);
                             OperationLog.SaveOperationLog(sOpInfo, Operater.delete, "GP_Online");
                         }
                     }
                }

                // The bar is filled here on every path through the selected branch: success,
                // failed connect or a stop request.
                ShowProgress(100);
            }
            else
            {
                //没有选中!请选择删除对象!
                ShowMsgInfo(GetMsgInfo("SNoSelected"));
            }
        }
        // 删除一切数据
        private bool DeleteAll()
        {
            bool bResult = false;

            // A stop request returns false without touching progress, so DeleteFormMachine leaves
            // deleteResult at "000" and writes no log entry.
            if (!m_isStop)
            {
                ShowProgress(6);
                ShowMsgInfo(GetMsgInfo("SDeleteingData", "SDataRecord"));
                // An empty table name is what this call passes to delete every table at once.
                bResult = OnlineOP.DeleteDeviceTable("");
                if (bResult)
                {

                    ShowMsgInfo(GetMsgInfo("SDeleteDataSuccessed", "SDataRecord"));
                    // Bar milestones in this method are 6, 51, 75 and 96.
                    ShowProgress(51);

                    // 更新到参数表
                    string sKey = "CurrPatrolID=0,CurrPatrolName=";

                    ShowMsgInfo(GetMsgInfo("SUploadingData", "SDeviceParam"));
                    // The string sets CurrPatrolID to 0 and CurrPatrolName to empty. DeleteRoute
                    // sends the same string after a route delete.
                    if (OnlineOP.SetDeviceParam(sKey))
                    {
                        ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SDeviceParam"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SDeviceParam", true));
                    }
                    ShowProgress(75);
                    // Whether the memory reload fails or the parameter update fails, only a
                    // message is shown; the result still counts as a successful delete.
                    if (OnlineOP.LoadDataToDevMemo(EnumLoadMemo.elm_All))
                    {
                        ShowMsgInfo(GetMsgInfo("SLoadDataToMemoSuccessed"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SLoadDataToMemoFailed", true));
                    }
                }
                else
                {
                    ShowMsgInfo(GetMsgInfo("SDeleteDataFailed", "SDataRecord", true));
                }

                // Reached after both success and failure, so the bar ends at 96 either way before
                // DeleteFormMachine sets it to 100.
                ShowProgress(96);
            }
            return bResult;
        }
        // 删除人员
        private bool DeleteUser()
        {
            bool bResult = false;
            // A stop request returns false and leaves the bar where DeleteRoute left it.
            if (!m_isStop)
            {
                // Each step sets its progress and returns false when its box is unchecked, so the
                // deleteResult digit becomes 0 for skipped tables as well as failed ones.
                ShowProgress(6);
                // An unchecked box still moves the bar from 6 to 35.
                if (chk_User.Checked)
                {
                    ShowMsgInfo(GetMsgInfo("SDeleteingData", "SPatrolPerson"));
                    bResult = OnlineOP.DeleteDeviceTable("user");
                    if (bResult)
                    {
                        ShowMsgInfo(GetMsgInfo("SDeleteDataSuccessed", "SPatrolPerson"));
                        ShowProgress(21);
                        // The memory reload runs only after a successful delete, and its failure
                        // does not change bResult.
                        if (OnlineOP.LoadDataToDevMemo(EnumLoadMemo.elm_User))
                        {
                            ShowMsgInfo(GetMsgInfo("SLoadDataToMemoSuccessed"));
                        }
                        else
                        {
                            ShowMsgInfo(GetMsgInfo("SLoadDataToMemoFailed", true));
                        }
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDeleteDataFailed", "SPatrolPerson", true));
                    }
                }
                ShowProgress(35);
            }
            return bResult;
        }

        // 删除路线
        private bool DeleteRoute()
        {
            bool bResult = false;
            // Runs first in the per-table sequence, so its band of 36 to 65 is shown before
            // DeleteUser pulls the bar back to 6.
            if (!m_isStop)
            {
                ShowProgress(36);
                if (chk_Route.Checked)
                {
                    ShowMsgInfo(GetMsgInfo("SDeleteingData", "SPatrolRoute"));
                    bResult = OnlineOP.DeleteDeviceTable("route");
                    if (bResult)
                    {
                        ShowMsgInfo(GetMsgInfo("SDeleteDataSuccessed", "SPatrolRoute"));
                        ShowProgress(45);

                        // 更新到参数表
                        string sKey = "CurrPatrolID=0,CurrPatrolName=";

                        ShowMsgInfo(GetMsgInfo("SUploadingData", "SDeviceParam"));

                        // A failed parameter update only adds a message, and bResult stays true.
                        if (OnlineOP.SetDeviceParam(sKey))
                        {
                            ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SDeviceParam"));
                        }
                        else
                        {
                            ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SDeviceParam", true));
                        }

                        ShowProgress(51);
                        // Reloads only the route data into device memory, not the whole device as
                        // DeleteAll does.
                        if (OnlineOP.LoadDataToDevMemo(EnumLoadMemo.elm_Route))
                        {
                            ShowMsgInfo(GetMsgInfo("SLoadDataToMemoSuccessed"));
                        }
                        else
                        {
                            ShowMsgInfo(GetMsgInfo("SLoadDataToMemoFailed", true));
                        }
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDeleteDataFailed", "SPatrolRoute", true));
                    }
                }
                ShowProgress(65);
            }
            return bResult;
        }

        //删除记录
        private bool DeleteRecord()
        {
            bool bResult = false;
            if (!m_isStop)
            {
                // The record step has no parameter update or memory reload. The bar jumps from 66
                // to 81 before the delete call and to 96 afterwards.
                ShowProgress(66);
                if (chk_Record.Checked)
                {
                    ShowProgress(81);
                    ShowMsgInfo(GetMsgInfo("SDeleteingData", "SPatrolRecord"));
                    bResult = OnlineOP.DeleteDeviceTable("record");
                    if (bResult)
                    {
                        ShowMsgInfo(GetMsgInfo("SDeleteDataSuccessed", "SPatrolRecord"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDeleteDataFailed", "SPatrolRecord", true));
                    }
                }
                ShowProgress(96);
            }
            return bResult;
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chk_User;
        private DevComponents.DotNetBar.ButtonX btn_Delete;
        private System.Windows.Forms.ProgressBar progressBarUp;
        private System.Windows.Forms.TextBox txt_UpLoadInfo;
        private DevComponents.DotNetBar.ButtonX btn_exit;
        private DevComponents.DotNetBar.PanelEx pnl_bottom;
        private DevComponents.DotNetBar.LabelX lb_progress;
        private System.Windows.Forms.CheckBox chk_Route;
        private System.Windows.Forms.CheckBox chk_Record;
        private System.Windows.Forms.LinkLabel llab_SelReverse_up;
        private System.Windows.Forms.LinkLabel llab_SelAll_up;
        private DevComponents.DotNetBar.LabelX lbl_Param;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so in practice only the base Dispose
            // does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These designer positions are the baseline that the constructor's 44-pixel shift is
        /// applied to. btn_Delete is the AcceptButton, so Enter also triggers btn_Detele_Click, and
        /// the FormClosing handler that guards the worker is wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPCfgDelFromDev));
            this.chk_User = new System.Windows.Forms.CheckBox();
            this.btn_Delete = new DevComponents.DotNetBar.ButtonX();
            this.progressBarUp = new System.Windows.Forms.ProgressBar();
            this.txt_UpLoadInfo = new System.Windows.Forms.TextBox();
            this.btn_exit = new DevComponents.DotNetBar.ButtonX();
            this.pnl_bottom = new DevComponents.DotNetBar.PanelEx();
            this.lbl_Param = new DevComponents.DotNetBar.LabelX();
            this.llab_SelReverse_up = new System.Windows.Forms.LinkLabel();
            this.llab_SelAll_up = new System.Windows.Forms.LinkLabel();
            this.chk_Route = new System.Windows.Forms.CheckBox();
            this.chk_Record = new System.Windows.Forms.CheckBox();
            this.lb_progress = new DevComponents.DotNetBar.LabelX();
            this.pnl_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_User
            // 
            this.chk_User.AutoSize = true;
            this.chk_User.Location = new System.Drawing.Point(13, 30);
            this.chk_User.Name = "chk_User";
            this.chk_User.Size = new System.Drawing.Size(108, 16);
            this.chk_User.TabIndex = 0;
            this.chk_User.Text = "人员及指纹模板";
            this.chk_User.UseVisualStyleBackColor = true;
            // 
            // btn_Delete
            // 
            this.btn_Delete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Delete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Delete.Location = new System.Drawing.Point(258, 250);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(142, 23);
            this.btn_Delete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Delete.TabIndex = 30;
            this.btn_Delete.Text = "删除";
            this.btn_Delete.Click += new System.EventHandler(this.btn_Detele_Click);
            // 
            // progressBarUp
            // 
            this.progressBarUp.Location = new System.Drawing.Point(12, 76);
            this.progressBarUp.Name = "progressBarUp";
            this.progressBarUp.Size = new System.Drawing.Size(550, 23);
            this.progressBarUp.TabIndex = 21;
            // 
            // txt_UpLoadInfo
            // 
            this.txt_UpLoadInfo.Location = new System.Drawing.Point(12, 105);
            this.txt_UpLoadInfo.Multiline = true;
            this.txt_UpLoadInfo.Name = "txt_UpLoadInfo";
            this.txt_UpLoadInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_UpLoadInfo.Size = new System.Drawing.Size(550, 131);
            this.txt_UpLoadInfo.TabIndex = 22;
            // 
            // btn_exit
            // 
            this.btn_exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_exit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_exit.Location = new System.Drawing.Point(420, 250);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(142, 23);
            this.btn_exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_exit.TabIndex = 31;
            this.btn_exit.Text = "返回";
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_bottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_bottom.Controls.Add(this.lbl_Param);
            this.pnl_bottom.Controls.Add(this.llab_SelReverse_up);
            this.pnl_bottom.Controls.Add(this.llab_SelAll_up);
            this.pnl_bottom.Controls.Add(this.chk_Route);
            this.pnl_bottom.Controls.Add(this.chk_Record);
            this.pnl_bottom.Controls.Add(this.lb_progress);
            this.pnl_bottom.Controls.Add(this.chk_User);
            this.pnl_bottom.Controls.Add(this.btn_exit);
            this.pnl_bottom.Controls.Add(this.btn_Delete);
            this.pnl_bottom.Controls.Add(this.progressBarUp);
            this.pnl_bottom.Controls.Add(this.txt_UpLoadInfo);
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_bottom.Location = new System.Drawing.Point(0, 0);
            this.pnl_bottom.Name = "pnl_bottom";
            this.pnl_bottom.Size = new System.Drawing.Size(574, 285);
            this.pnl_bottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_bottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_bottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_bottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_bottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_bottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_bottom.Style.GradientAngle = 90;
            this.pnl_bottom.TabIndex = 12;
            // 
            // lbl_Param
            // 
            this.lbl_Param.AutoSize = true;
            this.lbl_Param.BackgroundStyle.Class = "";
            this.lbl_Param.Location = new System.Drawing.Point(12, 8);
            this.lbl_Param.Name = "lbl_Param";
            this.lbl_Param.Size = new System.Drawing.Size(130, 18);
            this.lbl_Param.TabIndex = 142;
            this.lbl_Param.Text = "请选择需要删除的数据";
            // 
            // llab_SelReverse_up
            // 
            this.llab_SelReverse_up.AutoSize = true;
            this.llab_SelReverse_up.Location = new System.Drawing.Point(380, 53);
            this.llab_SelReverse_up.Name = "llab_SelReverse_up";
            this.llab_SelReverse_up.Size = new System.Drawing.Size(29, 12);
            this.llab_SelReverse_up.TabIndex = 14;
            this.llab_SelReverse_up.TabStop = true;
            this.llab_SelReverse_up.Text = "反选";
            this.llab_SelReverse_up.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llab_SelReverse_up_LinkClicked);
            // 
            // llab_SelAll_up
            // 
            this.llab_SelAll_up.AutoSize = true;
            this.llab_SelAll_up.Location = new System.Drawing.Point(333, 53);
            this.llab_SelAll_up.Name = "llab_SelAll_up";
            this.llab_SelAll_up.Size = new System.Drawing.Size(29, 12);
            this.llab_SelAll_up.TabIndex = 13;
            this.llab_SelAll_up.TabStop = true;
            this.llab_SelAll_up.Text = "全选";
            this.llab_SelAll_up.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llab_SelAll_up_LinkClicked);
            // 
            // chk_Route
            // 
            this.chk_Route.AutoSize = true;
            this.chk_Route.Location = new System.Drawing.Point(242, 30);
            this.chk_Route.Name = "chk_Route";
            this.chk_Route.Size = new System.Drawing.Size(84, 16);
            this.chk_Route.TabIndex = 3;
            this.chk_Route.Text = "路线及事件";
            this.chk_Route.UseVisualStyleBackColor = true;
            // 
            // chk_Record
            // 
            this.chk_Record.AutoSize = true;
            this.chk_Record.Location = new System.Drawing.Point(409, 30);
            this.chk_Record.Name = "chk_Record";
            this.chk_Record.Size = new System.Drawing.Size(72, 16);
            this.chk_Record.TabIndex = 6;
            this.chk_Record.Text = "巡更记录";
            this.chk_Record.UseVisualStyleBackColor = true;
            // 
            // lb_progress
            // 
            this.lb_progress.AutoSize = true;
            this.lb_progress.BackgroundStyle.Class = "";
            this.lb_progress.Location = new System.Drawing.Point(12, 53);
            this.lb_progress.Name = "lb_progress";
            this.lb_progress.Size = new System.Drawing.Size(81, 18);
            this.lb_progress.TabIndex = 22;
            this.lb_progress.Text = "当前处理进度";
            // 
            // GPCfgDelFromDev
            // 
            this.AcceptButton = this.btn_Delete;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 285);
            this.Controls.Add(this.pnl_bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPCfgDelFromDev";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "删除设备数据表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPCfgDelDevTab_FormClosing);
            this.pnl_bottom.ResumeLayout(false);
            this.pnl_bottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

	}
}
