/*
 * Reads a drive's volume serial number through the Win32 GetVolumeInformation call and formats it
 * as text. It gives an empty string on a platform other than Windows NT, or when the call fails or
 * throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EltaRia.Comun
{
    //-----------------------------------------------------------
    public class Ordenador
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern Boolean GetVolumeInformation(String sRaiz, StringBuilder sbNombre, Int32 iNombre,
            out UInt32 iSerie, out UInt32 iLongitud, out UInt32 iFlags, StringBuilder sbSistema, Int32 iSistema);

        //-------------------------------------------------------
        //--NUMERO DE SERIE DEL VOLUMEN DE LA UNIDAD (EJ. "C"); VACIO SI LA UNIDAD NO EXISTE.
        public static String GetVolumeSerial(String sUnidad)
        {
            // Elsewhere kernel32 cannot be loaded, so the call is not tried at all.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return "";
            }

            try
            {
                UInt32 iSerie, iLongitud, iFlags;
                if (GetVolumeInformation(sUnidad + @":\", new StringBuilder(256), 256, out iSerie, out iLongitud, out iFlags, new StringBuilder(256), 256))
                {
                    // X8 pads to eight uppercase hex digits, so serial 0x1A2B gives "00001A2B".
                    return iSerie.ToString("X8");
                }
            }
            catch
            {
            }
            return "";
        }
    }
}
