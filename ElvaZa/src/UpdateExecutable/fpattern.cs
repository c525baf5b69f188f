namespace ElvaZa
{
    /// <summary>
    /// DOS-style file name patterns: '*' matches any run of characters, '?' any one character,
    /// without regard to case. As in DOS, a pattern ending in ".*" also matches a name without a
    /// dot, so "TopPass*.*" matches "TopPass" as well as "TopPassApp.exe".
    /// </summary>
    public static class FPattern
    {
        public static bool Match(string pattern, string name)
        {
            if (MatchFrom(pattern, 0, name, 0))
            {
                return true;
            }

            return pattern.EndsWith(".*") && name.IndexOf('.') < 0 &&
                MatchFrom(pattern.Substring(0, pattern.Length - 2), 0, name, 0);
        }

        private static bool MatchFrom(string pattern, int p, string name, int n)
        {
            while (p < pattern.Length)
            {
                if (pattern[p] == '*')
                {
                    // Try every length for the run, shortest first.
                    for (int i = n; i <= name.Length; i++)
                    {
                        if (MatchFrom(pattern, p + 1, name, i))
                        {
                            return true;
                        }
                    }
                    return false;
                }

                if (n >= name.Length)
                {
                    return false;
                }

                if (pattern[p] != '?' &&
                    char.ToUpperInvariant(pattern[p]) != char.ToUpperInvariant(name[n]))
                {
                    return false;
                }

                p++;
                n++;
            }

            return n == name.Length;
        }
    }
}
