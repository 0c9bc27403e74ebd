/*
 * Divides two decimals, so 1 / 4 gives 0.25; a zero divisor throws DivideByZeroException.
 */
namespace A{
internal sealed class DecimalDivide {
internal static decimal Evaluate(decimal d1,decimal d2) {
return d1/d2;}
}
}
