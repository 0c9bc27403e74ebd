using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable SA1403 // File may only contain a single namespace
#pragma warning disable SA1649 // File name should match first type name

[GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.8.118.27059")]
[ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    internal const string AssemblyConfiguration = "Release";
    internal const string AssemblyFileVersion = "1.0.2.57162";
    internal const string AssemblyInformationalVersion = "1.0.2+df4a2fd37c";
    internal const string AssemblyName = AssemblyTitle;
    internal const string AssemblyTitle = "Brarovo.Front.Api.DeliveryNotificationPlugin";
    internal const string AssemblyVersion = "1.0.2.57162";
    internal const string GitCommitId = "df4a2fd37cde15a0004625ab31a111e03337cc02";
    internal const bool IsPrerelease = false;
    internal const bool IsPublicRelease = true;
    internal const string RootNamespace = "Brarovo.Front.Api.DeliveryNotificationPlugin";
    internal static readonly System.DateTime GitCommitAuthorDate = new System.DateTime(638986484020000000L, System.DateTimeKind.Utc);
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(638986484020000000L, System.DateTimeKind.Utc);
}
