/*
 * Checks whether a string is a dotted IPv4 address. It must have exactly four dot-separated parts,
 * and each part must parse as an integer from 0 to 255.
 */
using System;

namespace QUAMERA
{
    public class DMIIPAddress
    {

        /// <summary>
        /// Retourne vrai si l'ip est valide
        /// </summary>
        public static bool isIPV4(string ip)
        {
           
            int val = 0;
            string[] tabip = ip.Split('.');
            // Inputs like 1.2.3 or 1.2.3.4.5 are rejected here by the part count.
            if (tabip.Length != 4) return false;

          
            foreach (string s in tabip)
            {
                try
                {
                    // Empty or non-numeric parts throw and fall into the catch, so they count as
                    // invalid.
                    val = int.Parse(s);
                    if (val < 0 || val > 255) return false;

                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
    }
}
