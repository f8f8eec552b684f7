/*
 * Checks the settings file that AppSite reads beside the executable. Each test writes the XML,
 * builds an AppSite over it, reads, sets and saves values by name, then reloads or rereads the
 * file to see what reached disk. Both tests share that one file through the ExeDir collection, so
 * they run one after another.
 */
using System.IO;
using System.Linq;
using OBMEVAN.ConfigManager;
using Xunit;

namespace OBMEVAN.Tests.ConfigManager
{
    [Collection("ExeDir")]
    public class AppSiteTests
    {
        // 23 settings, and the comment makes the 24th child node.
        static void WriteSettings(bool comment)
        {
            // Each key Ki carries the value i; for example, K3 holds "3". None of them is read
            // back: they only bring the count up to 23.
            string adds = string.Concat(Enumerable.Range(1, 22).Select(i => "<add name=\"K" + i + "\" value=\"" + i + "\"/>"));
            File.WriteAllText(ExeDir.AppSiteFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>" + (comment ? "<!-- settings -->" : "")
                + adds + "<add name=\"CmdDelay\" value=\"100\"/></root>");
        }

        [Fact]
        public void Settings_are_read_set_and_saved_by_name()
        {
            WriteSettings(true);
            AppSite site = new AppSite();
            // Lookup is expected to ignore case, since the file says CmdDelay and the query says
            // cmddelay. An unknown name gives an empty string.
            Assert.Equal("100", site.GetNodeValueByName("cmddelay"));
            Assert.Equal("", site.GetNodeValueByName("NoSuchKey"));

            site.SetNodeValue("CmdDelay", "150");
            // MapTable is not in the file, so this expects SetNodeValue to add the setting and
            // Save to write it.
            site.SetNodeValue("MapTable", "200");
            site.Save();

            AppSite again = new AppSite();
            Assert.Equal("150", again.GetNodeValueByName("CmdDelay"));
            Assert.Equal("200", again.GetNodeValueByName("MapTable"));
            // Each construction is expected to become the instance that Instance returns.
            Assert.Same(again, AppSite.Instance);
        }

        [Fact]
        public void Fewer_than_24_children_are_not_saved_and_a_missing_file_reads_as_the_stub()
        {
            WriteSettings(false);
            string before = File.ReadAllText(ExeDir.AppSiteFile);
            AppSite site = new AppSite();
            site.SetNodeValue("CmdDelay", "150");
            site.Save();
            // Without the comment the root has only 23 children, and Save leaves the file exactly
            // as written, though the value held in memory did change.
            Assert.Equal(before, File.ReadAllText(ExeDir.AppSiteFile));
            Assert.Equal("150", site.GetNodeValueByName("CmdDelay"));

            File.Delete(ExeDir.AppSiteFile);
            // With the file deleted, the AppSiteFile setting reads as NotExists.
            Assert.Equal("NotExists", new AppSite().GetNodeValueByName("AppSiteFile"));
        }
    }
}
