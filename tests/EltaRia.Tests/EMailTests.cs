/*
 * Checks EMail.Enviar against SmtpLocal, a loopback SMTP listener that records each message and
 * each envelope recipient. The outcome is read from the Docum handed to OnCompleted, whose sERR is
 * empty on success. The asserts run right after Enviar with no waiting, so Enviar must raise
 * OnCompleted before it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EltaRia.Conexion;
using EltaRia.Gestion;
using Xunit;

namespace EltaRia.Tests
{
    public class EMailTests
    {
        /// <summary>
        /// The account's user is also the sender address, and the password is only checked by
        /// whatever server answers.
        /// </summary>
        private static Docum Cuenta(Int32 iPOR)
        {
            Docum xDOC = new Docum();
            xDOC.sUSU = "ventas@elta.local";
            xDOC.sPSW = "clave";
            xDOC.sSER = "127.0.0.1";
            xDOC.iPOR = iPOR;
            return xDOC;
        }

        private static List<String> Lista(params String[] vsDIR)
        {
            return new List<String>(vsDIR);
        }

        [Fact]
        public void EnviarEntregaAsuntoCuerpoAdjuntoYDestinos()
        {
            SmtpLocal xSMTP = new SmtpLocal(17150);
            String sADJ = Path.Combine(Path.GetTempPath(), "pedido" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(sADJ, "PEDIDO 0001;CLIENTE 77;TOTAL 21,00");
            try
            {
                xSMTP.Start();
                Docum xDOC = Cuenta(17150);
                xDOC.bCCO = true;
                List<Docum> hFIN = new List<Docum>();
                EMail xMAIL = new EMail();
                xMAIL.OnCompleted += (xM, xD) => hFIN.Add(xD);

                xMAIL.Enviar(xDOC, Lista("tienda@elta.local"), Lista("jefe@elta.local"), Lista("oculto@elta.local"),
                    "Pedido 0001", "Adjunto el pedido del dia.", Lista(sADJ));

                // The event fires exactly once per Enviar.
                Assert.Single(hFIN);
                Assert.Equal("", hFIN[0].sERR);
                String sMSG = Assert.Single(xSMTP.Mensajes);
                Assert.Contains("Subject: Pedido 0001", sMSG);
                Assert.Contains("Adjunto el pedido del dia.", sMSG);
                Assert.Contains(Path.GetFileName(sADJ), sMSG);
                // The attachment travels as Base64 inside the raw message.
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("PEDIDO 0001;CLIENTE 77;TOTAL 21,00")), sMSG);
                // The blind-copy address is an envelope recipient but must not show in the message
                // text.
                Assert.DoesNotContain("oculto@elta.local", sMSG);
                Assert.Equal(new[] { "jefe@elta.local", "oculto@elta.local", "tienda@elta.local", "ventas@elta.local" },
                    xSMTP.Destinos.OrderBy(sDIR => sDIR));
            }
            finally
            {
                xSMTP.Stop();
                File.Delete(sADJ);
            }
        }

        [Fact]
        public void SinAsuntoNoEnviaYLoDice()
        {
            Docum xDOC = Cuenta(17151);
            Docum xFIN = null;
            EMail xMAIL = new EMail();
            xMAIL.OnCompleted += (xM, xD) => xFIN = xD;

            // An empty subject stops the send before any connection is made, and sERR says why.
            xMAIL.Enviar(xDOC, Lista("tienda@elta.local"), Lista(), Lista(), "", "Cuerpo", Lista());

            // The same Docum instance comes back, not a copy.
            Assert.Same(xDOC, xFIN);
            Assert.Equal("Sin Asunto", xFIN.sERR);
        }

        [Fact]
        public void ServidorAusenteDaElMotivo()
        {
            Docum xDOC = Cuenta(17152);
            Docum xFIN = null;
            EMail xMAIL = new EMail();
            xMAIL.OnCompleted += (xM, xD) => xFIN = xD;

            // Nothing listens on 17152, so the send fails at connection.
            xMAIL.Enviar(xDOC, Lista("tienda@elta.local"), Lista(), Lista(), "Pedido", "Cuerpo", Lista());

            Assert.NotNull(xFIN);
            // Only a non-empty reason is checked, since its wording comes from the socket error.
            Assert.NotEqual("", xFIN.sERR);
        }
    }
}
