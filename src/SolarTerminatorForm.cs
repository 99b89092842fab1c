/*
 * Draws a gray-line world map window and keeps the pins shown on it. The static Pins list is
 * shared, and CurrentPins prunes expired pins each time the map paints. IsNight is an approximate
 * test of whether the sun is below the horizon, applied to every 4-by-4 pixel cell. A one-minute
 * timer repaints the form so the shading follows the clock. OpenMap tracks the open map: it is set
 * when the form is built and cleared when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZalleDor
{
    // The gray-line map: an equirectangular world frame (2 pixels a degree, a 30-degree graticule,
    // no map art), the night side shaded from the sun's position, the station and the pins.
    // Longitudes here are positive to the east.
    public class SolarTerminatorForm : Form
    {
        public class MapPin
        {
            public double Latitude, Longitude;
            public string Label, Icon;
            public DateTime Expires;
            public bool Replaceable;
        }

        public static List<MapPin> Pins = new List<MapPin>();
        public static SolarTerminatorForm OpenMap;

        // The pins still alive; expired ones are dropped.
        public static List<MapPin> CurrentPins()
        {
            // Expiry is compared with DateTime.UtcNow, so Expires is read as a UTC time.
            Pins.RemoveAll(p => p.Expires <= DateTime.UtcNow);
            return Pins;
        }

        public static bool IsNight(double latitude, double longitude, DateTime utc)
        {
            // This is the sun's declination in radians. On day 81, (284 + 81) / 365 is 1, the sine
            // of 2π is 0, and the declination is 0.
            double declination = 23.44 * Math.Sin(2 * Math.PI * (284 + utc.DayOfYear) / 365.0) * Math.PI / 180;
            // At 12:00 UTC the sun is over longitude 0, and at 18:00 UTC it is over -90, which is
            // 90 degrees west.
            double subSolarLongitude = -15 * (utc.TimeOfDay.TotalHours - 12);
            double lat = latitude * Math.PI / 180;
            double hourAngle = (longitude - subSolarLongitude) * Math.PI / 180;
            // This is the sine of the sun's elevation; a negative value means the sun is below the
            // horizon.
            return Math.Sin(lat) * Math.Sin(declination) + Math.Cos(lat) * Math.Cos(declination) * Math.Cos(hourAngle) < 0;
        }

        public SolarTerminatorForm(Form owner)
        {
            Text = "Gray Line Map";
            ClientSize = new Size(720, 360);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            DoubleBuffered = true;
            BackColor = Color.LightSteelBlue;
            Timer minute = new Timer { Interval = 60000, Enabled = true };
            minute.Tick += (sender, e) => Invalidate();
            Paint += DrawMap;
            // Closing disposes the timer so it stops invalidating a closed form, and clears
            // OpenMap.
            FormClosed += (sender, e) => { minute.Dispose(); OpenMap = null; };
            OpenMap = this;
            Show(owner);
        }

        private static PointF ToPoint(double latitude, double longitude)
        {
            // Latitude 0, longitude 0 maps to (360, 180); latitude 90, longitude -180 maps to (0,
            // 0).
            return new PointF((float)((longitude + 180) * 2), (float)((90 - latitude) * 2));
        }

        private void DrawMap(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DateTime now = DateTime.UtcNow;
            using (Brush night = new SolidBrush(Color.FromArgb(120, 0, 0, 50)))
            {
                for (int x = 0; x < 720; x += 4)
                {
                    for (int y = 0; y < 360; y += 4)
                    {
                        // Each cell is tested at its centre. The top-left cell, x = 0 and y = 0,
                        // is tested at latitude 89 and longitude -179.
                        if (IsNight(90 - (y + 2) / 2.0, (x + 2) / 2.0 - 180, now))
                        {
                            g.FillRectangle(night, x, y, 4, 4);
                        }
                    }
                }
            }
            // This draws 11 meridians (30 to 330 pixels/2) and 5 parallels (30 to 150).
            for (int degrees = 30; degrees < 360; degrees += 30)
            {
                g.DrawLine(Pens.Gray, degrees * 2, 0, degrees * 2, 360);
                if (degrees < 180)
                {
                    g.DrawLine(Pens.Gray, 0, degrees * 2, 720, degrees * 2);
                }
            }
            try
            {
                string grid = Variables.userGrid + "ll";
                PointF station = ToPoint(GridFunctions.ConvertGridToLatitude(grid), -GridFunctions.ConvertGridToLongitude(grid));
                g.FillEllipse(Brushes.Yellow, station.X - 4, station.Y - 4, 8, 8);
                g.DrawString("Station", Font, Brushes.Black, station.X + 5, station.Y - 6);
            }
            catch (IndexOutOfRangeException)
            {
                // No station grid yet.
            }
            foreach (MapPin pin in CurrentPins())
            {
                PointF place = ToPoint(pin.Latitude, pin.Longitude);
                // The icon path is relative to the application folder. If the file is missing,
                // only the label is drawn.
                string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pin.Icon);
                if (File.Exists(icon))
                {
                    using (Image image = Image.FromFile(icon))
                    {
                        // The image's bottom centre sits on the point, so the image stands above
                        // the location like a pin. Each image is loaded on every paint.
                        g.DrawImage(image, place.X - image.Width / 2, place.Y - image.Height, image.Width, image.Height);
                    }
                }
                g.DrawString(pin.Label, Font, Brushes.Black, place.X + 6, place.Y - 12);
            }
        }
    }
}
