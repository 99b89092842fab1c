/*
 * Filters keystrokes for text boxes and parses one comma-separated line. The filters rewrite or
 * refuse the character in the KeyPressEventArgs: they force upper or lower case, or let through
 * only letters or only digits. Drop does the refusing, never blocks control keys, and can beep.
 * InStringKeyPressLookup autocompletes from two lists, and ParseCommaDelimitedData splits a line
 * at commas outside double quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Text;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class StringFunctions
    {
        public static void CapitalForce(KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        public static void LowerCaseForce(KeyPressEventArgs e)
        {
            e.KeyChar = char.ToLower(e.KeyChar);
        }

        public static void CapitalForceLettersOnly(KeyPressEventArgs e, bool beep)
        {
            if (char.IsLetter(e.KeyChar))
            {
                CapitalForce(e);
                return;
            }
            Drop(e, beep);
        }

        public static void NumberForce(KeyPressEventArgs e, bool beep, bool allowDecimalPoint)
        {
            if (char.IsDigit(e.KeyChar) || (allowDecimalPoint && e.KeyChar == '.'))
            {
                return;
            }
            Drop(e, beep);
        }

        // Control keys such as Backspace always pass; a key another rule already handled is left alone.
        private static void Drop(KeyPressEventArgs e, bool beep)
        {
            if (char.IsControl(e.KeyChar) || e.Handled)
            {
                return;
            }
            e.Handled = true;
            if (beep)
            {
                SystemSounds.Beep.Play();
            }
        }

        // Completes the typed text to the first name (else counter) that starts with it and leaves
        // the completed part selected, so further typing replaces it.
        public static void InStringKeyPressLookup(KeyPressEventArgs e, TextBox box, List<string> names, List<string> counters)
        {
            if (char.IsControl(e.KeyChar) || e.Handled)
            {
                return;
            }
            // The text is everything before the caret plus the new key, so a selected completion
            // is replaced. With "K1" and the caret at 2, the key 'A' gives "K1A". A name "K1ABC"
            // then fills the box with "BC" selected.
            string typed = box.Text.Substring(0, box.SelectionStart) + e.KeyChar;
            // Names are searched before counters. The match ignores case, but the box takes the
            // match's own case.
            string match = names.Concat(counters).FirstOrDefault(n => n.StartsWith(typed, StringComparison.OrdinalIgnoreCase));
            if (match == null)
            {
                return;
            }
            e.Handled = true;
            box.Text = match;
            box.SelectionStart = typed.Length;
            box.SelectionLength = match.Length - typed.Length;
        }

        public static List<string> ParseCommaDelimitedData(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            // Quotes toggle quoting and are not kept. For example, a,"b,c",d gives a, b,c and d,
            // while a doubled quote yields nothing.
            foreach (char c in line)
            {
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (c == ',' && !inQuotes)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }
            // The last field is added after the loop. So "a," gives "a" and "", and an empty line
            // gives one empty field.
            fields.Add(field.ToString());
            return fields;
        }
    }
}
