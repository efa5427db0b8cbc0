using System.Reflection;
using System.Runtime.InteropServices;

// General information about the assembly. The company name also names the application data
// folder (see FormMain.SetAppDataPath).
[assembly: AssemblyTitle("OBLARIA")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("OBLARIA")]
[assembly: AssemblyProduct("OBLARIA")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("OBLARIA.Tests")]
