namespace ZalleDor
{
    // Maidenhead locators: field, square and subsquare (the first six characters; the rest is
    // ignored). Longitude is positive to the west.
    public static class GridFunctions
    {
        // South-west corner of the subsquare.
        public static double ConvertGridToLatitude(string grid)
        {
            string g = grid.ToUpper();
            return (g[1] - 'A') * 10 - 90 + (g[3] - '0') + (g[5] - 'A') / 24.0;
        }

        public static double ConvertGridToLongitude(string grid)
        {
            string g = grid.ToUpper();
            return -((g[0] - 'A') * 20 - 180 + (g[2] - '0') * 2 + (g[4] - 'A') / 12.0);
        }

        // Centre of the subsquare: half a subsquare (2.5' of latitude, 5' of longitude) further in.
        public static double ConvertSixDigitGridToLatCenter(string grid)
        {
            return ConvertGridToLatitude(grid) + 1 / 48.0;
        }

        public static double ConvertSixDigitGridToLongCenter(string grid)
        {
            return ConvertGridToLongitude(grid) - 1 / 24.0;
        }
    }
}
