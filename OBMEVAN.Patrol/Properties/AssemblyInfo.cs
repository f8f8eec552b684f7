using System.Reflection;

// Program.Init keeps the first two parts for the main window title (m_Version); AboutForm shows it all.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
