/*
 * Builds one receipt line: a label with its value right-aligned at column 30 by default, or the
 * value centred when the label is empty.
 */
using System;

namespace Brarovo.Front.Api.PaxPlugin
{
	public static class Info
	{
		public static string PadSpaces(string leftstr, string rightstr, int printerSigns = 0)
		{
			var signs = printerSigns == 0 ? 30 : printerSigns;
			int padding = leftstr.Length == 0 ? (signs + rightstr.TrimEnd().Length) / 2 : signs > leftstr.Length ? signs - leftstr.Length : 0;
			return leftstr + rightstr.PadLeft(padding) + "\r\n";
		}
	}
}
