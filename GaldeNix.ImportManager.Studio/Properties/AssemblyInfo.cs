using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The licence check compares the company with "GaldeNix ApS" and the product name and version
// with those in the licence file; the splash shows the version.
[assembly: AssemblyTitle("ImportManager Studio 2006")]
[assembly: AssemblyDescription("Imports data from data-source plug-ins into Microsoft CRM 3.0")]
[assembly: AssemblyCompany("GaldeNix ApS")]
[assembly: AssemblyProduct("ImportManager Studio 2006")]
[assembly: AssemblyCopyright("Copyright © GaldeNix ApS 2006")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GaldeNix.ImportManager.Tests")]
