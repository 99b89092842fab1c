/*
 * Tests the figures behind the statistics, graph and country list windows. xUnit builds a new
 * instance for each test, so every test starts from the same three contacts that the constructor
 * puts in the cleared log.
 */
using System.Linq;
using Xunit;

namespace ZalleDor.Tests
{
    public class WindowTests
    {
        private static void Add(string call, string band, string country, string points, string time)
        {
            // All contacts share one date, so only band, country, points and time vary.
            QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = call, fldBand = band, fldCountryWorked = country, fldPoints = points, fldDateStr = "2026-11-21", fldTimeOnStr = time });
        }

        public WindowTests()
        {
            QSOList.QSOlist.Clear();
            Add("K1ABC", "20", "United States", "2", "1015");
            Add("G4ABC", "20", "England", "3", "1040");
            Add("DL1AA", "40", "Germany", "4", "1230");
        }

        [Fact]
        public void StatisticsPerBandAndInTotal()
        {
            var figures = frmStatistics.ScoreFigures();
            var twenty = figures.Single(f => f.Band == "20");
            Assert.Equal(2, twenty.Contacts);
            // Band 20 has K1ABC and G4ABC, 2 + 3 = 5 points; the last entry is the total, 3
            // contacts and 9 points.
            Assert.Equal(5, twenty.Points);
            Assert.Equal(0, figures.Single(f => f.Band == "160").Contacts);
            Assert.Equal(3, figures.Last().Contacts);
            Assert.Equal(9, figures.Last().Points);
        }

        [Fact]
        public void GraphBinsEveryHourFromFirstToLast()
        {
            var bins = frmGraph.HourBins();
            // Times 1015 and 1040 fall in hour 10 and 1230 in hour 12, and hour 11 is listed with
            // a count of zero; the key is the day of the month and the hour.
            Assert.Equal(new[] { "21 10z", "21 11z", "21 12z" }, bins.Select(b => b.Key));
            Assert.Equal(new[] { 2, 0, 1 }, bins.Select(b => b.Value));
        }

        [Fact]
        public void CountryListMarksTheBandsWorked()
        {
            Add("W1AW", "40", "United States", "1", "1300");
            // After W1AW on 40 is added, the United States has bands 40 and 20, and the test
            // expects them in that order.
            Assert.Equal("40 20", frmCountryList.BandsWorked("United States"));
            Assert.Equal("", frmCountryList.BandsWorked("Japan"));
        }
    }
}
