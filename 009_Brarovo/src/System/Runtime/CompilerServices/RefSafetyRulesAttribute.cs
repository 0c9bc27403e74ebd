/*
 * Module-level attribute, allowed once per module, that stores the integer version passed to its
 * constructor.
 */
using System;

namespace System.Runtime.CompilerServices
{
  [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
  internal sealed partial class RefSafetyRulesAttribute : Attribute
  {
    public RefSafetyRulesAttribute(int version)
    {
      Version = version;
    }
  }
}
