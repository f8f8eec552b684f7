/*
 * Shows patrol maps as tabs, each a panel with a background image, round site markers for tags and
 * lines joining pairs of sites, plus a hidden grid of each tag's last patrol reading. The
 * constructor loads the readings into m_datatable first, then builds one MapInfo per stored map
 * into m_Maps, keyed by map id. Each tab's Tag holds that id, and most handlers parse it back to
 * find the current MapInfo. Toolbar buttons and the matching context-menu items open modal dialogs
 * that report changes through RefreshDataEvent, and the Refresh…Event handlers apply those changes
 * to the shapes and to the Sites/Lines dictionaries. The frmSub flag blocks a second dialog and
 * suppresses tab-change handling while tabs are being built, and CheckPermission recomputes the
 * enabled states after each change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic.PowerPacks;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    public partial class GP_MapUC : UserControl
    {
        public GP_MapUC()
        {
            InitializeComponent();
            try
            {
                // Localizes the designer captions first, then renames the placeholder tab so that
                // it reads as "no map loaded" until InitMaps hides it.
                initLang.LocaleForm(this, this.Name);
                tabItem_first.Text = SysDialogs.GetText("SNoLoadMap");

                // The grid height is persisted under "MapTable" by btn_Save_Click. A missing or
                // empty setting falls back to 150 pixels. A non-numeric value makes int.Parse
                // throw, which skips all loading below and goes straight to the SDataLoadFailed
                // warning.
                string nodeValue = AppSite.Instance.GetNodeValueByName("MapTable");
                if (!string.IsNullOrEmpty(nodeValue))
                {
                    grd_DataView.Height = int.Parse(nodeValue);
                }
                else
                {
                    grd_DataView.Height = 150;
                }
  
                // The readings table must be filled before InitMaps, because CreateSite looks up
                // each tag's last user and time in m_datatable when it places a site.
                InitDataTableSet();
                LoadData();

                // InitMap selects every tab it inserts, and it does so before the MapInfo is added
                // to m_Maps. With frmSub set, tab_map_SelectedTabChanged ignores those selections
                // instead of looking up an id that is not in m_Maps yet.
                frmSub = true;
                InitMaps();
                frmSub = false;
            }
            catch
            {
                SysDialogs.Warning("SDataLoadFailed");
            }
            finally
            {
                // Runs even after a load failure, so the current map is handed to m_ControlMove
                // and the buttons get a consistent enabled state.
                SelectedTabChanged();
            }
        }

        /// <summary>
        /// Recomputes which edit actions are available, then copies each button's state to its
        /// context-menu twin, so both entry points always agree.
        /// </summary>
        private void CheckPermission()
        {
            // Without the TagManager permission every edit action is disabled, but the log viewer
            // is never touched here.
            if (!Permission.IsOwerControlPermission(Permission.TagManager))
            {
                btn_add.Enabled = false;
                btn_edit.Enabled = false;
                btn_delete.Enabled = false;
                btn_AddSite.Enabled = false;
                btn_DelSite.Enabled = false;
                btn_AddLine.Enabled = false;
                btn_DelLine.Enabled = false;
                btn_Save.Enabled = false;
            }
            else
            {
                btn_add.Enabled = true;
                // The designer placeholder tab is always present, so a count above 1 means at
                // least one real map exists.
                btn_edit.Enabled = (tab_map.Tabs.Count > 1);
                btn_delete.Enabled = btn_edit.Enabled;
                btn_AddSite.Enabled = btn_edit.Enabled;
                // Deleting sites also needs the selected panel to contain child controls.
                btn_DelSite.Enabled = btn_edit.Enabled && tab_map.SelectedPanel.Controls.Count > 0;
                if (m_Maps.Count > 0)
                {
                    // The selected tab's Tag is the map id set in InitMap.
                    MapInfo map = m_Maps[int.Parse(tab_map.SelectedTab.Tag.ToString())];
                    int v = map.Sites.Count;
                    // A new line is allowed only while fewer lines exist than unordered site
                    // pairs, v·(v−1)/2. For example, 4 sites allow 6 lines, so with 6 lines
                    // present Add Line is disabled. With 0 or 1 site the limit is 0, so it stays
                    // disabled.
                    btn_AddLine.Enabled = btn_edit.Enabled && v * (v - 1) / 2 > map.Lines.Count;
                    btn_DelLine.Enabled = btn_edit.Enabled && map.Lines.Count > 0;
                }
                else
                {
                    btn_AddLine.Enabled = false;
                    btn_DelLine.Enabled = false;
                }
                // Saving positions follows the Delete Site state, so it is only offered when there
                // are sites that could have been moved.
                btn_Save.Enabled = btn_DelSite.Enabled;
            }

            menu_add.Enabled = btn_add.Enabled;
            menu_edit.Enabled = btn_edit.Enabled;
            menu_del.Enabled = btn_delete.Enabled;
            menu_AddSite.Enabled = btn_AddSite.Enabled;
            menu_DelSite.Enabled = btn_DelSite.Enabled;
            menu_AddLine.Enabled = btn_AddLine.Enabled;
            menu_DelLine.Enabled = btn_DelLine.Enabled;
            menu_Save.Enabled = btn_Save.Enabled;
        }
        
        #region DataView
        /// <summary>
        /// Builds the readings table with an Int32 TagID primary key and binds each grid column to
        /// its field by name. It has to run once before LoadData, because adding the columns again
        /// would throw on duplicate names.
        /// </summary>
        private void InitDataTableSet()
        {
            m_datatable.Columns.Add("TagID", System.Type.GetType("System.Int32"));
            m_datatable.Columns.Add("TagName");
            m_datatable.Columns.Add("Pin2");
            m_datatable.Columns.Add("Name");
            m_datatable.Columns.Add("LastName");
            m_datatable.Columns.Add("ReadingTime");
            m_datatable.PrimaryKey = new DataColumn[] { m_datatable.Columns["TagID"] };

            clm_TagID.FieldName = "TagID";
            clm_TagName.FieldName = "TagName";
            clm_Pin2.FieldName = "Pin2";
            clm_Name.FieldName = "Name";
            clm_LastName.FieldName = "LastName";
            clm_ReadingTime.FieldName = "ReadingTime";
        }

        private void LoadData()
        {
            try
            {

                // Clears the old rows first, so that when the query returns nothing the grid shows
                // an empty table with the columns defined above.
                m_datatable.Rows.Clear();
                OBMEVAN.Data.GPBLL.GP_ElecMap bllElecMap = new OBMEVAN.Data.GPBLL.GP_ElecMap(MainForm._ia);
                DataSet ds = bllElecMap.GetLastData("");
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The whole table is replaced by the query result only when that
                            // result has rows. After that, CreateSite's Select("TagID=…") searches
                            // the returned columns.
                            m_datatable = ds.Tables[0];
                        }
                    }
                }
                grd_DataView.DataSource = m_datatable;
                DataView.BestFitColumns();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }
        #endregion

        private void TableControlPanelSizeChanged(object sender, EventArgs e)
        {
            TabControlPanel tab = new TabControlPanel();
            tab.AutoScrollMinSize = tab.Size;
        }

        /// <summary>
        /// Loads a map's background image and sets AutoScrollMinSize to the image size, so the
        /// panel scrolls to show the whole picture. A missing path or file leaves the panel
        /// unchanged, and a file that fails to load is ignored, so the previous background stays.
        /// </summary>
        private void SetMapBack(TabControlPanel map, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                try
                {
                    map.Style.BackgroundImage = Image.FromFile(fileName);
                    map.AutoScrollMinSize = new Size(map.Style.BackgroundImage.Width, map.Style.BackgroundImage.Height);
                    map.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Creates the in-memory state for one map: a ShapeContainer for the site ovals and lines,
        /// empty Sites and Lines dictionaries keyed by tag id and line id, and three hidden red
        /// 10-point labels at left 8 and tops 8, 24 and 40. InitMap adds these labels to the map's
        /// panel.
        /// </summary>
        private MapInfo CreateMapInfo(AccMap AccMap)
        {
            return new MapInfo
            {
                Map = AccMap,
                Shape = new ShapeContainer(),
                Sites = new Dictionary<int, MapSite>(),
                Lines = new Dictionary<int, MapLine>(),
                LabSite = CreateLabel("Name", 8, 8, false),
                LabUser = CreateLabel("User", 8, 24, false),
                LabTime = CreateLabel("Time", 8, 40, false)
            };
        }

        /// <summary>
        /// Adds a tab for every stored map whose id is not already in m_Maps, so a second call only
        /// adds maps that are new. The placeholder tab is hidden as soon as the query returns at
        /// least one map.
        /// </summary>
        private void InitMaps()
        {
            try
            {
                AccMapBll bll = new AccMapBll(MainForm._ia);
                List<AccMap> list = bll.GetModelList("");
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        tabItem_first.Visible = false;
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (!m_Maps.ContainsKey(list[i].id))
                            {
                                MapInfo model = CreateMapInfo(list[i]);

                                InitMap(model);
                                m_Maps.Add(list[i].id, model);
                            }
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
        /// Builds one map tab. The order matters: the shape container and the labels are added to
        /// the panel before LoadMapTag, because CreateSite adds each site label to
        /// model.Shape.Parent, which is only set once the container sits on the panel. Sites are
        /// loaded before lines, because CreateLine looks up both of its end sites in model.Sites.
        /// </summary>
        private void InitMap(MapInfo model)
        {
            try
            {
                TabItem item = new TabItem(components);
                // Each new tab goes in at index 0, so the placeholder stays last and, during
                // InitMaps, the map loaded last ends up first and selected.
                tab_map.Tabs.Insert(0, item);
                // Only a real id is stored in the Tag. Every handler that parses Tag depends on
                // this value being the map id.
                if (model.Map.id != 0)
                {
                    item.Tag = model.Map.id;
                }
                item.Text = model.Map.map_name;

                TabControlPanel tab = new TabControlPanel();
                tab_map.Controls.Add(tab);
                item.AttachedControl = tab;
                tab.Dock = DockStyle.Fill;
                tab.AutoScroll = true;

                tab.Style.BackColor1.Color = System.Drawing.ColorTranslator.FromHtml("#8EB3E7");
                tab.Style.BackColor2.Color = System.Drawing.ColorTranslator.FromHtml("#DFEDFE");
                tab.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
                tab.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                tab.Style.BorderColor.Color = System.Drawing.ColorTranslator.FromHtml("#3B619C");
                tab.Style.GradientAngle = 90;
                if (model.Map.id != 0)
                {
                    SetMapBack(tab, model.Map.map_path);
                }
                tab.SizeChanged += new EventHandler(TableControlPanelSizeChanged);
                tab_map.SelectedTab = item;

                tab.Controls.Add(model.Shape);
                tab.Controls.Add(model.LabSite);
                tab.Controls.Add(model.LabUser);
                tab.Controls.Add(model.LabTime);
                // Assumes the caller still has frmSub set: selecting the tab above fires
                // SelectedTabChanged, which would look up this map in m_Maps before the caller
                // adds it.
                LoadMapTag(model);
                LoadMapLine(model);
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void LoadMapTag(MapInfo model)
        {
            try
            {
                OBMEVAN.Data.GPBLL.GP_ElecMap bllElecMap = new OBMEVAN.Data.GPBLL.GP_ElecMap(MainForm._ia);
                // The filter text is built from the numeric id, for example "MapID = 5".
                List<OBMEVAN.Data.GPModel.GP_ElecMap> list = bllElecMap.GetModelList("MapID = " + model.Map.id.ToString());
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        CreateSite(model, list[i].PointX, list[i].PointY, list[i].TagID, list[i].TagName);
                    }
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Reads the line rows for this map and rebuilds each one with its ID, TagAID and TagBID.
        /// If a row names a tag with no site on the map, CreateLine throws; the catch then reports
        /// the message, and the rows after it are not loaded.
        /// </summary>
        private void LoadMapLine(MapInfo model)
        {
            try
            {
                OBMEVAN.Data.GPBLL.GP_ElecMap bllElecMap = new OBMEVAN.Data.GPBLL.GP_ElecMap(MainForm._ia);
                DataSet ds = bllElecMap.GetLines("MapID = " + model.Map.id.ToString());
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                int id = int.Parse(ds.Tables[0].Rows[i]["ID"].ToString());
                                int aid = int.Parse(ds.Tables[0].Rows[i]["TagAID"].ToString());
                                int bid = int.Parse(ds.Tables[0].Rows[i]["TagBID"].ToString());
                                CreateLine(model, id, aid, bid);
                            }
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
        /// Places one site: an 11×11 oval at (PointX, PointY), tagged with the TagID, and a caption
        /// label that is roughly centred under it. The MapSite keeps the loaded position in
        /// Left/Top, which btn_Save_Click later compares with the oval's current position.
        /// </summary>
        private void CreateSite(MapInfo model, int PointX, int PointY, int TagID, string cap)
        {
            OvalShape oval = new OvalShape()
            {
                FillStyle = FillStyle.Solid,
                Location = new Point(PointX, PointY),
                Size = m_SiteSize,
                Name = "pic_Site" + TagID.ToString(),
                Tag = TagID
            };
            model.Shape.Shapes.Add(oval);

            // The label width is estimated as 6 pixels per byte plus 5. For a caption of 4 bytes,
            // bytelen = 29, so left = PointX − (29 − 11)/2 + 4 = PointX − 5, and top = PointY +
            // 15, just below the oval.
            int bytelen = GPFunction.GetBytesLength(cap) * 6 + 5;
            LabelControl lab = CreateLabel(cap, PointX - (bytelen - m_SiteSize.Width) / 2 + 4, PointY + m_SiteSize.Height+4);
            model.Shape.Parent.Controls.Add(lab);

            // A MapSite record is created only for a TagID that is not yet in model.Sites.
            if (!model.Sites.ContainsKey(TagID))
            {
                MapSite site = new MapSite()
                {
                    OvalSite = oval,
                    LabSite = lab,
                    Starts = new List<int>(),
                    Ends = new List<int>(),
                    Left = PointX,
                    Top = PointY,
                    SiteName = cap,
                };

                // The last reading for this tag comes from m_datatable. A tag with no reading gets
                // empty user and time strings.
                DataRow[] dr = m_datatable.Select("TagID=" + TagID.ToString());
                if (dr.Length == 0)
                {
                    site.LastUser = "";
                    site.LastTime = "";
                }
                else
                {
                    // For the "chs" language the user text is Name(Pin2). Otherwise the last name
                    // is added: Name "A", LastName "B", Pin2 "7" gives "A B(7)".
                    if (initLang.Lang == "chs")
                    {
                        site.LastUser = dr[0]["Name"].ToString() + "(" + dr[0]["Pin2"].ToString() + ")";
                    }
                    else
                    {
                        site.LastUser = dr[0]["Name"].ToString() + " " + dr[0]["LastName"].ToString() + "(" + dr[0]["Pin2"].ToString() + ")";
                    }
                    site.LastTime = dr[0]["ReadingTime"].ToString();
                }
                model.Sites.Add(TagID, site);
            }
            // Registers the oval with the shared m_ControlMove instance, the drag helper, whose
            // moves change OvalSite.Left/Top that btn_Save_Click compares.
            m_ControlMove.ControlMove(oval);
        }

        /// <summary>
        /// Makes an auto-sized label. When Visible is false it is also given a red 10-point font
        /// and hidden; CreateMapInfo uses this for its three labels.
        /// </summary>
        private LabelControl CreateLabel(string cap, int left, int top, bool Visible = true)
        {
            LabelControl lab = new LabelControl();
            lab.Location = new Point(left, top);
            lab.Text = cap;
            lab.AutoSize = true;
            if (!Visible)
            {
                lab.Font = new System.Drawing.Font(lab.Font.Name, 10F, System.Drawing.FontStyle.Regular);
                lab.ForeColor = System.Drawing.Color.Red;
                lab.Visible = Visible;
            }
            return lab;
        }

        /// <summary>
        /// Draws a line between the centres of two site ovals and records it. Site A lists the line
        /// id in Starts and site B lists it in Ends. Both sites must already be in model.Sites,
        /// otherwise the dictionary lookup throws KeyNotFoundException. A repeated id adds no
        /// second shape, and the IndexOf checks keep each id at most once in Starts and Ends.
        /// </summary>
        private void CreateLine(MapInfo model, int id, int TagAID, int TagBID)
        {
            MapSite siteA = model.Sites[TagAID];
            MapSite siteB = model.Sites[TagBID];

            if (!model.Lines.ContainsKey(id))
            {
                LineShape line = new LineShape()
                {
                    BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid,
                    Name = "line_" + id.ToString()
                };
                // X coordinates are offset by half the width and Y by half the height, so the line
                // ends at the centre of each oval rather than at its top-left corner.
                line.X1 = ToCenter(siteA.OvalSite.Left, false);
                line.X2 = ToCenter(siteB.OvalSite.Left, false);
                line.Y1 = ToCenter(siteA.OvalSite.Top);
                line.Y2 = ToCenter(siteB.OvalSite.Top);
                line.Tag = id;
                model.Shape.Shapes.Add(line);
                model.Lines.Add(id, new MapLine
                {
                    Line = line,
                    TagAID = TagAID,
                    TagBID = TagBID,
                });
            }
            if (siteA.Starts.IndexOf(id) < 0)
            {
                siteA.Starts.Add(id);
            }
            if (siteB.Ends.IndexOf(id) < 0)
            {
                siteB.Ends.Add(id);
            }
        }

        /// <summary>
        /// Converts an oval's left or top edge into its centre coordinate. With the 11-pixel site
        /// size, (11 + 1)/2 = 6, so an oval at Left 100 gives X 106.
        /// </summary>
        private int ToCenter(int value, bool height = true)
        {
            if (height)
            {
                return value + (m_SiteSize.Height + 1) / 2;
            }
            else
            {
                return value + (m_SiteSize.Width + 1) / 2;
            }
        }

        /// <summary>
        /// Handles the result of the map dialog: sender is the saved AccMap. An unknown id gets a
        /// new tab. A known id updates the selected tab's text and background, because the edit
        /// dialog is opened for the selected tab's map. Any failure while applying the change shows
        /// SOperationFailed.
        /// </summary>
        private void RefreshMapPictureEvent(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    try
                    {
                        AccMap o = sender as AccMap;
                        if (o != null)
                        {
                            if (!m_Maps.ContainsKey(o.id))
                            {
                                // If only the placeholder tab exists, this is the first map, so
                                // the placeholder is hidden.
                                if (tab_map.Tabs.Count == 1)
                                {
                                    tabItem_first.Visible = false;
                                }
                                MapInfo model = CreateMapInfo(o);
                                // btn_add_Click has set frmSub, so selecting the new tab in
                                // InitMap does not run SelectedTabChanged before the map is added
                                // to m_Maps.
                                InitMap(model);
                                m_Maps.Add(o.id, model);
                            }
                            else
                            {
                                if (tab_map.SelectedTab.AttachedControl != null)
                                {
                                    tab_map.SelectedTab.Text = o.map_name;
                                    TabControlPanel map = tab_map.SelectedTab.AttachedControl as TabControlPanel;
                                    SetMapBack(map, o.map_path);
                                }
                            }
                        }
                        CheckPermission();
                    }
                    catch
                    {
                        SysDialogs.Warning("SOperationFailed");
                    }
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Handles the add-site dialog: sender is the list of new map tags, and each one becomes a
        /// site on the map of the selected tab.
        /// </summary>
        private void RefreshAddMapTagEvent(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    List<OBMEVAN.Data.GPModel.GP_ElecMap> list = sender as List<OBMEVAN.Data.GPModel.GP_ElecMap>;
                    if (list.Count > 0)
                    {
                        int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());
                        MapInfo model = m_Maps[mapid];
                        for (int i = 0; i < list.Count; i++)
                        {
                            CreateSite(model, list[i].PointX, list[i].PointY, list[i].TagID, list[i].TagName);
                        }
                    }
                    CheckPermission();
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Handles the delete-site dialog: sender is a comma-separated list of tag ids, and empty
        /// entries are skipped, so "3,5," removes sites 3 and 5. Ids not on the map are ignored.
        /// </summary>
        private void RefreshDelMapTagEvent(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    string ids = sender as string;
                    if (!string.IsNullOrEmpty(ids))
                    {
                        int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());
                        string[] sids = ids.Split(',');

                        MapInfo model = m_Maps[mapid];
                        for (int j = 0; j < sids.Length; j++)
                        {
                            if (!string.IsNullOrEmpty(sids[j]))
                            {
                                int id=int.Parse(sids[j]);
                                if (model.Sites.ContainsKey(id))
                                {
                                    MapSite site = model.Sites[id];
                                    // The site's lines are removed before the site itself: lines
                                    // that start here are dropped from their end site's Ends, and
                                    // lines that end here from their start site's Starts. The
                                    // shapes and line records go too, so no other site or line
                                    // still refers to the removed site.
                                    for (int i = 0; i < site.Starts.Count; i++)
                                    {
                                        int key = site.Starts[i];
                                        MapLine line = model.Lines[key];

                                        model.Sites[line.TagBID].Ends.Remove(key);
                                        model.Shape.Shapes.Remove(line.Line);
                                        model.Lines.Remove(key);
                                    }

                                    for (int i = 0; i < site.Ends.Count; i++)
                                    {
                                        int key = site.Ends[i];
                                        MapLine line = model.Lines[key];

                                        model.Sites[line.TagAID].Starts.Remove(key);
                                        model.Shape.Shapes.Remove(line.Line);
                                        model.Lines.Remove(key);
                                    }
                                    // The caption label lives on the panel (the shape container's
                                    // parent), not in the shape collection, so it is removed
                                    // there.
                                    model.Shape.Parent.Controls.Remove(site.LabSite);
                                    model.Shape.Shapes.Remove(site.OvalSite);
                                    model.Sites.Remove(id);
                                }
                            }
                        }
                    }
                    CheckPermission();
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Handles the add-line dialog: sender is the list of new lines. The map is taken from the
        /// first entry's MapID, not from the selected tab, so every line in the list is added to
        /// that one map.
        /// </summary>
        private void RefreshAddMapLineEvent(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    List<LineModel> list = sender as List<LineModel>;
                    if (list.Count > 0)
                    {
                        int mapid = list[0].MapID;
                        MapInfo model = m_Maps[mapid];
                        for (int i = 0; i < list.Count; i++)
                        {
                            CreateLine(model, list[i].ID, list[i].TagAID, list[i].TagBID);
                        }
                    }
                    CheckPermission();
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Handles the delete-line dialog: sender is a comma-separated list of line ids. Each known
        /// line is unlinked from its start site's Starts and its end site's Ends before its shape
        /// and record are removed.
        /// </summary>
        private void RefreshDelMapLineEvent(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    string keys = sender as string;
                    if (!string.IsNullOrEmpty(keys))
                    {
                        int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());

                        string[] skeys = keys.Split(',');

                        MapInfo model = m_Maps[mapid];
                        for (int j = 0; j < skeys.Length; j++)
                        {
                            if (!string.IsNullOrEmpty(skeys[j]))
                            {
                                int sid=int.Parse(skeys[j]);
                                if (model.Lines.ContainsKey(sid))
                                {
                                    MapLine line = model.Lines[sid];
                                    model.Sites[line.TagAID].Starts.Remove(sid);
                                    model.Sites[line.TagBID].Ends.Remove(sid);

                                    model.Shape.Shapes.Remove(line.Line);
                                    model.Lines.Remove(sid);
                                }
                            }
                        }
                    }
                    CheckPermission();
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Makes the selected tab's map the one m_ControlMove works on, then recomputes the button
        /// states.
        /// </summary>
        private void SelectedTabChanged()
        {
            if (m_Maps.Count > 0)
            {
                m_ControlMove.SetMapInfo(m_Maps[int.Parse(tab_map.SelectedTab.Tag.ToString())]);
            }
            CheckPermission();
        }

        /// <summary>
        /// Tab changes are ignored while frmSub is set, that is, while tabs are being built or a
        /// dialog is open. The callers then run SelectedTabChanged or CheckPermission themselves
        /// once they have finished.
        /// </summary>
        private void tab_map_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (!frmSub)
            {
                SelectedTabChanged();
            }
        }

        /// <summary>
        /// 增加一张地图
        /// </summary>
        private void btn_add_Click(object sender, EventArgs e)
        {
            // frmSub blocks a second dialog, for example from the context menu, and keeps tab
            // changes from being handled while RefreshMapPictureEvent inserts and selects the new
            // tab.
            if (frmSub) return;
            frmSub = true;
            // An id of 0 opens the dialog for a new map.
            MapEdit frm = new MapEdit(0);
            frm.RefreshDataEvent += new EventHandler(this.RefreshMapPictureEvent);
            frm.Text = btn_add.Text;
            frm.ShowDialog();
            frm.RefreshDataEvent -= this.RefreshMapPictureEvent;
            // Runs after the dialog closes, once the new map is in m_Maps, so the newly selected
            // tab is handed to m_ControlMove.
            SelectedTabChanged();
            frmSub = false;
        }

        /// <summary>
        /// 编辑当前地图
        /// </summary>
        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;
            // The placeholder tab has no Tag, so this check stops editing when no real map is
            // selected.
            if (tab_map.SelectedTab != null && tab_map.SelectedTab.Tag != null)
            {
                // The dialog gets the selected map's id, so RefreshMapPictureEvent can update the
                // selected tab in place.
                MapEdit frm = new MapEdit(int.Parse(tab_map.SelectedTab.Tag.ToString()));
                frm.RefreshDataEvent += new EventHandler(this.RefreshMapPictureEvent);
                frm.Text = btn_edit.Text;
                frm.ShowDialog();
                frm.RefreshDataEvent -= this.RefreshMapPictureEvent;
                // Under Mono this control reads as disabled while a dialog is open, so the button
                // states that the dialog's event set are worked out again once it has closed.
                CheckPermission();
            }
            else 
            {
                SysDialogs.Warning("SOperationFailed");
            }
            frmSub = false;
        }

        /// <summary>
        /// 删除当前地图
        /// </summary>
        private void btn_delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (tab_map.SelectedTab != null && tab_map.SelectedTab.Tag != null)
                {
                    if (SysDialogs.Quese("SIsDeleteSelObject"))
                    {
                        // The map's tag rows are deleted before the map record itself.
                        int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());
                        OBMEVAN.Data.GPBLL.GP_ElecMap bllElecMap = new OBMEVAN.Data.GPBLL.GP_ElecMap(MainForm._ia);
                        bllElecMap.DeleteList(mapid, "");
                        AccMapBll bll = new AccMapBll(MainForm._ia);
                        bll.Delete(mapid);
                        if (tab_map.SelectedTab.AttachedControl != null)
                        {
                            tab_map.Controls.Remove(tab_map.SelectedTab.AttachedControl);
                        }
                        if (m_Maps.ContainsKey(mapid))
                        {
                            // The map is removed from m_Maps before its tab, so when removing the
                            // tab changes the selection, SelectedTabChanged sees the updated
                            // dictionary.
                            m_Maps.Remove(mapid);
                        }
                        tab_map.Tabs.Remove(tab_map.SelectedTab);
                        // Once only the placeholder tab remains, it and its panel are shown again.
                        if (tab_map.Tabs.Count == 1)
                        {
                            tabItem_first.Visible = true;
                            tabItem_first.AttachedControl.Visible = true;
                        }
                    }
                }
                else 
                {
                    SysDialogs.Warning("SOperationFailed");
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// 增加设备至地图
        /// </summary>
        private void btn_AddSite_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;
            // The selected tab must be a real map: the placeholder's null Tag would make this line
            // throw.
            int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());
            // The dialog gets the current MapInfo and the site size. RefreshAddMapTagEvent then
            // applies whatever it reports to the same map.
            GP_MapSite frm = new GP_MapSite(true, m_Maps[mapid], m_SiteSize);
            frm.RefreshDataEvent += new EventHandler(this.RefreshAddMapTagEvent);
            frm.Text = btn_AddSite.Text;
            frm.ShowDialog();
            frm.RefreshDataEvent -= this.RefreshAddMapTagEvent;
            CheckPermission();
            frmSub = false;
        }

        /// <summary>
        /// 删除地图上设备
        /// </summary>
        private void btn_DelSite_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;
            int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());
            // The same dialog class is used in delete mode. It reports the chosen tag ids to
            // RefreshDelMapTagEvent as comma-separated text.
            GP_MapSite frm = new GP_MapSite(false, m_Maps[mapid], m_SiteSize);
            frm.RefreshDataEvent += new EventHandler(this.RefreshDelMapTagEvent);
            frm.Text = btn_DelSite.Text;
            frm.ShowDialog();
            frm.RefreshDataEvent -= this.RefreshDelMapTagEvent;
            CheckPermission();
            frmSub = false;
        }

        /// <summary>
        /// 增加设备连接
        /// </summary>
        private void btn_AddLine_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;
            int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());
            // A line needs two distinct sites, so with fewer than two nothing opens and frmSub is
            // simply cleared.
            if (m_Maps[mapid].Sites.Count > 1)
            {
                GP_MapLine frm = new GP_MapLine(true, m_Maps[mapid]);
                frm.RefreshDataEvent += new EventHandler(this.RefreshAddMapLineEvent);
                frm.Text = btn_AddLine.Text;
                frm.ShowDialog();
                frm.RefreshDataEvent -= this.RefreshAddMapLineEvent;
                CheckPermission();
            }
            frmSub = false;
        }

        /// <summary>
        /// Opens the line dialog in delete mode for the selected map. Its RefreshDataEvent removes
        /// the chosen lines through RefreshDelMapLineEvent, and CheckPermission then updates the
        /// Add/Delete Line states.
        /// </summary>
        private void btn_DelLine_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;
            int mapid = int.Parse(tab_map.SelectedTab.Tag.ToString());
            if (m_Maps[mapid].Sites.Count > 1)
            {
                GP_MapLine frm = new GP_MapLine(false, m_Maps[mapid]);
                frm.RefreshDataEvent += new EventHandler(this.RefreshDelMapLineEvent);
                frm.Text = btn_DelLine.Text;
                frm.ShowDialog();
                frm.RefreshDataEvent -= this.RefreshDelMapLineEvent;
                CheckPermission();
            }
            frmSub = false;
        }

        /// <summary>
        /// 保存设备位置
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Writes the moved site positions of every map, not just the selected one, then writes
            // one operation log entry per map.
            OBMEVAN.Data.GPBLL.GP_ElecMap bllElecMap = new OBMEVAN.Data.GPBLL.GP_ElecMap(MainForm._ia);
            foreach (int key in m_Maps.Keys)
            {
                string ids = string.Empty;
                // The keys are copied to a list first, because the loop assigns Sites[tagid] while
                // it runs and would otherwise change the dictionary it is enumerating.
                foreach (int tagid in new List<int>(m_Maps[key].Sites.Keys))
                {
                    MapSite site = m_Maps[key].Sites[tagid];
                    // Only sites moved since they were loaded or last saved are written. The
                    // comparison is with the stored Left/Top.
                    if (site.OvalSite.Left != site.Left || site.OvalSite.Top != site.Top)
                    {
                        OBMEVAN.Data.GPModel.GP_ElecMap m = new OBMEVAN.Data.GPModel.GP_ElecMap();
                        m.MapID = key;
                        m.TagID = tagid;
                        m.PointX = site.OvalSite.Left;
                        m.PointY = site.OvalSite.Top;
                        // On the first failed update the save stops: maps already handled stay
                        // saved and logged, but the grid height below is not stored.
                        if (!bllElecMap.Update(m))
                        {
                            SysDialogs.WarningEx("SSaveDataFailed", "SSite");//保存人员位置失败
                            return;
                        }
                        // The new position becomes the baseline, so a second save without further
                        // moves writes nothing for this site.
                        site.Left = site.OvalSite.Left;
                        site.Top = site.OvalSite.Top;
                        m_Maps[key].Sites[tagid] = site;
                        if (string.IsNullOrEmpty(ids))
                        {
                            ids = tagid.ToString();
                        }
                        else
                        {
                            ids = ids + "," + tagid.ToString();
                        }
                    }
                }

                // One log entry per map, even when nothing moved. For map 3 with tags 4 and 9
                // moved the message is "MapID:3,ID:4,9"; with no moves it is "MapID:3,ID:".
                string msg = "MapID:" + key.ToString() + ",ID:" + ids;
                OperationLog.SaveOperationLog(msg, Operater.modify, "GP_MapTag");    //保存地图监控操作日志
            }

            // Stores the current grid height; the constructor reads it back from "MapTable".
            AppSite.Instance.SetNodeValue("MapTable", grd_DataView.Height.ToString());
            SysDialogs.WarningEx("SSaveDataSuccessed", "SSite");//"保存人员位置成功")
        }

        /// <summary>
        /// Opens the log list modally for the "AccMap" entries, with frmSub set so no other dialog
        /// can open meanwhile. Unlike the edit buttons, CheckPermission never disables it.
        /// </summary>
        private void btn_ShowLog_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;
            LogsInfoForm frm = new LogsInfoForm("AccMap");
            frm.ShowDialog();
            frmSub = false;
        }
    }
}
