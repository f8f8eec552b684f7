/*
 * Sets up each test on a fresh DatabaseFixture, points the main form and the logged-in operator at
 * it, and reaches into screens by field name through reflection. Host shows a screen docked in a
 * plain form. WhenShown, Fill and AnswerMessageBox queue answers on a WinForms timer, so they must
 * be called before the click that opens a modal dialog, because that click returns only once the
 * dialog closes. The tests then check the dialogs' effects through the BLLs and the screens' data
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.GP;
using OBMEVAN.Tests.ConfigManager;
using OBMEVAN.Tests.Data;
using OBMEVAN.Utils;
using Xunit;

namespace OBMEVAN.Tests.App
{
    /// <summary>
    /// The list screens and their dialogs, driven through their own buttons on a fresh copy of the
    /// shipped database. A dialog opened with ShowDialog is answered from a timer, which ticks in
    /// the dialog's modal loop.
    /// </summary>
    [Collection("Database")]
    public partial class ListScreenTests : IDisposable
    {
        // The screens write their captions to the language file beside the test host, and may
        // write AppSite.Xml there; what a test finds missing it removes again.
        readonly bool hadLanguages = Directory.Exists(ExeDir.LangDir), hadAppSite = File.Exists(ExeDir.AppSiteFile);
        /// <summary>
        /// A field initializer, so xUnit's new instance per test gives each test its own database.
        /// </summary>
        readonly DatabaseFixture db = new DatabaseFixture();

        public ListScreenTests()
        {
            Directory.CreateDirectory(ExeDir.LangDir);
            // Both of these are static, so each test sets them again; the admin name is what the
            // log test expects in its User column.
            MainForm._ia = db.App;
            Operater.SysUserInfo = new AuthUser { id = 1, username = "admin" };
        }

        public void Dispose()
        {
            db.Dispose();
            // Only what was absent before the run is removed, so files that were already there
            // stay.
            if (!hadLanguages)
            {
                Directory.Delete(ExeDir.LangDir, true);
            }
            if (!hadAppSite)
            {
                File.Delete(ExeDir.AppSiteFile);
            }
        }

        internal static T Get<T>(object owner, string field)
        {
            // GetField searches the runtime type, so a private field declared in a base class
            // comes back null and GetValue throws; a field of another type fails the cast.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        internal static void Click(object owner, string button)
        {
            // Button.PerformClick raises Click only when the button can be selected, which needs
            // its form shown.
            Get<Button>(owner, button).PerformClick();
        }

        internal static ToolStripButton Tool(object screen, string button) => Get<ToolStripButton>(screen, button);

        internal static Form Host(Control screen)
        {
            // Shown modelessly, so the test keeps running; disposing the host disposes the screen
            // with it.
            Form host = new Form();
            screen.Dock = DockStyle.Fill;
            host.Controls.Add(screen);
            host.Show();
            return host;
        }

        /// <summary>
        /// Runs act on the first shown form that match picks, once it opens.
        /// </summary>
        internal static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it also fires inside the message loop of
            // a modal dialog that the test's click is blocked on.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // Disposing the timer first stops further ticks while act runs, since act may
                    // pump messages itself by opening another dialog.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        internal static void Fill<T>(params string[] fieldsAndTexts) where T : Form
        {
            WhenShown(f => f is T, f =>
            {
                // Arguments come as name, text pairs: "txt_Name", "Sales" sets txt_Name to Sales;
                // all fields are set before OK is clicked.
                for (int i = 0; i < fieldsAndTexts.Length; i += 2)
                {
                    Get<TextBox>(f, fieldsAndTexts[i]).Text = fieldsAndTexts[i + 1];
                }
                Click(f, "btn_OK");
            });
        }

        /// <summary>
        /// Answers the next message boxes, one after the other, with their first button (Yes or OK).
        /// </summary>
        internal static void AnswerMessageBox(int count = 1)
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // The next answer is queued before this click, because closing one box may lead
                // straight to the next opening modally; with count 3 each tick queues one more
                // until the last box.
                if (count > 1)
                {
                    AnswerMessageBox(count - 1);
                }
                f.Controls.OfType<Button>().First().PerformClick();
            });
        }

        [Fact]
        public void DeptEditAddsASubDepartmentThatTheTreeShows()
        {
            DepartmentsBll bll = new DepartmentsBll(db.App);
            using (Form host = Host(new DeptUC()))
            {
                // The add button belongs to the tree inside DeptUC, and the DeptEdit answer is
                // queued before it is clicked.
                DeptTreeForm tree = host.Controls[0].Controls.OfType<DeptTreeForm>().Single();
                Fill<DeptEdit>("txt_Name", "Sales");
                Click(tree, "btn_add");

                Departments sales = bll.GetModelList("").Single(d => d.DEPTNAME == "Sales");
                TreeNode node = Assert.Single(tree.tview_department.Nodes[0].Nodes.Cast<TreeNode>());
                // A new department lands under the root, id 1, and its node text is the id, a dash
                // and the name.
                Assert.Equal(sales.DEPTID + "-Sales", node.Text);
                Assert.Equal(1, sales.SUPDEPTID);
            }
        }

        [Fact]
        public void DeptEditOffersNoParentBelowTheDepartment()
        {
            DepartmentsBll bll = new DepartmentsBll(db.App);
            // After the root, the ids come out 2, 3 and 4: Sales and Stock under the root, Shop
            // under Sales.
            bll.Add(new Departments { DEPTNAME = "Sales", SUPDEPTID = 1 });
            bll.Add(new Departments { DEPTNAME = "Shop", SUPDEPTID = 2 });
            bll.Add(new Departments { DEPTNAME = "Stock", SUPDEPTID = 1 });
            using (DeptEdit edit = new DeptEdit(2, 0))
            {
                ComboBox parents = Get<ComboBox>(edit, "cmb_Parent");
                // Editing Sales (2) offers the root and Stock, but neither Sales itself nor Shop,
                // its child.
                Assert.Equal(new[] { 1, 4 }, parents.Items.Cast<Departments>().Select(d => d.DEPTID));
                Assert.True(parents.Enabled);
            }
        }

        [Fact]
        public void EventListKeepsTheDefaultEventAndDeletesOthers()
        {
            OBMEVAN.Data.GPBLL.GP_Event bll = new OBMEVAN.Data.GPBLL.GP_Event(db.App);
            bll.GetModelList("");
            bll.Add(new OBMEVAN.Data.GPModel.GP_Event { EventName = "Fire" });
            using (Form host = Host(new GP_EventUC()))
            {
                DataTable events = Get<DataTable>(host.Controls[0], "m_datatable");
                foreach (DataRow row in events.Rows)
                {
                    row["Checked"] = true;
                }
                Get<GridControl>(host.Controls[0], "grd_DataView").Tag = 2;
                AnswerMessageBox();
                Tool(host.Controls[0], "btn_delete").PerformClick();

                // The default event survives in both the grid and the database, and the wait form
                // says why.
                Assert.Equal((int)EventID.DEFAULT_EVENT_ID, Assert.Single(events.Rows.Cast<DataRow>())["EventID"]);
                Assert.Equal((int)EventID.DEFAULT_EVENT_ID, Assert.Single(bll.GetModelList("")).EventID);
                Assert.Contains(SysDialogs.GetTextEx("SCannotDelete", "SDefaultEvent"), Get<TextBox>(WaitForm.Instance, "txt_Infos").Text);
            }
        }

        [Fact]
        public void PersonnelFormAddsAPersonThatThePatrolListShows()
        {
            using (Form host = Host(new GP_UserUC()))
            {
                Fill<PersonnelManagementForm>("txt_Pin", "12", "txt_Name", "Li", "txt_Card", "5001");
                Tool(host.Controls[0], "btn_add").PerformClick();

                // The patrol list is keyed by pin, so Find(12) gets the new person.
                DataRow row = Get<DataTable>(host.Controls[0], "m_datatable").Rows.Find(12);
                Assert.Equal("Li", row["Name"]);
                Assert.Equal("5001", row["CardNo"]);
            }
        }

        [Fact]
        public void PersonnelFormRefusesACardThatASiteUses()
        {
            new OBMEVAN.Data.GPBLL.GP_Tag(db.App).Add(new OBMEVAN.Data.GPModel.GP_Tag { TagName = "Gate", TagSN = "5001" });
            using (PersonnelManagementForm form = new PersonnelManagementForm(0, 0))
            {
                form.Show();
                Get<TextBox>(form, "txt_Pin").Text = "12";
                Get<TextBox>(form, "txt_Card").Text = "5001";
                // The refusal comes as a message box, and no user with pin 12 is saved.
                AnswerMessageBox();
                Click(form, "btn_OK");
                Assert.Equal(0, new UserInfoBll(db.App).GetUserID("12"));
            }
        }

        [Fact]
        public void LogShowsTheOperationsSavedUnderTheModulesTables()
        {
            OperationLog.SaveOperationLog("ID:12", Operater.add, "GP_Personnel");
            OperationLog.SaveOperationLog("ID:3", Operater.modify, "GP_Tag");
            using (LogsInfoForm log = new LogsInfoForm("UserInfo"))
            {
                // Only the GP_Personnel entry is shown for the UserInfo module; the GP_Tag entry
                // is left out.
                DataRow row = Assert.Single(((DataTable)Get<GridControl>(log, "grd_Log").DataSource).Rows.Cast<DataRow>());
                Assert.Equal(new object[] { "admin", SysDialogs.GetText("SAddData", ""), "ID:12" }, new[] { row["User"], row["Action"], row["Content"] });
            }
        }

        [Fact]
        public void NavigationTilesRaiseTheirShortcutIds()
        {
            NavigationUserControl nav = new NavigationUserControl();
            List<int> ids = new List<int>();
            nav.ClickEvent += ids.Add;
            using (Host(nav))
            {
                foreach (string tile in new[] { "btn_Person", "btn_Map", "btn_Event", "btn_Tag", "btn_Route", "btn_Task", "btn_Online", "btn_Stat" })
                {
                    Click(nav, tile);
                }
            }
            // The tiles raise ids 1 to 8, in the order they are clicked above.
            Assert.Equal(Enumerable.Range(1, 8), ids);
        }
    }
}
