// STAND-IN: replaces the maker's update server, which cannot be had. It listens on the port given
// and answers each "©APP÷name#version#yyyy/MM/dd HH:mm" record with the file of that name from the
// folder given (text "©APP÷name#version#date", the file's bytes) when that file's version, or for a
// file without one its write date, is newer than the record's; with nothing otherwise.
//   mono ServidorActualizaciones.exe <port> <folder>
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EltaRia.Conexion;

namespace ServidorActualizaciones
{
    public class Program
    {
        public static void Main(String[] args)
        {
            Iniciar(Int32.Parse(args[0]), args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static Servidor Iniciar(Int32 iPort, String sPathFIC)
        {
            Servidor csSER = new Servidor();
            csSER.OnSerError += delegate(Servidor zSER, String sCOD, String sTXT) { Console.WriteLine(sCOD + " " + sTXT); };
            csSER.OnCliConectado += delegate(Cliente zCLI, Boolean bOK) { Console.WriteLine(bOK ? "Conectado" : "Desconectado"); };
            csSER.OnCliMensaje += delegate(Cliente zCLI, Mensaje zMSG) { Responder(zCLI, zMSG.Texto, sPathFIC); };
            csSER.Conectar(iPort);
            return csSER;
        }

        private static void Responder(Cliente zCLI, String sTXT, String sPathFIC)
        {
            Console.WriteLine("< " + sTXT);
            if (!sTXT.StartsWith("©APP÷"))
            {
                return;
            }

            String[] sREG = sTXT.Substring(5).Split('#');
            FileInfo fiAPP = new FileInfo(Path.Combine(sPathFIC, Path.GetFileName(sREG[0])));
            if (fiAPP.Exists)
            {
                String sVER = FileVersionInfo.GetVersionInfo(fiAPP.FullName).FileVersion;
                String sFEC = fiAPP.LastWriteTime.ToString("yyyy/MM/dd HH:mm");
                Version vVER, vREG;
                //--VERSIONES COMPARADAS COMO NUMEROS (10.0 ES MAS NUEVA QUE 9.0); COMO TEXTO SI NO LO SON.
                Boolean bNUE = Version.TryParse(sVER, out vVER) && Version.TryParse(sREG[1], out vREG) ? vVER > vREG : String.Compare(sVER, sREG[1]) > 0;
                if (String.IsNullOrEmpty(sVER) ? String.Compare(sFEC, sREG[2]) > 0 : bNUE)
                {
                    String sAPP = "©APP÷" + fiAPP.Name + "#" + (String.IsNullOrEmpty(sVER) ? "0.0.0.0" : sVER) + "#" + sFEC;
                    zCLI.Enviar(sAPP, File.ReadAllBytes(fiAPP.FullName));
                    Console.WriteLine("> " + sAPP);
                }
            }
        }
    }
}
