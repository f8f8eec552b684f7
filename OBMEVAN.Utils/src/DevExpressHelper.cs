/*
 * Helpers for DevExpress GridView. They localize print-preview text, draw the header check images
 * for a selection column, collect checked rows, and export the visible grid to Xls or Csv. Each
 * method stands alone and works only on what is passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// DevExpress表格的公用方法
    /// </summary>
    public static class DevExpressHelper
    {
        /// <summary>
        /// 表格控件自身的文字取语言文件(打印预览的按钮取XtraPrintingLocalizeInfo)
        /// </summary>
        public static void InitTranslate()
        {
            // Localizer is static, so one call covers every PrintableComponentLink used
            // afterwards.
            PrintableComponentLink.Localizer = XtraPrintingLocalizeInfo.GetInfo;
        }

        /// <summary>
        /// 选中列的列头图片：0全选，1未全选(见GPFunction.SetColumnHeaderChecked)
        /// </summary>
        /// <param name="columnName">选中列的Name</param>
        public static void InitImageList(GridView view, string columnName)
        {
            ImageList images = new ImageList();
            // The add order fixes the indexes: 0 is the checked box and 1 the empty one.
            images.Images.Add(CheckImage(ButtonState.Checked));
            images.Images.Add(CheckImage(ButtonState.Normal));
            view.Images = images;
            GridColumn column = view.Columns.FirstOrDefault(c => c.Name == columnName);
            if (column != null)
            {
                column.ImageAlignment = StringAlignment.Center;
                // The header starts on index 1, the unchecked image.
                column.ImageIndex = 1;
            }
        }

        private static Bitmap CheckImage(ButtonState state)
        {
            Bitmap image = new Bitmap(13, 13);
            using (Graphics g = Graphics.FromImage(image))
            {
                // Drawn flat into a 13×13 bitmap of its own.
                ControlPaint.DrawCheckBox(g, 0, 0, 13, 13, state | ButtonState.Flat);
            }
            return image;
        }

        /// <summary>
        /// 取得字段为true的显示行的数据源行号(升序)
        /// </summary>
        public static int[] GetCheckedRows(GridView view, string field)
        {
            List<int> rows = new List<int>();
            // i is a row index in the view, so rows hidden by a filter are not visited;
            // GetDataSourceRowIndex maps each one back to the bound list.
            for (int i = 0; i < view.DataRowCount; i++)
            {
                // Comparing text lets a bool true, "True" or "true" all count; a null value
                // becomes empty and does not.
                if (Convert.ToString(view.GetRowCellValue(i, field)).ToLower() == "true")
                {
                    rows.Add(view.GetDataSourceRowIndex(i));
                }
            }
            // View order after sorting a column need not match source order; view rows mapping to
            // source 7 and 2 come back as [2, 7].
            rows.Sort();
            return rows.ToArray();
        }

        /// <summary>
        /// 导出表格显示的列和行，保存位置和格式(Excel或Csv)由用户选择
        /// </summary>
        /// <param name="fileName">默认文件名(不含路径和扩展名)</param>
        public static void OutData(GridView view, string fileName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = SysDialogs.GetText("SExportFilePath");
                dialog.FileName = fileName;
                dialog.Filter = "Excel (*.xls)|*.xls|Csv (*.csv)|*.csv";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // FilterIndex is 1-based, so 2 is the second filter entry, Csv.
                    if (dialog.FilterIndex == 2)
                    {
                        view.ExportToCsv(dialog.FileName);
                    }
                    else
                    {
                        view.ExportToXls(dialog.FileName);
                    }
                }
                catch (Exception ex)
                {
                    SysDialogs.Except(ex.Message);
                }
            }
        }
    }
}
