#pragma warning disable
// Disable heuristic inspection of generated code.

using System.Diagnostics.CodeAnalysis;

#if !NO_SYSTEM_VERSION
[assembly: System.Reflection.AssemblyVersion(ThisAssembly.AssemblyVersion)]
[assembly: System.Reflection.AssemblyFileVersion(ThisAssembly.AssemblyFileVersion)]
#endif

#if !NO_INFORMATIONAL_VERSION
[assembly: System.Reflection.AssemblyInformationalVersion(ThisAssembly.AssemblyInformationalVersion)]
#endif

#pragma warning restore

/// <summary>Provides compile-time version information extracted from such sources as the
/// version.json file and the Git commit.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.7.115.8147")]
[ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
	/// <summary>The configuration for the assembly (e.g. "Debug" or "Release").</summary>
	internal const string AssemblyConfiguration = "Release";

	/// <summary>The assembly file version.</summary>
	internal const string AssemblyFileVersion = "1.0.14.28808";

	/// <summary>The complete version information for the assembly.</summary>
	internal const string AssemblyInformationalVersion = "1.0.14+708840c607";

	/// <summary>The name of the assembly.</summary>
	internal const string AssemblyName = "Brarovo.Front.Api.ExternalNumberGeneratorPlugin";

	/// <summary>The title of the assembly.</summary>
	internal const string AssemblyTitle = "Brarovo.Front.Api.ExternalNumberGeneratorPlugin";

	/// <summary>The assembly version.</summary>
	internal const string AssemblyVersion = "1.0.14.28808";

	/// <summary>
	/// Gets the full Git commit hash for the current build.
	/// </summary>
	internal const string GitCommitId = "708840c6076ed2476ab0f21d53a20c908e366171";

	/// <summary>Whether the public release is a prerelease.</summary>
	internal const bool IsPrerelease = false;

	/// <summary>Whether this is a public release.</summary>
	internal const bool IsPublicRelease = true;

	/// <summary>The root namespace of types in the source project.</summary>
	internal const string RootNamespace = "Brarovo.Front.Api.ExternalNumberGeneratorPlugin";

	/// <summary>
	/// The UTC date and time when the commit that
	/// was used to build this assembly was authored.
	/// </summary>
	internal static readonly System.DateTime GitCommitAuthorDate = new System.DateTime(2025, 10, 14, 5, 24, 32, System.DateTimeKind.Utc);

	/// <summary>
	/// The UTC date and time when the commit that
	/// was used to build this assembly was committed.
	/// </summary>
	internal static readonly System.DateTime GitCommitDate = new System.DateTime(2025, 10, 14, 5, 24, 32, System.DateTimeKind.Utc);
}
