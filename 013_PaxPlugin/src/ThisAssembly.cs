using System;


/// <summary>
///     Gets the version stamp for the overall repo.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.6.139.59561")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
internal static class ThisAssembly {
    /// <summary>
    ///     The build configuration for the current build.
    /// </summary>
    internal const string AssemblyConfiguration = "Release";
    /// <summary>
    ///     The file version (with prerelease, etc.) for the current build.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.2.32625";
    /// <summary>
    ///     The informational version (including build/commit stamp) for the current build.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.2+7f710e25f7";
    /// <summary>
    ///     The name of the current assembly.
    /// </summary>
    internal const string AssemblyName = "Brarovo.Front.Api.PaxPlugin";
    /// <summary>
    ///     The title of the current assembly.
    /// </summary>
    internal const string AssemblyTitle = "Brarovo.Front.Api.PaxPlugin";
    /// <summary>
    ///     The simple version for the current build.
    ///     Useful for strong-named references to the assembly that
    ///     never specify a specific build/revision.
    /// </summary>
    internal const string AssemblyVersion = "1.0.2.32625";
    /// <summary>
    ///     The full Git commit hash for the current build.
    /// </summary>
    internal const string GitCommitId = "7f710e25f7e8d03ac9104c5e12273f1fdba19c83";
    /// <summary>
    ///     The timestamp for the git commit for the current build.
    /// </summary>
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(638572552460000000L, System.DateTimeKind.Utc);
    /// <summary>
    ///     The value of "false".
    /// </summary>
    internal const bool IsPrerelease = false;
    /// <summary>
    ///     The value of "true".
    /// </summary>
    internal const bool IsPublicRelease = true;
    /// <summary>
    ///     The root namespace of all public API as provided by the developer.
    /// </summary>
    internal const string RootNamespace = "Brarovo.Front.Api.PaxPlugin";
}
