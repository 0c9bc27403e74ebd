/*
 * Subtracts d2 from d1; a result outside decimal range throws OverflowException.
 */
namespace A{
internal sealed class DecimalSubtract {
internal static decimal Evaluate(decimal d1,decimal d2) {
return d1-d2;}
}
}
