/*
 * A dialog for choosing a firmware file and pushing it to a device. The Browse button fills a
 * read-only path box. Its TextChanged handler enables Update only when that path names an existing
 * file. Update reads the whole file, asks for confirmation, then connects, sends the bytes under
 * the file's name and disconnects, appending each step's localized message to the log box.
 * ShowMsgInfo is the only writer to that box and marshals calls from other threads onto the UI
 * thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Media;

using DevComponents.DotNetBar;
using OBMEVAN.Interactive;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    public class GPCfgUpdate : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read-only, so it is filled only by btn_Browse_Click; its TextChanged handler sets
        /// whether Update is enabled.
        /// </summary>
        private System.Windows.Forms.TextBox txt_FirmwarePath;
        private System.Windows.Forms.Label blb_FirmwarePath;
        private System.Windows.Forms.OpenFileDialog odlg_File;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
        private DevComponents.DotNetBar.ButtonX btn_Update;
        private DevComponents.DotNetBar.ButtonX btn_Browse;
        private System.Windows.Forms.Label lb_show;
        private System.Windows.Forms.TextBox txt_UpLoadInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPCfgUpdate));
            this.txt_FirmwarePath = new System.Windows.Forms.TextBox();
            this.blb_FirmwarePath = new System.Windows.Forms.Label();
            this.odlg_File = new System.Windows.Forms.OpenFileDialog();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.btn_Update = new DevComponents.DotNetBar.ButtonX();
            this.btn_Browse = new DevComponents.DotNetBar.ButtonX();
            this.lb_show = new System.Windows.Forms.Label();
            this.txt_UpLoadInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txt_FirmwarePath
            // 
            this.txt_FirmwarePath.BackColor = System.Drawing.SystemColors.Window;
            this.txt_FirmwarePath.Location = new System.Drawing.Point(12, 31);
            this.txt_FirmwarePath.Name = "txt_FirmwarePath";
            this.txt_FirmwarePath.ReadOnly = true;
            this.txt_FirmwarePath.Size = new System.Drawing.Size(271, 21);
            this.txt_FirmwarePath.TabIndex = 0;
            this.txt_FirmwarePath.TextChanged += new System.EventHandler(this.txt_FirmwarePath_TextChanged);
            // 
            // blb_FirmwarePath
            // 
            this.blb_FirmwarePath.AutoSize = true;
            this.blb_FirmwarePath.Location = new System.Drawing.Point(12, 13);
            this.blb_FirmwarePath.Name = "blb_FirmwarePath";
            this.blb_FirmwarePath.Size = new System.Drawing.Size(53, 12);
            this.blb_FirmwarePath.TabIndex = 19;
            this.blb_FirmwarePath.Text = "目标文件";
            this.blb_FirmwarePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // odlg_File
            // 
            this.odlg_File.FileName = "emfw";
            this.odlg_File.Filter = "Firmware file(*.cfg)|*.cfg";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Cancel.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btn_Cancel.Location = new System.Drawing.Point(235, 173);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(142, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "返回";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Update
            // 
            this.btn_Update.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Update.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btn_Update.Location = new System.Drawing.Point(73, 173);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(142, 23);
            this.btn_Update.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Update.TabIndex = 3;
            this.btn_Update.Text = "升级";
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // btn_Browse
            // 
            this.btn_Browse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Browse.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btn_Browse.Location = new System.Drawing.Point(289, 31);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(87, 23);
            this.btn_Browse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Browse.TabIndex = 1;
            this.btn_Browse.Text = "浏览";
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // lb_show
            // 
            this.lb_show.AutoSize = true;
            this.lb_show.Location = new System.Drawing.Point(12, 59);
            this.lb_show.Name = "lb_show";
            this.lb_show.Size = new System.Drawing.Size(53, 12);
            this.lb_show.TabIndex = 20;
            this.lb_show.Text = "升级提示";
            this.lb_show.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_UpLoadInfo
            // 
            this.txt_UpLoadInfo.Location = new System.Drawing.Point(12, 74);
            this.txt_UpLoadInfo.Multiline = true;
            this.txt_UpLoadInfo.Name = "txt_UpLoadInfo";
            this.txt_UpLoadInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_UpLoadInfo.Size = new System.Drawing.Size(364, 81);
            this.txt_UpLoadInfo.TabIndex = 2;
            // 
            // GPCfgUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 208);
            this.Controls.Add(this.txt_UpLoadInfo);
            this.Controls.Add(this.lb_show);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Update);
            this.Controls.Add(this.txt_FirmwarePath);
            this.Controls.Add(this.blb_FirmwarePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPCfgUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "固件升级";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private readonly GPOnlineOP m_online = new GPOnlineOP();

        public GPCfgUpdate()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because it works on the controls that call creates.
            ConfigManager.initLang.LocaleForm(this, this.Name);

            // Update stays off until txt_FirmwarePath_TextChanged sees a path to an existing file.
            btn_Update.Enabled = false;
        }
        /// <summary>
        /// Does nothing while the form is hidden or disposed. Off the UI thread it calls itself
        /// again through Invoke, which then takes the else branch on the UI thread.
        /// </summary>
        private   void ShowMsgInfo(string UpLoadinfoStr)
        {
            if (this.Visible&&!this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    //创建了一个代理实例
                    Info SetCallBack = new Info(ShowMsgInfo);

                    //返回传递的代理实例执行
                    this.Invoke(SetCallBack, UpLoadinfoStr);

                }
                else
                {
                    //主线程直接执行控件刷新
                    txt_UpLoadInfo.AppendText(UpLoadinfoStr + Environment.NewLine);
                    // Repaints at once so each message shows before the next blocking device call
                    // returns.
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Passes an empty parameter key, so only the main message key is looked up; bOnline is
        /// passed through unchanged and is set to true on the failure paths below.
        /// </summary>
        private string GetMsgInfo(string key, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, "", bOnline);
        }

        private string GetMsgInfo(string key, string paramkey, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, paramkey, bOnline);
        }

        /// <summary>
        /// Toggles all three buttons together, so no second update or close can start
        /// mid-operation.
        /// </summary>
        private void BtnEnabled(bool bEnab)
        {
            btn_Browse.Enabled = bEnab;
            btn_Update.Enabled = bEnab;
            btn_Cancel.Enabled = bEnab;
        }

        private void txt_FirmwarePath_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txt_FirmwarePath.Text) && System.IO.File.Exists(this.txt_FirmwarePath.Text))
            {
                btn_Update.Enabled = true;
            }
            else
            {
                btn_Update.Enabled = false;
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves FileName at the preset path, or empty, so the box keeps its
        /// old value.
        /// </summary>
        private void btn_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = System.Environment.CurrentDirectory; ;
            if (!string.IsNullOrEmpty(this.txt_FirmwarePath.Text))
            {
                openFileDialog1.FileName = this.txt_FirmwarePath.Text;
            }
            openFileDialog1.Filter = "All Files (*.*)|*.*|Bin Files (*.bin)|*.bin|Cfg Files (*.cfg)|*.cfg";
            // The filter index is 1-based, so 2 preselects the Bin Files entry.
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
                
            openFileDialog1.ShowDialog();
            this.txt_FirmwarePath.Text = openFileDialog1.FileName;
         
        }

        /// <summary>
        /// Checks the path again because the file may have been removed after it was picked.
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {

            string strfile = this.txt_FirmwarePath.Text;
            if(string.IsNullOrEmpty(strfile)|| !System.IO.File.Exists( strfile ))
            {
                ShowMsgInfo(GetMsgInfo("SPleaseSelect", "SFirmwareFile"));
                return;
            }

            FileStream frwr = System.IO.File.OpenRead(strfile);
            byte[] arr = SysFile.Read(frwr);
            // The name comparison is exact and case-sensitive, so only a file named exactly
            // ucos.bin must be at least 1000 bytes; a 999-byte ucos.bin is rejected, while other
            // names have no size check.
            if (Path.GetFileName(strfile) == "ucos.bin")
            {
                if (arr ==null || arr.Length<1000)
                {
                    frwr.Close();
                    ShowMsgInfo(GetMsgInfo("SOperationFirmwareFileFailed"));
                    return;
                }
            }

            frwr.Close();
            frwr = null;

            // Disabled before the confirmation prompt, so declining still reaches the re-enable
            // below.
            BtnEnabled(false);

            try
            {
                if (SysDialogs.Quese("SIsUpdateFirmware"))
                {
                    this.Cursor = Cursors.WaitCursor;
                    ShowMsgInfo(GetMsgInfo("SConnectingDevice"));
                    bool isConnected = OnlineOP.Connect(true);
                    if (isConnected == false)
                    {
                        ShowMsgInfo(GetMsgInfo("SConnectFailed", true));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SConnectSuccess"));
                       
                        ShowMsgInfo(GetMsgInfo("SUploadingFirmware"));
                        // The device receives the raw bytes together with the bare file name,
                        // without its directory.
                        if (OnlineOP.SyncDeviceFile(arr, Path.GetFileName(strfile)))
                        {
                            OperationLog.SaveOperationLog("Update Firmware", 4, "GP_Online");
                            ShowMsgInfo(GetMsgInfo("SUpdateDataSuccessed", "SFirmware"));
                        }
                        else
                        {
                            ShowMsgInfo(GetMsgInfo("SUpdateDataFailed", "SFirmware", true));
                        }

                        // Disconnect is tried only after a successful connect, whether or not the
                        // upload worked.
                        if (OnlineOP.Disconnect())
                        {
                            ShowMsgInfo(GetMsgInfo("SDisconnectSuccessed"));
                        }
                        else
                        {
                            ShowMsgInfo(GetMsgInfo("SDisconnectFailed", true));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the confirmation, connect, sync or disconnect steps is
                // reported here and does not stop the buttons and cursor from being restored.
                ShowMsgInfo(GetMsgInfo("SOperationFailed") + ":" + ex.Message);
            }

            BtnEnabled(true);
            this.Cursor = Cursors.Default;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
