/*
 * Tests for the registration dialog's refusals, the solar terminator's day and night test, and the
 * world-map pins.
 */
using System;
using Xunit;

namespace ZalleDor.Tests
{
    public class DialogTests
    {
        [Fact]
        public void RegistrationRefusalKeepsTheStatusUnregistered()
        {
            // The status is static and shared, so it is cleared before the refusals are checked
            // against it.
            Variables.userPasswordStatus = "";
            frmSplash splash = new frmSplash();
            // The empty call is refused before RegistrationCheck is consulted. The second call is
            // expected to fail the check, and neither refusal may touch the status.
            Assert.False(splash.TryRegister("", "secret"));
            Assert.False(splash.TryRegister("K1ABC", "secret"));
            Assert.Equal("", Variables.userPasswordStatus);
        }

        [Fact]
        public void NightSideAtAnEquinoxNoon()
        {
            // At noon UTC on an equinox the sun stands near latitude 0, longitude 0. That point is
            // day and 180° away is night. At latitude 45, longitude 80 lies within 90° of the sun
            // (day) and −100 lies beyond it (night).
            DateTime noon = new DateTime(2026, 3, 20, 12, 0, 0, DateTimeKind.Utc);
            Assert.False(SolarTerminatorForm.IsNight(0, 0, noon));
            Assert.True(SolarTerminatorForm.IsNight(0, 180, noon));
            Assert.False(SolarTerminatorForm.IsNight(45, 80, noon));
            Assert.True(SolarTerminatorForm.IsNight(45, -100, noon));
        }

        [Fact]
        public void PinsAreReplacedAndExpire()
        {
            SolarTerminatorForm.Pins.Clear();
            // After two pinned calls and a third plotted with false and 0, only the G4ABC pin
            // remains. Its label joins the call, band with "m" and mode.
            MiscellaneousFunctions.PlotLocationOnWorldMap(42, -71, "K1ABC", true, 900000, false, false, false, "red-pin.png", "", "20", "FT8");
            MiscellaneousFunctions.PlotLocationOnWorldMap(51, 0, "G4ABC", true, 900000, false, false, false, "red-pin.png", "", "20", "FT8");
            MiscellaneousFunctions.PlotLocationOnWorldMap(35, 139, "JA1ABC", false, 0, false, false, false, "red-pin.png", "", "20", "FT8");
            var pin = Assert.Single(SolarTerminatorForm.CurrentPins());
            Assert.Equal("G4ABC 20 m FT8", pin.Label);
        }
    }
}
