using System;

namespace EltaRia.Gestion
{
    //--CUENTA DE CORREO Y RESULTADO DE UN ENVIO (sERR VACIO = ENVIADO).
    public class Docum
    {
        public String sUSU = "";
        public String sPSW = "";
        public String sSER = "";
        public Int32 iPOR = 25;
        public Boolean bSSL = false;
        public Boolean bCCO = false;
        public String sERR = "";
    }
}
