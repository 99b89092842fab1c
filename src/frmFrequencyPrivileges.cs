/*
 * A fixed read-only text of US band privileges by licence class. Nothing here is computed, so a
 * change means editing the text itself.
 */
namespace ZalleDor
{
    // US amateur privileges by licence class (FCC Part 97), in MHz.
    public class frmFrequencyPrivileges : ReadOnlyTextForm
    {
        public frmFrequencyPrivileges() : base("Frequency Privileges",
            "160 m  Extra, General: 1.800-2.000; Technician: none\n" +
            "80 m   Extra: 3.500-4.000; General: 3.525-3.600 CW/data, 3.800-4.000 phone; Technician: 3.525-3.600 CW\n" +
            "40 m   Extra: 7.000-7.300; General: 7.025-7.125 CW/data, 7.175-7.300 phone; Technician: 7.025-7.125 CW\n" +
            "20 m   Extra: 14.000-14.350; General: 14.025-14.150 CW/data, 14.225-14.350 phone; Technician: none\n" +
            "15 m   Extra: 21.000-21.450; General: 21.025-21.200 CW/data, 21.275-21.450 phone; Technician: 21.025-21.200 CW\n" +
            "10 m   Extra, General: 28.000-29.700; Technician: 28.000-28.300 CW/data, 28.300-28.500 CW/phone\n" +
            "6 m    Extra, General, Technician: 50.000-54.000\n\n" +
            "Extra CW/data from 3.500, 7.000, 14.000, 21.000; phone from 3.600, 7.125, 14.150, 21.200.")
        {
        }
    }
}
