/*
 * Holds compile-time string constants for assembly metadata and strong naming. Because they are
 * const, the compiler copies each value into every place that uses it, so they can serve as
 * attribute arguments.
 */
using System.Reflection;

namespace Newtonsoft.Json
{
    public static class AssemblyAttribute
    {
        /// <summary>
        /// Full public key as one unbroken hexadecimal string.
        /// </summary>
        public const string PublicKey = @"002400000480000094000000060200000024000052534131000400000100010063EC6F560D67E0DE2152486D9BA3FEA26AFDF2BF15A9F7CC9667B6AC7FE347F970B0F7BFF03BC3FFDEADCC885E3F144276A4E662C8EE82730FAAC129C809D58C73844B1A06C3F942ABC6C6AB67D8307194A02B756C3BD7BB7E180D84C1D2C243FA51C47C070AFBF7F622202D82A88798E782FB2515490C00ABBBDE8BF393A1DC";

        public const string AssemblyCompany = "Fabrikam";
        public const string AssemblyProduct = "Newtonsoft Json Compact";
        public const string AssemblyCopyright = "Fabrikam © 2015";
        public const string AssemblyTrademark = "Fabrikam";
        public const string AssemblyCulture = "";
        /// <summary>
        /// The assembly version forms part of the strong-name identity used in binding, while the
        /// file version below only labels the file. So the two can differ.
        /// </summary>
        public const string AssemblyVersion = "1.0.0.0";
        public const string AssemblyFileVersion = "3.5.0.1";

        public const string StrongNameKeyFile = @"Fabrikam.snk";
    }
}
