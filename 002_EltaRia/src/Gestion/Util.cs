/*
 * Static helpers for date strings, fixed-width text and numbers. Dates travel as strings in
 * day/month/year, year/month/day or compact digit forms, and the Fecha methods reorder the parts
 * or add "20" to two-digit years.
 */
using System;

namespace EltaRia.Gestion
{
    public class Util
    {
        /// <summary>
        /// Allowed characters: space, digits, upper and lower case letters, '-', '.', and the
        /// backspace character.
        /// </summary>
        public static string AlfaNumLinux = " 0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz-." + '\u0008';

        public static string FechaHora()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        public static string FechaSYS(double dDia)
        {
            DateTime sysDate = DateTime.Now.AddDays(dDia);
            // dDia may be negative or fractional. In a custom format, '/' is replaced by the
            // current culture's date separator.
            return sysDate.ToString("yyyy/MM/dd");
        }

        public static string FechaLinux(string sFec)
        {
            // Reorders eight compact digits YYYYMMDD into DD/MM/YYYY; any other length gives "".
            if (sFec.Length == 8) return sFec.Substring(6, 2) + "/" + sFec.Substring(4, 2) + "/" + sFec.Substring(0, 4);
            return "";
        }

        public static string FechaInverter(string sFec)
        {
            string fecha = sFec;
            string [] f = sFec.Split('/');
            if (f.Length >= 3)
            {
                // With slashes, D/M/Y becomes Y/M/D, and a two-digit year gains a "20" prefix.
                if (f[2].Length == 2) fecha = "20" + f[2] + "/" + f[1] + "/" + f[0]; else fecha = f[2] + "/" + f[1] + "/" + f[0];
            }
            else
            {
                // Without slashes, six digits DDMMYY become 20YYMMDD, and eight or more read as
                // YYYYMMDD become DDMMYYYY. Other lengths are returned unchanged.
                if (sFec.Length == 6) fecha = "20" + sFec.Substring(4, 2) + sFec.Substring(2, 2) + sFec.Substring(0, 2);
                else if (sFec.Length >= 8) fecha = sFec.Substring(6, 2) + sFec.Substring(4, 2) + sFec.Substring(0, 4);
            }
            return fecha;
        }

        public static string FechaInverterLong(string sFec)
        {
            string[] f = sFec.Split('/');
            if (f.Length >= 3)
            {
                // Reverses Y/M/D into D/M/Y, expanding a two-digit first part to "20" plus that
                // part.
                if (f[0].Length == 2) return f[2] + "/" + f[1] + "/20" + f[0];
                else return f[2] + "/" + f[1] + "/" + f[0];
            }
            else return sFec;
        }
        public static DateTime Fecha(string sInverter)
        {
            string[] f = sInverter.Split('/');
            if (f.Length >= 3) 
            {
                // Expects year/month/day; a non-numeric part makes int.Parse throw, and parts
                // after the third are ignored.
                return new DateTime(int.Parse(f[0]),int.Parse(f[1]),int.Parse(f[2]));
            }
            else return DateTime.Now;
        }

        public static string StringSpaces(string sTxt, int iLen)
        {
            // The result always has exactly iLen characters: "abcdef" with 4 gives "abcd", and
            // "ab" with 4 gives "ab  ".
            if (sTxt.Length > iLen)
            {
                sTxt = sTxt.Substring(0, iLen);
            }
            else
            {
                for (int i = sTxt.Length; i < iLen; i++)
                {
                    sTxt += " ";
                }
            }
            return sTxt;
        }

        public static string IntToCeros(int iNUM, int iDIG)
        {
            return IntToCeros(iNUM, iDIG, false);
        }

        public static string IntToCeros(int iNUM, int iDIG, bool bSIG)
        {
            string sSig = "0";
            string sNUM = "000000000000000";
            string sVal = iNUM.ToString();
            if (sVal.Substring(0, 1) == "-")
            {
                sSig = "-";
                sVal = sVal.Substring(1);
            }
            else if (bSIG) sSig = "+";
            // The sign takes one digit position. (42,5) gives "00042", (-42,5) gives "-0042", and
            // (42,5,true) gives "+0042". When iDIG does not exceed the digit count, no padding is
            // added: (12345,3) gives "12345".
            if (iDIG <= sVal.Length) sNUM = (sSig == "-" ? sSig : "") + sVal;
            else if (iDIG == sVal.Length + 1) sNUM = sSig + sVal;
            else sNUM = sSig + new string('0', iDIG - sVal.Length - 1) + sVal;
            return sNUM;
        }

        public static string ToNumber(string sNum)
        {
            decimal dValue = 0;
            try
            {
                // Convert.ToDecimal reads the text with the current culture; unparsable text
                // leaves dValue at 0, so the result is "0".
                dValue = Convert.ToDecimal(sNum);
            }
            catch { }
            return dValue.ToString();
        }

        public static bool IsNumber(string sVal)
        {
            try
            {
                // Uses the current culture, so "1,5" or "1.5" may pass or fail depending on
                // locale; null also ends up false.
                decimal.Parse(sVal);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
