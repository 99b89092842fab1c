namespace ZalleDor
{
    // US amateur privileges by licence class (FCC Part 97), in MHz.
    public class frmFrequencyPrivileges : ReadOnlyTextForm
    {
        public frmFrequencyPrivileges() : base("Frequency Privileges",
            "Band   Extra                     General                          Technician\n" +
            "160 m  1.800-2.000               1.800-2.000                      none\n" +
            "80 m   3.500-4.000               3.525-3.600 CW/data,             3.525-3.600 CW only\n" +
            "                                 3.800-4.000 phone\n" +
            "40 m   7.000-7.300               7.025-7.125 CW/data,             7.025-7.125 CW only\n" +
            "                                 7.175-7.300 phone\n" +
            "20 m   14.000-14.350             14.025-14.150 CW/data,           none\n" +
            "                                 14.225-14.350 phone\n" +
            "15 m   21.000-21.450             21.025-21.200 CW/data,           21.025-21.200 CW only\n" +
            "                                 21.275-21.450 phone\n" +
            "10 m   28.000-29.700             28.000-29.700                    28.000-28.300 CW/data,\n" +
            "                                                                  28.300-28.500 CW/phone\n" +
            "6 m    50.000-54.000             50.000-54.000                    50.000-54.000\n\n" +
            "Extra: CW/data also 3.500-3.525, 7.000-7.025, 14.000-14.025, 21.000-21.025;\n" +
            "phone from 3.600, 7.125, 14.150, 21.200.")
        {
        }
    }
}
