// Stand-in for the ArabicSupport library, for which no package is served; written from the Unicode
// tables. Fix shapes Arabic text for a renderer that neither joins letters nor lays text out right
// to left: each letter takes its contextual presentation form, and the line is put in visual order.
using System.Collections.Generic;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // The number of presentation forms (Arabic Presentation Forms-B, from U+FE80 on, in this
        // order) of each letter from U+0621 to U+064A: 1 isolated only, 2 isolated and final (joins
        // the letter before it only), 4 isolated, final, initial and medial (joins both sides).
        private const string FormCounts = "122224242444442222444444440000004444444224";
        private const char Tatweel = '\u0640', Lam = '\u0644';

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
            }
            return string.Join("\n", lines);
        }

        private static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
        {
            // Each unit is one character with the tashkeel marks that follow it, in logical order.
            List<char> letters = new List<char>();
            List<string> units = new List<string>();
            foreach (char c in line)
            {
                bool tashkeel = (c >= '\u064B' && c <= '\u0652') || c == '\u0670';
                if (tashkeel && units.Count > 0)
                {
                    units[units.Count - 1] += showTashkeel ? c.ToString() : "";
                }
                else if (!tashkeel || showTashkeel)
                {
                    letters.Add(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + '\u0660') : c);
                    units.Add(letters[letters.Count - 1].ToString());
                }
            }

            for (int i = 0; i < letters.Count; i++)
            {
                if (Forms(letters[i]) == 0)
                {
                    continue;
                }
                bool joinsBefore = i > 0 && JoinsAfter(letters[i - 1]) && JoinsBefore(letters[i]);
                int alef = i + 1 < letters.Count ? "\u0622\u0623\u0625\u0627".IndexOf(letters[i + 1]) : -1;
                if (letters[i] == Lam && alef >= 0)
                {
                    // Lam followed by an alef is written as their ligature, isolated or final.
                    units[i] = (char)(0xFEF5 + alef * 2 + (joinsBefore ? 1 : 0)) + units[i].Substring(1) + units[i + 1].Substring(1);
                    units[++i] = "";
                    continue;
                }
                bool joinsAfter = i + 1 < letters.Count && JoinsAfter(letters[i]) && JoinsBefore(letters[i + 1]);
                int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                units[i] = (char)(FirstForm(letters[i]) + form) + units[i].Substring(1);
            }

            // Visual order: the units reversed, but a run of Latin letters and digits, with what
            // stands between them short of an Arabic letter, keeps its own order.
            List<string> runs = new List<string>();
            for (int i = 0; i < units.Count; i++)
            {
                int end = i;
                for (int j = i; IsLeftToRight(letters[i]) && j < units.Count && !IsArabicLetter(letters[j]); j++)
                {
                    end = IsLeftToRight(letters[j]) ? j : end;
                }
                runs.Add(string.Concat(units.GetRange(i, end - i + 1)));
                i = end;
            }
            runs.Reverse();
            return string.Concat(runs);
        }

        private static int Forms(char c)
        {
            return c >= '\u0621' && c <= '\u064A' ? FormCounts[c - '\u0621'] - '0' : 0;
        }

        private static char FirstForm(char c)
        {
            int form = 0xFE80;
            for (int i = 0; i < c - '\u0621'; i++)
            {
                form += FormCounts[i] - '0';
            }
            return (char)form;
        }

        private static bool JoinsBefore(char c) { return Forms(c) >= 2 || c == Tatweel; }

        private static bool JoinsAfter(char c) { return Forms(c) == 4 || c == Tatweel; }

        private static bool IsArabicLetter(char c)
        {
            return char.IsLetter(c) && ((c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFC'));
        }

        private static bool IsLeftToRight(char c)
        {
            return char.IsDigit(c) || (char.IsLetter(c) && !IsArabicLetter(c));
        }
    }
}
