/*
 * The MiniJson program's non-public Main is run through reflection on a temporary file, and
 * everything it writes to the console is captured. The tests cover record mode, which prints each
 * top-level array element between banners and counts opening braces, and count mode, which prints
 * the last count field found. They also check that count mode prints nothing when the text gives
 * no readable count.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Json.Tests
{
    public class MiniJsonTests
    {
        static string Run(string text, params string[] extra)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            // The file path goes first, followed by any mode arguments, matching the argument
            // order Main reads.
            var args = new string[extra.Length + 1];
            args[0] = path;
            extra.CopyTo(args, 1);
            var main = Assembly.Load("MiniJson").GetType("MiniJson.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            var output = new StringWriter();
            TextWriter previous = Console.Out;
            Console.SetOut(output);
            // The finally block restores the console and deletes the temp file even when Invoke
            // throws.
            try { main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(previous); File.Delete(path); }
            return output.ToString();
        }

        [Fact]
        public void SplitsRecordsBetweenBannersAndCountsOpeningBraces()
        {
            string output = Run("[{\"id\":1},{\"id\":2,\"tags\":{\"x\":1}},{\"id\":3}]");
            Assert.Contains("Records Begin", output);
            // Records are written with explicit \r\n separators and keep their nested objects
            // intact.
            Assert.Contains("{\"id\":1}\r\n{\"id\":2,\"tags\":{\"x\":1}}\r\n{\"id\":3}\r\n", output);
            Assert.Contains("Records Done", output);
            // Four opening braces are counted across the three records, because the nested tags
            // object adds one. Output ends with an extra newline.
            Assert.EndsWith("Number of Records= 4\r\n" + Environment.NewLine, output);
        }

        [Fact]
        public void CountModePrintsTheLastCountField()
        {
            // The nested count of 1 is read first and the top-level 5 last, and the last value
            // read is the one printed.
            Assert.Contains("Number of Records= 5", Run("{\"page\":{\"count\":1},\"count\":5}", "COUNT"));
        }

        [Theory]
        [InlineData("{\"total\":5}", "count")]
        [InlineData("{\"count\":", "count")]
        [InlineData("{\"count\":5", "count")]
        [InlineData("{\"count\":five}", "count")]
        [InlineData("{\"count\":5}", "other")]
        public void CountModePrintsNothingWithoutAReadableCount(string text, string mode)
        {
            // A missing key, text cut off after the colon, no closing brace, a non-numeric value
            // or an unknown mode all give empty output.
            Assert.Equal("", Run(text, mode));
        }
    }
}
