/*
 * Default values for station, entry, cluster and colour settings, which stay in effect until other
 * code replaces them.
 */
using System;
using System.Drawing;

namespace ZalleDor
{
    // Shared state; every public static field not marked [NonSerialized] is a setting in Settings.xml.
    public static class Variables
    {
        /// <summary>
        /// Compared as text with band names from frmStatistics.Bands and DXCluster.BandFromKHz, so
        /// it must use the same form, such as "20".
        /// </summary>
        public static string currentBand = "20";
        public static string currentMode = "FT8";
        public static string RSTDefaultCW = "599";
        public static string RSTDefaultPH = "59";
        public static string RSTDefaultDIG = "599";
        public static bool RecordRST = true;
        public static bool LeapOverRSTFields = false;
        public static bool BearingAsCompassPoint = false;
        public static double userFormSize = 1.0;
        /// <summary>
        /// While this is empty, the gray-line map draws no station marker.
        /// </summary>
        public static string userGrid = "";
        public static string userCall = "";
        // Only a valid registration sets "12.5"; it is never read from the settings file.
        [NonSerialized] public static string userPasswordStatus = "";
        public static double TotalOperatingMinutes = 0;
        public static bool VoiceNavigation = false;
        public static string HistoryFilePath = "";
        public static bool UseHistoryFile = false;
        public static string ClusterAddress = "";
        public static int ClusterPort = 7300;
        public static string ClusterLoginCall = "";
        public static string ScoreSiteAddress = "http://127.0.0.1:8088/";
        public static bool SpotStationsOnEntry = false;
        public static bool JumpToNextDXSpotOnEntry = false;
        /// <summary>
        /// The colours default to the current Windows system colours.
        /// </summary>
        public static Color TextBoxBackColor = SystemColors.Window;
        public static Color TextBoxForeColor = SystemColors.WindowText;
        public static Color FormBackColor = SystemColors.Control;
        public static Color LabelForeColor = SystemColors.ControlText;
        public static Color ListBackColor = SystemColors.Window;
    }
}
