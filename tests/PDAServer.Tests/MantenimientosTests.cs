/*
 * Drives the maintenance windows FUsuarios, FPdas, FConfiguracion and FActivacion, each built on
 * the Global taken from a freshly started FMain, so they work on the test folder's databases.
 * Boxes are filled and toolbar buttons clicked through Entorno's reflection helpers. Deletes go
 * through Borrar, which arms a timer to answer the question box before clicking. Results are
 * checked three ways: in the status label, in the window's ListView, and in the stores behind it,
 * through SQLite queries or by opening the Tabla files directly. Each test uses its own port and
 * ends with Cerrar.
 */
using System;
using System.Data.SQLite;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.Datos;
using Xunit;
using static PDAServer.Tests.Entorno;

namespace PDAServer.Tests
{
    /// <summary>
    /// Each window is driven as the operator does: boxes filled, toolbar buttons clicked, the
    /// delete question answered OK, a list item selected.
    /// </summary>
    public class MantenimientosTests
    {
        [Fact]
        public void UsuariosGuardaListaYBorra()
        {
            FMain frm = Arrancar(17410);
            Global csGLO = Glo(frm);
            // The window shares FMain's Global and so the same connection strings and paths.
            FUsuarios frmUSU = new FUsuarios(csGLO);
            frmUSU.Show();
            Poner(frmUSU, "textBoxUSUCOD", "V001");
            Poner(frmUSU, "comboBoxEMPCOD", "E1");
            Poner(frmUSU, "textBoxUSUNOM", "Vendedor");
            Poner(frmUSU, "textBoxUSUMAI", "v@x.es");
            Poner(frmUSU, "comboBoxUSUTIP", "DROIPLUS");
            Poner(frmUSU, "textBoxUSUDAT", "resto");
            Pulsar(frmUSU, "toolStripButtonGUA");
            Assert.Equal("Registro Guardado", Estado(frmUSU));
            // TraspasoENV takes the type before the '#'.
            Assert.Equal("DROIPLUS#resto", Texto(csGLO, "SELECT USUDAT FROM USU WHERE USUCOD='V001' AND EMPCOD='E1' AND USUMAI='v@x.es'"));

            ListView lvUSU = Campo<ListView>(frmUSU, "listViewUSU");
            // The row shows code, company and name in its first three cells.
            Assert.Equal("V001|E1|Vendedor", lvUSU.Items[0].Text + "|" + lvUSU.Items[0].SubItems[1].Text + "|" + lvUSU.Items[0].SubItems[2].Text);
            // NEW empties the boxes. Selecting row 0 must then fill them back from the stored
            // record, so the type comes back split from USUDAT.
            Pulsar(frmUSU, "toolStripButtonNEW");
            lvUSU.Items[0].Selected = true;
            Assert.Equal("DROIPLUS", Campo<Control>(frmUSU, "comboBoxUSUTIP").Text);
            Assert.Equal("v@x.es", Campo<Control>(frmUSU, "textBoxUSUMAI").Text);

            // The timer armed by Borrar answers OK to the delete question that the click opens.
            Borrar(frmUSU);
            Assert.Equal("Registro Eliminado", Estado(frmUSU));
            Assert.Empty(lvUSU.Items);
            // The delete must reach the database table, not only the list.
            Assert.Equal("0", Texto(csGLO, "SELECT COUNT(*) FROM USU"));
            frmUSU.Dispose();
            Cerrar(frm);
        }

        [Fact]
        public void PdasGuardaListaYBorra()
        {
            FMain frm = Arrancar(17411);
            Global csGLO = Glo(frm);
            FPdas frmPDA = new FPdas(csGLO);
            frmPDA.Show();
            Poner(frmPDA, "textBoxPDACOD", "P1");
            Poner(frmPDA, "comboBoxEMPCOD", "E1");
            Poner(frmPDA, "textBoxPDANOM", "Terminal");
            Pulsar(frmPDA, "toolStripButtonGUA");
            // In SQLite, || joins strings, so both fields come back in one scalar.
            Assert.Equal("E1|Terminal", Texto(csGLO, "SELECT EMPCOD || '|' || PDANOM FROM PDA WHERE PDACOD='P1'"));

            ListView lvPDA = Campo<ListView>(frmPDA, "listViewPDA");
            Pulsar(frmPDA, "toolStripButtonNEW");
            lvPDA.Items[0].Selected = true;
            Assert.Equal("Terminal", Campo<Control>(frmPDA, "textBoxPDANOM").Text);

            Borrar(frmPDA);
            Assert.Empty(lvPDA.Items);
            Assert.Equal("0", Texto(csGLO, "SELECT COUNT(*) FROM PDA"));
            frmPDA.Dispose();
            Cerrar(frm);
        }

