/*
 * Reads the whole file named by the first argument and, with no other argument, prints it with
 * brackets turned into banner lines and a record count; with a second argument of "count", it
 * prints the integer after the last "count": key instead.
 */
using System;
using System.IO;

namespace MiniJson {
    class Program {
        static void Main(string[] args) {
            StreamReader sr = new StreamReader(args[0]);
            String s = sr.ReadToEnd();
            sr.Close();
            int N = 0;

            if (args.Length == 1) {
                s = s.Replace("[", "\r\n********************* Records Begin *************************************\r\n");
                s = s.Replace("]", "\r\n********************* Records Done  *************************************\r\n");
                s = s.Replace("},", "}\r\n");
                // Split returns one more piece than there are '{' characters, so "{a}{b}" gives
                // three pieces and N = 2.
                N = s.Split('{').Length - 1;
                Console.WriteLine(s);
                Console.WriteLine("\r\nNumber of Records= {0}\r\n", N);
                return;
            }

            if (args[1].ToLower() == "count") {
                string pattern = "\"count\":";
                int i = s.LastIndexOf(pattern);
                if (i == -1) {
                    return;
                }

                string t = s.Substring(i + pattern.Length);
                if (t == "") {
                    return;
                }

                // Only text up to the next '}' is kept, so {"count":5} yields "5", but
                // "count":5,"x":1} leaves a comma and fails to parse.
                i = t.IndexOf("}");
                if (i == -1) {
                    return;
                }

                t = t.Substring(0, i);
                if (t == "") {
                    return;
                }

                // Nothing is printed when the text is not a plain integer.
                if (int.TryParse(t, out N)) {
                    Console.WriteLine("\r\nNumber of Records= {0}\r\n", N);
                }
                return;
            }
        }
    }
}
