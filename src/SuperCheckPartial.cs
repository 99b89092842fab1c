using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalleDor
{
    // Super Check Partial: the calls of MASTER.SCP (one a line) in the settings folder.
    public static class SuperCheckPartial
    {
        public static bool SCPEnabled = false;
        public static bool showResultsOnSeperateForm = false;
        [NonSerialized] public static bool currentlyShowingForm = false;
        private static List<string> calls;

        private static string FilePath
        {
            get { return MainWorker.userPathSettings + @"\MASTER.SCP"; }
        }

        // The number of calls read, or -1 when the file is missing.
        public static int LoadCalls()
        {
            calls = ApplicationPath.FileExists(FilePath) ? FileFunctions.ReadAsciiFile(FilePath, true).Select(c => c.Trim().ToUpper()).Where(c => !c.StartsWith("#")).ToList() : null;
            return calls == null ? -1 : calls.Count;
        }

        public static List<string> Matches(string partial)
        {
            if (calls == null)
            {
                LoadCalls();
            }
            return partial.Length == 0 || calls == null ? new List<string>() : calls.Where(c => c.Contains(partial.ToUpper())).ToList();
        }
    }
}
