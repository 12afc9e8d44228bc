// Stand-in for Obremex.CommonLib.Util RegexHelper/StringHelper/CollectionHelper and Obremex.CommonLib.Model.Dictionary (maker's utility library).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Obremex.CommonLib.Util
{
    public static class RegexHelper
    {
        public static string MatchOnceMultiLine(string input, string pattern)
        {
            if (input == null)
            {
                return "";
            }
            Match m = Regex.Match(input, pattern, RegexOptions.Multiline);
            return m.Success ? m.Value : "";
        }
    }

    public static class StringHelper
    {
        public static string getBlockContent(string text, string begin, string end)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            int start = text.IndexOf(begin, StringComparison.Ordinal);
            if (start < 0)
            {
                return "";
            }
            start += begin.Length;
            int stop = text.IndexOf(end, start, StringComparison.Ordinal);
            if (stop < 0)
            {
                return "";
            }
            return text.Substring(start, stop - start);
        }
    }

    public static class CollectionHelper
    {
        private static readonly Random _random = new Random();

        public static List<T> Random<T>(List<T> list)
        {
            List<T> result = new List<T>(list);
            lock (_random)
            {
                for (int i = result.Count - 1; i > 0; i--)
                {
                    int j = _random.Next(i + 1);
                    T tmp = result[i];
                    result[i] = result[j];
                    result[j] = tmp;
                }
            }
            return result;
        }
    }
}

namespace Obremex.CommonLib.Model
{
    public class Dictionary
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
