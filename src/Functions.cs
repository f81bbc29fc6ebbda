/*
 * Turns a five-character code into a time and a token. The static constructor builds a reverse
 * lookup from each character to its index, and GetToken uses it to read hours, minutes and seconds
 * from the code's positions. It then maps the fraction of a day through a sine scaled by secret.
 */
using System.Collections.Generic;

namespace IxroLio.mobile
{
    public static class Functions
    {
        public static string[] baseChars =
        {
            "i","7","4","k","t","a","f","u","5","m","j","g","o","n","x","8","d","s","e","9","6","2","1","3","c","q","p","h","l","b","r"
        };

        public static Dictionary<string, int> reversedBase;

        static Functions()
        {
            reversedBase = new Dictionary<string, int>();
            for (var i = 0; i < baseChars.Length; i++)
            {
                // Add throws on a repeated character, so every entry in baseChars must be
                // distinct.
                reversedBase.Add(baseChars[i], i);
            }
        }

        public static Models.TimeToken GetToken(string code, int id, int secret)
        {
            // Any character missing from the table makes this indexer throw.
            var hours = reversedBase[code[2].ToString()];
            var mins = reversedBase[code[1].ToString()] + reversedBase[code[3].ToString()];
            var secs = reversedBase[code[4].ToString()] + reversedBase[code[0].ToString()];

            // With hours 12 and zero minutes and seconds the sine is 1, so secret 500 gives 1000.
            var timeValue = (int)((System.Math.Sin((hours + (mins / 60d) + (secs / 3600d)) / 24d * System.Math.PI) * secret) + secret);

            var sTimeValue = timeValue.ToString();
            // This throws when timeValue has fewer than three characters.
            var sLastDigits = sTimeValue.Substring(sTimeValue.Length - 3, 3);

            var sID = id.ToString("X");

            return new Models.TimeToken() { Code = code, Token = sID + sLastDigits, Time = hours.ToString().PadLeft(2, '0') + mins.ToString().PadLeft(2, '0') + secs.ToString().PadLeft(2, '0') };
        }
    }
}
