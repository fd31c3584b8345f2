/*
 * Gives a path's last segment once trailing slashes and backslashes are cut: "/tmp/docs/" gives
 * "docs".
 */
using System;

namespace amp
{
    public static class PathHelpers
    {
        public static string BaseName(string path)
        {
            string p = path.TrimEnd('\\', '/');
            return p.Substring(p.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }
    }
}
