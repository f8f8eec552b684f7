/*
 * Localizes forms and user controls from a per-language XML resource file and writes their current
 * texts back into it. LocaleForm drives the main path: ReadResource turns the form's Control
 * entries into a table keyed by lowercased control name, FillProps reflects over the form's fields
 * and applies texts, fonts and grid settings, then OutInfos records each field's text, applies the
 * skin and calls Save. The methods that read or write resources share one static XmlDocument and
 * its root, loaded on demand through the Lang getter, and every edit stays in memory until Save
 * rewrites the file. Combo box value lists and bulk generation use the same document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Xml.Xsl;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevComponents.DotNetBar.Controls;
namespace OBMEVAN.ConfigManager
{
    /// <summary>
    /// 语言资源文件类
    /// </summary>
    public static class initLang
    {
        /// <summary>
        /// Current language code. While it is empty no file has been loaded, and the Lang getter
        /// uses that to trigger the first Load. GridMenuShowAddInChinese and Save read this field
        /// directly rather than through Lang, so they see the empty value if Lang was never read.
        /// </summary>
        static string m_lang = string.Empty;

        /// <summary>
        /// Single document shared by every reader and writer here. Load replaces its contents, the
        /// Get/Set helpers change it in memory, and only Save writes it to disk.
        /// </summary>
        static XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Document element of doc after the last Load. It stays null until then, and ReadResource,
        /// GetFromControlsNode and GetRootNode treat null as the signal to force loading by reading
        /// Lang.
        /// </summary>
        static XmlNode root;

        /// <summary>
        /// 系统语言属性
        /// </summary>
        public static string Lang
        {
            get
            {
                // The first read fills m_lang from the Language setting and loads the matching
                // file. Once m_lang is non-empty, later reads return it without touching AppSite
                // or the file again.
                if (string.IsNullOrEmpty(m_lang))
                {
                    m_lang = AppSite.Instance.GetNodeValueByName("Language");
                    // No stored setting: default to chs and persist it, so the next start finds a
                    // value. Example: an empty Language setting gives m_lang = "chs", the setting
                    // is saved, then Load("chs") runs.
                    if (string.IsNullOrEmpty(m_lang))
                    {
                        m_lang = "chs";
                        AppSite.Instance.SetNodeValue("Language", m_lang);
                        AppSite.Instance.Save();
                    }

                    // m_lang is assigned before Load, so if Load throws, for example on a
                    // malformed XML file, the exception reaches the caller and later reads do not
                    // retry because m_lang is no longer empty.
                    Load(m_lang);
                }

                return m_lang;
            }
            set
            {
                // Assigning always reloads doc from the new language's file, dropping in-memory
                // edits not yet saved for the previous language. The setter records the value with
                // SetNodeValue but does not itself call AppSite.Instance.Save, unlike the getter's
                // default path. Forms already localized keep their current texts until LocaleForm
                // runs on them again.
                m_lang = value;
                AppSite.Instance.SetNodeValue("Language", m_lang);
                Load(m_lang);
            }
        }


        //加载语言文件
        private static void Load(string lang)
        {
            // Files live in a Languages folder beside the executable. The folder is created on
            // demand so the skeleton write below has somewhere to go; Save builds the same path
            // and relies on this method having created the folder.
            string strLangFilePath = Path.GetDirectoryName(Application.ExecutablePath) + @"\Languages";
            DirectoryInfo dir = new DirectoryInfo(strLangFilePath);
            if (!dir.Exists)
            {
                dir.Create();
            }

            // The file name is a fixed prefix followed by the language code and .xml; for example
            // lang "chs" gives a name ending in _chs.xml.
            FileInfo langFile = new FileInfo(dir.FullName + @"\zkemnetman_" + lang + ".xml");
            if (langFile.Exists)
            {
                // XmlDocument.Load replaces the whole contents of the shared doc, and root is
                // refreshed to match the new document.
                doc.Load(langFile.FullName);
                root = doc.DocumentElement;
            }
            else
            {
                // Missing file: a minimal Resource document with one empty MainForm entry is
                // written to disk, and the same text is then loaded from memory so doc and the
                // file start out identical. The StreamWriter creates or overwrites the file in
                // UTF-8.
                StreamWriter sw = new StreamWriter(langFile.FullName);
                sw.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?><Resource><Form><Name>MainForm</Name><Controls></Controls></Form></Resource>");
                sw.Flush();
                sw.Close();
                sw = null;

                doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><Resource><Form><Name>MainForm</Name><Controls></Controls></Form></Resource>");

                root = doc.DocumentElement;
            }
        }

        /// <summary>
        /// 返回默认的Hashtable
        /// </summary>
        /// <param name="frmName"></param>
        /// <returns></returns>
        public static Hashtable ReadResource(string frmName)
        {
            // An empty table rather than null comes back whenever nothing can be read, so callers
            // can test keys without a null check.
            Hashtable tableHash = new Hashtable();
            // Reading Lang is done only for its side effect of loading the file; the local
            // variable is never used.
            if (root == null)
            {
                //加载语言文件
                string lang = Lang;
            }

            if (root != null)
            {
                try
                {
                    // The XPath selects Control children of the Controls element of each Form
                    // whose Name child equals frmName exactly, case included. Example: "MainForm"
                    // matches <Form><Name>MainForm</Name>. A frmName containing an apostrophe
                    // makes the expression invalid, and the outer catch then returns the empty
                    // table.
                    XmlNodeList nodeList = root.SelectNodes("Form[Name='" + frmName + "']/Controls/Control");
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        foreach (XmlNode childNode in nodeList)
                        {
                            // Pumps pending window messages between entries so a large section
                            // does not freeze the UI; event handlers may therefore run in the
                            // middle of this scan.
                            Application.DoEvents();
                            try
                            {
                                // Only entries with exactly two attributes whose first is called
                                // name are used, and the second attribute is taken as the text by
                                // position, whatever it is called. Example: <Control name="btnOK"
                                // text="OK"/> adds key "btnok" with value "OK". Lowercasing the
                                // key lets lookups by control.Name.ToLower() match regardless of
                                // case.
                                if (childNode.Attributes != null && childNode.Attributes.Count == 2)
                                {
                                    if (childNode.Attributes[0].Name.ToLower() == "name")
                                    {
                                        // A duplicate name makes Hashtable.Add throw
                                        // ArgumentException, which the FormatException handler
                                        // does not catch; the empty outer catch then ends the
                                        // scan, and the table keeps only the entries read before
                                        // the duplicate.
                                        tableHash.Add(childNode.Attributes[0].Value.ToLower(), childNode.Attributes[1].Value);
                                    }
                                }
                            }
                            catch (FormatException ex)
                            {
                                Console.WriteLine(ex.ToString());
                            }
                        }
                    }
                }
                catch
                {

                }
            }

            return tableHash;
        }

        /// <summary>
        /// 窗体本地化语言显示
        /// </summary>
        /// <param name="form">窗体控件</param>
        /// <param name="frmName">窗体名称</param>
        public static void LocaleForm(object form, string frmName)
        {
            Hashtable langtable = null;
            // Null form or empty name: nothing is read, changed or written back.
            if (form == null || string.IsNullOrEmpty(frmName))
            {
                return;
            }

            //获取指定窗体的语言集合
            langtable = ReadResource(frmName);
            if (langtable == null)
            {
                langtable = new Hashtable();
            }
            try
            {
                //设定显示控件样式
                Form frm = form as Form;
                //将窗体标题替换成语言资源的标题
                if (frm != null)
                {
                    // The form's own title is stored as an entry whose name equals frmName, which
                    // is how OutInfos writes it, so the lookup uses the lowercased form name. An
                    // empty stored text leaves the title as it is.
                    if (langtable.Contains(frmName.ToLower()))
                    {
                        string strText = (string)langtable[frmName.ToLower()];                    
                        if (!string.IsNullOrEmpty(strText))
                        {                            
                            frm.Text = strText;
                        }
                    }

                    // Every bordered form becomes a fixed single border and every form is centred,
                    // whether or not a language entry exists for it.
                    if (frm.FormBorderStyle != FormBorderStyle.None)
                    {
                        frm.FormBorderStyle = FormBorderStyle.FixedSingle;
                    }
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    // Forms whose Form.Name (not frmName) is mainform, login or frmregister,
                    // compared case-insensitively, keep their maximize and minimize boxes, taskbar
                    // button and AcceptButton; every other form loses them.
                    if (frm.Name.ToLower() != "mainform" && frm.Name.ToLower() != "login" && frm.Name.ToLower() != "frmregister")
                    {
                        frm.MaximizeBox = false;
                        frm.MinimizeBox = false;
                        frm.ShowInTaskbar = false;
                        frm.AcceptButton = null;
                    }

                }
                // Runs for non-Form objects such as user controls too, because the field scan
                // needs only the object's type.
                FillProps(form, langtable);             
            }
            catch (Exception)
            {
            }

            // Write-back happens after localization and outside the try, so the file is refreshed
            // with what the form shows now: existing entries are rewritten with the applied
            // translations, and fields without an entry are added with their designer text.
            // OutInfos ends with Save, so each LocaleForm call rewrites the language file.
            OutInfos(form, frmName);
        }

        /// <summary>
        /// 填充子对象
        /// </summary>
        /// <param name="control"></param>
        /// <param name="langtable"></param>
        public static void FillSubControls(Control.ControlCollection controls, Hashtable langtable)
        {
            // Recursive walk over a control tree. A control whose lowercased name is in the table
            // gets its text, and its children are visited whether or not the parent matched.
            foreach (Control control in controls)
            {
                if (langtable.Contains(control.Name.ToLower()))
                {
                    BaseControl(control, langtable);
                }
                if (control.Controls.Count > 0)
                {
                    FillSubControls(control.Controls, langtable);
                }
            }
        }

        /// <summary>
        /// 设定基础语言类型
        /// </summary>
        /// <param name="control"></param>
        /// <param name="langtable"></param>
        private static void BaseControl(Control control, Hashtable langtable)
        {
            if (control == null)
            {
                return;
            }
            // An empty value in the table leaves both font and text untouched, so a blank entry
            // keeps the designer text. The font from Operater.DefaultFont is applied only together
            // with a translated text.
            if (langtable.ContainsKey(control.Name.ToLower()))
            {
                string strText = (string)langtable[control.Name.ToLower()];
                if (!string.IsNullOrEmpty(strText))
                {
                    control.Font = Operater.DefaultFont;
                    control.Text = strText;
                }
            }
        }

        /// <summary>
        /// 设定标签控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetLable(FieldInfo field, object form, Hashtable langtable)
        {
            // The cast throws if the value is not a Label, but FillProps calls this only for
            // fields declared exactly as Label. AutoSize is switched on only when an entry exists,
            // so a longer translated text grows the label instead of being clipped.
            Label lbl = (Label)field.GetValue(form);
            if (lbl != null)
            {
                if (langtable.ContainsKey(lbl.Name.ToLower()))
                {
                    lbl.AutoSize = true;
                    BaseControl(lbl, langtable);
                }
            }
        }

        /// <summary>
        /// 设定按钮控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetBotton(FieldInfo field, object form, Hashtable langtable)
        {
            // Buttons follow BaseControl's rule: text and font change only for a non-empty entry.
            Button btn = (Button)field.GetValue(form);
            if (btn != null)
            {
                if (langtable.ContainsKey(btn.Name.ToLower()))
                {
                    BaseControl(btn, langtable);
                }
            }
        }

        /// <summary>
        /// 设定菜单控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetToolStripItem(FieldInfo field, object form, Hashtable langtable)
        {
            // ToolStripItem is not a Control, so BaseControl cannot take it and the same non-empty
            // rule is repeated here. FillProps reaches this only for fields declared exactly as
            // ToolStripItem; derived item types have their own branches.
            ToolStripItem btn = (ToolStripItem)field.GetValue(form);
            if (btn != null)
            {
                if (langtable.ContainsKey(btn.Name.ToLower()))
                {
                    string strText = (string)langtable[btn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        btn.Font = Operater.DefaultFont;
                        btn.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定菜单控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetToolStripMenuItem(FieldInfo field, object form, Hashtable langtable)
        {
            // Same rule as SetToolStripItem for fields declared exactly as ToolStripMenuItem.
            // Nothing here walks DropDownItems, so each submenu item is translated only through
            // its own field.
            ToolStripMenuItem btn = (ToolStripMenuItem)field.GetValue(form);
            if (btn != null)
            {
                if (langtable.ContainsKey(btn.Name.ToLower()))
                {
                    string strText = (string)langtable[btn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        btn.Font = Operater.DefaultFont;
                        btn.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定Node控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevNode(FieldInfo field, object form, Hashtable langtable)
        {
            // AdvTree nodes take their font from the tree, so a translated node sets the font of
            // its whole TreeControl rather than of the node alone.
            Node node = (Node)field.GetValue(form);
            if (node != null)
            {
                if (langtable.ContainsKey(node.Name.ToLower()))
                {
                    string strText = (string)langtable[node.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        node.TreeControl.Font = Operater.DefaultFont;
                        node.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定Dev按钮控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevBotton(FieldInfo field, object form, Hashtable langtable)
        {
            // DotNetBar ButtonX, LabelX, PanelEx and GroupPanel are Controls, so these setters
            // only add the key check and hand over to BaseControl.
            DevComponents.DotNetBar.ButtonX devButton = (ButtonX)field.GetValue(form);
            if (devButton != null)
            {
                if (langtable.ContainsKey(devButton.Name.ToLower()))
                {
                    BaseControl(devButton, langtable);
                }
            }
        }

        /// <summary>
        /// 设定Dev标签控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevLabel(FieldInfo field, object form, Hashtable langtable)
        {
            DevComponents.DotNetBar.LabelX devLabel = (LabelX)field.GetValue(form);
            if (devLabel != null)
            {
                if (langtable.ContainsKey(devLabel.Name.ToLower()))
                {
                    BaseControl(devLabel, langtable);
                }
            }
        }

        /// <summary>
        /// 设定Dev面板控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevPanel(FieldInfo field, object form, Hashtable langtable)
        {
            DevComponents.DotNetBar.PanelEx panel = (PanelEx)field.GetValue(form);
            if (panel != null)
            {
                if (langtable.ContainsKey(panel.Name.ToLower()))
                {
                    BaseControl(panel, langtable);
                }
            }
        }

        /// <summary>
        /// 设定Dev面板控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevGroupPanel(FieldInfo field, object form, Hashtable langtable)
        {
            GroupPanel panel = (GroupPanel)field.GetValue(form);
            if (panel != null)
            {
                if (langtable.ContainsKey(panel.Name.ToLower()))
                {
                    BaseControl(panel, langtable);
                }
            }
        }

        /// <summary>
        /// 设定XtraGrid面板的GridColumn控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevXtraGridGridColumn(FieldInfo field, object form, Hashtable langtable)
        {
            // Grid columns are always made read-only and non-editable, and columns without a fixed
            // width get left-aligned cells, even when the table has no entry for them; only the
            // caption and fonts depend on a non-empty entry.
            GridColumn gridColumn = (GridColumn)field.GetValue(form);
            if (gridColumn != null)
            {
                if (!gridColumn.OptionsColumn.FixedWidth)
                {
                    //设置非固定列宽的列显示方式：靠左显示
                    gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                }
                gridColumn.OptionsColumn.ReadOnly = true;
                gridColumn.OptionsColumn.AllowEdit = false;
                if (langtable.ContainsKey(gridColumn.Name.ToLower()))
                {
                    string strText = (string)langtable[gridColumn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        gridColumn.AppearanceHeader.Font = Operater.DefaultFont;
                        gridColumn.AppearanceCell.Font = Operater.DefaultFont;
                        gridColumn.Caption = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定XtraGrid面板的GridView控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevXtraGridGridView(FieldInfo field, object form, Hashtable langtable)
        {
            // Sets an XtraGrid view up for display only: group panel hidden, editing and row
            // add/delete off, single-row selection, column moving off, and CustomDrawRowIndicator
            // attached so the indicator column shows row numbers.
            GridView gridView = (GridView)field.GetValue(form);
            gridView.GridControl.Font = Operater.DefaultFont;
            gridView.OptionsView.ShowGroupPanel = false;
            if (gridView != null)
            {
                // 56 pixels of indicator width leave room for the row numbers
                // CustomDrawRowIndicator writes.
                gridView.IndicatorWidth = 56;
                //设置GroupPanel的提示信息。
                if (String.IsNullOrEmpty(gridView.GroupPanelText))
                {
                    gridView.GroupPanelText = "请拖动需要分组的列到这里";
                }
                #region 不需要注释
                // GroupPanelText ends up as the table's non-empty value if there is one, otherwise
                // the fixed default prompt; OutInfos later writes this text back under the view's
                // name.
                if (langtable.ContainsKey(gridView.Name.ToLower()))
                {
                    string strText = (string)langtable[gridView.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        gridView.GroupPanelText = strText;
                    }
                    else
                    {
                        gridView.GroupPanelText = "请拖动需要分组的列到这里";
                    }
                }
                else
                {
                    gridView.GroupPanelText = "请拖动需要分组的列到这里";
                }
                gridView.PaintStyleName = "Office2003";//2003版样式
                gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
                gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
                gridView.OptionsBehavior.Editable = false;
                gridView.OptionsSelection.MultiSelect = false;
                gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                //绑定绘制行事件 XtraGrid行号
                gridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(CustomDrawRowIndicator);

                // With no rows bound yet there is nothing to select, so the first row is selected
                // only when data is already present.
                if (gridView.RowCount > 0)
                {
                    gridView.SelectRow(0);//选择行
                }
                gridView.OptionsCustomization.AllowColumnMoving = false;

                // SetXraGridViewColWordwrap turns on RowAutoHeight and gives non-fixed-width
                // columns memo editors; RefreshData then makes the view redraw with the new column
                // settings.
                SetXraGridViewColWordwrap(gridView);
                //重新设定列显示
                gridView.RefreshData();
                #endregion
            }
        }

        /// <summary>
        /// 设定XtraGrid面板的GridBand控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevXtraGridGridBand(FieldInfo field, object form, Hashtable langtable)
        {
            // Band captions change only for a non-empty entry; the band's appearance is left as it
            // is.
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand = (DevExpress.XtraGrid.Views.BandedGrid.GridBand)field.GetValue(form);
            if (gridBand != null)
            {
                if (langtable.ContainsKey(gridBand.Name.ToLower()))
                {
                    string strText = (string)langtable[gridBand.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        gridBand.Caption = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定XtraGrid面板的GridBandColumn控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevXtraGridGridBandColumn(FieldInfo field, object form, Hashtable langtable)
        {
            // Banded columns get the same read-only, non-editable and left-alignment treatment as
            // plain grid columns, but only the caption, not the fonts, comes from the table.
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridBandColumn = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn)field.GetValue(form);
            if (gridBandColumn != null)
            {
                if (!gridBandColumn.OptionsColumn.FixedWidth)
                {
                    //设置非固定列宽的列显示方式：靠左显示
                    gridBandColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                }
                gridBandColumn.OptionsColumn.ReadOnly = true;
                gridBandColumn.OptionsColumn.AllowEdit = false;

                if (langtable.ContainsKey(gridBandColumn.Name.ToLower()))
                {
                    string strText = (string)langtable[gridBandColumn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        gridBandColumn.Caption = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定XtraGridView的GridMenuShowing事件的方法
        /// </summary>
        static void GridMenuShowAddInChinese(object sender, GridMenuEventArgs e)
        {
            // Grid menu handler. A column menu opened over the group panel or filter panel is
            // cancelled entirely. When m_lang is empty or en the captions stay in the grid
            // library's own wording; otherwise each caption is passed to ShowMsgInfos.GetInfo with
            // the current caption text as its key.
            if (e != null && e.Menu != null)
            {
                //在分组栏内右击，不显示任何菜单
                if (e.MenuType == GridMenuType.Column)
                {
                    if (e.HitInfo.InGroupPanel || e.HitInfo.InFilterPanel)
                    {
                        e.Allow = false;
                        return;
                    }
                }
                // m_lang is read directly, so if Lang has never been read the value is empty and
                // the menu stays untranslated.
                if( String.IsNullOrEmpty(m_lang) || m_lang.ToLower()=="en")
                    return;

                if (e.Menu != null && e.Menu.Items.Count > 0)
                {
                    if (e.MenuType == GridMenuType.Column && e.HitInfo.Column != null)
                    {
                        // Column header menu: items 0 to 8 are translated and stay visible, every
                        // item from index 9 on is translated and hidden. Example: a 12-item menu
                        // shows items 0 to 8 and hides 9, 10 and 11.
                        for (int i = 0; i < e.Menu.Items.Count; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 1:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 2:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 3:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 4://分组栏
                                    if (e.Menu.View.OptionsView.ShowGroupPanel)
                                    {
                                        e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    }
                                    else
                                    {
                                        e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    }

                                    break;
                                case 5:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 6:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 7:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 8:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 9:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    e.Menu.Items[i].Visible = false;
                                    break;
                                case 10:
                                    if (e.Menu.Items[i].Caption.Trim().ToLower().IndexOf("show") >= 0)
                                    {
                                        e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                        e.Menu.Items[i].Visible = false;
                                    }
                                    else
                                    {
                                        e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                        e.Menu.Items[i].Visible = false;
                                    }
                                    break;
                                case 11:
                                    if (e.Menu.Items[i].Caption.Trim().ToLower().IndexOf("show") >= 0)
                                    {
                                        e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                        e.Menu.Items[i].Visible = false;
                                    }
                                    else
                                    {
                                        e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                        e.Menu.Items[i].Visible = false;
                                    }
                                    break;
                                default:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    e.Menu.Items[i].Visible = false;
                                    break;
                            }
                        }
                    }
                    else if (e.MenuType == GridMenuType.Group)
                    {
                        // Group row menu: items 0 to 3 stay visible, any item from index 4 on is
                        // hidden.
                        for (int i = 0; i < e.Menu.Items.Count; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 1:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 2:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 3:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                default:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    e.Menu.Items[i].Visible = false;
                                    break;
                            }
                        }
                    }
                    else if (e.MenuType == GridMenuType.Summary)
                    {
                        // Footer summary menu: items 0 to 5 stay visible, any item from index 6 on
                        // is hidden.
                        for (int i = 0; i < e.Menu.Items.Count; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 1:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 2:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 3:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 4:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                case 5:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    break;
                                default:
                                    e.Menu.Items[i].Caption = ShowMsgInfos.GetInfo(e.Menu.Items[i].Caption);
                                    e.Menu.Items[i].Visible = false;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 数据表格取得输入焦点时因换行可见全部内容
        /// </summary>
        private static void SetDataViewWordWrap(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Column event handler: turns on automatic row height and gives each non-fixed-width
            // column a new memo editor with LinesCount 0. AllowEdit is switched on around the
            // assignment and off again, leaving the column non-editable. These memo items are not
            // added to the grid's RepositoryItems. The sender must be a GridView, because any
            // other sender leaves view null.
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            view.OptionsView.RowAutoHeight = true;
            for (int i = 0; i < view.Columns.Count; i++)
            {
                if (!view.Columns[i].OptionsColumn.FixedWidth)
                {
                    view.Columns[i].OptionsColumn.AllowEdit = true;
                    DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                    view.Columns[i].ColumnEdit = memo;
                    memo.LinesCount = 0;
                    view.Columns[i].OptionsColumn.AllowEdit = false;
                }
            }
        }

        /// <summary>
        /// 设定列显示超长文本时按空格换行显示
        /// </summary>
        /// <param name="p_XtraGridView">GridView对象</param>
        /// <param name="p_FieldName">列名</param>
        public static void SetXraGridViewColWordwrap(DevExpress.XtraGrid.Views.Grid.GridView p_XtraGridView, string p_FieldName)
        {
            // The column is looked up by field name; a name with no matching column yields null,
            // and the first access to column then throws.
            DevExpress.XtraGrid.Columns.GridColumn column = p_XtraGridView.Columns[p_FieldName];
            // Row auto height lets rows grow with memo-edited content. The cell's WordWrap is set
            // to NoWrap, and UseTextOptions is switched on so that text setting takes effect.
            if (!p_XtraGridView.OptionsView.RowAutoHeight)
            {
                p_XtraGridView.OptionsView.RowAutoHeight = true;
            }
            if (!column.AppearanceCell.Options.UseTextOptions)
            {
                column.AppearanceCell.Options.UseTextOptions = true;
            }
            if (column.AppearanceCell.TextOptions.WordWrap != WordWrap.NoWrap)
            {
                column.AppearanceCell.TextOptions.WordWrap = WordWrap.NoWrap;
            }
            DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit = null;
            DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem = column.ColumnEdit;
            // An existing memo editor is reused. Any other editor is removed from the grid's
            // repository and disposed before a new memo editor is made, so another column sharing
            // that same repository item loses it as well.
            if (repositoryItem != null)
            {
                if (repositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit)
                {
                    repositoryItemMemoEdit = repositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit;
                }
                else
                {
                    p_XtraGridView.GridControl.RepositoryItems.Remove(repositoryItem);
                    repositoryItem.Dispose();
                }
            }
            // New memo editors are registered in GridControl.RepositoryItems before being
            // assigned, so the grid owns and disposes them.
            if (repositoryItemMemoEdit == null)
            {
                repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                p_XtraGridView.GridControl.RepositoryItems.Add(repositoryItemMemoEdit);
                column.ColumnEdit = repositoryItemMemoEdit;
            }
        }

        /// <summary>
        /// 设定列显示超长文本时按空格换行显示
        /// </summary>
        /// <param name="p_XtraGridView">GridView对象</param>
        public static void SetXraGridViewColWordwrap(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            #region 设置GridView的选项
            // Whole-view counterpart of the per-column method: the view's Row appearance gets
            // UseTextOptions on and WordWrap NoWrap, and the editor swap runs for every column
            // whose width is not fixed; fixed-width columns keep their editors.
            if (!gridView.OptionsView.RowAutoHeight)
            {
                gridView.OptionsView.RowAutoHeight = true;
            }
            if (!gridView.Appearance.Row.Options.UseTextOptions)
            {
                gridView.Appearance.Row.Options.UseTextOptions = true;
            }
            if (gridView.Appearance.Row.TextOptions.WordWrap != WordWrap.NoWrap)
            {
                gridView.Appearance.Row.TextOptions.WordWrap = WordWrap.NoWrap;
            }
            #endregion
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (!gridView.Columns[i].OptionsColumn.FixedWidth)
                {
                    DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit = null;
                    DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem = gridView.Columns[i].ColumnEdit;
                    if (repositoryItem != null)
                    {
                        if (repositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit)
                        {
                            repositoryItemMemoEdit = repositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit;
                        }
                        else
                        {
                            gridView.GridControl.RepositoryItems.Remove(repositoryItem);
                            repositoryItem.Dispose();
                        }
                    }
                    if (repositoryItemMemoEdit == null)
                    {
                        repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                        gridView.GridControl.RepositoryItems.Add(repositoryItemMemoEdit);
                        gridView.Columns[i].ColumnEdit = repositoryItemMemoEdit;
                    }
                }
            }
        }

        /// <summary>
        /// 设定Dt_列表的控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDataGridViewTextBoxColumn(FieldInfo field, object form, Hashtable langtable)
        {
            // DataGridView columns are not controls; the translation goes to HeaderText under the
            // same non-empty rule.
            System.Windows.Forms.DataGridViewTextBoxColumn objDtTextBoxColumn = (System.Windows.Forms.DataGridViewTextBoxColumn)field.GetValue(form);
            if (objDtTextBoxColumn != null)
            {
                if (langtable.ContainsKey(objDtTextBoxColumn.Name.ToLower()))
                {
                    string strText = (string)langtable[objDtTextBoxColumn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objDtTextBoxColumn.HeaderText = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定DataGridViewCheckBoxColumn控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDataGridViewCheckBoxColumn(FieldInfo field, object form, Hashtable langtable)
        {
            // Checkbox columns follow the same HeaderText rule as text box columns.
            System.Windows.Forms.DataGridViewCheckBoxColumn objDtCheckBoxColumn = (System.Windows.Forms.DataGridViewCheckBoxColumn)field.GetValue(form);
            if (objDtCheckBoxColumn != null)
            {
                if (langtable.ContainsKey(objDtCheckBoxColumn.Name.ToLower()))
                {
                    string strText = (string)langtable[objDtCheckBoxColumn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objDtCheckBoxColumn.HeaderText = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 填充参数
        /// </summary>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        public static void FillProps(object form, Hashtable langtable)
        {
            // Visits the fields declared on the object's runtime type, public and non-public;
            // private fields declared in a base form class are not returned by GetFields, so
            // controls declared there are not visited. Each field is matched by its exact declared
            // type, so a field typed as a subclass of Label or Button matches none of the
            // branches, and the first matching branch wins.
            FieldInfo[] fields = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                // The try wraps the whole loop: an exception from one setter stops the scan, the
                // remaining fields stay unlocalized, and the exception is only written to the
                // console.
                for (int i = 0; i < fields.Length; i++)
                {
                    // Pumps window messages between fields so the UI keeps responding while a
                    // large form is scanned.
                    Application.DoEvents();
                    if (typeof(Label) == fields[i].FieldType) { SetLable(fields[i], form, langtable); }
                    else if (typeof(Button) == fields[i].FieldType) { SetBotton(fields[i], form, langtable); }
                    else if (typeof(ToolStripItem) == fields[i].FieldType) { SetToolStripItem(fields[i], form, langtable); }
                    else if (typeof(ToolStripMenuItem) == fields[i].FieldType) { SetToolStripMenuItem(fields[i], form, langtable); }

                    else if (typeof(Node) == fields[i].FieldType) { SetDevNode(fields[i], form, langtable); }
                    else if (typeof(DevComponents.DotNetBar.ButtonX) == fields[i].FieldType) { SetDevBotton(fields[i], form, langtable); }
                    else if (typeof(DevComponents.DotNetBar.LabelX) == fields[i].FieldType) { SetDevLabel(fields[i], form, langtable); }
                    else if (typeof(DevComponents.DotNetBar.Controls.GroupPanel) == fields[i].FieldType) { SetDevGroupPanel(fields[i], form, langtable); }
                    else if (typeof(DevComponents.DotNetBar.PanelEx) == fields[i].FieldType) { SetDevPanel(fields[i], form, langtable); }

                    else if (typeof(DevExpress.XtraGrid.Columns.GridColumn) == fields[i].FieldType) { SetDevXtraGridGridColumn(fields[i], form, langtable); }
                    else if (typeof(DataGridViewTextBoxColumn) == fields[i].FieldType) { SetDataGridViewTextBoxColumn(fields[i], form, langtable); }
                    else if (typeof(DataGridViewCheckBoxColumn) == fields[i].FieldType) { SetDataGridViewCheckBoxColumn(fields[i], form, langtable); }
                    else if (typeof(DevExpress.XtraGrid.Views.Grid.GridView) == fields[i].FieldType) { SetDevXtraGridGridView(fields[i], form, langtable); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.GridBand) == fields[i].FieldType) { SetDevXtraGridGridBand(fields[i], form, langtable); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn) == fields[i].FieldType) { SetDevXtraGridGridBandColumn(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.ToolStripButton) == fields[i].FieldType) { SetToolStripButton(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.ToolStripDropDownButton) == fields[i].FieldType) { SetToolStripDropDownButton(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.CheckBox) == fields[i].FieldType) { SetCheckBox(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.RadioButton) == fields[i].FieldType) { SetRadioButton(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.ColumnHeader) == fields[i].FieldType) { SetColumnHeader(fields[i], form, langtable); }
                    else if (typeof(DevComponents.DotNetBar.Controls.CheckBoxX) == fields[i].FieldType) { SetCheckBoxX(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.GroupBox) == fields[i].FieldType) { SetGroupBox(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.TabPage) == fields[i].FieldType) { SetTabPage(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.TreeView) == fields[i].FieldType) { SetTreeView(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.LinkLabel) == fields[i].FieldType) { SetLinkLabel(fields[i], form, langtable); }
                    else if (typeof(DevComponents.DotNetBar.TabItem) == fields[i].FieldType) { SetTabItem(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.ToolStripStatusLabel) == fields[i].FieldType) { SetToolStripStatusLabel(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.ComboBox) == fields[i].FieldType)
                    {
                        // ComboBox fields get no text lookup: each one is switched to
                        // DropDownList, which stops free typing, and given the default font.
                        System.Windows.Forms.ComboBox cb = (System.Windows.Forms.ComboBox)fields[i].GetValue(form);
                        if (cb != null)
                        {
                            cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                            cb.Font = Operater.DefaultFont;
                        }
                    }
                    else if (typeof(DataGridViewComboBoxColumn) == fields[i].FieldType) { SetDataGridViewComboBoxColumn(fields[i], form, langtable); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.GridBand) == fields[i].FieldType) { SetDevXtraViewsBandedGridGridBand(fields[i], form, langtable); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn) == fields[i].FieldType) { SetDevXtraViewsBandedGridBandedGridColumn(fields[i], form, langtable); }
                    else if (typeof(DevExpress.XtraTab.XtraTabControl) == fields[i].FieldType) { LocalizeXtraTabControl(fields[i], form, langtable); }
                    else if (typeof(DevComponents.DotNetBar.TabControl) == fields[i].FieldType) { LocalizeDotNetBarTabControl(fields[i], form, langtable); }
                    else if (typeof(System.Windows.Forms.TextBox) == fields[i].FieldType) { LocalizeWinFormTextBox(fields[i], form, langtable); }
                    else if (typeof(DevExpress.XtraEditors.DateEdit) == fields[i].FieldType) { localizeXtraDateEdit(fields[i], form, langtable); }
                    else if (typeof(DataGridViewX) == fields[i].FieldType) { LocalizeDataGridViewX(fields[i], form, langtable); }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 设置DataGridView的字体
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        static void LocalizeDataGridViewX(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // This and the next font-only helpers take langtable only for the null check; they
            // never read an entry from it.
            DataGridViewX dataGrid = fieldInfo.GetValue(form) as DataGridViewX;
            if (form == null || langtable == null || dataGrid == null) { return; }
            dataGrid.Font = Operater.DefaultFont;
        }


        /// <summary>
        /// 设置 DevExpress.XtraEditors.DataEdit 的字体
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        static void localizeXtraDateEdit(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // DateEdit editors only receive the default font here; their mask and empty-value
            // handling happen in OutInfos.
            DevExpress.XtraEditors.DateEdit dataEdit = fieldInfo.GetValue(form) as DevExpress.XtraEditors.DateEdit;
            if (form == null || langtable == null || dataEdit == null) { return; }
            dataEdit.Font = Operater.DefaultFont;
        }

        /// <summary>
        /// 设置  TextBox 的字体
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        static void LocalizeWinFormTextBox(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Text boxes keep their content; only the font is set.
            TextBox txt = fieldInfo.GetValue(form) as TextBox;
            if (form == null || langtable == null || txt == null) { return; }
            txt.Font = Operater.DefaultFont;

        }


        /// <summary>
        /// 设置 DevComponents.DotNetBar.TabControl 的字体
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        static void LocalizeDotNetBarTabControl(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Both the normal and the selected-tab font are set, so switching tabs does not change
            // the font.
            DevComponents.DotNetBar.TabControl tab = fieldInfo.GetValue(form) as DevComponents.DotNetBar.TabControl;
            if (form == null || langtable == null || tab == null) { return; }
            tab.Font = Operater.DefaultFont;
            tab.SelectedTabFont = Operater.DefaultFont;
        }

        /// <summary>
        /// 设置 DevExpress.XtraTab.XtraTabControl 的字体
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        static void LocalizeXtraTabControl(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Tab pages are reached through the control's TabPages collection rather than as
            // separate fields. Unlike most setters, Contains alone decides, so an entry that is
            // present but empty sets an empty page caption.
            DevExpress.XtraTab.XtraTabControl xtraTabControl = fieldInfo.GetValue(form) as DevExpress.XtraTab.XtraTabControl;
            DevExpress.XtraTab.XtraTabPage xtraTabPage;
            if (form == null || langtable == null || xtraTabControl == null) { return; }
            xtraTabControl.Font = Operater.DefaultFont;
            for (int i = 0; i < xtraTabControl.TabPages.Count; i++)
            {
                xtraTabPage = xtraTabControl.TabPages[i];
                xtraTabPage.Appearance.Header.Font = Operater.DefaultFont;
                if (langtable.Contains(xtraTabPage.Name.ToLower()))
                {
                    xtraTabPage.Text = (string)langtable[xtraTabPage.Name.ToLower()];
                }
            }
        }

        /// <summary>
        /// 设定DataGridViewComboBoxColumn控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDataGridViewComboBoxColumn(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Combo box columns follow the same HeaderText rule as the other DataGridView columns.
            System.Windows.Forms.DataGridViewComboBoxColumn objDtComboXColumn = (System.Windows.Forms.DataGridViewComboBoxColumn)fieldInfo.GetValue(form);
            if (objDtComboXColumn != null)
            {
                if (langtable.ContainsKey(objDtComboXColumn.Name.ToLower()))
                {
                    string strText = (string)langtable[objDtComboXColumn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objDtComboXColumn.HeaderText = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定ToolStripStatusLabel控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetToolStripStatusLabel(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Status strip labels are ToolStripItems, so font and text are set directly under the
            // non-empty rule.
            ToolStripStatusLabel objTSStatusLabel = (ToolStripStatusLabel)fieldInfo.GetValue(form);
            if (objTSStatusLabel != null)
            {
                if (langtable.ContainsKey(objTSStatusLabel.Name.ToLower()))
                {
                    string strText = (string)langtable[objTSStatusLabel.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objTSStatusLabel.Font = Operater.DefaultFont;
                        objTSStatusLabel.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定TabItem控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetTabItem(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // The font goes to the tab item's Parent control, so one translated item changes the
            // font of its whole tab strip.
            TabItem objTSTabItem = (TabItem)fieldInfo.GetValue(form);
            if (objTSTabItem != null)
            {
                if (langtable.ContainsKey(objTSTabItem.Name.ToLower()))
                {
                    string strText = (string)langtable[objTSTabItem.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objTSTabItem.Parent.Font = Operater.DefaultFont;
                        objTSTabItem.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定LinkLabel控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetLinkLabel(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Link labels follow the non-empty rule; the link area is not adjusted to the new
            // text.
            LinkLabel objLinkLabel = (LinkLabel)fieldInfo.GetValue(form);
            if (objLinkLabel != null)
            {
                if (langtable.ContainsKey(objLinkLabel.Name.ToLower()))
                {
                    string strText = (string)langtable[objLinkLabel.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objLinkLabel.Font = Operater.DefaultFont;
                        objLinkLabel.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定GroupBox控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetGroupBox(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Group box captions follow the non-empty rule; child controls are handled through
            // their own fields.
            GroupBox objGroupBox = (GroupBox)fieldInfo.GetValue(form);
            if (objGroupBox != null)
            {
                if (langtable.ContainsKey(objGroupBox.Name.ToLower()))
                {
                    string strText = (string)langtable[objGroupBox.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objGroupBox.Font = Operater.DefaultFont;
                        objGroupBox.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定tabpage控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetTabPage(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Tab page captions follow the non-empty rule; OutInfos has no TabPage branch, so
            // these entries are never written back to the file and must be added to it by hand.
            TabPage objTabPage = (TabPage)fieldInfo.GetValue(form);
            if (objTabPage != null)
            {
                if (langtable.ContainsKey(objTabPage.Name.ToLower()))
                {
                    string strText = (string)langtable[objTabPage.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objTabPage.Font = Operater.DefaultFont;
                        objTabPage.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定TreeView控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetTreeView(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // Only the root nodes and their direct children are translated; deeper levels are not
            // visited. The Hashtable indexer returns null for a missing key, so nodes without an
            // entry keep their text. The tree font is set even when no node is translated, and
            // tree nodes are never written back by OutInfos.
            TreeView treeView = (TreeView)fieldInfo.GetValue(form);
            if (treeView != null)
            {
                treeView.Font = Operater.DefaultFont;
                foreach (TreeNode tn in treeView.Nodes)
                {
                    string strText = (string)langtable[tn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        tn.Text = (string)langtable[tn.Name.ToLower()];
                    }
                    foreach (TreeNode chiltn in tn.Nodes)
                    {
                        strText = (string)langtable[chiltn.Name.ToLower()];
                        if (!string.IsNullOrEmpty(strText))
                        {
                            chiltn.Text = strText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设定CheckBoxX控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetCheckBoxX(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // CheckBoxX follows the same non-empty rule for font and text.
            DevComponents.DotNetBar.Controls.CheckBoxX objCheckBoxX = (DevComponents.DotNetBar.Controls.CheckBoxX)fieldInfo.GetValue(form);
            if (objCheckBoxX != null)
            {
                if (langtable.ContainsKey(objCheckBoxX.Name.ToLower()))
                {
                    string strText = (string)langtable[objCheckBoxX.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objCheckBoxX.Font = Operater.DefaultFont;
                        objCheckBoxX.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定ColumnHeader控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetColumnHeader(FieldInfo fieldInfo, object form, Hashtable langtable)
        {
            // ListView column headers are not controls and keep their font; only the text changes.
            System.Windows.Forms.ColumnHeader objColumnHeader = (System.Windows.Forms.ColumnHeader)fieldInfo.GetValue(form);
            if (objColumnHeader != null)
            {
                if (langtable.ContainsKey(objColumnHeader.Name.ToLower()))
                {
                    string strText = (string)langtable[objColumnHeader.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objColumnHeader.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定RadioButton控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetRadioButton(FieldInfo field, object form, Hashtable langtable)
        {
            // Radio buttons follow the same non-empty rule for font and text.
            System.Windows.Forms.RadioButton objRadioButton = (System.Windows.Forms.RadioButton)field.GetValue(form);
            if (objRadioButton != null)
            {
                if (langtable.ContainsKey(objRadioButton.Name.ToLower()))
                {
                    string strText = (string)langtable[objRadioButton.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objRadioButton.Font = Operater.DefaultFont;
                        objRadioButton.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定CheckBox控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetCheckBox(FieldInfo field, object form, Hashtable langtable)
        {
            // Check boxes follow the same non-empty rule for font and text.
            System.Windows.Forms.CheckBox objCheckBox = (System.Windows.Forms.CheckBox)field.GetValue(form);
            if (objCheckBox != null)
            {
                if (langtable.ContainsKey(objCheckBox.Name.ToLower()))
                {
                    string strText = (string)langtable[objCheckBox.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        objCheckBox.Font = Operater.DefaultFont;
                        objCheckBox.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定ToolStrip菜单控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetToolStripDropDownButton(FieldInfo field, object form, Hashtable langtable)
        {
            // Dropdown buttons get font and text only; their dropdown items are handled through
            // their own fields.
            ToolStripDropDownButton dropDownButton = (ToolStripDropDownButton)field.GetValue(form);
            if (dropDownButton != null)
            {
                if (langtable.ContainsKey(dropDownButton.Name.ToLower()))
                {
                    string strText = (string)langtable[dropDownButton.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        dropDownButton.Font = Operater.DefaultFont;
                        dropDownButton.Text = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定ToolStrip按钮控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetToolStripButton(FieldInfo field, object form, Hashtable langtable)
        {
            // ToolStrip buttons follow the same non-empty rule for font and text.
            ToolStripButton btn = (ToolStripButton)field.GetValue(form);
            if (btn != null)
            {
                if (langtable.ContainsKey(btn.Name.ToLower()))
                {
                    string strText = (string)langtable[btn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        btn.Font = Operater.DefaultFont;
                        btn.Text = strText;
                    }
                }
            }
        }


        /// <summary>
        /// 设定GridBand控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevXtraViewsBandedGridGridBand(FieldInfo field, object form, Hashtable langtable)
        {
            // Header font and caption for a band, applied only when a non-empty entry exists.
            DevExpress.XtraGrid.Views.BandedGrid.GridBand btn = (DevExpress.XtraGrid.Views.BandedGrid.GridBand)field.GetValue(form);
            if (btn != null)
            {
                if (langtable.ContainsKey(btn.Name.ToLower()))
                {
                    string strText = (string)langtable[btn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        btn.AppearanceHeader.Font = Operater.DefaultFont;
                        btn.Caption = strText;
                    }
                }
            }
        }

        /// <summary>
        /// 设定BandedGridColumn控件
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        private static void SetDevXtraViewsBandedGridBandedGridColumn(FieldInfo field, object form, Hashtable langtable)
        {
            // Header and cell fonts plus caption for a banded column, applied only when a
            // non-empty entry exists.
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn btn = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn)field.GetValue(form);
            if (btn != null)
            {
                if (langtable.ContainsKey(btn.Name.ToLower()))
                {
                    string strText = (string)langtable[btn.Name.ToLower()];
                    if (!string.IsNullOrEmpty(strText))
                    {
                        btn.AppearanceHeader.Font = Operater.DefaultFont;
                        btn.AppearanceCell.Font = Operater.DefaultFont;
                        btn.Caption = strText;
                    }
                }
            }
        }

        #region 输出控件信息到语言文件中

        /// <summary>
        /// 输出控件的信息
        /// </summary>
        /// <param name="form"></param>
        /// <param name="langtable"></param>
        public static void OutInfos(object form, string formName)
        {
            // Write-back pass: each field of a recognized type contributes its Name and current
            // text to the form's Controls node, the skin is applied when enabled, and the whole
            // document is saved.
            if (string.IsNullOrEmpty(formName))
            {
                return;
            }
            // Finds or creates the Form entry for formName; null comes back only when no document
            // could be loaded.
            XmlNode controlsNode = GetFromControlsNode(formName);
            if (controlsNode == null)
            {
                return;
            }
            // This runs outside the try, so a null form throws to the caller; LocaleForm never
            // passes null.
            FieldInfo[] fields = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                Form controlForm = form as Form;
                if (controlForm != null)
                {
                    // The form's title is stored under formName itself, the key LocaleForm looks
                    // up for the title.
                    SetControlNodeValue(formName, controlForm.Text, controlsNode);
                }

                // Same exact-type dispatch as FillProps, but the lists differ: TextBox, ComboBox,
                // TabPage, TreeView, DotNetBar TabControl and DataGridViewX fields are not written
                // here.
                for (int i = 0; i < fields.Length; i++)
                {
                    // Pumps window messages between fields, as in FillProps, so the UI stays
                    // responsive during the scan.
                    Application.DoEvents();
                    if (typeof(Label) == fields[i].FieldType) { OutLable(fields[i], form, controlsNode); }
                    else if (typeof(Button) == fields[i].FieldType) { OutBotton(fields[i], form, controlsNode); }
                    else if (typeof(ToolStripItem) == fields[i].FieldType) { OutToolStripItem(fields[i], form, controlsNode); }
                    else if (typeof(ToolStripMenuItem) == fields[i].FieldType) { OutToolStripMenuItem(fields[i], form, controlsNode); }

                    else if (typeof(Node) == fields[i].FieldType) { OutDevNode(fields[i], form, controlsNode); }
                    else if (typeof(DevComponents.DotNetBar.ButtonX) == fields[i].FieldType) { OutDevBotton(fields[i], form, controlsNode); }
                    else if (typeof(DevComponents.DotNetBar.LabelX) == fields[i].FieldType) { OutDevLabel(fields[i], form, controlsNode); }
                    else if (typeof(DevComponents.DotNetBar.Controls.GroupPanel) == fields[i].FieldType) { OutDevGroupPanel(fields[i], form, controlsNode); }
                    else if (typeof(DevComponents.DotNetBar.PanelEx) == fields[i].FieldType) { OutDevPanel(fields[i], form, controlsNode); }

                    else if (typeof(DevExpress.XtraGrid.Columns.GridColumn) == fields[i].FieldType) { OutDevXtraGridGridColumn(fields[i], form, controlsNode); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.GridBand) == fields[i].FieldType) { OutDevXtraGridGridBand(fields[i], form, controlsNode); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn) == fields[i].FieldType) { OutDevXtraGridGridBandColumn(fields[i], form, controlsNode); }
                    else if (typeof(DataGridViewTextBoxColumn) == fields[i].FieldType) { OutDataGridViewTextBoxColumn(fields[i], form, controlsNode); }
                    else if (typeof(DataGridViewCheckBoxColumn) == fields[i].FieldType) { OutDataGridViewCheckBoxColumn(fields[i], form, controlsNode); }
                    else if (typeof(DevExpress.XtraGrid.Views.Grid.GridView) == fields[i].FieldType) { OutDataGridViewGroupPanelText(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.ToolStripButton) == fields[i].FieldType) { OutToolStripButton(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.ToolStripDropDownButton) == fields[i].FieldType) { OutToolStripDropDownButton(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.CheckBox) == fields[i].FieldType) { OutCheckBox(fields[i], form, controlsNode); }
                    else if (typeof(DevComponents.DotNetBar.Controls.CheckBoxX) == fields[i].FieldType) { OutCheckBoxX(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.RadioButton) == fields[i].FieldType) { OutRadioButton(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.ColumnHeader) == fields[i].FieldType) { OutColumnHeader(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.GroupBox) == fields[i].FieldType) { OutGroupBox(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.LinkLabel) == fields[i].FieldType) { OutLinkLabel(fields[i], form, controlsNode); }
                    else if (typeof(DevComponents.DotNetBar.TabItem) == fields[i].FieldType) { OutTabItem(fields[i], form, controlsNode); }
                    else if (typeof(System.Windows.Forms.ToolStripStatusLabel) == fields[i].FieldType) { OutToolStripStatusLabel(fields[i], form, controlsNode); }
                    else if (typeof(DataGridViewComboBoxColumn) == fields[i].FieldType) { OutDataGridViewComboBoxColumn(fields[i], form, controlsNode); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.GridBand) == fields[i].FieldType) { OutDataXtraGridViewsBandedGridGridBand(fields[i], form, controlsNode); }
                    else if (typeof(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn) == fields[i].FieldType) { OutDataXtraGridViewsBandedGridBandedGridColumn(fields[i], form, controlsNode); }
                    else if (typeof(DevExpress.XtraTab.XtraTabControl) == fields[i].FieldType) { OutXtraTabControlLocalizedString(fields[i], form, controlsNode); }
                    else if (typeof(DevExpress.XtraEditors.DateEdit) == fields[i].FieldType)
                    {
                        // DateEdit fields are not written to the file; they are set up here
                        // instead: clear button hidden, advancing-caret date mask, and an empty
                        // value replaced with the current time.
                        DevExpress.XtraEditors.DateEdit datEdit = fields[i].GetValue(form) as DevExpress.XtraEditors.DateEdit;
                        if (datEdit != null)
                        {
                            datEdit.Properties.ShowClear = false;
                            datEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
                            if (datEdit.EditValue == null)
                            {
                                datEdit.EditValue = DateTime.Now;
                            }

                        }
                    }

                    #region 根据皮肤参数设置界面

                    // When SkinOption is 1, ChangeSkin runs for every field whatever its type,
                    // including fields none of the branches above matched; types it does not know
                    // are left alone.
                    switch (SkinParameters.SkinOption)
                    {
                        case 1: //亮肤
                            {
                                ChangeSkin(fields[i], form);
                            }
                            break;
                        case 0://默认(无皮肤)
                        default:
                            break;
                    }
                    #endregion
                }

                #region 根据皮肤参数设置界面

                // Form-level skin, applied after all fields so the container's colours are set
                // last.
                switch (SkinParameters.SkinOption)
                {
                    case 1: //亮肤
                        {
                            if (form is UserControl)
                            {
                                // The user control type with this exact full name keeps its own
                                // background; every other user control gets the form colour and
                                // loses its background image.
                                if ((form as UserControl).GetType().ToString() != "OBMEVAN.Access.DevControl")
                                {
                                    (form as UserControl).BackColor = SkinParameters.FormBackColor;
                                    (form as UserControl).BackgroundImage = null;
                                }
                            }
                            // These are independent ifs, so an Office2007Form also goes through
                            // the Form branch below.
                            if (form is Office2007Form)
                            {
                                Office2007Form f = (form as Office2007Form);
                                f.Office2007ColorTable = DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black;
                                f.EnableCustomStyle = true;
                                f.BackColor = SkinParameters.FormBackColor;
                            }
                            if (form is Form)
                            {
                                (form as Form).ShowIcon = false;
                                (form as Form).BackColor = SkinParameters.FormBackColor;
                                // A zero-size client area makes the Bitmap constructor in
                                // SetFormBackImg throw, and the catch below then skips Save.
                                SetFormBackImg((form as Form), SkinParameters.FormBackColor);
                            }
                        }
                        break;
                    case 0://默认(无皮肤)
                    default:
                        break;
                }

                #endregion

                // Save runs on each call, rewriting the language file even when nothing changed.
                Save();
             }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 设置界面效果
        /// </summary>
        /// <param name="fi">控件信息</param>
        /// <param name="form">界面</param>
        private static void ChangeSkin(FieldInfo fi, object form)
        {
            // Colour pass for one field. Control values get foreground and background from two
            // independent if-chains, while non-control components, grid bands and grid views, go
            // to the else branch. The tests use is, so subclasses match too; a LinkLabel is a
            // Label and gets the text colour and a transparent background.
            object fieldValue = fi.GetValue(form);
            if (fieldValue == null)
            {
                return;
            }

            Control ctrl = fi.GetValue(form) as Control;
            if (ctrl != null) //fi該元素是Control
            {
                // First chain: foreground colour. ButtonX and PanelEx have their own paths, the
                // panel's colour being set on its Style object.
                if ((fieldValue is Label) ||
                    (fieldValue is System.Windows.Forms.Button) ||
                    (fieldValue is System.Windows.Forms.ToolStrip) ||
                    (fieldValue is LabelX) ||
                    (fieldValue is System.Windows.Forms.CheckBox) ||
                    (fieldValue is System.Windows.Forms.RadioButton) ||
                    (fieldValue is System.Windows.Forms.GroupBox)
                   )
                {

                    ctrl.ForeColor = SkinParameters.TextColor;
                }
                else if (fieldValue is DevComponents.DotNetBar.ButtonX)
                {
                    ButtonX btn = fieldValue as ButtonX;
                    if (btn != null)
                        btn.ForeColor = SkinParameters.TextColor;
                }
                else if (fieldValue is PanelEx)
                {

                    PanelEx pnl = fieldValue as PanelEx;
                    if (pnl != null)
                        pnl.Style.ForeColor.Color = SkinParameters.TextColor;
                }


                // Second chain: background, where only the first match applies. ComboBoxEx is
                // tested before the plain ComboBox test so it gets its custom back colour through
                // UseCustomBackColor. Panels and group boxes docked Fill take the form colour and
                // all others become transparent.
                if ((fieldValue is Label) || (fieldValue is System.Windows.Forms.CheckBox) || (fieldValue is System.Windows.Forms.RadioButton) || (fieldValue is CheckBoxX) || (fieldValue is LabelX))
                    ctrl.BackColor = Color.Transparent;
                else if (fieldValue is ComboBoxEx)
                {
                    ComboBoxEx cbo = (fieldValue as ComboBoxEx);
                    cbo.UseCustomBackColor = true; cbo.BackColor = SkinParameters.EditBoxBackColor;
                }
                else if ((fieldValue is TextBox || fieldValue is ComboBox || fieldValue is NumericUpDown || (fieldValue is TreeView)))
                    ctrl.BackColor = SkinParameters.EditBoxBackColor;
                else if (fieldValue is PanelEx)
                {

                    PanelEx pnl = fieldValue as PanelEx;
                    if (pnl != null)
                    {
                        // The panel's gradient uses the title panel colours instead of its plain
                        // BackColor.
                        pnl.Style.BackColor1.Color = SkinParameters.TitlePanelBackColor1;//未选中标签时panel背景色
                        pnl.Style.BackColor2.Color = SkinParameters.TitlePanelBackColor2;
                    }
                }
                else if ((fieldValue is System.Windows.Forms.Panel) || (fieldValue is System.Windows.Forms.GroupBox))
                    ctrl.BackColor = (ctrl.Dock == DockStyle.Fill) ? SkinParameters.FormBackColor
                                                                    : System.Drawing.Color.Transparent;
                else if (fieldValue is System.Windows.Forms.DateTimePicker)
                {
                    // The drop-down calendar gets the edit box colour as well as the box itself.
                    System.Windows.Forms.DateTimePicker dtp = fieldValue as System.Windows.Forms.DateTimePicker;
                    dtp.BackColor = SkinParameters.EditBoxBackColor;
                    dtp.CalendarMonthBackground = SkinParameters.EditBoxBackColor;
                    dtp.CalendarTitleBackColor = SkinParameters.EditBoxBackColor;
                }
                else if (fieldValue is DevExpress.XtraEditors.DateEdit)
                {
                    DevExpress.XtraEditors.DateEdit dateEdit = fieldValue as DevExpress.XtraEditors.DateEdit;
                    dateEdit.Properties.Appearance.BackColor = SkinParameters.EditBoxBackColor;
                    dateEdit.Properties.AppearanceDropDown.BackColor = SkinParameters.EditBoxBackColor;
                    dateEdit.Properties.AppearanceDropDown.BackColor2 = SkinParameters.EditBoxBackColor;
                    dateEdit.Properties.AppearanceDropDown.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    dateEdit.Properties.ShowClear = false;
                    dateEdit.Properties.ShowToday = false;
                    // As in OutInfos, a DateEdit with no value shows the current time.
                    if (dateEdit.EditValue == null)
                    {
                        dateEdit.EditValue = DateTime.Now;
                    }
                }
                else if (fieldValue is System.Windows.Forms.ToolStrip)
                    ctrl.BackColor = SkinParameters.ToolBarBackColor2;
                else if (fieldValue is DevComponents.DotNetBar.ButtonX)
                {
                }
                else if (fieldValue is DevExpress.XtraTab.XtraTabControl)
                {
                    // The default look-and-feel is switched off so the explicit UltraFlat style
                    // and header colours take effect; each page's header and client area are then
                    // coloured one by one.
                    DevExpress.XtraTab.XtraTabControl control = fieldValue as DevExpress.XtraTab.XtraTabControl;
                    control.LookAndFeel.UseDefaultLookAndFeel = false;
                    control.LookAndFeel.UseWindowsXPTheme = false;
                    control.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
                    control.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    control.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    control.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    control.AppearancePage.Header.BackColor = SkinParameters.FormBackColor;
                    control.AppearancePage.Header.BackColor2 = SkinParameters.GridBackColor;
                    control.AppearancePage.HeaderActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    control.AppearancePage.HeaderActive.BackColor = SkinParameters.FormBackColor;
                    control.AppearancePage.HeaderActive.BackColor2 = SkinParameters.GridBackColor;

                    foreach (DevExpress.XtraTab.XtraTabPage page in control.TabPages)
                    {
                        page.Appearance.PageClient.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        page.Appearance.PageClient.BackColor2 = SkinParameters.FormBackColor;
                        page.Appearance.PageClient.BackColor = SkinParameters.FormBackColor;
                        page.Appearance.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        page.Appearance.Header.BackColor = SkinParameters.FormBackColor;
                        page.Appearance.Header.BackColor2 = SkinParameters.GridBackColor;
                        page.Appearance.Header.ForeColor = SkinParameters.TextColor;
                        page.Appearance.HeaderActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        page.Appearance.HeaderActive.BackColor = SkinParameters.GridBackColor;
                        page.Appearance.HeaderActive.BackColor2 = SkinParameters.GridBackColor;
                        page.Appearance.HeaderActive.ForeColor = SkinParameters.TextColor;

                    }
                }
                else if (fieldValue is DevComponents.DotNetBar.TabControl)
                {
                    DevComponents.DotNetBar.TabControl tCtrl = (fieldValue as DevComponents.DotNetBar.TabControl);
                    // DotNetBar tabs draw from their ColorScheme, so every tab colour is set
                    // there, with the selected tab in the grid colour.
                    tCtrl.ColorScheme.TabBackground = SkinParameters.FormBackColor;
                    tCtrl.ColorScheme.TabBackground2 = SkinParameters.GridBackColor;
                    tCtrl.ColorScheme.TabItemBackground = SkinParameters.FormBackColor;
                    tCtrl.ColorScheme.TabItemBackground2 = SkinParameters.GridBackColor;
                    tCtrl.ColorScheme.TabItemSelectedBackground = SkinParameters.GridBackColor;
                    tCtrl.ColorScheme.TabItemSelectedBackground2 = SkinParameters.GridBackColor;

                }
            }

            else
            {

                // Grid bands and views are components, not Controls, so they land here.
                if (fieldValue is DevExpress.XtraGrid.Views.BandedGrid.GridBand)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand band = fieldValue as DevExpress.XtraGrid.Views.BandedGrid.GridBand;
                    band.AppearanceHeader.BackColor2 = SkinParameters.ToolBarBackColor2;
                    band.AppearanceHeader.BackColor = SkinParameters.ToolBarBackColor1;//DataGrid列标题标题栏背景色
                    band.AppearanceHeader.ForeColor = SkinParameters.TextColor;
                    band.AppearanceHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    band.AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
                }
                else if (fieldValue is DevExpress.XtraGrid.Views.Grid.GridView)
                {

                    // BandedGridView is also a GridView, so its band panel colours are set first
                    // and the general GridView styling below applies to it as well.
                    if (fieldValue is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)
                    {
                        DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gView0 = fieldValue as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
                        gView0.Appearance.BandPanel.BackColor = SkinParameters.ToolBarBackColor1;
                        gView0.Appearance.BandPanel.BackColor2 = SkinParameters.ToolBarBackColor2;
                        gView0.Appearance.BandPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                        gView0.Appearance.BandPanelBackground.BackColor = SkinParameters.ToolBarBackColor1;
                        gView0.Appearance.BandPanelBackground.BackColor2 = SkinParameters.ToolBarBackColor2;
                        gView0.Appearance.BandPanelBackground.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                        gView0.Appearance.BandPanel.ForeColor = SkinParameters.TextColor;
                        gView0.Appearance.HeaderPanel.ForeColor = SkinParameters.TextColor;
                        gView0.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Transparent;
                    }

                    // Every column gets the same cell and header colours; LayoutChanged at the end
                    // makes the view lay out again with the new appearances.
                    DevExpress.XtraGrid.Views.Grid.GridView gView = fieldValue as DevExpress.XtraGrid.Views.Grid.GridView;
                    gView.PaintStyleName = "UltraFlat";
                    gView.OptionsSelection.EnableAppearanceFocusedCell = false;
                    gView.Appearance.Empty.BackColor = SkinParameters.GridBackColor;
                    gView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
                    for (int i = 0; i < gView.Columns.Count; i++)
                    {
                        gView.Columns[i].AppearanceCell.BackColor = SkinParameters.GridRowBackColor;
                        gView.Columns[i].AppearanceHeader.ForeColor = SkinParameters.TextColor;
                        gView.Columns[i].AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
                        gView.Columns[i].AppearanceHeader.BackColor = SkinParameters.ToolBarBackColor1;
                        gView.Columns[i].AppearanceHeader.BackColor2 = SkinParameters.ToolBarBackColor2;
                        gView.Columns[i].AppearanceHeader.Options.UseBackColor = true;
                        gView.Columns[i].AppearanceHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    }
                    gView.Appearance.Row.BackColor = SkinParameters.GridRowBackColor;//Grid行背景色
                    gView.Appearance.HorzLine.BackColor = SkinParameters.GridLineColor;
                    gView.Appearance.VertLine.BackColor = SkinParameters.GridLineColor;
                    gView.Appearance.FooterPanel.BackColor = SkinParameters.GridBackColor;//底部背景色
                    gView.Appearance.HeaderPanel.BackColor = SkinParameters.ToolBarBackColor1;//DataGrid列标题标题栏背景色
                    gView.Appearance.HeaderPanel.BackColor2 = SkinParameters.ToolBarBackColor2;
                    gView.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    gView.LayoutChanged();
                }
            }
        }

        /// <summary>
        /// 缩放，重设图片的大小
        /// </summary>
        /// <param name="bmp">图片</param>
        /// <param name="newW">宽</param>
        /// <param name="newH">高</param>
        /// <param name="Mode"></param>
        /// <param name="Text">图片上的文字</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap KiResizeImage(System.Drawing.Bitmap bmp, int newW, int newH, int Mode, string Text)
        {

            //把原来的图片缩放，新的尺寸为newW * newH
            try
            {
                // Draws bmp stretched into a new newW by newH bitmap with bicubic interpolation,
                // then centres Text on it in the default font and the skin text colour. The centre
                // uses integer halves of the size: newW 201, newH 40 and a text measuring 80 by 16
                // give (100-40, 20-8) = (60, 12). Any failure, such as a zero width, returns null.
                Bitmap b = new Bitmap(newW, newH);
                Graphics g = Graphics.FromImage(b);
                // 插值算法的质量
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                Font drawFmatHead = Operater.DefaultFont;
                SolidBrush drawBrushHead = new SolidBrush(SkinParameters.TextColor);
                SizeF sizeHead = g.MeasureString(Text, drawFmatHead);
                PointF currentPointHead = new PointF(newW / 2 - sizeHead.Width / 2, newH / 2 - sizeHead.Height / 2);
                g.DrawString(Text, drawFmatHead, drawBrushHead, currentPointHead);

                g.Dispose();
                return b;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 设定界面背景图片
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="bgColor"></param>
        private static void SetFormBackImg(Form frm, Color bgColor)
        {
            Bitmap bitmap;
            Graphics graphics;
            // Fills a bitmap the size of the client area with bgColor and makes it the form's
            // background image, so the form shows a solid colour instead of any earlier image.
            SolidBrush bgBrush = new SolidBrush(bgColor);
            Size controlSize = frm.ClientSize;
            bitmap = new Bitmap(controlSize.Width, frm.ClientSize.Height);
            graphics = Graphics.FromImage(bitmap);
            graphics.FillRectangle(bgBrush, new Rectangle(new Point(0, 0), frm.ClientSize));
            frm.BackgroundImage = bitmap;
            graphics.Dispose();
            graphics = null;
        }

        /// <summary>
        /// 输出XtraTabControl的字符串
        /// </summary>
        private static void OutXtraTabControlLocalizedString(FieldInfo fieldInfo, object form, XmlNode node)
        {
            // Each tab page's Name and Text are written as separate entries, matching what
            // LocalizeXtraTabControl reads back.
            DevExpress.XtraTab.XtraTabControl xtraTabControl = fieldInfo.GetValue(form) as DevExpress.XtraTab.XtraTabControl;
            DevExpress.XtraTab.XtraTabPage xtraTabPage;
            if (form == null || node == null || xtraTabControl == null) { return; }
            for (int i = 0; i < xtraTabControl.TabPages.Count; i++)
            {
                xtraTabPage = xtraTabControl.TabPages[i];
                SetControlNodeValue(xtraTabPage.Name, xtraTabPage.Text, node);
            }
        }

        /// <summary>
        /// 输出DataGridViewComboBoxColumn的字符串
        /// </summary>
        private static void OutDataGridViewComboBoxColumn(FieldInfo fieldInfo, object form, XmlNode node)
        {
            // DataGridView columns are written with HeaderText, the property their setters
            // translate.
            DataGridViewComboBoxColumn objDtComboXColumn = (DataGridViewComboBoxColumn)fieldInfo.GetValue(form);
            if (objDtComboXColumn != null)
                SetControlNodeValue(objDtComboXColumn.Name, objDtComboXColumn.HeaderText, node);
        }

        /// <summary>
        /// 输出DevXtraGridViewsBandedGridGridBand的字符串
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDataXtraGridViewsBandedGridGridBand(FieldInfo fieldInfo, object form, XmlNode node)
        {
            // Bands and banded columns are written with Caption, the property their setters
            // translate.
            DevExpress.XtraGrid.Views.BandedGrid.GridBand objBand = (DevExpress.XtraGrid.Views.BandedGrid.GridBand)fieldInfo.GetValue(form);
            if (objBand != null)
                SetControlNodeValue(objBand.Name, objBand.Caption, node);
        }

        /// <summary>
        /// 输出DevXtraGridViewsBandedGridBandedGridColumn的字符串
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDataXtraGridViewsBandedGridBandedGridColumn(FieldInfo fieldInfo, object form, XmlNode node)
        {
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn objDtColumn = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn)fieldInfo.GetValue(form);
            if (objDtColumn != null)
                SetControlNodeValue(objDtColumn.Name, objDtColumn.Caption, node);
        }

        /// <summary>
        /// 输出ToolStripStatusLabel的字符串
        /// </summary>
        private static void OutToolStripStatusLabel(FieldInfo fieldInfo, object form, XmlNode node)
        {
            // Status labels, tab items, link labels, group boxes and the following simple types
            // are written with Text.
            ToolStripStatusLabel objTSStatusLabel = (ToolStripStatusLabel)fieldInfo.GetValue(form);
            if (objTSStatusLabel != null)
                SetControlNodeValue(objTSStatusLabel.Name, objTSStatusLabel.Text, node);
        }

        /// <summary>
        /// 输出TabItem的字符串
        /// </summary>
        private static void OutTabItem(FieldInfo fieldInfo, object form, XmlNode node)
        {
            TabItem objTSTabItem = (TabItem)fieldInfo.GetValue(form);
            if (objTSTabItem != null)
                SetControlNodeValue(objTSTabItem.Name, objTSTabItem.Text, node);
        }

        /// <summary>
        /// 输出LinkLabel的字符串
        /// </summary>
        private static void OutLinkLabel(FieldInfo fieldInfo, object form, XmlNode node)
        {
            LinkLabel objLinkLabel = (LinkLabel)fieldInfo.GetValue(form);
            if (objLinkLabel != null)
                SetControlNodeValue(objLinkLabel.Name, objLinkLabel.Text, node);
        }

        /// <summary>
        /// 输出GroupBox的字符串
        /// </summary>
        private static void OutGroupBox(FieldInfo fieldInfo, object form, XmlNode node)
        {
            GroupBox objGroupBox = (GroupBox)fieldInfo.GetValue(form);
            if (objGroupBox != null)
                SetControlNodeValue(objGroupBox.Name, objGroupBox.Text, node);
        }

        /// <summary>
        /// 输出CheckBoxX的字符串
        /// </summary>
        private static void OutCheckBoxX(FieldInfo fieldInfo, object form, XmlNode node)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX objCheckBoxX = (DevComponents.DotNetBar.Controls.CheckBoxX)fieldInfo.GetValue(form);
            if (objCheckBoxX != null)
                SetControlNodeValue(objCheckBoxX.Name, objCheckBoxX.Text, node);
        }

        /// <summary>
        /// 输出ColumnHeader的字符串
        /// </summary>
        private static void OutColumnHeader(FieldInfo fieldInfo, object form, XmlNode node)
        {
            System.Windows.Forms.ColumnHeader objColumnHeader = (System.Windows.Forms.ColumnHeader)fieldInfo.GetValue(form);
            if (objColumnHeader != null)
                SetControlNodeValue(objColumnHeader.Name, objColumnHeader.Text, node);
        }

        /// <summary>
        /// 输出RadioButton的字符串
        /// </summary>
        private static void OutRadioButton(FieldInfo fieldInfo, object form, XmlNode node)
        {
            System.Windows.Forms.RadioButton objRadioButton = (System.Windows.Forms.RadioButton)fieldInfo.GetValue(form);
            if (objRadioButton != null)
                SetControlNodeValue(objRadioButton.Name, objRadioButton.Text, node);
        }

        /// <summary>
        /// 输出CheckBox的字符串
        /// </summary>
        private static void OutCheckBox(FieldInfo fieldInfo, object form, XmlNode node)
        {
            System.Windows.Forms.CheckBox objCheckBox = (System.Windows.Forms.CheckBox)fieldInfo.GetValue(form);
            if (objCheckBox != null)
                SetControlNodeValue(objCheckBox.Name, objCheckBox.Text, node);
        }

        /// <summary>
        /// 输出ToolStripDropDownButton的字符串
        /// </summary>
        private static void OutToolStripDropDownButton(FieldInfo field, object form, XmlNode node)
        {
            ToolStripDropDownButton dropDownButton = (ToolStripDropDownButton)field.GetValue(form);
            if (dropDownButton != null)
                SetControlNodeValue(dropDownButton.Name, dropDownButton.Text, node);
        }

        /// <summary>
        /// 输出ToolStripButton的字符串
        /// </summary>
        private static void OutToolStripButton(FieldInfo field, object form, XmlNode node)
        {
            ToolStripButton btn = (ToolStripButton)field.GetValue(form);
            if (btn != null)
                SetControlNodeValue(btn.Name, btn.Text, node);
        }

        /// <summary>
        /// 获得窗体的控件节点
        /// </summary>
        /// <param name="nodeName">窗体名称</param>
        /// <returns></returns>
        private static XmlNode GetFromControlsNode(string frmName)
        {
            // Finds the Form element whose first child is a Name element holding exactly frmName,
            // case included, and returns its second child, expected to be Controls; the match is
            // by child position, not by element name.
            if (root == null)
            {
                //加载语言文件
                string lang = Lang;
            }

            if (root != null)
            {
                XmlNodeList nodeList = root.ChildNodes;
                if (nodeList != null && nodeList.Count > 0)
                {
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        if (nodeList[i].Name.ToLower() == "form")
                        {
                            XmlNodeList childNodeList = nodeList[i].ChildNodes;
                            // At least two children are required, so a Form holding only a Name is
                            // passed over and a second entry for the same name gets created below.
                            if (childNodeList != null && childNodeList.Count > 1 && childNodeList[0].Name.ToLower() == "name" && childNodeList[0].InnerText == frmName)
                            {
                                return childNodeList[1];
                            }
                        }
                    }
                }

                //没找到就创建
                XmlNode newFormNode = doc.CreateNode(XmlNodeType.Element, "Form", "");
                // Not found: a new Form with Name and an empty Controls child is appended to root
                // in memory and reaches the file only when Save runs.
                root.AppendChild(newFormNode);

                XmlNode newFormNameNode = doc.CreateNode(XmlNodeType.Element, "Name", "");
                // InnerXml parses frmName as markup, so a name containing characters such as <
                // changes the element structure or throws.
                newFormNameNode.InnerXml = frmName;
                newFormNode.AppendChild(newFormNameNode);

                XmlNode newControlsNode = doc.CreateNode(XmlNodeType.Element, "Controls", "");
                newFormNode.AppendChild(newControlsNode);
                return newControlsNode;
            }
            return null;
        }

        /// <summary>
        /// 设定控件的属性
        /// </summary>
        /// <param name="nodeName">控件的name属性值</param>
        /// <param name="nodeValue">控件的text属性值</param>
        /// <param name="node">写到哪个节点上</param>
        private static void SetControlNodeValue(string nodeName, string nodeValue, XmlNode node)
        {
            // Upsert by name: the first child with exactly two attributes whose first value
            // matches nodeName case-insensitively gets its second attribute overwritten; otherwise
            // a new Control with name and text attributes is appended. Example: an existing
            // name="btnOK" and nodeName "BtnOk" with text "OK" updates that entry instead of
            // adding another. The attribute order is the one ReadResource expects.
            if (node != null)
            {
                XmlNodeList childs = node.ChildNodes;
                bool found = false;
                if (childs != null && childs.Count > 0)
                {
                    for (int i = 0; i < childs.Count; i++)
                    {
                        if (childs[i].Attributes != null && childs[i].Attributes.Count == 2)
                        {
                            if (childs[i].Attributes[0].Value.ToLower() == nodeName.ToLower())
                            {
                                childs[i].Attributes[1].Value = nodeValue;
                                found = true;
                                break;
                            }
                        }
                    }
                }

                if (!found)
                {
                    XmlNode newNode = doc.CreateNode(XmlNodeType.Element, "Control", "");
                    XmlAttribute attr = doc.CreateAttribute("name");
                    attr.Value = nodeName;
                    newNode.Attributes.Append(attr);

                    attr = doc.CreateAttribute("text");
                    attr.Value = nodeValue;
                    newNode.Attributes.Append(attr);
                    node.AppendChild(newNode);
                }
            }
        }

        /// <summary>
        /// 输出标签属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutLable(FieldInfo field, object form, XmlNode node)
        {
            // The Out helpers share this pattern: read the field, skip a null value, and pass the
            // component's Name with its displayed text to SetControlNodeValue.
            Label lbl = (Label)field.GetValue(form);
            if (lbl != null)
                SetControlNodeValue(lbl.Name, lbl.Text, node);

        }

        /// <summary>
        /// 输出按钮属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutBotton(FieldInfo field, object form, XmlNode node)
        {
            Button btn = (Button)field.GetValue(form);
            if (btn != null)
                SetControlNodeValue(btn.Name, btn.Text, node);

        }

        /// <summary>
        /// 输出菜单属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutToolStripItem(FieldInfo field, object form, XmlNode node)
        {
            ToolStripItem btn = (ToolStripItem)field.GetValue(form);
            if (btn != null)
                SetControlNodeValue(btn.Name, btn.Text, node);

        }

        /// <summary>
        /// 输出菜单属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutToolStripMenuItem(FieldInfo field, object form, XmlNode node)
        {
            ToolStripMenuItem btn = (ToolStripMenuItem)field.GetValue(form);
            if (btn != null)
                SetControlNodeValue(btn.Name, btn.Text, node);

        }

        /// <summary>
        /// 输出Node属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevNode(FieldInfo field, object form, XmlNode node)
        {
            // AdvTree nodes are written with their own Text even though their setter changes the
            // tree's font.
            Node btn = (Node)field.GetValue(form);
            if (btn != null)
                SetControlNodeValue(btn.Name, btn.Text, node);

        }

        /// <summary>
        /// 输出按钮属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevBotton(FieldInfo field, object form, XmlNode node)
        {
            DevComponents.DotNetBar.ButtonX devButton = (DevComponents.DotNetBar.ButtonX)field.GetValue(form);
            if (devButton != null)
                SetControlNodeValue(devButton.Name, devButton.Text, node);

        }

        /// <summary>
        /// 输出标签属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevLabel(FieldInfo field, object form, XmlNode node)
        {
            DevComponents.DotNetBar.LabelX devLabel = (DevComponents.DotNetBar.LabelX)field.GetValue(form);
            if (devLabel != null)
                SetControlNodeValue(devLabel.Name, devLabel.Text, node);

        }

        /// <summary>
        /// 输出Dev面板属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevPanel(FieldInfo field, object form, XmlNode node)
        {
            PanelEx pel = (PanelEx)field.GetValue(form);
            if (pel != null)
                SetControlNodeValue(pel.Name, pel.Text, node);

        }

        /// <summary>
        /// 输出Dev面板属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevGroupPanel(FieldInfo field, object form, XmlNode node)
        {
            GroupPanel pel = (GroupPanel)field.GetValue(form);
            if (pel != null)
                SetControlNodeValue(pel.Name, pel.Text, node);

        }

        /// <summary>
        /// 输出XtraGrid面板GridColumn属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevXtraGridGridColumn(FieldInfo field, object form, XmlNode node)
        {
            // XtraGrid columns are written with Caption, the property their setter translates.
            GridColumn gridColumn = (GridColumn)field.GetValue(form);
            if (gridColumn != null)
                SetControlNodeValue(gridColumn.Name, gridColumn.Caption, node);
        }

        /// <summary>
        /// 输出XtraGrid面板GridBand属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevXtraGridGridBand(FieldInfo field, object form, XmlNode node)
        {
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand = (DevExpress.XtraGrid.Views.BandedGrid.GridBand)field.GetValue(form);
            if (gridBand != null)
                SetControlNodeValue(gridBand.Name, gridBand.Caption, node);
        }

        /// <summary>
        /// 输出XtraGrid面板GridBandColumn属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDevXtraGridGridBandColumn(FieldInfo field, object form, XmlNode node)
        {
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridBandColumn = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn)field.GetValue(form);
            if (gridBandColumn != null)
                SetControlNodeValue(gridBandColumn.Name, gridBandColumn.Caption, node);
        }

        /// <summary>
        /// 输出Dt_列表属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDataGridViewTextBoxColumn(FieldInfo field, object form, XmlNode node)
        {
            System.Windows.Forms.DataGridViewTextBoxColumn objDtTextBoxColumn = (System.Windows.Forms.DataGridViewTextBoxColumn)field.GetValue(form);
            if (objDtTextBoxColumn != null)
                SetControlNodeValue(objDtTextBoxColumn.Name, objDtTextBoxColumn.HeaderText, node);
        }

        /// <summary>
        /// 输出DataGridView属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDataGridViewCheckBoxColumn(FieldInfo field, object form, XmlNode node)
        {
            System.Windows.Forms.DataGridViewCheckBoxColumn objDtCheckBoxColumn = (System.Windows.Forms.DataGridViewCheckBoxColumn)field.GetValue(form);
            if (objDtCheckBoxColumn != null)
                SetControlNodeValue(objDtCheckBoxColumn.Name, objDtCheckBoxColumn.HeaderText, node);
        }

        /// <summary>
        /// 输出XtraGridView分组面板的显示文字
        /// </summary>
        /// <param name="field"></param>
        /// <param name="form"></param>
        /// <param name="node"></param>
        private static void OutDataGridViewGroupPanelText(FieldInfo field, object form, XmlNode node)
        {
            // The view's GroupPanelText is written under the view's name, which is the value
            // SetDevXtraGridGridView reads back.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)field.GetValue(form);
            if (gridView != null)
                SetControlNodeValue(gridView.Name, gridView.GroupPanelText, node);


        }
        #endregion

        /// <summary>
        /// 绘制行序号方法
        /// </summary>
        public static void CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // The row indicator shows 1-based numbers: row handle 0 displays "1". Negative
            // handles, which the grid uses for group rows and the new-item row, are left as they
            // are.
            GridView view = sender as GridView;
            if (view != null && e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
                if (e.Info.IsRowIndicator && e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }

            }
        }


        /// <summary>
        /// 自动调整下拉列表宽度
        /// </summary>
        /// <param name="cmb">自动调整的ComboBox控件</param>
        /// <param name="form">包含ComboBox的窗体</param>
        public static void ComboBoxAutoSize(ComboBox cmb, Form form)
        {
            // Widens the dropdown to fit the widest item. When there are more items than
            // MaxDropDownItems, 16 pixels are added to make room for the scrollbar. Example: items
            // measuring 40, 60 and 50 with the extra 16: 40 gives width 56, 60 exceeds 56 and
            // gives 76, 50 changes nothing, so width ends at 76.
            int width = 0;
            int wideExtra = 0;
            //下拉项目数超过下拉列表项最大设置时减去宽width
            if (cmb.Items.Count > cmb.MaxDropDownItems)
                wideExtra = 16;
            // Measures through a Graphics from the host form, using the combo box's own font.
            Graphics g = form.CreateGraphics();//产生一个Graphics对象用于测量下拉项文字所占的宽度
            //逐项比较并取得最大值
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                SizeF size = g.MeasureString(cmb.Items[i].ToString(), cmb.Font);
                if (width < (int)size.Width)
                {
                    width = (int)size.Width + wideExtra;
                }
            }
            // The dropdown starts at the combo box's own width and only ever grows, so it is never
            // narrower than the box.
            cmb.DropDownWidth = cmb.Width;
            if (cmb.DropDownWidth < width)//如果下拉列表宽度小于文字所占宽度调整为实际宽度
                cmb.DropDownWidth = width;
        }

        /// <summary>
        /// 自动调整下拉列表宽度
        /// </summary>
        /// <param name="cmb">自动调整的ComboBox控件</param>
        /// <param name="form">包含ComboBox的窗体</param>
        public static void ComboBoxAutoSize(ComboBox cmb, UserControl form)
        {
            // Same calculation as the Form overload, measuring through the UserControl's Graphics.
            int width = 0;
            int wideExtra = 0;
            //下拉项目数超过下拉列表项最大设置时减去宽width
            if (cmb.Items.Count > cmb.MaxDropDownItems)
                wideExtra = 16;
            Graphics g = form.CreateGraphics();//产生一个Graphics对象用于测量下拉项文字所占的宽度
            //逐项比较并取得最大值
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                SizeF size = g.MeasureString(cmb.Items[i].ToString(), cmb.Font);
                if (width < (int)size.Width)
                {
                    width = (int)size.Width + wideExtra;
                }
            }
            cmb.DropDownWidth = cmb.Width;
            if (cmb.DropDownWidth < width)//如果下拉列表宽度小于文字所占宽度调整为实际宽度
                cmb.DropDownWidth = width;
        }

        /// <summary>
        /// 批量处理维护功能调用
        /// </summary>
        /// <returns></returns>
        public static Dictionary<Type, object> GetTypeDefaultValue()
        {

            // Sample argument values keyed by exact parameter type, used by GenerateControlLang to
            // call constructors: numeric and char types get 1, bool false, string "1", and
            // List<int> a one-item list. Lookup is by exact Type, so nullable, enum or array
            // parameters find no entry.
            Dictionary<Type, object> typeDefaultValueDic = new Dictionary<Type, object>();
            //bool
            typeDefaultValueDic.Add(typeof(bool), false);
            //byte
            typeDefaultValueDic.Add(typeof(byte), (byte)1);
            //sbyte
            typeDefaultValueDic.Add(typeof(sbyte), (sbyte)1);
            //char
            typeDefaultValueDic.Add(typeof(char), '1');
            //decimal
            typeDefaultValueDic.Add(typeof(decimal), new decimal(1.00));
            //double
            typeDefaultValueDic.Add(typeof(double), 1.00d);
            //float 
            typeDefaultValueDic.Add(typeof(float), 1.00f);
            //short 
            typeDefaultValueDic.Add(typeof(short), (short)1);
            //ushort 
            typeDefaultValueDic.Add(typeof(ushort), (ushort)1);
            //int 
            typeDefaultValueDic.Add(typeof(int), 1);
            //uint 
            typeDefaultValueDic.Add(typeof(uint), (uint)1);
            //long 
            typeDefaultValueDic.Add(typeof(long), 1L);
            //ulong 
            typeDefaultValueDic.Add(typeof(ulong), (ulong)1);
            //string 
            typeDefaultValueDic.Add(typeof(string), "1");

            //IList
            List<int> tempList = new List<int>();
            tempList.Add(1);
            typeDefaultValueDic.Add(typeof(List<int>), tempList);
            return typeDefaultValueDic;
        }
        /// <summary>
        /// 批量处理维护功能调用
        /// </summary>
        public static void GenerateLanguageFile(Type[] classes, string SolutionPath, out Dictionary<string, ConstructorInfo> dicFailedType)
        {
            // Bulk generation: first constructs each form and user control type it can, then scans
            // the source files under the solution directory for message keys. Any exception ends
            // both steps silently; dicFailedType is filled inside GenerateControlLang, so it holds
            // whatever failures were recorded before an exception.
            dicFailedType = null;
            try
            {
                GenerateControlLang(classes, out dicFailedType);
                // SolutionPath is a file path; its containing directory is the root of the scan.
                string startDirectory = Path.GetDirectoryName(SolutionPath);
                //从.sln所在目录开始搜索所有.cs文件中的提示信息
                DirectoryInfo dirInfo = new DirectoryInfo(startDirectory);
                if (dirInfo != null)
                    GenerateMsgLang(dirInfo);
            }
            catch (Exception)
            {

            }



        }

        /// <summary>
        /// 批量处理维护功能调用
        /// </summary>
        private static void GenerateControlLang(Type[] classes, out Dictionary<string, ConstructorInfo> dicFailedType)
        {
            // Only public instance constructors are examined, since GetConstructors is called
            // without flags, and types that are not strict subclasses of Form or UserControl are
            // skipped.
            bool couldConvert;
            //存储当前参数列表
            object[] paramsobj = null;
            //获取所有支持的值类型集合
            Dictionary<Type, object> typeDefaultValueDic = GetTypeDefaultValue();
            //存储无法生Form或UserControl的构造函数集合
            dicFailedType = new Dictionary<string, ConstructorInfo>();


            // A null array leaves an empty failure dictionary rather than null.
            if (classes == null) return;

            //找出一个类中所有的构造函数,公有和非公有的构造函数
            ConstructorInfo[] ccis;

            foreach (Type type in classes)
            {
                //过滤掉不是窗体和控件的类型
                if (!type.IsSubclassOf(typeof(UserControl)) && !type.IsSubclassOf(typeof(Form)))
                {
                    continue;
                }
                // Each public constructor of a type is tried in turn, so a type with three usable
                // constructors is instantiated three times.
                ccis = type.GetConstructors();
                for (int ctorIndex = 0; ctorIndex < ccis.Length; ctorIndex++)
                {
                    couldConvert = true;
                    paramsobj = null;

                    ParameterInfo[] infos = ccis[ctorIndex].GetParameters();

                    // A constructor whose parameter types all have sample values is invoked with
                    // them; the instance is not kept, so the effect is whatever the constructor
                    // itself does. Example: a (string, int) constructor is called with ("1", 1).
                    if (infos != null && infos.Length > 0)
                    {
                        paramsobj = new object[infos.Length];
                        foreach (ParameterInfo info in infos)
                        {
                            if (!typeDefaultValueDic.ContainsKey(info.ParameterType))
                            {
                                couldConvert = false;
                                // A constructor with an unsupported parameter type is recorded
                                // under FullName:index and skipped. A type listed twice in classes
                                // produces the same key again, Add throws, and the exception ends
                                // GenerateLanguageFile's whole run.
                                dicFailedType.Add(type.FullName + ":" + ctorIndex, ccis[ctorIndex]);
                                break;
                            }


                            // Position puts each value in its parameter's slot.
                            paramsobj[info.Position] = typeDefaultValueDic[info.ParameterType];

                        }


                        if (couldConvert)
                        {
                            // Constructor exceptions are swallowed so one failing type does not
                            // stop the others.
                            try
                            {
                                //生成一个依照paramsobj参数值的类型实例
                                System.Activator.CreateInstance(type, paramsobj);
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }
                    else
                    {
                        // Parameterless constructors are called directly, with exceptions
                        // swallowed the same way.
                        try
                        {
                            //生成一个无参函数的类型实例
                            System.Activator.CreateInstance(type);
                        }
                        catch (Exception)
                        {
                        }
                    }



                }


            }




        }
        /// <summary>
        /// 批量处理维护功能调用
        /// </summary>
        private static void GenerateMsgLang(DirectoryInfo dirInfo)
        {
            // Depth-first scan: the .cs files in this directory are read first, then each
            // subdirectory recursively.
            if (dirInfo == null)
            {
                return;
            }

            //扫描子目录
            DirectoryInfo[] dirInfoArray = dirInfo.GetDirectories();
            //如果当前目录下有.cs的文件，则分析
            FileInfo[] fileInfoArray = dirInfo.GetFiles();
            FileStream fs = null;
            StreamReader sr = null;

            if (fileInfoArray != null && fileInfoArray.Length > 0)
            {
                for (int fileIndex = 0; fileIndex < fileInfoArray.Length; fileIndex++)
                {
                    // EndsWith is case-sensitive, so only names ending in lowercase .cs are read;
                    // designer files ending in .cs are included.
                    if (fileInfoArray[fileIndex].Name.EndsWith(".cs"))
                    {
                        try
                        {

                            // A file that cannot be opened throws, and the catch closes whatever
                            // stream was opened so the next file can be tried.
                            fs = File.Open(fileInfoArray[fileIndex].FullName, FileMode.Open);
                            sr = new StreamReader(fs);
                            //在.cs文件中查找"ShowMsgInfos.GetInfo(",取出其后引号内的字符串
                            string content = sr.ReadToEnd().Replace(" ", "").Replace("\r\n", "");

                            // Spaces and CRLF pairs are removed from the whole text before the
                            // search, so keys lose their spaces as well: GetInfo("Save failed") is
                            // found as Savefailed. A key runs from after the opening quote to the
                            // next quote, so an escaped quote inside a key ends it early.
                            string callPrefix = "ShowMsgInfos.GetInfo(\"";
                            string closingQuote = "\"";
                            string quote = "\"";

                            // Each prefix found yields one key. Example: prefix (22 characters) at
                            // index 2 in a=ShowMsgInfos.GetInfo("Hi"); gives the closing quote at
                            // 26 and msgKey = Substring(24, 2) = "Hi"; index moves to 29, next
                            // becomes the following quote, and the next prefix search starts
                            // there.
                            int index = content.IndexOf(callPrefix);
                            while (index > 0)
                            {

                                string msgKey = string.Empty;

                                int next = content.IndexOf(closingQuote, index + callPrefix.Length + 1);
                                if (next > 0)
                                {
                                    msgKey = content.Substring(index + callPrefix.Length, next - index - callPrefix.Length);
                                    index = next + 3;

                                    next = content.IndexOf(quote, index);
                                    if (!string.IsNullOrEmpty(msgKey))
                                    {
                                        // The result is discarded; the call is made only for what
                                        // GetInfo itself does with the key.
                                        ShowMsgInfos.GetInfo(msgKey);
                                    }
                                }
                                index = content.IndexOf(callPrefix, next);
                            }


                            sr.Close();
                            fs.Close();

                            sr = null;
                            fs = null;

                        }
                        catch (Exception)
                        {
                            // Closes the streams on failure so the file handle is released before
                            // the next file.
                            if (sr != null)
                            {
                                sr.Close();
                                sr = null;
                            }
                            if (fs != null)
                            {
                                fs.Close();
                                fs = null;
                            }

                        }
                    }
                }
            }

            // Subdirectories are visited after this directory's files, each with its own recursive
            // call.
            if (dirInfoArray != null && dirInfoArray.Length > 0)
            {
                foreach (DirectoryInfo nextDir in dirInfoArray)
                {
                    GenerateMsgLang(nextDir);

                }
            }
        }

        #region  修改：2011-09-22 17:02
        /// <summary>
        /// 设定ComboBox控件
        /// </summary>
        /// <param name="nodeName">ComboBox控件名称</param>
        /// <returns></returns>
        public static XmlNode GetComboxNode(XmlNode node, string nodeName)
        {
            #region 搜索ComboBoxs的节点
            // Matches a ComboBox child by its first attribute's value, case-insensitively,
            // whatever that attribute is called.
            XmlNodeList childs = node.ChildNodes;
            if (childs != null && childs.Count > 0)
            {
                for (int i = 0; i < childs.Count; i++)
                {
                    if (childs[i].Name.ToLower() == "combobox")
                    {
                        if (childs[i].Attributes != null && childs[i].Attributes.Count > 0)//有属性
                        {
                            if (childs[i].Attributes[0].Value.ToLower() == nodeName.ToLower())
                            {
                                return childs[i];
                            }
                        }
                    }
                }
            }

            //没找到就创建
            XmlNode newComboxsNode = doc.CreateNode(XmlNodeType.Element, "ComboBox", "");
            // Not found: a ComboBox element with a name attribute is appended, so even a read
            // through GetComboxInfo adds an empty entry to the in-memory document, which reaches
            // disk at the next Save.
            node.AppendChild(newComboxsNode);

            XmlAttribute attr = doc.CreateAttribute("name");
            attr.Value = nodeName;
            newComboxsNode.Attributes.Append(attr);
            return newComboxsNode;
            #endregion
        }
        /// <summary>
        /// 设定ComboBox控件下的Type集合
        /// </summary>
        /// <param name="nodeName">Type名称</param>
        /// <returns></returns>
        public static XmlNode GetComboxTypeNode(XmlNode node, string nodeName)
        {
            #region 搜索ComboBoxs的节点
            // Same find-or-create rule as GetComboxNode, for Type children of a ComboBox.
            XmlNodeList childs = node.ChildNodes;
            if (childs != null && childs.Count > 0)
            {
                for (int i = 0; i < childs.Count; i++)
                {
                    if (childs[i].Name.ToLower() == "type")
                    {
                        if (childs[i].Attributes != null && childs[i].Attributes.Count > 0)//有属性
                        {
                            if (childs[i].Attributes[0].Value.ToLower() == nodeName.ToLower())
                            {
                                return childs[i];
                            }
                        }
                    }
                }
            }

            //没找到就创建
            XmlNode newComboxsNode = doc.CreateNode(XmlNodeType.Element, "Type", "");
            node.AppendChild(newComboxsNode);

            XmlAttribute attr = doc.CreateAttribute("name");
            attr.Value = nodeName;
            newComboxsNode.Attributes.Append(attr);
            return newComboxsNode;
            #endregion
        }
        /// <summary>
        /// 取得ComboBox节点信息集合
        /// </summary>
        /// <param name="nodeName">ComboBox节点名称</param>
        /// <returns>ComboBox节点属性集合</returns>
        public static Dictionary<string, Dictionary<string, string>> GetComboxInfo(string nodeName)
        {
            // Reads ComboBoxs/ComboBox[nodeName]/Type/Add into nested dictionaries: outer key the
            // lowercased Type name, inner key the lowercased Add name, value as stored. Example:
            // <Type name="Status"><Add name="On" value="Enabled"/></Type> gives
            // mlist["status"]["on"] = "Enabled". Missing ComboBoxs or ComboBox elements are
            // created in memory along the way.
            Dictionary<string, Dictionary<string, string>> mlist = new Dictionary<string, Dictionary<string, string>>();
            XmlNode node = initLang.GetRootNode("ComboBoxs");

            if (node != null)
            {
                XmlNode newComboxNode = initLang.GetComboxNode(node, nodeName);
                if (newComboxNode != null)
                {
                    XmlNodeList childs = newComboxNode.ChildNodes;
                    if (childs != null && childs.Count > 0)
                    {
                        for (int i = 0; i < childs.Count; i++)
                        {
                            if (childs[i].Name.ToLower() == "type")
                            {
                                if (childs[i].Attributes != null && childs[i].Attributes.Count > 0)
                                {
                                    // A repeated Type name keeps only its first occurrence; the
                                    // same holds for repeated Add names inside one Type.
                                    if (!mlist.ContainsKey(childs[i].Attributes[0].Value.ToLower()))
                                    {
                                        Dictionary<string, string> list = new Dictionary<string, string>();
                                        mlist.Add(childs[i].Attributes[0].Value.ToLower(), list);
                                        XmlNodeList typeChilds = childs[i].ChildNodes;
                                        if (typeChilds != null && typeChilds.Count > 0)
                                        {
                                            for (int j = 0; j < typeChilds.Count; j++)
                                            {
                                                // Add entries need at least two attributes and are
                                                // read by position: the first is the key, the second
                                                // the value.
                                                if (typeChilds[j].Attributes != null && typeChilds[j].Attributes.Count >= 2)
                                                {
                                                    if (!list.ContainsKey(typeChilds[j].Attributes[0].Value.ToLower()))
                                                    {
                                                        list.Add(typeChilds[j].Attributes[0].Value.ToLower(), typeChilds[j].Attributes[1].Value);
                                                    }

                                                }

                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            return mlist;
        }

        /// <summary>
        /// Merges mlist into ComboBoxs/ComboBox[nodeName]: Type and Add entries are found or
        /// created and their values overwritten, while entries absent from mlist stay in place, so
        /// nothing is removed. Keys are written as given and matched case-insensitively. Changes
        /// stay in memory until Save.
        /// </summary>
        public static void SetComboxInfo(string nodeName, Dictionary<string, Dictionary<string, string>> mlist)
        {
            XmlNode rootNode = initLang.GetRootNode("ComboBoxs");
            if (rootNode != null && mlist != null)
            {
                XmlNode newComboxNode = initLang.GetComboxNode(rootNode, nodeName);
                if (newComboxNode != null)
                {
                    foreach (KeyValuePair<string, Dictionary<string, string>> kv in mlist)
                    {
                        XmlNode newTypeNode = initLang.GetComboxTypeNode(newComboxNode, kv.Key);
                        if (newTypeNode != null)
                        {
                            foreach (KeyValuePair<string, string> kvv in kv.Value)
                            {
                                SetAddNodeValue(kvv.Key, kvv.Value, newTypeNode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设定Add控件的属性
        /// </summary>
        /// <param name="nodeName">Add的name属性值</param>
        /// <param name="nodeValue">Add的value属性值</param>
        /// <param name="node">写到哪个节点上</param>
        public static void SetAddNodeValue(string nodeName, string nodeValue, XmlNode node)
        {
            // Same upsert rule as SetControlNodeValue, with an Add element and attributes name and
            // value. Only children with exactly two attributes are compared, so an Add carrying a
            // third attribute is never matched and a second Add with the same name is appended.
            if (node != null)
            {
                XmlNodeList childs = node.ChildNodes;
                bool found = false;
                if (childs != null && childs.Count > 0)
                {
                    for (int i = 0; i < childs.Count; i++)
                    {
                        if (childs[i].Attributes != null && childs[i].Attributes.Count == 2)
                        {
                            if (childs[i].Attributes[0].Value.ToLower() == nodeName.ToLower())
                            {
                                childs[i].Attributes[1].Value = nodeValue;
                                found = true;
                                break;
                            }
                        }
                    }
                }

                if (!found)
                {
                    XmlNode newNode = doc.CreateNode(XmlNodeType.Element, "Add", "");
                    XmlAttribute attr = doc.CreateAttribute("name");
                    attr.Value = nodeName;
                    newNode.Attributes.Append(attr);

                    attr = doc.CreateAttribute("value");
                    attr.Value = nodeValue;
                    newNode.Attributes.Append(attr);
                    node.AppendChild(newNode);
                }
            }
        }

        /// <summary>
        /// 获取Add控制的Text属性
        /// </summary>
        /// <param name="nodeName">Add控件的name属性值</param>
        /// <param name="node">写到哪个节点上</param>
        public static string GetAddNodeValueByName(string nodeName, XmlNode node)
        {
            // Returns the second attribute of the first two-attribute child whose first attribute
            // matches case-insensitively, or an empty string when node is null or nothing matches;
            // callers cannot tell that apart from a stored empty value.
            string value = string.Empty;
            if (node != null)
            {

                XmlNodeList childs = node.ChildNodes;
                if (childs != null && childs.Count > 0)
                {
                    for (int i = 0; i < childs.Count; i++)
                    {
                        if (childs[i].Attributes != null && childs[i].Attributes.Count == 2)
                        {
                            if (childs[i].Attributes[0].Value.ToLower() == nodeName.ToLower())
                            {
                                value = childs[i].Attributes[1].Value;
                                break;
                            }
                        }
                    }
                }

            }
            return value;
        }
        #endregion

        /// <summary>
        /// 保存
        /// </summary>
        public static void Save()
        {
            // Writes the whole shared document over the file for m_lang. It uses m_lang directly
            // and needs the Languages folder, which only Load creates, so it belongs after a Load.
            doc.Save(Path.GetDirectoryName(Application.ExecutablePath) + @"\Languages\zkemnetman_" + m_lang + ".xml");
        }


        /// <summary>
        ///  获得所有的指定根节点
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static XmlNode GetRootNode(string nodeName)
        {
            // Returns the first top-level child of the document element whose name matches
            // nodeName case-insensitively, creating and appending an empty element when none
            // exists; null only when no document is loaded. Example: GetRootNode("ComboBoxs") on
            // the initial skeleton appends a ComboBoxs element after the Form entry.
            if (root == null)
            {
                //加载语言文件
                string lang = Lang;
            }
            if (root != null)
            {
                XmlNodeList nodeList = root.ChildNodes;
                if (nodeList != null && nodeList.Count > 0)
                {
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        if (nodeList[i].Name.ToLower() == nodeName.ToLower())
                        {
                            return nodeList[i];
                        }
                    }
                }

                //没找到就创建
                XmlNode newrootNode = doc.CreateNode(XmlNodeType.Element, nodeName, "");
                root.AppendChild(newrootNode);
                return newrootNode;
            }
            return null;
        }

    }
}
