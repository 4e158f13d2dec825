using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EltaRia.Conexion;
using Xunit;

namespace PDAServer.Tests
{
    /// <summary>The main window's own jobs, shown as the operator sees it, with V001 logged in.</summary>
    public class PrincipalTests : IDisposable
    {
        private readonly FMain frm;
        private readonly Global glo;
        private readonly Cliente csTER = new Cliente();
        private readonly BlockingCollection<Mensaje> hREC = new BlockingCollection<Mensaje>();
        private static int iSIG = 17650;

        public PrincipalTests()
        {
            int iPort = ++iSIG;
            frm = Entorno.Arrancar(iPort);
            glo = Entorno.Glo(frm);
            Entorno.Sql(glo, "INSERT INTO EMP (EMPCOD) VALUES ('E1')");
            Entorno.Sql(glo, "INSERT INTO USU (USUCOD, EMPCOD) VALUES ('V001', 'E1')");
            Entorno.Sql(glo, "INSERT INTO PDA (PDACOD, EMPCOD) VALUES ('P1', 'E1')");
            csTER.OnCliMensaje += (c, m) => hREC.Add(m);
            frm.Show();
            Entorno.Entrar(csTER, iPort, "V001", hREC);
        }

        public void Dispose()
        {
            csTER.Desconectar(true);
            Entorno.Cerrar(frm);
        }

        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr ipNOM);
        [DllImport("libX11")]
        private static extern IntPtr XInternAtom(IntPtr ipDIS, string sNOM, bool bEXI);
        [DllImport("libX11")]
        private static extern int XChangeProperty(IntPtr ipDIS, IntPtr ipWIN, IntPtr ipPRO, IntPtr ipTIP, int iFOR, int iMOD, IntPtr[] vDAT, int iNUM);
        [DllImport("libX11")]
        private static extern int XDeleteProperty(IntPtr ipDIS, IntPtr ipWIN, IntPtr ipPRO);
        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr ipDIS);

        /// <summary>
        /// Xvfb has no window manager, so minimizing (XIconifyWindow) does nothing by itself: the test
        /// does what a window manager does, marking Mono's outer window _NET_WM_STATE_HIDDEN when it
        /// is iconified and removing the state once the program withdraws (hides) it.
        /// </summary>
        private void GestorDeVentanas(bool bICO)
        {
            object oHWN = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetMethod("ObjectFromHandle").Invoke(null, new object[] { frm.Handle });
            IntPtr ipWIN = (IntPtr)oHWN.GetType().GetField("whole_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oHWN);
            IntPtr ipDIS = XOpenDisplay(IntPtr.Zero);
            IntPtr ipPRO = XInternAtom(ipDIS, "_NET_WM_STATE", false);
            if (bICO) XChangeProperty(ipDIS, ipWIN, ipPRO, (IntPtr)4, 32, 0, new[] { XInternAtom(ipDIS, "_NET_WM_STATE_HIDDEN", false) }, 1);
            else XDeleteProperty(ipDIS, ipWIN, ipPRO);
            XCloseDisplay(ipDIS);
        }

        [Fact]
        public void MinimizarOcultaYElIconoLaDevuelve()
        {
            frm.WindowState = FormWindowState.Minimized;
            GestorDeVentanas(true);
            Assert.True(Entorno.Esperar(() => { Application.DoEvents(); return !frm.Visible; }));
            GestorDeVentanas(false);
            for (int i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // A double click on the tray icon raises its DoubleClick event.
            NotifyIcon niSER = Entorno.Campo<NotifyIcon>(frm, "notifyIconSER");
            typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(niSER, new object[] { EventArgs.Empty });
            Assert.True(frm.Visible);
            Assert.Equal(FormWindowState.Normal, frm.WindowState);
        }

        [Fact]
        public void DesconectarQuitaElTerminalSeleccionado()
        {
            frm.listViewUSU.Items[0].Selected = true;
            Entorno.Pulsar(frm, "toolStripButtonDES");
            // The server closes the socket; EltaRia's Cliente ignores the end of stream (a read of 0
            // bytes), so the terminal side does not see it and the drop is checked on the server.
            Assert.True(Entorno.Esperar(() => glo.sckSER.csSER.Clientes.Count == 0 && glo.sckSER.hLisCLI.Count == 0 && frm.listViewUSU.Items.Count == 0));
        }

        /// <summary>
        /// Log lines written from another thread while the "Informacion" tab was never shown (the
        /// list has no handle yet) reach the list on the UI thread, which keeps answering.
        /// </summary>
        [Fact]
        public void ElLogDeOtroHiloLlegaSinAbrirLaPestana()
        {
            Func<int> fNUM = () => frm.listViewINF.Items.Cast<ListViewItem>().Count(i => i.Text.Contains(" PRUEBA Linea "));
            Thread thLOG = new Thread(() => { for (int i = 0; i < 45; i++) frm.GzINF.Add(Global.LogINF, "PRUEBA", "Linea " + i, Color.Black); });
            thLOG.IsBackground = true;
            thLOG.Start();
            Assert.True(thLOG.Join(10000));
            // Not changed by the worker: the lines wait for the UI thread.
            Assert.Equal(0, fNUM());
            Assert.True(Entorno.Esperar(() => { Application.DoEvents(); return fNUM() == 45; }));
        }

        [Fact]
        public void LasLineasDelLogLleganALosTerminales()
        {
            frm.GzINF.Add(Global.LogALE, "PRUEBA", "Aviso", Color.Green);
            Assert.Equal("@LOG>©IDX÷4©TXT÷PRUEBA Aviso©COL÷Green", Entorno.Recibir(hREC, "@LOG>©IDX÷4").Texto);
        }
    }
}
