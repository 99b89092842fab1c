/*
 * Sends every logged contact to a companion logging program over TCP and reports the outcome as a
 * line of text. When APIEnabled is off, no connection is opened. Otherwise one connection carries
 * one ADDDIRECT command per record in QSOList.QSOlist. The tags of each command come by reflection
 * from the record's public fields whose names begin with "fld". A SocketException becomes a
 * message instead of an exception, and AddDirect shows the resulting text in a message box.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ZalleDor
{
    // The API link to the companion logging program: one ADDDIRECT command a logged contact.
    public static class N3FJPAPIClient
    {
        public static bool APIEnabled = false;
        public static string APIAddress = "127.0.0.1";
        public static int APIPort = 1100;

        public static void AddDirect(string excludeDupes)
        {
            MessageBox.Show(Transfer(excludeDupes), "Transfer Via API", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Sends the log and says how it went.
        public static string Transfer(string excludeDupes)
        {
            if (!APIEnabled)
            {
                return "The API link is off: turn it on in Settings > Application Program Interface (API).";
            }
            try
            {
                using (TcpClient client = new TcpClient(APIAddress, APIPort))
                using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.UTF8))
                {
                    // The field list is built once per transfer. Each field's name is also its
                    // tag, so a field fldBand holding "20" is written as <fldBand>20</fldBand>.
                    FieldInfo[] fields = typeof(VariablesQSORecord).GetFields().Where(f => f.Name.StartsWith("fld")).ToArray();
                    foreach (VariablesQSORecord qso in QSOList.QSOlist)
                    {
                        // Every command ends with CR LF, and excludeDupes is copied into its tag
                        // exactly as the caller passed it.
                        writer.Write("<CMD><ADDDIRECT><EXCLUDEDUPES>" + excludeDupes + "</EXCLUDEDUPES><STAYOPEN>TRUE</STAYOPEN>" + string.Concat(fields.Select(f => "<" + f.Name + ">" + f.GetValue(qso) + "</" + f.Name + ">")) + "</CMD>\r\n");
                    }
                }
                // The count reported is the size of the whole list, because every record was
                // written.
                return QSOList.QSOlist.Count.ToString() + " contacts sent to " + APIAddress + ":" + APIPort.ToString() + ".";
            }
            catch (SocketException)
            {
                return "Nothing is listening at " + APIAddress + ":" + APIPort.ToString() + ", so nothing was sent.";
            }
        }
    }
}
