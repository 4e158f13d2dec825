/*
 * Pairs a file name with version and date text, which default to zero placeholders; ToString joins
 * all three with '#' after a fixed prefix. Inside PDAServer this name hides System.Version.
 */
namespace PDAServer {
    using System;

    public class Version {

        public string sNOM = "";
        public string sVER = "0.0.0.0";
        public string sFEC = "0000/00/00 00:00";

        public Version(string sNom) {
            this.sNOM = sNom;
        }

        public Version(string sNom, string sVer, string sFec) {
            this.sNOM = sNom;
            this.sVER = sVer;
            this.sFEC = sFec;
        }

        public override string ToString() {
            return "©APP÷" + this.sNOM + "#" + this.sVER + "#" + this.sFEC;
        }
    }
}
