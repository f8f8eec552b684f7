/*
 * Tests the language resources. Each test writes the language file through ExeDir.WriteLanguage,
 * then reads form captions, message texts or device error texts from it, and checks that keys the
 * file lacks are written back into it. All three tests share that file and the language caches,
 * which is why they join the ExeDir collection.
 */
using System.IO;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using Xunit;

namespace OBMEVAN.Tests.ConfigManager
{
    [Collection("ExeDir")]
    public class LanguageTests
    {
        /// <summary>
        /// A small form whose Name and control names are the keys looked up in the language file.
        /// </summary>
        class CaptionForm : Form
        {
            private Button btn_OK = new Button { Name = "btn_OK", Text = "OK" };
            private Label lbl_Name = new Label { Name = "lbl_Name", Text = "Name" };

            public CaptionForm()
            {
                Name = "CaptionForm";
                Text = "Caption";
                Controls.Add(btn_OK);
                Controls.Add(lbl_Name);
            }
        }

        [Fact]
        public void A_form_takes_its_captions_from_the_language_file_and_writes_missing_ones_back()
        {
            ExeDir.WriteLanguage("<Form><Name>CaptionForm</Name><Controls><Control name=\"CaptionForm\" text=\"标题\"/><Control name=\"btn_OK\" text=\"确定\"/></Controls></Form>");
            // Control lookup is expected to ignore case, since btn_OK is found as btn_ok.
            Assert.Equal("确定", initLang.ReadResource("CaptionForm")["btn_ok"]);

            using (CaptionForm form = new CaptionForm())
            {
                initLang.LocaleForm(form, form.Name);
                Assert.Equal("标题", form.Text);
                Assert.Equal("确定", form.Controls["btn_OK"].Text);
                // lbl_Name has no entry, so it keeps its own text.
                Assert.Equal("Name", form.Controls["lbl_Name"].Text);
            }
            // LocaleForm is expected to add the missing control to the file with its current text.
            Assert.Contains("<Control name=\"lbl_Name\" text=\"Name\" />", File.ReadAllText(ExeDir.LangFile));
        }

        [Fact]
        public void Messages_give_the_default_or_the_files_text_and_unknown_keys_are_written_back()
        {
            // SYes is absent from the file, so the built-in default comes back. SOK comes from the
            // override that every language file carries.
            Assert.Equal("是", ShowMsgInfos.GetInfo("SYes"));
            Assert.Equal("好的", ShowMsgInfos.GetInfo("SOK"));
            // An unknown key yields an empty string and is appended to the file with an empty
            // value.
            Assert.Equal("", ShowMsgInfos.GetInfo("SXunitUnknown"));
            Assert.Contains("<Add name=\"SXunitUnknown\" value=\"\" />", File.ReadAllText(ExeDir.LangFile));
        }

        [Fact]
        public void Device_errors_are_looked_up_by_head_key_and_code()
        {
            ExeDir.WriteLanguage("<SDKError><Add name=\"Pull5\" value=\"USB五\"/><Add name=\"Radio5\" value=\"无线五\"/></SDKError>");
            // The SDK texts are held in a cache, so it is cleared after the file is rewritten;
            // otherwise earlier texts would be read.
            SDKErrorInfos.ClearSDK();
            // The key joins the head with the code's absolute value, so "Pull" with -5 finds
            // Pull5.
            Assert.Equal("USB五", SDKErrorInfos.GetInfo(-5, "Pull"));
            Assert.Equal("无线五", SDKErrorInfos.GetInfo(-5, "Radio"));
            // When there is no entry, the code itself comes back as the text.
            Assert.Equal("-7", SDKErrorInfos.GetInfo(-7, "Pull"));
        }
    }
}
