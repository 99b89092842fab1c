/*
 * Holds the rig frequency text and sorts a mode name into the classes CW, PH and DIG.
 */
using System.Linq;

namespace ZalleDor
{
    public static class RigInterface
    {
        // The rig's frequency as text; "" while no rig is connected.
        public static string strFrequency = "";
        private static readonly string[] PhoneModes = { "SSB", "USB", "LSB", "AM", "FM", "PH" };
        private static readonly string[] DigitalModes = { "FT8", "FT4", "RTTY", "PSK31", "PSK63", "PSK", "JT65", "JT9", "MFSK", "OLIVIA", "DATA", "DIG", "JS8", "Q65" };

        public static string PH_CWorDig(string mode)
        {
            // Matching is done after upper-casing, and null counts as empty. For example, "usb"
            // gives "PH", "ft8" gives "DIG", and "SSTV" gives "".
            mode = (mode ?? "").ToUpper();
            if (mode == "CW")
            {
                return "CW";
            }
            if (PhoneModes.Contains(mode))
            {
                return "PH";
            }
            if (DigitalModes.Contains(mode))
            {
                return "DIG";
            }
            return "";
        }
    }
}
