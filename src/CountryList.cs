/*
 * Loads the prefix-to-country table once, in the static constructor, and finds the country of a
 * call sign by its longest matching prefix. If Countries.txt is absent, all three lists stay empty
 * and Lookup returns "" for every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalleDor
{
    // The countries of Countries.txt (prefix,name a line), shipped beside the program.
    public static class CountryList
    {
        public static List<KeyValuePair<string, string>> Countries = new List<KeyValuePair<string, string>>();
        public static List<string> countryNameUnique = new List<string>();
        public static List<string> countryCounterUnique = new List<string>();

        static CountryList()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Countries.txt");
            if (!File.Exists(path))
            {
                return;
            }
            // Lines with fewer than two fields are skipped, and any fields after the second are
            // ignored.
            foreach (List<string> fields in FileFunctions.ReadAsciiFile(path, true).Select(StringFunctions.ParseCommaDelimitedData).Where(f => f.Count > 1))
            {
                Countries.Add(new KeyValuePair<string, string>(fields[0].Trim(), fields[1].Trim()));
            }
            countryNameUnique = Countries.Select(c => c.Value).Distinct().OrderBy(n => n).ToList();
            // Pairs each sorted unique name with the first prefix listed for it, so the two lists
            // share index order.
            countryCounterUnique = countryNameUnique.Select(n => Countries.First(c => c.Value == n).Key).ToList();
        }

        // The country of the longest prefix that the call starts with, else "".
        public static string Lookup(string call)
        {
            call = call.ToUpper();
            // Example: with prefixes K and KH6, "kh6abc" is upper-cased, matches both, and the
            // longer KH6 wins.
            return Countries.Where(c => call.StartsWith(c.Key)).OrderByDescending(c => c.Key.Length).Select(c => c.Value).FirstOrDefault() ?? "";
        }
    }
}
