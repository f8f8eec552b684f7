using System;
using System.IO;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using Xunit;

namespace OBMEVAN.Tests.ConfigManager
{
    // AppSite.Xml and the language files lie beside Application.ExecutablePath: under `dotnet test`
    // that is Mono's test host in the SDK's TestHostNetFramework folder. Paths are built as the code
    // builds them (with backslashes), so they meet with or without MONO_IOMAP. Every test that
    // touches these files or the language caches joins this collection, so none run in parallel.
    [CollectionDefinition("ExeDir")]
    public class ExeDirCollection : ICollectionFixture<ExeDir> { }

    public class ExeDir : IDisposable
    {
        public static readonly string Dir = Path.GetDirectoryName(Application.ExecutablePath);
        public static readonly string AppSiteFile = Dir + @"\AppSite.Xml";
        public static readonly string LangDir = Dir + @"\Languages";
        public static readonly string LangFile = LangDir + @"\zkemnetman_xunit.xml";

        // ShowMsgInfos reads its section once per process, so every language file the tests
        // write carries the same overrides.
        const string MsgInfos = "<ShowMsgInfos><Add name=\"SOK\" value=\"好的\"/></ShowMsgInfos>";

        public ExeDir()
        {
            WriteLanguage("");
        }

        /// <summary>Writes the language file with the given sections and loads it.</summary>
        public static void WriteLanguage(string sections)
        {
            Directory.CreateDirectory(LangDir);
            File.WriteAllText(LangFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Resource>" + MsgInfos + sections + "</Resource>");
            initLang.Lang = "xunit";
        }

        public void Dispose()
        {
            File.Delete(AppSiteFile);
            File.Delete(LangFile);
            Directory.Delete(LangDir, true);
        }
    }
}
