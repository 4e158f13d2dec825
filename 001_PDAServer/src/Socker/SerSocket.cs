using System;
using System.Collections.Generic;
using EltaRia.Conexion;

namespace PDAServer.Socker {
    // SKELETON: issue 6 fills it.
    public class SerSocket {

        public Servidor csSER = null;
        public List<Cliente> hLisCLI = new List<Cliente>();
        private Global csGLO = null;

        public SerSocket(Global csGLO) {
            this.csGLO = csGLO;
        }

        public void Conectar() {
        }

        public void Desconectar() {
        }

        public void EnviarLISMSG(Cliente csCLI) {
        }
    }
}
