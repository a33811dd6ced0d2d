/*
 * Writes a list as JSON-style array text by hand, turning each item into text with ToString.
 */
using System.Collections.Generic;
using System.Text;

namespace ZalnoLia
{
    public class JsonTool
    {
        public static string GetStrFromList<T>(List<T> lst, bool havedm = true, bool havebs = false)
        {
            if (lst == null) return "";

            var sbr = new StringBuilder();
            if (havebs) sbr.Append('{');
            sbr.Append('[');
            foreach (var sig in lst)
            {
                if (havedm) sbr.Append('"');
                // With havedm, each item is quoted, with backslashes and quotes escaped; otherwise
                // its text goes in raw. Null items become empty text.
                sbr.Append(havedm ? (sig?.ToString() ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") : sig?.ToString() ?? "");
                if (havedm) sbr.Append('"');

                sbr.Append(',');
            }

            // Drops only the final separator, so an empty list gives "[]"; a null list returns "".
            if (sbr[sbr.Length - 1] == ',') sbr.Remove(sbr.Length - 1, 1);
            sbr.Append(']');
            if (havebs) sbr.Append('}');

            return sbr.ToString();
        }
    }
}
