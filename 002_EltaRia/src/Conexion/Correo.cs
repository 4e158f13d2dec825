/*
 * Holds one mail entry as plain public fields plus an optional image. The eight-string constructor
 * fills the text fields in order and leaves bVIS false, while the Boolean constructor sets only
 * bVIS and leaves every string empty.
 */
using System;
using System.Drawing;

namespace EltaRia.Conexion
{
    //-----------------------------------------------------------------
    public class Correo
    {
        /// <summary>
        /// Neither constructor sets the image.
        /// </summary>
        public Image xIMG = null;

        public Boolean bVIS = false;
        public String sIDE = "";
        public String sDAY = "";
        public String sFEC = "";
        public String sLEE = "";
        public String sENV = "";
        public String sREC = "";
        public String sTXT = "";
        public String sFIN = "";

        //----------------------------------
        public Correo(Boolean bVis)
        {
            bVIS = bVis;
        }

        //----------------------------------
        public Correo(
            String sIde,
            String sDay,
            String sFec,
            String sLee,
            String sEnv,
            String sRec,
            String sTxt,
            String sFin)
        {
            sIDE = sIde;
            sDAY = sDay;
            sFEC = sFec;
            sLEE = sLee;
            sENV = sEnv;
            sREC = sRec;
            sTXT = sTxt;
            sFIN = sFin;
        }
    }
}
