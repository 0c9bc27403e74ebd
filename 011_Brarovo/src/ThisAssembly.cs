using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

[GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.6.139.59561")]
[ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
	internal static readonly DateTime GitCommitDate = new DateTime(638969011080000000L, DateTimeKind.Utc);
	 internal const string AssemblyConfiguration = "Release";
	 internal const string AssemblyFileVersion = "8.8.13.24186";
	 internal const string AssemblyInformationalVersion = "8.8.13+5e7a046dd1";
	 internal const string AssemblyName = "Brarovo.Front.Api.ExternalCompanyInfoService";
	 internal const string AssemblyTitle = "Brarovo.Front.Api.ExternalCompanyInfoService";
	 internal const string AssemblyVersion = "8.8.0.0";
	 internal const string GitCommitId = "5e7a046dd1f4d0822116810a89c3bebdec8e8278";
	 internal const bool IsPrerelease = false;
	 internal const bool IsPublicRelease = true;
	 internal const string RootNamespace = "Brarovo.Front.Api.ExternalCompanyInfoService";
}
