/*
 * Widens a char to decimal by its UTF-16 code, so 'A' becomes 65.
 */
using System;
namespace A{
internal sealed class CharToDecimal {
internal static decimal Convert(char char0) {
return(decimal)char0;}
}
}
