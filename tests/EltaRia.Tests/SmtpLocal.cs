/*
 * A minimal SMTP server for tests, listening on loopback only. Start opens the listener and a
 * background thread that accepts one connection at a time and hands it to Atender. Atender answers
 * each command and records the AUTH PLAIN user, every RCPT address and every DATA body. All three
 * lists share one lock on hMSG, and the public properties return copies, so a test can read them
 * while the server thread is still adding. Stop closes the listener, which makes the blocked
 * accept throw and ends the thread, so Start must come before Stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EltaRia.Tests
{
    //-----------------------------------------------------------
    //--SERVIDOR SMTP MINIMO PARA LAS PRUEBAS: ESCUCHA EN 127.0.0.1, ATIENDE UNA CONEXION CADA VEZ
    //--(EHLO/HELO, AUTH PLAIN, MAIL, RCPT, DATA, QUIT) Y GUARDA EL TEXTO DE CADA DATA, LOS DESTINOS
    //--(RCPT) Y LOS USUARIOS (AUTH).
    public class SmtpLocal
    {
        private TcpListener xLIS = null;
        private Thread xHIL = null;
        /// <summary>
        /// Besides the DATA bodies, this list is the single lock object for all three lists.
        /// </summary>
        private List<String> hMSG = new List<String>();
        private List<String> hRCP = new List<String>();
        private List<String> hUSU = new List<String>();

        //-------------------------------------------------------
        public SmtpLocal(Int32 iPort)
        {
            xLIS = new TcpListener(IPAddress.Loopback, iPort);
        }

        //-------------------------------------------------------
        public List<String> Mensajes
        {
            // A copy taken under the lock, so the caller's list does not change while the server
            // thread keeps adding.
            get { lock (hMSG) { return new List<String>(hMSG); } }
        }

        //-------------------------------------------------------
        public List<String> Destinos
        {
            // Locks hMSG, not hRCP, because one lock guards all three lists.
            get { lock (hMSG) { return new List<String>(hRCP); } }
        }

        //-------------------------------------------------------
        public List<String> Usuarios
        {
            get { lock (hMSG) { return new List<String>(hUSU); } }
        }

        //-------------------------------------------------------
        public void Start()
        {
            xLIS.Start();
            // A background thread, so a server that is never stopped does not keep the test
            // process alive.
            xHIL = new Thread(Escuchar);
            xHIL.IsBackground = true;
            xHIL.Start();
        }

        //-------------------------------------------------------
        public void Stop()
        {
            xLIS.Stop();
            // Waits at most 5000 ms for the accept loop to end and returns either way.
            xHIL.Join(5000);
        }

        //-------------------------------------------------------
        private void Escuchar()
        {
            try
            {
                while (true)
                {
                    // A new client is accepted only after Atender returns, and the using block
                    // closes each connection.
                    using (TcpClient xCLI = xLIS.AcceptTcpClient())
                    {
                        this.Atender(xCLI);
                    }
                }
            }
            catch
            {
                //--STOP CIERRA EL LISTENER Y TERMINA EL BUCLE.
            }
        }

        //-------------------------------------------------------
        private void Atender(TcpClient xCLI)
        {
            try
            {
                NetworkStream xNET = xCLI.GetStream();
                // A client that sends nothing for 10 s makes ReadLine throw; the catch below then
                // drops that client and the loop accepts the next one.
                xNET.ReadTimeout = 10000;
                StreamReader xLEE = new StreamReader(xNET, Encoding.ASCII);
                StreamWriter xESC = new StreamWriter(xNET, Encoding.ASCII);
                // SMTP replies end in CRLF whatever the platform's default newline is.
                xESC.NewLine = "\r\n";
                // AutoFlush sends each reply at once; without it the client would wait on replies
                // left in the buffer.
                xESC.AutoFlush = true;
                // The greeting must go out before the client sends anything.
                xESC.WriteLine("220 localhost SMTP");

                String sLIN = "";
                while ((sLIN = xLEE.ReadLine()) != null)
                {
                    // The command is the first four characters in upper case: "mail FROM:<a@b>"
                    // gives "MAIL". A line of four characters or fewer, such as "QUIT", is used
                    // whole.
                    String sCMD = sLIN.Length > 4 ? sLIN.Substring(0, 4).ToUpperInvariant() : sLIN.ToUpperInvariant();
                    switch (sCMD)
                    {
                        case "EHLO":
                        case "HELO":
                            // A multi-line reply: "250-" lines continue and the final "250 " line
                            // announces AUTH PLAIN.
                            xESC.WriteLine("250-localhost");
                            xESC.WriteLine("250 AUTH PLAIN");
                            break;
                        // Substring(11) skips "AUTH PLAIN ". Splitting the decoded text on NUL
                        // gives empty, user and password, so index 1 is the user. Input too short
                        // or not Base64 throws and ends the connection through the catch.
                        case "AUTH":
                            //--"AUTH PLAIN " + BASE64("\0usuario\0clave").
                            lock (hMSG) { hUSU.Add(Encoding.UTF8.GetString(Convert.FromBase64String(sLIN.Substring(11))).Split('\0')[1]); }
                            xESC.WriteLine("235 OK");
                            break;
                        case "RCPT":
                            lock (hMSG) { hRCP.Add(sLIN.Substring(sLIN.IndexOf(':') + 1).Trim(' ', '<', '>')); }
                            xESC.WriteLine("250 OK");
                            break;
                        case "DATA":
                            xESC.WriteLine("354 Fin con <CRLF>.<CRLF>");
                            StringBuilder sbDAT = new StringBuilder();
                            // The body ends at a line holding only "." or when the stream ends.
                            while ((sLIN = xLEE.ReadLine()) != null && sLIN != ".")
                            {
                                // A leading ".." loses one dot, undoing SMTP dot-stuffing. Every
                                // stored line ends in CRLF.
                                sbDAT.Append(sLIN.StartsWith("..") ? sLIN.Substring(1) : sLIN).Append("\r\n");
                            }
                            lock (hMSG) { hMSG.Add(sbDAT.ToString()); }
                            xESC.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            xESC.WriteLine("221 Adios");
                            // Returning lets the using block in Escuchar close the connection.
                            return;
                        default:
                            // Any other command, MAIL among them, is answered 250 without checks.
                            xESC.WriteLine("250 OK");
                            break;
                    }
                }
            }
            catch
            {
                //--UN CLIENTE QUE SE CAE NO PARA EL SERVIDOR.
            }
        }
    }
}
