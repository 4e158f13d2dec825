/*
 * Startup tests of the PDAServer main window, each on its own port. Entorno prepares fresh folders
 * and a settings record with the port. Escucha probes that port with a TCP connect. One test
 * expects the server listening; the other registers a PDA directly in the configuration database
 * and expects no listener and an activation window.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PDAServer.Tests
{
    public class ArranqueTests
    {
        /// <summary>
        /// True only if the connect finishes within 2000 ms and the socket is connected. A refused
        /// connect surfaces from Wait as an AggregateException and gives false.
        /// </summary>
        private static bool Escucha(int iPort)
        {
            using (TcpClient tcCLI = new TcpClient())
            {
                try
                {
                    return tcCLI.ConnectAsync("127.0.0.1", iPort).Wait(2000) && tcCLI.Connected;
                }
                catch (AggregateException)
                {
                    return false;
                }
            }
        }

        /// <summary>A fresh folder: the work folders are made, the databases found, and with no
        /// PDA registered the server listens on SERPOR.</summary>
        [Fact]
        public void ArrancaYEscucha()
        {
            FMain frm = Entorno.Arrancar(17401);
            Assert.True(Directory.Exists(Entorno.sPath + "env"));
            foreach (ListViewItem lvINF in frm.listViewINF.Items)
            {
                // No information line may carry the code CNX020.
                Assert.DoesNotContain("CNX020", lvINF.Text);
            }
            Assert.EndsWith("Licencias: 0 / 0", frm.Text);
            Assert.True(Escucha(17401));
            Entorno.Cerrar(frm);
        }

        /// <summary>With a PDA registered and no valid key the server does not start and the
        /// activation window opens.</summary>
        [Fact]
        public void ConPdaSinClaveNoEscuchaYAbreActivacion()
        {
            // A first start and close prepares the folders and the settings record with port
            // 17402. The second FMain is built without Arrancar, so nothing is cleaned and the
            // inserted PDA stays.
            Entorno.Cerrar(Entorno.Arrancar(17402));
            using (SQLiteConnection dbCxn = new SQLiteConnection("Data Source=" + Entorno.sPathBD + "pdasercfg.db3;Version=3"))
            {
                dbCxn.Open();
                SQLiteCommand dbCmd = dbCxn.CreateCommand();
                dbCmd.CommandText = "INSERT INTO PDA (PDACOD, EMPCOD, PDANOM) VALUES ('P1', 'E1', 'Terminal')";
                dbCmd.ExecuteNonQuery();
            }
            FMain frm = new FMain();
            // The private frmACT field is read through reflection. It must be set and titled
            // "Activacion".
            Form frmACT = (Form)typeof(FMain).GetField("frmACT", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            Assert.NotNull(frmACT);
            Assert.Equal("Activacion", frmACT.Text);
            Assert.False(Escucha(17402));
            // The activation window is freed on its own, because Cerrar only stops the server and
            // frees FMain.
            frmACT.Dispose();
            Entorno.Cerrar(frm);
        }
    }
}
