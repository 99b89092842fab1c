using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalleDor
{
    public static class FileFunctions
    {
        // skipBlankLines: drop empty lines, so a trailing newline does not become a record.
        public static List<string> ReadAsciiFile(string path, bool skipBlankLines)
        {
            return File.ReadAllLines(path).Where(l => !skipBlankLines || l.Trim().Length > 0).ToList();
        }
    }
}
