using System.Reflection;

namespace AlnoNo {
	static class AssemblyInfo {
		internal const string AssemblyFileVersion = "8.1.1.19136";
		internal const string AssemblyTitle = "SyneTix TK Support File";
		internal const string AssemblyDescription = "SyneTix  TK Support File";
		internal const string AssemblyProduct = "SyneTix Toolkit";
		internal const string AssemblyConfiguration = "";
		internal const string AssemblyCompany = "SyneTix, Inc.";
		internal const string AssemblyCopyright = "Copyright (c) 2011-2018, SyneTix, Inc. All Rights Reserved";
		internal const string AssemblyTrademark = "SYNETIX is a registered trademark of SyneTix, Inc.";
		internal const string AssemblyCulture = "";
	}
}
