// STAND-IN: the PDA terminal device, which is not rebuilt. A console program on EltaRia's Cliente:
// TerminalPDA host port [save-folder]. It sends each line read from stdin (UTF-8) as a command; a line
// "<command> < <local path>" sends that file's bytes with the command (an upload:
// "@FIC>©NOM÷V001.LIQ < /tmp/v001.liq"). It prints every message received ("<< text [n bytes]")
// and saves a received file under its "©NOM÷" name in save-folder (default: the current folder).
// At the end of the input it waits a second for answers, says goodbye ("@$") and exits.
using System;
using System.IO;
using System.Text;
using System.Threading;
using EltaRia.Conexion;

namespace TerminalPDA
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("TerminalPDA host port [save-folder]");
                return 2;
            }
            string sDIR = args.Length > 2 ? args[2] : ".";
            TextReader trIN = new StreamReader(Console.OpenStandardInput(), Encoding.UTF8);
            Console.OutputEncoding = new UTF8Encoding(false);
            Cliente csCLI = new Cliente();
            ManualResetEvent evCON = new ManualResetEvent(false);
            csCLI.OnCliConectado += (c, bOK) => { if (bOK) evCON.Set(); else Console.WriteLine("-- disconnected"); };
            csCLI.OnCliError += (c, sCOD, sTXT) => Console.WriteLine("-- " + sCOD + " " + sTXT);
            csCLI.OnCliMensaje += (c, zMSG) =>
            {
                Console.WriteLine("<< " + zMSG.Texto + (zMSG.Fichero != null ? " [" + zMSG.Fichero.Length + " bytes]" : ""));
                int iNOM = zMSG.Texto.IndexOf("©NOM÷");
                if (zMSG.Fichero != null && iNOM >= 0)
                {
                    string sFIC = Path.Combine(sDIR, Path.GetFileName(zMSG.Texto.Substring(iNOM + 5).Split('©')[0]));
                    File.WriteAllBytes(sFIC, zMSG.Fichero);
                    Console.WriteLine("-- saved " + sFIC);
                }
            };

            csCLI.Conectar(args[0], Int32.Parse(args[1]));
            if (!evCON.WaitOne(5000))
            {
                Console.Error.WriteLine("-- no connection to " + args[0] + ":" + args[1]);
                return 1;
            }
            string sLIN;
            while ((sLIN = trIN.ReadLine()) != null && csCLI.Conectado)
            {
                if (sLIN.Trim() == "") continue;
                try
                {
                    int iFIC = sLIN.IndexOf(" < ");
                    if (iFIC > 0)
                    {
                        byte[] btFIC = File.ReadAllBytes(sLIN.Substring(iFIC + 3).Trim());
                        csCLI.Enviar(sLIN.Substring(0, iFIC), btFIC);
                        Console.WriteLine(">> " + sLIN.Substring(0, iFIC) + " [" + btFIC.Length + " bytes]");
                    }
                    else
                    {
                        csCLI.Enviar(sLIN);
                        Console.WriteLine(">> " + sLIN);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("-- " + ex.Message);
                }
            }
            Thread.Sleep(1000);
            // Enviar only queues the bytes, so the goodbye gets a moment before the socket closes.
            csCLI.Enviar("@$");
            Thread.Sleep(500);
            csCLI.Desconectar(false);
            return 0;
        }
    }
}
