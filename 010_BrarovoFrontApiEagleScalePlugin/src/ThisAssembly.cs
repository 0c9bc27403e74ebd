#pragma warning disable
/// <summary>
/// Provides programmatic access to the assembly's metadata.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.8.118.27059")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    internal const string AssemblyConfiguration = "Release";
/// <summary>
/// Gets the complete version number for the current build, as far as is known at compile time.
/// </summary>
    internal const string AssemblyFileVersion = "8.2.16.20937";
/// <summary>
/// The full version number for the current build followed by a SHA-1 commit ID.
/// </summary>
    internal const string AssemblyInformationalVersion = "8.2.16+51c9b638a6";
/// <summary>
/// Gets the assembly name.
/// </summary>
    internal const string AssemblyName = "Brarovo.Front.Api.EagleScalePlugin";
/// <summary>
/// Gets the title of the current assembly.
/// </summary>
    internal const string AssemblyTitle = "Brarovo.Front.Api.EagleScalePlugin";
/// <summary>
/// The version number for the current build.
/// </summary>
    internal const string AssemblyVersion = "8.2.0.0";
    internal const string GitCommitId = "51c9b638a66d88d603f1c3bdd7e66780b4a186e2";
    internal const bool IsPrerelease = false;
    internal const bool IsPublicRelease = true;
/// <summary>
/// Gets the root namespace of the current assembly.
/// </summary>
    internal const string RootNamespace = "Brarovo.Front.Api.EagleScalePlugin";
    internal static readonly System.DateTime GitCommitAuthorDate = new System.DateTime(638985291660000000L, System.DateTimeKind.Utc);
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(638985291660000000L, System.DateTimeKind.Utc);
}
#pragma warning restore
