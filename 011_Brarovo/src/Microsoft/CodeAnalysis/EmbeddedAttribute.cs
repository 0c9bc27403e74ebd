/*
 * Declares an internal marker attribute that may be placed on assemblies, modules, types and most
 * members. Compiler warnings are suppressed around it, and it is excluded from code coverage.
 */
#pragma warning disable
namespace Microsoft.CodeAnalysis
{
    using global::System;
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    sealed class EmbeddedAttribute : Attribute { }
}
#pragma warning restore
