namespace Obsalin
{
    public static class StringHelper
    {
        public static string Left(string s, int length)
        {
            return s.Substring(0, length);
        }

        public static string Right(string s, int length)
        {
            return s.Length < length ? s : s.Substring(s.Length - length);
        }

        // The text between the first start and the next end after it, empty when either is missing.
        public static string GetBetween(string s, string start, string end)
        {
            int from = s.IndexOf(start);
            if (from < 0) return "";
            from += start.Length;
            int to = s.IndexOf(end, from);
            return to < 0 ? "" : s.Substring(from, to - from);
        }
    }
}
