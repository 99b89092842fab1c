// Stand-in for the WinKeyer, a CW keyer on a serial port: "sending" writes the text to the console,
// and WKStatus is non-zero for a time in proportion to the text's length.
using System;

namespace ZalleDor
{
    public static class Winkey
    {
        public static int MillisecondsPerCharacter = 100;
        private static DateTime busyUntil = DateTime.MinValue;

        public static int WKStatus
        {
            get { return DateTime.UtcNow < busyUntil ? 1 : 0; }
        }

        public static void Send(string text)
        {
            Console.WriteLine("WinKeyer: " + text);
            busyUntil = DateTime.UtcNow.AddMilliseconds(text.Length * MillisecondsPerCharacter);
        }
    }
}
