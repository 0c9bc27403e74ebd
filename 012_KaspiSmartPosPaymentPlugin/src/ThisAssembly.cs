using System;


[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.7.115.8147")]
internal static class ThisAssembly
{
    
    /// <summary>
    /// The version assigned to this assembly.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.9+5bba59b793";
    
    /// <summary>
    /// The title of this assembly.
    /// </summary>
    internal const string AssemblyTitle = "Brarovo.Front.Api.KaspiSmartPosPaymentPlugin";
    
    /// <summary>
    /// The full 40-character commit hash.
    /// </summary>
    internal const string GitCommitId = "5bba59b7932c1e6e502ca704cbd2cc8432e02590";
    internal static readonly DateTime GitCommitDate = new DateTime(638803828280000000L, DateTimeKind.Utc);
    internal static readonly DateTime GitCommitAuthorDate = new DateTime(638803828280000000L, DateTimeKind.Utc);

    internal const bool IsPublicRelease = true;
    internal const bool IsPrerelease = false;
    internal const string AssemblyConfiguration = "Release";
    internal const string RootNamespace = "Brarovo.Front.Api.KaspiSmartPosPaymentPlugin";
    
    /// <summary>
    /// The name assigned to this assembly.
    /// </summary>
    internal const string AssemblyName = "Brarovo.Front.Api.KaspiSmartPosPaymentPlugin";
    
    /// <summary>
    /// The version assigned to this assembly.
    /// </summary>
    internal const string AssemblyVersion = "1.0.0.0";
    
    /// <summary>
    /// The (possibly localized) file version assigned to this assembly.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.9.23482";
}
