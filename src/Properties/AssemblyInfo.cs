using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("CSS drop-down menu editor")]
[assembly: AssemblyDescription("Builds pure-CSS drop-down menus")]
[assembly: AssemblyCompany("The menu editor's authors")]
[assembly: AssemblyProduct("CSS drop-down menu editor")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cmm.Tests")]
