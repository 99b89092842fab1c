using System.Collections.Generic;

namespace ZalleDor
{
    public class VariablesQSORecord
    {
        public string fldCall = "";
        public string fldBand = "";
        public string fldMode = "";
        public string fldFrequency = "";
        public string fldDateStr = "";
        public string fldTimeOnStr = "";
        public string fldRSTS = "";
        public string fldRSTR = "";
        public string fldGridR = "";
        public string fldCountryWorked = "";
        public string fldPoints = "";
        public string fldNameR = "";
        public string fldComments = "";
        public string fldComputerName = "";
        public int PrimaryKey;
        // The text of every other entry box, by the box's name, so nothing typed is lost.
        public Dictionary<string, string> OtherFields = new Dictionary<string, string>();
    }
}
