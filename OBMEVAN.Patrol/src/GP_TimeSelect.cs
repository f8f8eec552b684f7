/*
 * Lets the operator pick a start and end moment and, after a confirmation, deletes the patrol
 * records in that range, then logs the range and closes the form.
 */
using System;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Deletes the patrol records read within a time range.
    /// </summary>
    public partial class GP_TimeSelect : DevComponents.DotNetBar.Office2007Form
    {
        public GP_TimeSelect()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            dtp_Start.Value = DateTime.Today;
            // The default range covers all of today, from 00:00:00 to 23:59:59.
            dtp_End.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime start = dtp_Start.Value;
                DateTime end = dtp_End.Value;
                // An equal start and end is allowed; only a reversed range is refused.
                if (start > end)
                {
                    SysDialogs.Warning("SNotGreaterThan", SysDialogs.GetText("SStartTime"), SysDialogs.GetText("SEndTime"));
                    return;
                }
                if (!SysDialogs.Quese("SIsDeletePatrolRecord"))
                    return;

                // When Delete reports false, nothing is logged and the form stays open for another
                // range.
                if (new OBMEVAN.Data.GPBLL.GP_RecordLog(MainForm._ia).Delete(start, end))
                {
                    // The logged content joins both times with "-".
                    OperationLog.SaveOperationLog(start + "-" + end, Operater.delete, "GP_Record");
                    SysDialogs.Info("SOperationSuccess");
                    this.Close();
                }
                else
                {
                    SysDialogs.Info("SNoData");
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }
    }
}
