/*
 * A plain holder of eleven public string fields, each starting empty, with no behavior; callers
 * set and read them directly.
 */
namespace PDAServer.Socker {
    public class TObjeto {

        public string sEMPCOD = "";
        public string sEMPPSW = "";
        public string sEMPMAI = "";
        public string sEMPPOP = "";
        public string sEMPSMT = "";
        public string sPTHSER = "";
        public string sUNIUSU = "";
        public string sUNIPSW = "";
        public string sUNIIPE = "";
        public string sUNIDIR = "";
        public string sBZNUSU = "";

        public TObjeto() {
            
        }
    }
}
