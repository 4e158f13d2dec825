/*
 * Drives Servidor and Cliente over loopback TCP, each test on its own port from 17101 to 17108 so
 * that tests do not meet. Arrancar starts a server and connects clients one at a time, and Esperar
 * polls for asynchronous results. Parar, called in finally, closes everything. The tests cover:
 * messages with and without attached bytes, the "@" and "@$" control texts, lookups and removals
 * by session, user and computer, a failing message handler, connecting with no listener, a header
 * without text, and a second Conectar on a listening server.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EltaRia.Conexion;
using Xunit;

namespace EltaRia.Tests
{
    public class ConexionTests
    {
        /// <summary>
        /// Polls every 20 ms for up to 5 s. The condition's last value is returned so Assert.True
        /// fails cleanly instead of the test hanging.
        /// </summary>
        private static Boolean Esperar(Func<Boolean> fCON)
        {
            DateTime dFIN = DateTime.Now.AddSeconds(5);
            while (!fCON() && DateTime.Now < dFIN)
            {
                Thread.Sleep(20);
            }
            return fCON();
        }

        //--SERVIDOR EN iPort CON iNUM CLIENTES YA ACEPTADOS (CADA UNO EN SU MILISEGUNDO: SESIONES DISTINTAS).
        private static void Arrancar(Servidor xSER, Int32 iPort, Int32 iNUM, List<Cliente> hCLI)
        {
            xSER.Conectar(iPort);
            Assert.True(xSER.Conectado);
            for (Int32 iI = 0; iI < iNUM; iI++)
            {
                Cliente xCLI = new Cliente();
                hCLI.Add(xCLI);
                xCLI.Conectar("127.0.0.1", iPort);
                // Waiting for the server's count to reach the clients made so far keeps Clientes
                // in connection order, so Clientes[i] matches hCLI[i].
                Assert.True(Esperar(() => xCLI.Conectado && xSER.Clientes.Count == hCLI.Count));
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// Closes the server first, then every client, including any the server has already
        /// dropped.
        /// </summary>
        private static void Parar(Servidor xSER, List<Cliente> hCLI)
        {
            xSER.Desconectar();
            foreach (Cliente xCLI in hCLI)
            {
                xCLI.Desconectar();
            }
        }

        [Fact]
        public void MensajesLleganEnterosYArrobaNoEsMensaje()
        {
            List<Cliente> hCLI = new List<Cliente>();
            List<Mensaje> hSER = new List<Mensaje>();
            List<Mensaje> hREC = new List<Mensaje>();
            Servidor xSER = new Servidor();
            xSER.OnCliMensaje += (zCLI, zMSG) => { lock (hSER) { hSER.Add(zMSG); } };
            try
            {
                Arrancar(xSER, 17101, 1, hCLI);
                hCLI[0].OnCliMensaje += (zCLI, zMSG) => { lock (hREC) { hREC.Add(zMSG); } };
                // The bytes run 0..250 and then restart at 0 from index 251, so a lost or shifted
                // byte changes the whole comparison.
                Byte[] vFIC = new Byte[5000];
                for (Int32 iI = 0; iI < vFIC.Length; iI++)
                {
                    vFIC[iI] = (Byte)(iI % 251);
                }

                // A bare "@" must not reach OnCliMensaje, which is why exactly two server messages
                // are expected below.
                hCLI[0].Enviar("@");
                hCLI[0].Enviar("PED©0001©2", new Byte[] { 1, 2, 3 });
                hCLI[0].Enviar("FIN");
                ((Cliente)xSER.Clientes[0]).Enviar("FIC©pedido.gz", vFIC);

                // The file goes back from the server-side Cliente to the one connected client.
                Assert.True(Esperar(() => hSER.Count >= 2 && hREC.Count >= 1));
                Assert.Equal(2, hSER.Count);
                Assert.Equal("PED©0001©2", hSER[0].Texto);
                // Bytes attached to a text arrive unchanged in Fichero.
                Assert.Equal(new Byte[] { 1, 2, 3 }, hSER[0].Fichero);
                Assert.Equal("FIN", hSER[1].Texto);
                // A text-only message has a null Fichero, not an empty array.
                Assert.Null(hSER[1].Fichero);
                Assert.Equal("FIC©pedido.gz", hREC[0].Texto);
                Assert.Equal(vFIC, hREC[0].Fichero);
            }
            finally
            {
                Parar(xSER, hCLI);
            }
        }

        [Fact]
        public void ArrobaDolarDesconecta()
        {
            List<Cliente> hCLI = new List<Cliente>();
            List<Boolean> hCON = new List<Boolean>();
            Servidor xSER = new Servidor();
            xSER.OnCliConectado += (zCLI, bOK) => { lock (hCON) { hCON.Add(bOK); } };
            try
            {
                Arrancar(xSER, 17102, 2, hCLI);

                // "@$" from the first client makes the server drop it while the second stays.
                hCLI[0].Enviar("@$");
                Assert.True(Esperar(() => xSER.Clientes.Count == 1), "servidor sigue");
                // Two connections raise true each, and the departure raises false, in that order.
                Assert.Equal(new[] { true, true, false }, hCON);

                xSER.Desconectar();
                // Closing the server is expected to reach the remaining client as a disconnection
                // on its side.
                Assert.True(Esperar(() => !hCLI[1].Conectado), "cliente sigue");
            }
            finally
            {
                Parar(xSER, hCLI);
            }
        }

        [Fact]
        public void ServidorBuscaClientesPorSesionUsuarioYOrdenador()
        {
            List<Cliente> hCLI = new List<Cliente>();
            Servidor xSER = new Servidor();
            try
            {
                Arrancar(xSER, 17103, 3, hCLI);
                Cliente[] vCLI = new Cliente[3];
                // The copy is in acceptance order, so vCLI[i] pairs with the users set below.
                xSER.Clientes.CopyTo(vCLI);
                String[,] vUSU = { { "0001", "PDA1" }, { "0002", "PDA2" }, { "0001", "PDA3" } };
                for (Int32 iI = 0; iI < 3; iI++)
                {
                    vCLI[iI].User.sUSU = vUSU[iI, 0];
                    vCLI[iI].User.sORD = vUSU[iI, 1];
                    // Client 1 (0002 on PDA2) is left unvalidated. Lookups by user or computer
                    // skip it, while IsSesion still finds it by session.
                    vCLI[iI].Validado = iI != 1;
                }

                // The session comes from the server itself, since the test never sets sSES.
                Assert.True(xSER.IsSesion(vCLI[1].User.sSES));
                Assert.False(xSER.IsSesion("@NOHAY"));
                Assert.True(xSER.IsUser("0001"));
                Assert.False(xSER.IsUser("0002"));
                Assert.True(xSER.IsUser("0001", "PDA3"));
                Assert.False(xSER.IsUser("0001", "PDA2"));
                Assert.True(xSER.IsOrdenador("PDA1"));
                Assert.False(xSER.IsOrdenador("PDA2"));
                // With an empty computer, GetClient gives vCLI[0], the earlier of the two
                // validated 0001 clients, not vCLI[2].
                Assert.Same(vCLI[0], xSER.GetClient("0001", ""));
                Assert.Same(vCLI[2], xSER.GetClient("0001", "PDA3"));
                Assert.Null(xSER.GetClient("0003", ""));
            }
            finally
            {
                Parar(xSER, hCLI);
            }
        }

        [Fact]
        public void RemoveClientYRemoveLongTimeLosQuitan()
        {
            List<Cliente> hCLI = new List<Cliente>();
            Servidor xSER = new Servidor();
            try
            {
                Arrancar(xSER, 17104, 4, hCLI);
                Cliente[] vCLI = new Cliente[4];
                xSER.Clientes.CopyTo(vCLI);
                vCLI[0].User.sUSU = "0001";
                vCLI[0].User.sORD = "PDA1";

                // No client has user 0001 on PDA9, so nothing is removed and the call gives false.
                Assert.False(xSER.RemoveClient("0001", "PDA9"));
                Assert.True(xSER.RemoveClient("0001", "PDA1"));
                Assert.True(xSER.RemoveClient(vCLI[1].User.sSES));
                Assert.Equal(new[] { vCLI[2], vCLI[3] }, xSER.Clientes.ToArray());
                // A removed client is left in state DEL.
                Assert.Equal(SCK_EST.DEL, vCLI[0].Estado);

                // With limit 30, both clients, connected moments ago, stay. After a 20 ms pause,
                // limit 0 removes every remaining client.
                xSER.RemoveLongTime(30);
                Assert.Equal(2, xSER.Clientes.Count);
                Thread.Sleep(20);
                xSER.RemoveLongTime(0);
                Assert.Empty(xSER.Clientes);
            }
            finally
            {
                Parar(xSER, hCLI);
            }
        }

        [Fact]
        public void FalloAlAtenderMensajeSeAvisaYSigue()
        {
            List<Cliente> hCLI = new List<Cliente>();
            List<String> hLOG = new List<String>();
            Servidor xSER = new Servidor();
            xSER.OnCliMensaje += (zCLI, zMSG) =>
            {
                if (zMSG.Texto.StartsWith("MAL")) throw new InvalidOperationException("roto");
                lock (hLOG) { hLOG.Add("MSG " + zMSG.Texto); }
            };
            xSER.OnCliError += (zCLI, sCOD, sTXT) => { lock (hLOG) { hLOG.Add("ERR " + sCOD + " " + sTXT); } };
            xSER.OnCliTrace += (zCLI, sCOD, sTXT) => { lock (hLOG) { hLOG.Add("TRC " + sCOD); } };
            try
            {
                Arrancar(xSER, 17105, 1, hCLI);

                hCLI[0].Enviar("MAL©1");
                hCLI[0].Enviar("BIEN©2");

                Assert.True(Esperar(() => hLOG.Count >= 3));
                // The exception becomes an OnCliError with code CL07 and text "MAL - roto" (the
                // MAL of "MAL©1" plus the exception's message). An OnCliTrace with the same code
                // follows, and the next message is still delivered.
                Assert.Equal(new[] { "ERR CL07 MAL - roto", "TRC CL07", "MSG BIEN©2" }, hLOG);
            }
            finally
            {
                Parar(xSER, hCLI);
            }
        }

        [Fact]
        public void ConectarSinServidorDaError()
        {
            List<String> hERR = new List<String>();
            Int32 iBYT = 0;
            Cliente xCLI = new Cliente();
            xCLI.OnCliError += (zCLI, sCOD, sTXT) => { lock (hERR) { hERR.Add(sCOD + " " + sTXT); } };
            xCLI.OnCliBytes += (zCLI, iTOT, iPOS) => Interlocked.Increment(ref iBYT);

            // Nothing listens on 17106, so the connection is refused.
            xCLI.Conectar("127.0.0.1", 17106);

            Assert.True(Esperar(() => hERR.Count > 0));
            // The refusal arrives as an OnCliError with code CL00, and Conectado stays false.
            Assert.Equal("CL00 Conexion NO Disponible", hERR[0]);
            Assert.False(xCLI.Conectado);

            //--EL TEMPORIZADOR (3553 MS) SE HA PARADO: NO VUELVE A DESCONECTAR.
            Thread.Sleep(100);
            // 3700 ms spans more than one 3553 ms period. Any OnCliBytes event in that span is
            // taken as the timer still running.
            Int32 iANT = iBYT;
            Thread.Sleep(3700);
            Assert.Equal(iANT, iBYT);
        }

        [Fact]
        public void CabeceraSinTextoNoParaLaLectura()
        {
            List<Mensaje> hSER = new List<Mensaje>();
            Servidor xSER = new Servidor();
            xSER.OnCliMensaje += (zCLI, zMSG) => { lock (hSER) { hSER.Add(zMSG); } };
            try
            {
                xSER.Conectar(17107);
                using (TcpClient xTCP = new TcpClient("127.0.0.1", 17107))
                {
                    //--CABECERA SIN TEXTO NI FICHERO Y, EN LA MISMA ESCRITURA, UN MENSAJE "FIN".
                    Byte[] vPQT = new Byte[8 + 8 + 3];
                    // Bytes 0-7 stay zero: a header announcing no text and no file. In the second
                    // header, bytes 8-11 hold the Int32 3, the length of "FIN" placed at 16-18,
                    // and bytes 12-15 stay zero. Only "FIN" should come out.
                    BitConverter.GetBytes(3).CopyTo(vPQT, 8);
                    Encoding.ASCII.GetBytes("FIN").CopyTo(vPQT, 16);
                    xTCP.GetStream().Write(vPQT, 0, vPQT.Length);

                    Assert.True(Esperar(() => hSER.Count > 0));
                    Assert.Equal("FIN", hSER[0].Texto);
                }
            }
            finally
            {
                xSER.Desconectar();
            }
        }

        [Fact]
        public void ConectarOtraVezSigueAceptando()
        {
            List<Cliente> hCLI = new List<Cliente>();
            Servidor xSER = new Servidor();
            try
            {
                Arrancar(xSER, 17108, 1, hCLI);
                // Conectar on a port the server already listens on must leave it listening.
                xSER.Conectar(17108);
                Thread.Sleep(200);
                Assert.True(xSER.Conectado);

                Cliente xNUE = new Cliente();
                hCLI.Add(xNUE);
                xNUE.Conectar("127.0.0.1", 17108);
                // A count of 1 with the new client connected means the client accepted before the
                // second Conectar is no longer in the list.
                Assert.True(Esperar(() => xNUE.Conectado && xSER.Clientes.Count == 1));
            }
            finally
            {
                Parar(xSER, hCLI);
            }
        }
    }
}