        /// <summary>TIPO and CODIGO together name a record: saving again replaces its VALOR.</summary>
        [Fact]
        public void ConfiguracionGuardaListaYBorra()
        {
            FMain frm = Arrancar(17412);
            FConfiguracion frmCFG = new FConfiguracion(Glo(frm));
            frmCFG.Show();
            // The third save repeats TIPO 01 and CODIGO 000001, so it replaces A with C instead of
            // adding a record; two records remain.
            foreach (string sREG in new[] { "01|000001|A", "02|000001|B", "01|000001|C" })
            {
                string[] sCAM = sREG.Split('|');
                Poner(frmCFG, "textBoxTIPO", sCAM[0]);
                Poner(frmCFG, "textBoxCODIGO", sCAM[1]);
                Poner(frmCFG, "textBoxVALOR", sCAM[2]);
                Pulsar(frmCFG, "toolStripButtonGUA");
            }
            ListView lvCFG = Campo<ListView>(frmCFG, "listViewCFG");
            Assert.Equal(2, lvCFG.Items.Count);
            // Row 0 holds the pair 01/000001 with its new VALOR C.
            Assert.Equal("C", lvCFG.Items[0].SubItems[2].Text);

            lvCFG.Items[0].Selected = true;
            // This deletes the selected 01/000001 record.
            Borrar(frmCFG);
            Assert.Equal("Registro Eliminado", Estado(frmCFG));

            Tabla csTAB = new Tabla();
            // The configuration table file is read directly, so the check does not depend on the
            // window's list.
            csTAB.Open(Entorno.sPathBD + Global.CFGVER);
            Register rgCFG = csTAB.Read();
            Assert.Equal("02|000001|B", rgCFG.GetDato("TIPO").Texto + "|" + rgCFG.GetDato("CODIGO").Texto + "|" + rgCFG.GetDato("VALOR").Texto);
            Assert.Null(csTAB.Read());
            csTAB.Close();
            frmCFG.Dispose();
            Cerrar(frm);
        }

        /// <summary>The saved keys and port are what the main window's check reads back.</summary>
        [Fact]
        public void ActivacionGuardaYVuelveAComprobar()
        {
            FMain frm = Arrancar(17413);
            Global csGLO = Glo(frm);
            FActivacion frmACT = new FActivacion(csGLO);
            frmACT.Show();
            // The port box starts with the SERPOR value that Arrancar wrote.
            Assert.Equal("17413", Campo<Control>(frmACT, "textBoxSERPOR").Text);
            Poner(frmACT, "textBoxREGLIC", "CLAVE-TOTAL");
            Poner(frmACT, "textBoxREGACT", "CLAVE-ACTIVA");
            Poner(frmACT, "textBoxSERPOR", "17414");
            Pulsar(frmACT, "toolStripButtonGUA");

            // After saving, Global holds the new keys and port, and FechaUltima is no longer
            // empty.
            Assert.Equal("CLAVE-TOTAL", csGLO.ClaveTotales);
            Assert.Equal("CLAVE-ACTIVA", csGLO.ClaveActivas);
            Assert.Equal(17414, csGLO.iPort);
            Assert.NotEqual("", csGLO.FechaUltima);
            Assert.EndsWith("Licencias: 0 / 0", frm.Text);
            // The labelLAC box reads "0" after the new check.
            Assert.Equal("0", Campo<Control>(frmACT, "labelLAC").Text);

            Tabla csTAB = new Tabla();
            csTAB.Open(Entorno.sPathBD + Global.PDASER);
            // Saving rewrote the single settings record instead of adding a second one.
            Assert.Equal(1, csTAB.Count);
            csTAB.Close();
            frmACT.Dispose();
            Cerrar(frm);
        }
    }
}
