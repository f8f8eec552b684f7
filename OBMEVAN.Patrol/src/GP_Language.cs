/*
 * Lists the language files next to the executable and, if the user picks a different one, saves
 * the choice to the configuration.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Chooses the language among the files Languages\zkemnetman_&lt;lang&gt;.xml; it takes effect at
    /// the next start.
    /// </summary>
    public partial class GP_Language : DevComponents.DotNetBar.Office2007Form
    {
        private const string FilePrefix = "zkemnetman_";

        public GP_Language()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            string dir = Path.GetDirectoryName(Application.ExecutablePath) + @"\Languages";
            foreach (string file in Directory.GetFiles(dir, FilePrefix + "*.xml"))
            {
                // The file prefix is stripped from each name, so "zkemnetman_en.xml" appears as
                // "en".
                cbo_Language.Items.Add(Path.GetFileNameWithoutExtension(file).Substring(FilePrefix.Length));
            }
            cbo_Language.SelectedItem = initLang.Lang;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string lang = cbo_Language.SelectedItem as string;
            // Nothing is written when no language is selected or the choice matches the current
            // one.
            if (!string.IsNullOrEmpty(lang) && lang != initLang.Lang)
            {
                AppSite.Instance.SetNodeValue("Language", lang);
                if (SysDialogs.Quese("SOperationSuccessRestart"))
                {
                    // The restart flag is set only if the user agrees to the prompt; either way,
                    // the new setting is already saved.
                    Program.IsRestart = true;
                }
            }
            this.Close();
        }
    }
}
