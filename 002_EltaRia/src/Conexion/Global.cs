/*
 * Shares connection constants and builds session identifiers from the clock.
 */
using System;
using System.Windows.Forms;

namespace EltaRia.Conexion
{
    public class Global
    {
        //--DEFINE VERSION-APP-STRINGS.
        public const Int32 APPVER = 338;
        public const String APPNOM = "ZSocket";
        public const String AFFFEC = "2013/02/22";
        //---------------------------------
        public const Int32 SCK_BUF = 2048;
        public const Int32 SCK_BAK = 100;
        //---------------------------------
        public static Char[] vSES = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
                    'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J',
                    'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T',
                    'U', 'V', 'W', 'X', 'Y', 'Z'};

        //-----------------------------------------------------------
        public Global()
        {
        }

        //-----------------------------------------------------------
        public static String Sesion()
        {
            // Takes DateTime.Now.Ticks without its last four decimal digits and writes the rest in
            // base 36 using vSES, prefixed with "@". Example: for a trimmed value of 71, 71 % 36 =
            // 35 gives 'Z' and 71 / 36 = 1; the final '1' is appended after the loop, and
            // reversing "Z1" gives "@1Z".
            String sSES = DateTime.Now.Ticks.ToString();
            Int64 iSES = Convert.ToInt64(sSES.Substring(0, sSES.Length - 4));
            Int64 iLEN = 0;

            sSES = "";
            do
            {
                iLEN = iSES % 36;
                iSES = iSES / 36;
                sSES += Convert.ToString(vSES[iLEN]);
            } while (iSES >= 36);

            sSES += Convert.ToString(vSES[iSES]);

            // Digits were collected least significant first, hence the reversal.
            String sINV = "@";
            for (Int32 iI = sSES.Length - 1; iI >= 0; iI--)
            {
                sINV += Convert.ToString(sSES[iI]);
            }

            return sINV;
        }
    }
}
