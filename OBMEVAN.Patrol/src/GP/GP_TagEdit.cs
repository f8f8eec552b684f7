/*
 * Adds a new patrol tag or edits an existing one, where a tag is a name plus a card number. The
 * card number is either typed in or read from a device: clicking the reader icon subscribes
 * CallBackFunc to the static OnlineOP enrollment event and starts a read. The result arrives
 * through CallBackFunc and EnrollFinish, which fill txt_SN and unsubscribe again. Saving runs
 * SaveDataToDB, then AppendTag or EditTag, then CheckData, and ends with a business-layer add or
 * update, an operation-log entry and RefreshDataEvent. m_EnrollState is shared by the click,
 * tooltip, stop and finish handlers to track whether a read is running.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OBMEVAN.Patrol.Pub;
using OBMEVAN.Utils;
using OBMEVAN.Interactive;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol.GP
{
    public partial class GP_TagEdit : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Raised after every successful add or edit. It carries m_id, which is 0 or less for an add, along
        /// with the saved tag, so the caller can update its list.
        /// </summary>
        public event GPEventHandler RefreshDataEvent;

        DataTable mt_Device = new DataTable();
        DataTable mt_Door = new DataTable();

        /// <summary>
        /// Shared by CheckData, AppendTag, EditTag and the card-read click for all tag lookups and
        /// writes.
        /// </summary>
        Data.GPBLL.GP_Tag TagBll = new Data.GPBLL.GP_Tag(MainForm._ia);
        GPOnlineOP m_online = new GPOnlineOP();
        string strLabelCard = string.Empty;

        int m_id;
        /// <summary>
        /// True from the click that starts a card read until EnrollFinish or StopEnroll clears it.
        /// It decides whether the next icon click starts or stops a read.
        /// </summary>
        bool m_EnrollState;

        DataSet ds;

        public GP_TagEdit(int id,string cap)
        {
            InitializeComponent();
            try
            {
                // Localization runs before the caption is set, so the caption passed in by the
                // caller replaces any localized title.
                initLang.LocaleForm(this,this.Name);
                this.Text = cap;

                m_id = id;
                strLabelCard = lab_sn.Text;

                // Save-and-continue exists only in add mode.
                btn_SaveAndContinue.Visible = id <= 0;

                if (!Program.m_OnlineEnroll)
                {
                    // Without the reader icon, the card box is widened from 169 to 189, ending at
                    // 122 + 189 = 311 in line with txt_Name.
                    txt_SN.Width = 189;

                    img_Carding.Visible = false;
                }

                InitGetTagData(id);

                txt_Name.Focus();
            }
            catch
            {
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        private void InitGetTagData(int TagID)
        {
            if (TagID > 0)
            {
                try
                {
                    OBMEVAN.Data.GPBLL.GP_Tag bllTag = new Data.GPBLL.GP_Tag(MainForm._ia);
                    OBMEVAN.Data.GPModel.GP_Tag GPTag = new OBMEVAN.Data.GPModel.GP_Tag();

                    // If no matching tag comes back, reading its fields throws, and the message is
                    // shown by the catch below.
                    GPTag = bllTag.GetModel("TagID = " + TagID.ToString());

                    txt_Name.Text = GPTag.TagName;
                    txt_SN.Text = GPTag.TagSN;
                }
                catch (Exception ex)
                {
                    SysDialogs.Except(ex.Message);
                }
            }
        }

        private void text_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckInfo.KeyPress(sender, e, 16);
        }

        private void text_SN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 0 to 4294967295 is the full unsigned 32-bit range, whose largest value has 10
            // digits, matching the box's MaxLength of 10.
            CheckInfo.NumberKeyPress(sender, e, 0, 4294967295);      // 0-4294967295
        }

        private void txt_Latitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckInfo.NumberKeyPress(sender, e, 0, 640);      // 0-640
        }

        private void txt_Longitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckInfo.NumberKeyPress(sender, e, 0, 480);      // 0-480
        }

        /// <summary>
        /// May be raised off the UI thread. It is ignored once the form is disposed or hidden, and
        /// otherwise marshalled to the UI thread with BeginInvoke.
        /// </summary>
        private void CallBackFunc(OnlineOP.EnrollInfo info)
        {
            if (!this.IsDisposed && this.Visible)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new OnlineOP.EnrollEventHandle(EnrollFinish), info);
                }
                else
                {
                    EnrollFinish(info);
                }
            }
        }

        private void EnrollFinish(OnlineOP.EnrollInfo info)
        {
            try
            {
                // Each start click adds a new subscription, so removing it here keeps a later read
                // from invoking this form twice.
                OnlineOP.EnrollCallBackEvent -= new OnlineOP.EnrollEventHandle(this.CallBackFunc);

                // An empty ret means success, and Value holds the card number that was read.
                if (string.IsNullOrEmpty(info.ret))
                {
                    txt_SN.Text = info.Value;
                }
                else
                {
                    if (!info.ret.Equals("SUserStop"))
                    {
                        SysDialogs.Warning(info.ret);
                    }
                }

                // This runs on the UI thread, so the form is blocked for 500 ms before the read
                // state is cleared.
                System.Threading.Thread.Sleep(500);

                m_EnrollState = false;
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void img_Carding_Click(object sender, EventArgs e)
        {
            try
            {
                // The first click starts a read and a second click asks for it to stop. The state
                // is not cleared here, because EnrollFinish clears it when the callback reports
                // back.
                if (!m_EnrollState)
                {
                    int currkey = TagBll.GetMaxID();
                    m_EnrollState = true;
                    OnlineOP.EnrollCallBackEvent += new OnlineOP.EnrollEventHandle(this.CallBackFunc);
                    OnlineOP.EnrollDeviceCardNo(currkey, 2);
                }
                else
                {
                    OnlineOP.StopEnroll();
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void img_Carding_MouseEnter(object sender, EventArgs e)
        {
            if (!m_EnrollState)
            {
                // The tooltip names the action the next click will perform.
                toolTip1.SetToolTip(img_Carding, SysDialogs.GetText("SRead"));
            }
            else
            {
                toolTip1.SetToolTip(img_Carding, SysDialogs.GetText("SStop"));
            }
        }

        /// <summary>
        /// The empty checks read the text boxes, but the duplicate checks use the parameters, and
        /// an empty parameter skips its duplicate check. EditTag relies on this, passing "" for
        /// unchanged values so the tag's own row is not reported as a duplicate.
        /// </summary>
        private bool CheckData(string TagName, string TagSN)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_Name.Text.Trim()))
                {
                    SysDialogs.WarningEx("SCannotIsNull", "SName");
                    txt_Name.Focus();
                    return false;
                }
                else
                {
                    if (TagName != "" && TagBll.GetID("TagName", TagName) > 0)
                    {
                        SysDialogs.WarningEx("SDataHaved", "SName");
                        txt_Name.Focus();
                        return false;
                    }
                }

                if (string.IsNullOrEmpty(txt_SN.Text.Trim()))
                {
                    SysDialogs.WarningEx("SCannotIsNull", "SCardNo");
                    txt_SN.Focus();
                    return false;
                }
                else
                {
                    if (!string.IsNullOrEmpty(TagSN))
                    {
                        if (TagBll.GetID("TagSN", TagSN) > 0)
                        {
                            SysDialogs.WarningEx("SDataHaved", "SCardNo");
                            txt_SN.Focus();
                            return false;
                        }

                        // A card number is also rejected if an event or a user already holds it.
                        OBMEVAN.Data.GPBLL.GP_Event eventBll = new OBMEVAN.Data.GPBLL.GP_Event(MainForm._ia);
                        if (eventBll.GetID("EventCard", TagSN) > 0)
                        {
                            SysDialogs.WarningEx("SDataHaved", "SCardNo");
                            txt_SN.Focus();
                            return false;
                        }

                        OBMEVAN.Data.GPBLL.UserInfoBll userbll = new OBMEVAN.Data.GPBLL.UserInfoBll(MainForm._ia);
                        if (userbll.ExistsCardNo(TagSN))
                        {
                            SysDialogs.WarningEx("SDataHaved", "SCardNo");
                            txt_SN.Focus();
                            return false;
                        }
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                SysDialogs.Except(ex.Message);
                return false;
            }
        }

        private bool AppendTag(string TagName, string TagSN)
        {
            try
            {
                if (!CheckData(TagName,TagSN))
                    return false;

                OBMEVAN.Data.GPModel.GP_Tag gp_Tag = new OBMEVAN.Data.GPModel.GP_Tag();
                gp_Tag.TagName = TagName;
                gp_Tag.TagSN = TagSN;
                gp_Tag.Style = 0;
                gp_Tag.Active = true;

                if (!TagBll.Add(gp_Tag))
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SSite");
                    return false;
                }

                // Add only returns success, so the new ID is looked up by card number. This relies
                // on CheckData having made that number unique.
                gp_Tag.TagID = TagBll.GetID("TagSN", TagSN);

                string strOperationInfo = "ID:" + gp_Tag.TagID.ToString();
                OperationLog.SaveOperationLog(strOperationInfo, Operater.add, "GP_Tag");

                if (RefreshDataEvent != null)
                {
                    // m_id is 0 or less here, which tells the receiver this was an add.
                    RefreshDataEvent(this, null, m_id, gp_Tag);
                }

                return true;
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
                return false;
            }
        }

        private bool EditTag(string TagName, string TagSN)
        {
            OBMEVAN.Data.GPModel.GP_Tag gp_Tag = new OBMEVAN.Data.GPModel.GP_Tag();
            gp_Tag = TagBll.GetModel("TagID = " + m_id.ToString());
            if (gp_Tag == null)
            {
                SysDialogs.WarningEx("SSaveDataFailed", "SSite");
                return false;
            }
            
            // Style is always compared with and saved as 0. For example, if the name, card and
            // stored style 0 are all unchanged, the method returns true without an update, log
            // entry or event, and the form closes.
            int ComboBoxSelectedIndex = 0;

            if (TagName == gp_Tag.TagName && TagSN == gp_Tag.TagSN && ComboBoxSelectedIndex == gp_Tag.Style)
                return true;
            
            string sTempName = TagName;
            // Names are compared ignoring case, so renaming "Gate" to "gate" skips the name
            // duplicate check. Card numbers must match exactly.
            if (TagName.ToLowerInvariant() == gp_Tag.TagName.ToLowerInvariant())
                sTempName = "";

            string sTempSN = TagSN;
            if (TagSN == gp_Tag.TagSN)
                sTempSN = "";
            
            if (!CheckData(sTempName, sTempSN))
                return false;

            try
            {
                // The text boxes hold the same trimmed values SaveDataToDB passed in, so the
                // original TagName and TagSN are saved even when the check used "".
                gp_Tag.TagName = txt_Name.Text.Trim();
                gp_Tag.TagSN = txt_SN.Text.Trim();
                gp_Tag.Style = ComboBoxSelectedIndex;
                gp_Tag.Active = true;
                
                if (!TagBll.Update(gp_Tag))
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SSite");
                    return false;
                }

                string strOperationInfo = "ID:" + gp_Tag.TagID.ToString();
                OperationLog.SaveOperationLog(strOperationInfo, Operater.modify, "GP_Tag");

                if (RefreshDataEvent != null)
                {
                    RefreshDataEvent(this, null, m_id, gp_Tag);
                }

                return true;
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
                return false;
            }
        }

        private void iniFaceData()
        {
            // Clears both fields so the next tag can be entered after a save-and-continue.
            txt_Name.Clear();
            txt_SN.Clear();
        }

        private void StopEnroll()
        {
            // Does nothing when no read is running. Otherwise it unsubscribes before stopping, so
            // no late callback can reach the form.
            if (m_EnrollState)
            {
                OnlineOP.EnrollCallBackEvent -= new OnlineOP.EnrollEventHandle(this.CallBackFunc);
                OnlineOP.StopEnroll();
                m_EnrollState = false;
            }
        }

        private void SaveDataToDB(bool bContinue=false)
        {
            // A running card read is stopped before the fields are read, so the number being saved
            // cannot change under the save.
            StopEnroll();

            string sName = txt_Name.Text.Trim();
            string sTagSN = txt_SN.Text.Trim();

            // An ID of 0 or less adds a new tag. Any other ID edits the existing tag with that ID.
            if (m_id <= 0)
            {
                if (AppendTag(sName, sTagSN))
                {
                    if (bContinue)
                    {
                        iniFaceData();
                        txt_Name.Focus();
                    }
                    else
                    {
                        // A failed save leaves the form open with the entered values intact.
                        this.Close();
                    }
                }
            }
            else
            {
                if (EditTag(sName, sTagSN))
                {
                    this.Close();
                }
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            SaveDataToDB();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Cancel also ends any running card read before closing.
            StopEnroll();
            this.Close();
        }

        private void btn_SaveAndContinue_Click(object sender, EventArgs e)
        {
            SaveDataToDB(true);
        }
    }
}
