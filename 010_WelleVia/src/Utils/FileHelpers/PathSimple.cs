using System.Collections.Generic;

namespace WelleVia.Utils.FileHelpers
{
    /// <summary>
    /// Path helpers that work on text only, for PC paths ("\") and device paths ("/") alike.
    /// </summary>
    public static class PathSimple
    {
        private static readonly char[] Separators = { '\\', '/' };

        /// <summary>
        /// Name of the innermost directory: "./events/" and "./events/a.even" both give "events".
        /// </summary>
        public static string GetDirName(string path)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            // The part after the last separator is a file name (or nothing), so it is cut off.
            var dir = path.Substring(0, path.LastIndexOfAny(Separators) + 1).TrimEnd(Separators);
            return dir.Substring(dir.LastIndexOfAny(Separators) + 1);
        }

        /// <summary>
        /// Drops empty and "." parts and resolves "..", keeping a root ("", "." or a drive) and a
        /// trailing separator: "./events/.." gives "./", "C:\a\b\..\" gives "C:\a\". The separator
        /// is the path's first one.
        /// </summary>
        public static string PathNormalize(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            var sepPos = path.IndexOfAny(Separators);
            if (sepPos < 0)
                return path;
            var sep = path[sepPos];

            var parts = path.Split(Separators);
            var last = parts[parts.Length - 1];
            var trailing = last.Length == 0 || last == "." || last == "..";

            string root = null;
            var start = 0;
            if (parts[0].Length == 0 || parts[0] == "." || parts[0].EndsWith(":"))
            {
                root = parts[0];
                start = 1;
            }

            var stack = new List<string>();
            for (int i = start; i < parts.Length; i++)
            {
                var part = parts[i];
                if (part.Length == 0 || part == ".")
                    continue;
                if (part == ".." && stack.Count > 0 && stack[stack.Count - 1] != "..")
                    stack.RemoveAt(stack.Count - 1);
                else if (part != ".." || root == null)
                    stack.Add(part);
            }

            var result = string.Join(sep.ToString(), stack);
            if (root != null)
                result = root + sep + result;
            if (trailing && stack.Count > 0)
                result += sep;
            return result;
        }
    }
}
