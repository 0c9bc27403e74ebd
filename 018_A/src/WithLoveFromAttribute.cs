/*
 * Declares an assembly-internal custom attribute whose constructor takes one string.
 */
using System;

internal class WithLoveFromAttribute : Attribute
{
    public WithLoveFromAttribute(string from)
    {
    }
}
