/*
 * String helpers that treat null as "". GetWordNum is 1-based, so ("a,b,c", 2, ',') gives "b" and
 * 0 or 4 gives "". InList compares trimmed entries.
 */
using System;

namespace FA.Global
{
    public class Strings
    {
        public static string GetWordNum(string text, int number, char separator)
        {
            string[] words = (text ?? "").Split(separator);
            return number >= 1 && number <= words.Length ? words[number - 1] : "";
        }

        public static string Trim(string text)
        {
            return (text ?? "").Trim();
        }

        public static bool InList(string list, string item)
        {
            foreach (string word in (list ?? "").Split(','))
                if (word.Trim() == (item ?? "").Trim()) return true;
            return false;
        }
    }
}
