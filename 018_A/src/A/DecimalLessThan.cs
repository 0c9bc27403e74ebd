/*
 * True only when v1 is strictly below v2, so equal values give false.
 */
namespace A{
internal sealed class DecimalLessThan {
internal static bool Evaluate(decimal v1,decimal v2) {
return v1<v2;}
}
}
