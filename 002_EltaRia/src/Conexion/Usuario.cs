using System;

namespace EltaRia.Conexion
{
    //--ESTADO DEL KEEP-ALIVE DEL CLIENTE: OKI (ACTIVO), KAO (SIN RESPUESTA), DEL (A DESCONECTAR).
    public enum SCK_EST
    {
        OKI,
        KAO,
        DEL
    }

    //-----------------------------------------------------------
    public class Usuario
    {
        /// <summary>
        /// The fields start empty rather than null, so they can be compared without null checks.
        /// </summary>
        public String sUSU = ""; //--USUARIO
        public String sORD = ""; //--ORDENADOR
        public String sTIP = ""; //--TIPO
        public String sVER = ""; //--VERSION
        public String sSES = ""; //--SESION
        public String sHOR = ""; //--HORA
        public Boolean bVAL = false; //--VALIDADO
    }

    //-----------------------------------------------------------
    public class Telnet
    {
    }
}
