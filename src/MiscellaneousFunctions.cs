using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class MiscellaneousFunctions
    {
        public static readonly string[] CompassPoints = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

        public static string ConvertBearingToLetters(double degrees)
        {
            degrees = (degrees % 360 + 360) % 360;
            return CompassPoints[(int)Math.Floor(degrees / 22.5 + 0.5) % CompassPoints.Length];
        }

        public static void DisplayHelpAbout()
        {
            MessageBox.Show(Form1.ProgramName + "\r\n\r\nVersion " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n\r\nBy John Doe, FENVIDEX\r\nTelvalin Inc.", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Keeps a pin on the gray-line map for lifetimeMs; a replace pin takes the place of the
        // previous replace pin. center, zoom and popup were options of a browser map and do
        // nothing on the drawn map.
        public static void PlotLocationOnWorldMap(double latitude, double longitude, string label, bool replace, int lifetimeMs, bool center, bool zoom, bool popup, string icon, string frequency, string band, string mode)
        {
            if (replace)
            {
                SolarTerminatorForm.Pins.RemoveAll(p => p.Replaceable);
            }
            SolarTerminatorForm.Pins.Add(new SolarTerminatorForm.MapPin { Latitude = latitude, Longitude = longitude, Label = (label + " " + frequency + " " + band + " m " + mode).Replace("  ", " "), Icon = icon, Expires = DateTime.UtcNow.AddMilliseconds(lifetimeMs), Replaceable = replace });
            if (SolarTerminatorForm.OpenMap != null)
            {
                SolarTerminatorForm.OpenMap.Invalidate();
            }
        }
    }
}
