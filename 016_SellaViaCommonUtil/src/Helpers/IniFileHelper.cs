/*
 * Parses INI text by hand. Every call reads the whole file into a list of lines, and FindSection
 * locates the first header matching the section name, ignoring case and surrounding spaces. The
 * lines up to the next header are then scanned with SplitKey. WriteString edits that list in
 * memory and writes every line back, so comments, blank lines and order survive. A missing file
 * reads as empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    /// <summary>
    /// Reads and writes ANSI (GBK) INI files such as the invoicing program's system.ini.
    /// </summary>
    public static class IniFileHelper
    {
        /// <summary>
        /// Reading and writing share this encoding, so a rewritten file keeps the encoding it was
        /// read with.
        /// </summary>
        private static readonly Encoding Ansi = Encoding.GetEncoding("GBK");

        public static string ReadString(string section, string key, string defaultValue, string filePath)
        {
            List<string> lines = ReadLines(filePath);
            int start = FindSection(lines, section);
            if (start < 0) return defaultValue;
            // The scan stops at the next header, and the first matching key wins, so a duplicate
            // key later in the same section is never returned.
            for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                string k, v;
                if (SplitKey(lines[i], out k, out v) && string.Equals(k, key, StringComparison.OrdinalIgnoreCase)) return v;
            }
            return defaultValue;
        }

        public static void WriteString(string section, string key, string value, string filePath)
        {
            List<string> lines = ReadLines(filePath);
            int start = FindSection(lines, section);
            // When the section is absent, its header and the key are appended at the end; a
            // missing file is created with just these two lines.
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                // last tracks the section's last key=value line, starting at the header, so a new
                // key goes right after the existing keys rather than after trailing blank or
                // comment lines.
                int i = start + 1, last = start;
                for (; i < lines.Count && !IsSection(lines[i]); i++)
                {
                    string k, v;
                    if (!SplitKey(lines[i], out k, out v)) continue;
                    last = i;
                    if (string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                    {
                        // The whole line is rewritten with the caller's key spelling, so its
                        // original case and spacing around = are replaced; only the first match
                        // changes.
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(filePath, lines, Ansi);
                        return;
                    }
                }
                lines.Insert(last + 1, key + "=" + value);
            }
            File.WriteAllLines(filePath, lines, Ansi);
        }

        /// <summary>
        /// All keys and values of a section, in file order; returns their count.
        /// </summary>
        public static int GetAllKeyValues(string section, ref string[] keys, ref string[] values, string filePath)
        {
            List<string> ks = new List<string>(), vs = new List<string>();
            List<string> lines = ReadLines(filePath);
            int start = FindSection(lines, section);
            // Checking start >= 0 in the loop condition yields empty arrays and a count of 0 when
            // the section is missing.
            for (int i = start + 1; start >= 0 && i < lines.Count && !IsSection(lines[i]); i++)
            {
                string k, v;
                if (!SplitKey(lines[i], out k, out v)) continue;
                ks.Add(k);
                vs.Add(v);
            }
            keys = ks.ToArray();
            values = vs.ToArray();
            return ks.Count;
        }

        private static List<string> ReadLines(string filePath)
        {
            return File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath, Ansi)) : new List<string>();
        }

        private static bool IsSection(string line)
        {
            string t = line.Trim();
            // Any trimmed line wrapped in brackets counts as a header, even "[]".
            return t.StartsWith("[") && t.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        private static bool SplitKey(string line, out string key, out string value)
        {
            key = value = null;
            string t = line.Trim();
            int eq = t.IndexOf('=');
            // Lines without =, starting with = or starting with ; are skipped; "Port = 80" gives
            // key "Port" and value "80", and "a=b=c" gives value "b=c".
            if (eq <= 0 || t.StartsWith(";")) return false;
            key = t.Substring(0, eq).Trim();
            value = t.Substring(eq + 1).Trim();
            return true;
        }
    }
}
