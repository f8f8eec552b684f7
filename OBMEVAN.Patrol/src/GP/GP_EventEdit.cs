/*
 * Adds a new patrol event or edits an existing one, with a name, an optional card number and a
 * remark. The id given to the constructor fixes the mode for the dialog's whole life: edit mode
 * loads the stored record into the fields, and add mode shows the extra save-and-continue button.
 * Both save buttons go through SaveDataToDB, which calls AppendEvent or EditEvent. Each of these
 * validates with CheckData against events, tags and users, writes through EventBll, logs the
 * operation and then calls the refresh subscribers. Keystroke filters on the three inputs limit
 * what can be typed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevExpress.XtraEditors;
using OBMEVAN.Utils;
using OBMEVAN.ConfigManager;
using OBMEVAN.Patrol.Pub;
using OBMEVAN.Patrol.GP;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPBLL;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// Dialog to add (id 0) or edit (id &gt; 0) a patrol event. Subscribers to RefreshDataEvent are
    /// notified after each successful save.
    /// </summary>
    public class GP_EventEdit : Office2007Form
    {
        /// <summary>
        /// The explicit accessors store subscribers in the private delegate refreshDataHandlers, so
        /// the save methods can invoke it directly. That field is null while nobody is subscribed,
        /// which is why each call site checks it first.
        /// </summary>
        public event GPEventHandler RefreshDataEvent
        {
            add { refreshDataHandlers += value; }
            remove { refreshDataHandlers -= value; }
        }
        /// <summary>
        /// Set once in the constructor and never changed afterwards. Every add-or-edit decision
        /// reads it, so after a save-and-continue the next save is still an add.
        /// </summary>
        private int m_id;
        private GPEventHandler refreshDataHandlers;
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX btn_cancel;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private System.Windows.Forms.Label lab_Desc;
        private System.Windows.Forms.Label lab_Name;
        private DevExpress.XtraEditors.MemoEdit memoRemark;
        private System.Windows.Forms.Label lab_Card;
        private System.Windows.Forms.Label lab_X1;
        private OBMEVAN.Patrol.Pub.TextBoxTT txtEventName;
        private OBMEVAN.Patrol.Pub.TextBoxTT txtEventCard;
        private DevComponents.DotNetBar.ButtonX btn_SaveAndContinue;
        /// <summary>
        /// Built in the field initializer, so it exists before the constructor body runs. One
        /// instance is used for loading, duplicate checks, insert and update.
        /// </summary>
        OBMEVAN.Data.GPBLL.GP_Event EventBll = new OBMEVAN.Data.GPBLL.GP_Event(MainForm._ia);

        public GP_EventEdit(int id, string cap)
        {
            // Must run first, because localization, the visibility change and BindData all touch
            // controls that are created here.
            InitializeComponent();
            // If localization or loading throws, the user sees a warning but the form is still
            // constructed, possibly with empty fields. BindData reports its own exceptions, so
            // this catch mostly covers the steps before it.
            try
            {
                initLang.LocaleForm(this, this.Name);
                m_id = id;
                this.Text = cap;
                // "Save and continue" only makes sense when adding. An id of 0 or less means add
                // mode.
                this.btn_SaveAndContinue.Visible = id <= 0;
                BindData();
            }
            catch
            {
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        private void BindData()
        {
            try
            {
                // Only a positive id loads a record. If no record is found, the fields stay empty,
                // and a later save still goes through the edit path.
                if (m_id > 0)
                {
                    OBMEVAN.Data.GPModel.GP_Event model = null;
                    // A null result means no record exists for this id. The fields are then left
                    // as the designer set them.
                    model = EventBll.GetModel(m_id);
                    if (model != null)
                    {
                        txtEventName.Text = model.EventName;
                        // A stored null and a stored empty string both show as an empty box.
                        if (string.IsNullOrEmpty(model.EventCard))
                        {
                            txtEventCard.Text = "";
                        }
                        else
                        {
                            txtEventCard.Text = model.EventCard;
                        }
                        if (string.IsNullOrEmpty(model.Remark))
                        {
                            memoRemark.Text = "";
                        }
                        else
                        {
                            memoRemark.Text = model.Remark;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// 判断数据是否符合保存规则
        /// </summary>
        /// <param name="model">修改时model是当前操作的事件</param>
        private bool CheckData(OBMEVAN.Data.GPModel.GP_Event model = null)
        {
            // Trim makes a name of only spaces count as empty. For example "   " becomes "", the
            // required-field warning is shown and focus moves to the name box.
            if (String.IsNullOrEmpty(txtEventName.Text.Trim()))
            {
                SysDialogs.WarningEx("SCannotIsNull", "SName");
                txtEventName.Focus();
                return false;
            }
            // On add, any existing event with the same name or card is a conflict.
            if (m_id <= 0)//新增
            {
                // A positive ID from GetID means a matching row was found.
                if (EventBll.GetID("EventName", txtEventName.Text.Trim()) > 0)
                {
                    SysDialogs.WarningEx("SDataHaved", "SName");
                    txtEventName.Focus();
                    return false;
                }
                if (!String.IsNullOrEmpty(txtEventCard.Text.Trim()))
                {
                    if (EventBll.GetID("EventCard", txtEventCard.Text.Trim()) > 0)
                    {
                        SysDialogs.WarningEx("SDataHaved", "SCardNo");
                        txtEventCard.Focus();
                        return false;
                    }
                }
            }
            else
            {
                // An edit may keep its own name, even with only the case changed, because the
                // compare ignores case. Only a real rename is looked up, so the event does not
                // collide with itself. Requires a non-null model, which EditEvent always passes.
                if (model.EventName.ToLowerInvariant() != txtEventName.Text.Trim().ToLowerInvariant() && EventBll.GetID("EventName", txtEventName.Text.Trim()) > 0)
                {
                    SysDialogs.WarningEx("SDataHaved", "SName");
                    txtEventName.Focus();
                    return false;
                }
                // Card uniqueness is skipped when the card is unchanged, so an event keeps its own
                // card. This compare is case-sensitive, unlike the name compare above.
                if (!String.IsNullOrEmpty(txtEventCard.Text.Trim()) && model.EventCard != txtEventCard.Text.Trim() && EventBll.GetID("EventCard", txtEventCard.Text.Trim()) > 0)
                {
                    SysDialogs.WarningEx("SDataHaved", "SCardNo");
                    txtEventCard.Focus();
                    return false;
                }
            }
            // A non-empty card must also be unused by any tag serial number and by any user, for
            // both add and edit. An empty card skips every card check, so several events may have
            // no card.
            if (!String.IsNullOrEmpty(txtEventCard.Text.Trim()))//检测卡号是否重复
            {
                // The card is checked against the tag serial-number column as well, so one number
                // cannot be both a tag and an event card.
                OBMEVAN.Data.GPBLL.GP_Tag tagBll = new OBMEVAN.Data.GPBLL.GP_Tag(MainForm._ia);
                if (tagBll.GetID("TagSN", txtEventCard.Text.Trim()) > 0)
                {
                    SysDialogs.WarningEx("SDataHaved", "SCardNo");
                    txtEventCard.Focus();
                    return false;
                }

                // The same card number must not already be assigned to a user.
                UserInfoBll userinfobll = new UserInfoBll(MainForm._ia);
                if (userinfobll.ExistsCardNo(txtEventCard.Text.Trim()))
                {
                    SysDialogs.WarningEx("SDataHaved", "SCardNo");
                    txtEventCard.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Holds the text of the last operation-log entry. It is shared by add and edit.
        /// </summary>
        string Desc;
        //add
        private bool AppendEvent()
        {
            // When validation fails, the form stays open. CheckData has already shown the warning
            // and focused the field at fault.
            if (!CheckData())
                return false;
            try
            {
                // Values are trimmed before saving, so the stored text matches the trimmed text
                // that CheckData compared. For example " Gate A " is stored as "Gate A".
                OBMEVAN.Data.GPModel.GP_Event model = new OBMEVAN.Data.GPModel.GP_Event();
                model.EventName = txtEventName.Text.Trim();
                model.EventCard = txtEventCard.Text.Trim();
                model.Remark = memoRemark.Text.Trim();

                // A false result from Add shows a failure warning and returns false. Nothing is
                // logged, nobody is notified and the dialog stays open.
                if (!EventBll.Add(model))
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SEvent");
                    return false;
                }
                // The new ID is read back by name after the insert. This works because CheckData
                // has already made the name unique among events.
                model.EventID = EventBll.GetID("EventName", model.EventName);
                // The log entry records only the ID, for example "ID:15".
                Desc = "ID:" + model.EventID.ToString();
                OperationLog.SaveOperationLog(Desc, EnumLog.Add, "GP_Event");
                if (refreshDataHandlers != null)
                {
                    // Listeners get the m_id the dialog was opened with (0 when adding) and the
                    // saved model. They can use this to tell an add from an edit.
                    refreshDataHandlers(this,null, m_id, model);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception in this block, including one thrown after Add has succeeded, shows
                // its message and falls through to return false, which keeps the dialog open.
                SysDialogs.Except(ex.Message);
            }
            return false;
        }

        private bool EditEvent()
        {
            OBMEVAN.Data.GPModel.GP_Event model = new OBMEVAN.Data.GPModel.GP_Event();
            // The record is read again at save time, so the change test and the duplicate checks
            // use the values stored now, not the ones loaded by BindData.
            model = EventBll.GetModel(m_id);
            // No record was found for m_id, so there is nothing to update. This is reported as a
            // save failure.
            if (model == null)
            {
                SysDialogs.WarningEx("SSaveDataFailed", "SEvent");
                return false;
            }
            // If nothing changed, return success without validating or saving. No log entry is
            // written and no listener is notified, and the dialog still closes.
            if (model.EventName == txtEventName.Text.Trim() && model.EventCard == txtEventCard.Text.Trim() && model.Remark == memoRemark.Text.Trim())//未修改信息
            {
                return true;
            }
            // Stays false if validation fails, if Update fails or if an exception is caught, and
            // the caller then keeps the dialog open.
            bool result = false;
            // Validate against the stored model so the event's current name and card are not
            // reported as duplicates.
            if (!CheckData(model))
                return result;
            try
            {
                model.EventName = txtEventName.Text.Trim();
                model.EventCard = txtEventCard.Text.Trim();
                model.Remark = memoRemark.Text.Trim();

                // Logging and notifying happen only when Update returns true.
                result = EventBll.Update(model);
                if (result)
                {
                    Desc = "ID:" + model.EventID.ToString();
                    OperationLog.SaveOperationLog(Desc, EnumLog.Edit, "GP_Event");
                    if (refreshDataHandlers != null)
                    {
                        refreshDataHandlers(this,null, m_id, model);
                    }
                }
                else
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SEvent");
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// The name, card and remark boxes each pass their keystrokes to a shared CheckInfo filter.
        /// CheckData still checks the final text on save.
        /// </summary>
        private void txtEventName_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckInfo.KeyPress(sender, e, 16);
        }

        private void txtEventCard_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The card accepts digits only, from 0 to 4294967295 (the unsigned 32-bit maximum).
            // The 10-character MaxLength matches that value's width.
            CheckInfo.NumberKeyPress(sender, e, 0, 4294967295L);
        }

        private void memoRemark_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckInfo.MemoKeyPress(sender, e, 100);
        }

        /// <summary>
        /// Resets the three inputs for the next entry in save-and-continue. Nothing else on the
        /// form is touched.
        /// </summary>
        private void iniFaceData()
        {
            txtEventName.Clear();
            txtEventCard.Clear();
            memoRemark.Text = "";
        }

        /// <summary>
        /// Shared by both save buttons. bContinue only has an effect in add mode, because the
        /// save-and-continue button is hidden in edit mode. A successful edit always closes the
        /// form.
        /// </summary>
        private void SaveDataToDB(bool bContinue = false)
        {
            // An id of 0 or less adds, as the constructor takes it.
            if (m_id <= 0)
            {
                if (AppendEvent())
                {
                    if (bContinue)
                    {
                        // After a successful add, the fields are cleared so another event can be
                        // entered. m_id stays 0, so the next save is also an add.
                        iniFaceData();
                        txtEventName.Focus();
                    }
                    else
                    {
                        // The form closes only after a successful save. On failure it stays open
                        // so the user can correct the input.
                        this.Close();
                    }
                }
            }
            else
            {
                if (EditEvent())
                {
                    this.Close();
                }
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            SaveDataToDB(false);
        }

        /// <summary>
        /// Closes without saving, logging or calling the refresh subscribers.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_SaveAndContinue_Click(object sender, EventArgs e)
        {
            SaveDataToDB(true);
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// runs. The base form disposes the controls added to its Controls collection.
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
        /// Creates and lays out the controls. The Chinese captions set here are design-time
        /// defaults; afterwards the constructor calls the locale routine with the Name set here and
        /// replaces Text with cap. The card box's MaxLength of 10 limits its length. BeginInit and
        /// EndInit around the memo's properties delay its property handling until every setting is
        /// applied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_EventEdit));
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.lab_Desc = new System.Windows.Forms.Label();
            this.lab_Name = new System.Windows.Forms.Label();
            this.memoRemark = new DevExpress.XtraEditors.MemoEdit();
            this.lab_Card = new System.Windows.Forms.Label();
            this.lab_X1 = new System.Windows.Forms.Label();
            this.btn_SaveAndContinue = new DevComponents.DotNetBar.ButtonX();
            this.txtEventCard = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.txtEventName = new OBMEVAN.Patrol.Pub.TextBoxTT();
            ((System.ComponentModel.ISupportInitialize)(this.memoRemark.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_cancel
            // 
            this.btn_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(245, 198);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_cancel.TabIndex = 92;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(158, 198);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 91;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // lab_Desc
            // 
            this.lab_Desc.AutoSize = true;
            this.lab_Desc.Location = new System.Drawing.Point(12, 74);
            this.lab_Desc.Name = "lab_Desc";
            this.lab_Desc.Size = new System.Drawing.Size(29, 12);
            this.lab_Desc.TabIndex = 26;
            this.lab_Desc.Text = "描述";
            this.lab_Desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_Name
            // 
            this.lab_Name.AutoSize = true;
            this.lab_Name.Location = new System.Drawing.Point(12, 20);
            this.lab_Name.Name = "lab_Name";
            this.lab_Name.Size = new System.Drawing.Size(29, 12);
            this.lab_Name.TabIndex = 24;
            this.lab_Name.Text = "名称";
            this.lab_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // memoRemark
            // 
            this.memoRemark.Location = new System.Drawing.Point(12, 89);
            this.memoRemark.Name = "memoRemark";
            this.memoRemark.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.memoRemark.Size = new System.Drawing.Size(301, 97);
            this.memoRemark.TabIndex = 85;
            this.memoRemark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.memoRemark_KeyPress);
            // 
            // lab_Card
            // 
            this.lab_Card.AutoSize = true;
            this.lab_Card.Location = new System.Drawing.Point(12, 47);
            this.lab_Card.Name = "lab_Card";
            this.lab_Card.Size = new System.Drawing.Size(29, 12);
            this.lab_Card.TabIndex = 55;
            this.lab_Card.Text = "卡号";
            this.lab_Card.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_X1
            // 
            this.lab_X1.AutoSize = true;
            this.lab_X1.ForeColor = System.Drawing.Color.Red;
            this.lab_X1.Location = new System.Drawing.Point(316, 20);
            this.lab_X1.Name = "lab_X1";
            this.lab_X1.Size = new System.Drawing.Size(11, 12);
            this.lab_X1.TabIndex = 90;
            this.lab_X1.Text = "*";
            // 
            // btn_SaveAndContinue
            // 
            this.btn_SaveAndContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_SaveAndContinue.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_SaveAndContinue.Location = new System.Drawing.Point(12, 198);
            this.btn_SaveAndContinue.Name = "btn_SaveAndContinue";
            this.btn_SaveAndContinue.Size = new System.Drawing.Size(142, 23);
            this.btn_SaveAndContinue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_SaveAndContinue.TabIndex = 90;
            this.btn_SaveAndContinue.Text = "保存并继续";
            this.btn_SaveAndContinue.Click += new System.EventHandler(this.btn_SaveAndContinue_Click);
            // 
            // txtEventCard
            // 
            this.txtEventCard.Location = new System.Drawing.Point(124, 43);
            this.txtEventCard.MaxLength = 10;
            this.txtEventCard.Name = "txtEventCard";
            this.txtEventCard.Size = new System.Drawing.Size(189, 21);
            this.txtEventCard.TabIndex = 84;
            this.txtEventCard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEventCard_KeyPress);
            // 
            // txtEventName
            // 
            this.txtEventName.Location = new System.Drawing.Point(124, 16);
            this.txtEventName.Name = "txtEventName";
            this.txtEventName.Size = new System.Drawing.Size(189, 21);
            this.txtEventName.TabIndex = 83;
            this.txtEventName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEventName_KeyPress);
            // 
            // GP_EventEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 232);
            this.Controls.Add(this.btn_SaveAndContinue);
            this.Controls.Add(this.lab_X1);
            this.Controls.Add(this.txtEventCard);
            this.Controls.Add(this.txtEventName);
            this.Controls.Add(this.lab_Card);
            this.Controls.Add(this.memoRemark);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.lab_Desc);
            this.Controls.Add(this.lab_Name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GP_EventEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增";
            ((System.ComponentModel.ISupportInitialize)(this.memoRemark.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
