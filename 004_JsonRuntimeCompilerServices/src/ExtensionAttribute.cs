using System;
namespace Json.Runtime.CompilerServices{
/// <summary>
/// Allows an extension to be applied to a class or method.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Class | System.AttributeTargets.Method)]
internal sealed class ExtensionAttribute : System.Attribute {
/// <summary>
/// Initializes a new instance of the <see cref="Json.Runtime.CompilerServices.ExtensionAttribute"/> class.
/// </summary>
public ExtensionAttribute() {
}
}
}
