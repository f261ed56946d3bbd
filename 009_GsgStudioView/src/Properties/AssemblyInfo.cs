using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// AppPath builds the settings, log and repository folders from Product and Company.
[assembly: AssemblyTitle("GsgStudioView")]
[assembly: AssemblyProduct("GSG Studio")]
[assembly: AssemblyCompany("TalriTia")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GsgStudio.Tests")]
