using System;

namespace Microsoft.CodeAnalysis
{
  /// <summary>
  /// Indicates that a type or member is embedded into current assembly and should not be exported to a compilation.
  /// </summary>
  internal sealed class EmbeddedAttribute : Attribute
  {
    /// <summary>
    /// Marker attribute with no members; its presence alone carries meaning.
    /// </summary>
    public EmbeddedAttribute()
    {
    }
  }
}
