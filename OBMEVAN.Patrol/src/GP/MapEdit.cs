/*
 * Drives a dialog that adds or edits one map record. The constructor loads the record, or a blank
 * one, and the list of all maps, which is used for duplicate-name checks. Browse only sets the
 * image path. OK validates the name and path, reads the image's pixel size, then calls Update or
 * Add. After an add it reloads the record, logs the save, raises RefreshDataEvent and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// 地图编辑: a map's name and background image; mapId 0 adds a map. RefreshDataEvent's sender is the
    /// saved AccMap.
    /// </summary>
    public partial class MapEdit : DevComponents.DotNetBar.Office2007Form
    {
        public event EventHandler RefreshDataEvent;
        private AccMapBll bll = new AccMapBll(MainForm._ia);
        private List<AccMap> m_Maps;
        private AccMap m_Model;
        private int m_id;

        public MapEdit(int mapId)
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                m_id = mapId;
                // Loaded once when the dialog opens, so maps added elsewhere afterwards are not
                // checked for name clashes.
                m_Maps = bll.GetModelList("");
                // Any mapId of 0 or less starts from an empty AccMap rather than reading a record.
                m_Model = mapId > 0 ? bll.GetModel(mapId) : new AccMap();
                txt_Name.Text = m_Model.map_name;
                txt_Path.Text = m_Model.map_path;
            }
            catch (Exception ex)
            {
                // On failure the dialog still opens, with the fields as far as they got set.
                SysDialogs.Except(ex.Message);
            }
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Image files (*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txt_Path.Text = dlg.FileName;
                }
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string name = txt_Name.Text.Trim();
            // Names are unique, so a new map is found again by its name.
            if (!RoleEdit.CheckName(txt_Name, m_Maps.Find(m => m.id != m_id && string.Equals(m.map_name, name, StringComparison.OrdinalIgnoreCase))?.id ?? 0, m_id))
            {
                return;
            }
            if (txt_Path.Text == "")
            {
                SysDialogs.WarningEx("SCannotIsNull", "SFilePath");
                return;
            }
            try
            {
                m_Model.map_name = name;
                m_Model.map_path = txt_Path.Text;
                // The map keeps its image's size: GP_MapSite lays new sites out in rows across it.
                if (File.Exists(txt_Path.Text))
                {
                    // Disposing the image releases the file handle Image.FromFile holds.
                    using (Image image = Image.FromFile(txt_Path.Text))
                    {
                        m_Model.width = image.Width;
                        m_Model.height = image.Height;
                    }
                }
                // Update reports success as a bool, while Add fails when it returns 0 or less.
                if (m_id > 0 ? !bll.Update(m_Model) : bll.Add(m_Model) <= 0)
                {
                    SysDialogs.Warning("SSaveDataFailure");
                    return;
                }
                if (m_id == 0)
                {
                    // Reloaded so that m_Model carries the id given on insert, which the log entry
                    // and the event need.
                    m_Model = bll.GetModelList("").Find(m => string.Equals(m.map_name, name, StringComparison.OrdinalIgnoreCase));
                }
                OperationLog.SaveOperationLog("ID:" + m_Model.id, m_id > 0 ? EnumLog.Edit : EnumLog.Add, "AccMap");
                if (RefreshDataEvent != null)
                {
                    RefreshDataEvent(m_Model, EventArgs.Empty);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
