/*
 * Loads a watch list of callsigns and descriptions from a text file into a shared static list,
 * then answers lookups against it. OpenWatchListFile works out the folder from the user settings
 * path, clears the list and refills it with one record per line, so lookups see only the most
 * recent load. SearchWatchList returns the description of the first matching record, and
 * SearchWatchListBool reports whether any record matches. Both compare callsigns exactly,
 * including case. The LoTW check returns false for every call.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class LoTWUsers
    {
        public static bool CheckIfInList(string call)
        {
            return false;
        }

    }
    public static class WatchList
    {
        public static void OpenWatchListFile()
        {
            string path = MainWorker.userPathSettings;
            // The watch list folder is the settings path with "TELRELOR-DIGITAL" replaced by
            // "ACLog". If that folder is missing, the method returns before clearing, so the list
            // keeps whatever it already held.
            path = path.Replace("TELRELOR-DIGITAL", "ACLog");

            if (ApplicationPath.DirectoryExists(path) == false)
            {
                return;
            }

            path = path + @"\WatchList.txt";

            try
            {
                // Clearing comes before the file check, so a missing file leaves the list empty
                // rather than stale.
                WatchListRecords.WatchlistRecords.Clear();

                if (ApplicationPath.FileExists(path))
                {
                    List<string> lines = FileFunctions.ReadAsciiFile(path, true);

                    foreach (string line in lines)
                    {
                        VariablesWatchListRecords WatchListRecord = new VariablesWatchListRecords();

                        List<string> itemData = StringFunctions.ParseCommaDelimitedData(line);

                        // A line with one field is a call with no description.
                        WatchListRecord.Call = itemData[0];
                        // Fields after the second are ignored.
                        WatchListRecord.Description = itemData.Count > 1 ? itemData[1] : "";

                        WatchListRecords.WatchlistRecords.Add(WatchListRecord);
                    }
                }

            }
            catch (Exception e)
            {
                // Records added before the exception stay in the list, so a failed load can leave
                // it partly filled.
                MessageBox.Show(e.Message, "Error Opening Watch List", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


        }
        public static string SearchWatchList(string Callsign)
        {
            VariablesWatchListRecords result = WatchListRecords.WatchlistRecords.Find(
             delegate (VariablesWatchListRecords record)
             {
                 return record.Call == Callsign;
             }
         );

            if (result != null)
            {
                return result.Description;
            }

            return ("");
        }
        public static bool SearchWatchListBool(string Callsign)
        {
            try 
            { 
            VariablesWatchListRecords result = WatchListRecords.WatchlistRecords.Find(
             delegate (VariablesWatchListRecords record)
             {
                 return record.Call == Callsign;
             }
         );

                if (result != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any exception during the search is reported as no match.
                return false;
            }

        }
    }
    public class WatchListRecords
    {
        /// <summary>
        /// OpenWatchListFile changes the contents of this list but never replaces the list itself,
        /// so all callers share one instance.
        /// </summary>
        public static List<VariablesWatchListRecords> WatchlistRecords = new List<VariablesWatchListRecords>();
    }
    public class VariablesWatchListRecords
    {
        public string Call;
        public string Description;
    }
    public class DXSpotsListACLog
    {
        public static List<VariablesWatchListRecords> DXSpotslist = new List<VariablesWatchListRecords>();
    }

}
