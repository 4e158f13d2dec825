/*
 * Drives the data windows the way a user would, through their controls and toolbar buttons rather
 * than their methods. Each test starts the main window with Arrancar and takes its Global. It
 * seeds rows with SQL, order-table records or plain files, then opens one window on that Global.
 * It sets fields looked up by control name and presses buttons with Pulsar. Results are read back
 * from the window's list, status label and fields, and from the database or folders; every test
 * disposes its window before calling Cerrar on the main one.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.Datos;
using Xunit;
using static PDAServer.Tests.Entorno;

namespace PDAServer.Tests
{
    /// <summary>FEmpresas, FMensajes, FLog, FPedidos and FLiquidacion, run through their own handlers.</summary>
    public class VentanasTests
    {
        [Fact]
        public void EmpresaSeGuardaListaLeeYBorraConSusUsuariosYPdas()
        {
            FMain frm = Arrancar(17500);
            Global csGLO = Glo(frm);
            FEmpresas frmEMP = new FEmpresas(csGLO);
            frmEMP.Show();
            Campo<TextBox>(frmEMP, "textBoxEMPCOD").Text = "01";
            Campo<TextBox>(frmEMP, "textBoxEMPNOM").Text = "Uno";
            Campo<TextBox>(frmEMP, "textBoxBZNUSU").Text = "buzon";
            Campo<TextBox>(frmEMP, "textBoxPTHDOC").Text = "/doc";
            Pulsar(frmEMP, "toolStripButtonGUA");
            Campo<TextBox>(frmEMP, "textBoxEMPNOM").Text = "Uno bis";
            // Both saves use code 01 but only one row appears, carrying the later name, so saving
            // an existing code updates it rather than adding a row.
            Pulsar(frmEMP, "toolStripButtonGUA");
            ListView listViewEMP = Campo<ListView>(frmEMP, "listViewEMP");
            Assert.Equal("Registro Guardado", Campo<ToolStripStatusLabel>(frmEMP, "toolStripStatusLabelINF").Text);
            Assert.Equal(new[] { "01;Uno bis" }, Filas(listViewEMP));

            // After NEW empties the form, selecting the listed row fills the fields back from the
            // stored company.
            Pulsar(frmEMP, "toolStripButtonNEW");
            listViewEMP.Items[0].Selected = true;
            Assert.Equal(new[] { "Uno bis", "buzon", "/doc" },
                         new[] { "textBoxEMPNOM", "textBoxBZNUSU", "textBoxPTHDOC" }.Select(c => Campo<TextBox>(frmEMP, c).Text));

            // U001 and P001 belong to company 01 and U002 to company 02; deleting 01 must remove
            // U001 and P001 and leave U002, as the asserts below check.
            Sql(csGLO, "INSERT INTO USU (USUCOD, EMPCOD) VALUES ('U001', '01'), ('U002', '02');" +
                       "INSERT INTO PDA (PDACOD, EMPCOD) VALUES ('P001', '01')");
            Aceptar();
            Pulsar(frmEMP, "toolStripButtonDEL");
            Assert.Empty(listViewEMP.Items);
            Assert.Equal("U002", Sql(csGLO, "SELECT group_concat(USUCOD) FROM USU"));
            Assert.Equal(0L, Sql(csGLO, "SELECT count(*) FROM PDA"));
            frmEMP.Dispose();
            Cerrar(frm);
        }

        [Fact]
        public void MensajeSeGuardaAUnUsuarioYATodosSeListaYSeBorra()
        {
            FMain frm = Arrancar(17501);
            Global csGLO = Glo(frm);
            // U003 belongs to company 02, so sending to ALL below reaches only U001 and U002.
            Sql(csGLO, "INSERT INTO EMP (EMPCOD) VALUES ('01');" +
                       "INSERT INTO USU (USUCOD, EMPCOD) VALUES ('U001', '01'), ('U002', '01'), ('U003', '02')");
            // A message already received (MSGREC SI), dated 2020/01/01; it is absent from the
            // first listing and is the one the date filter finds later.
            Sql(csGLO, "INSERT INTO MSG (EMPCOD, MSGTIP, MSGREC, USUREC, FECENV, FECREC) " +
                       "VALUES ('01', 'MSJ', 'SI', 'U001', '2020/01/01 10:00', '2020/01/01 10:05')", true);
            FMensajes frmMSG = new FMensajes(csGLO);
            frmMSG.Show();
            Campo<ComboBox>(frmMSG, "comboBoxUSUREC").Text = "U002";
            Campo<TextBox>(frmMSG, "textBoxMSGTXT").Text = "Hola, mundo";
            Pulsar(frmMSG, "toolStripButtonENV");
            Campo<ComboBox>(frmMSG, "comboBoxUSUREC").Text = "ALL";
            Campo<TextBox>(frmMSG, "textBoxMSGTXT").Text = "A todos";
            Pulsar(frmMSG, "toolStripButtonENV");
            ListView listViewMSG = Campo<ListView>(frmMSG, "listViewMSG");
            // ALL yields one row per user of company 01, listed after the message to U002; the
            // expected text of the first message has its comma turned into a period.
            Assert.Equal(new[] { "U002 Hola. mundo", "U001 A todos", "U002 A todos" }, Recibe(listViewMSG));

            // With both date pickers on 2020/01/01, only the seeded message remains, and its third
            // column holds its sent time.
            Campo<DateTimePicker>(frmMSG, "dateTimePickerFECHAS").Value = new DateTime(2020, 1, 1);
            Campo<DateTimePicker>(frmMSG, "dateTimePickerFECDES").Value = new DateTime(2020, 1, 1);
            Assert.Equal("2020/01/01 10:00", listViewMSG.Items.Cast<ListViewItem>().Single().SubItems[2].Text);

            // A received message can be neither sent again nor deleted.
            listViewMSG.Items[0].Selected = true;
            Assert.False(Campo<ToolStripButton>(frmMSG, "toolStripButtonENV").Enabled);

            Pulsar(frmMSG, "toolStripButtonLEE");
            listViewMSG.Items[1].Checked = true;
            Aceptar();
            Pulsar(frmMSG, "toolStripButtonDEL");
            Assert.Equal(3L, Sql(csGLO, "SELECT count(*) FROM MSG", true));
            Assert.Equal(new[] { "U002 Hola. mundo", "U002 A todos" }, Recibe(listViewMSG));
            frmMSG.Dispose();
            Cerrar(frm);
        }

        [Fact]
        public void MensajeListadoEnviadoATodosLlegaACadaUsuario()
        {
            FMain frm = Arrancar(17505);
            Global csGLO = Glo(frm);
            Sql(csGLO, "INSERT INTO EMP (EMPCOD) VALUES ('01');" +
                       "INSERT INTO USU (USUCOD, EMPCOD) VALUES ('U001', '01'), ('U002', '01')");
            // The seeded message has a text and a recipient but no sent date.
            Sql(csGLO, "INSERT INTO MSG (EMPCOD, MSGTIP, MSGTXT, USUREC) VALUES ('01', 'MSJ', 'Hola', 'U001')", true);
            FMensajes frmMSG = new FMensajes(csGLO);
            frmMSG.Show();
            ListView listViewMSG = Campo<ListView>(frmMSG, "listViewMSG");
            // Resending the selected text to ALL must end with exactly one row per user of company
            // 01, U001 and U002, each with that text.
            listViewMSG.Items[0].Selected = true;
            Campo<ComboBox>(frmMSG, "comboBoxUSUREC").Text = "ALL";
            Pulsar(frmMSG, "toolStripButtonENV");
            Assert.Equal(new[] { "U001 Hola", "U002 Hola" }, Recibe(listViewMSG));
            frmMSG.Dispose();
            Cerrar(frm);
        }

        [Fact]
        public void MensajeAUnUsuarioQueNoExisteNoSeGuarda()
        {
            FMain frm = Arrancar(17506);
            Global csGLO = Glo(frm);
            Sql(csGLO, "INSERT INTO EMP (EMPCOD) VALUES ('01')");
            FMensajes frmMSG = new FMensajes(csGLO);
            frmMSG.Show();
            // U999 is not a user, so the send must store no message and the status must not report
            // it as saved.
            Campo<ComboBox>(frmMSG, "comboBoxUSUREC").Text = "U999";
            Campo<TextBox>(frmMSG, "textBoxMSGTXT").Text = "Hola";
            Pulsar(frmMSG, "toolStripButtonENV");
            Assert.Equal(0L, Sql(csGLO, "SELECT count(*) FROM MSG", true));
            Assert.NotEqual("Mensaje Guardado", Estado(frmMSG));
            frmMSG.Dispose();
            Cerrar(frm);
        }

        /// <summary>
        /// Reads each message row as recipient and text; the expected strings show subitem 5
        /// holding USUREC and subitem 7 the text.
        /// </summary>
        private static string[] Recibe(ListView listViewMSG)
        {
            return listViewMSG.Items.Cast<ListViewItem>().Select(i => i.SubItems[5].Text + " " + i.SubItems[7].Text).ToArray();
        }

        [Fact]
        public void LogSeListaDelMasNuevoSeVeYSeBorranLosMarcados()
        {
            FMain frm = Arrancar(17502);
            Global csGLO = Glo(frm);
            // The names carry dates, but the order comes from last write times, set here to two
            // and one days back so that 20200102.log is the newest.
            File.WriteAllText(csGLO.sPathLOG + "20200101.log", "viejo");
            File.WriteAllText(csGLO.sPathLOG + "20200102.log", "linea 1\nlinea 2\n");
            File.SetLastWriteTime(csGLO.sPathLOG + "20200101.log", DateTime.Now.AddDays(-2));
            File.SetLastWriteTime(csGLO.sPathLOG + "20200102.log", DateTime.Now.AddDays(-1));
            FLog frmLOG = new FLog(csGLO);
            frmLOG.Show();
            ListView listViewLOG = Campo<ListView>(frmLOG, "listViewLOG");
            // Only names starting with 2020 are compared, so other logs in the folder do not
            // affect the check.
            Assert.Equal(new[] { "20200102.log", "20200101.log" }, Filas(listViewLOG).Where(s => s.StartsWith("2020")));

            listViewLOG.Items.Cast<ListViewItem>().First(i => i.Text == "20200102.log").Selected = true;
            // The selected file is shown one line per list item, and the trailing newline adds no
            // empty item.
            Assert.Equal(new[] { "linea 1", "linea 2" }, Campo<ListBox>(frmLOG, "listBoxLOG").Items.Cast<string>());

            // TOD marks the rows so that DEL becomes enabled; deleting must remove the 2020 files
            // from both the folder and the list.
            Pulsar(frmLOG, "toolStripButtonTOD");
            Assert.True(Campo<ToolStripButton>(frmLOG, "toolStripButtonDEL").Enabled);
            Pulsar(frmLOG, "toolStripButtonDEL");
            Assert.Empty(Directory.GetFiles(csGLO.sPathLOG, "2020*"));
            Assert.DoesNotContain(Filas(listViewLOG), s => s.StartsWith("2020"));
            frmLOG.Dispose();
            Cerrar(frm);
        }

        [Fact]
        public void PedidosSeListanPorUsuarioYFechasConElTotal()
        {
            FMain frm = Arrancar(17503);
            Global csGLO = Glo(frm);
            // Today at 09:30, in the same yyyy/MM/dd HH:mm form as the fourth order's fixed date.
            string sHOY = DateTime.Now.ToString("yyyy/MM/dd") + " 09:30";
            Tabla csTAB = new Tabla();
            csTAB.Open(csGLO.sPathCFG + csGLO.SERPED);
            // Fields per order are user, number, date, then the PEDFAC, PEDPED, PEDCOB and PEDINC
            // amounts; PEDKEY is K followed by the number.
            foreach (string[] aPED in new[] { new[] { "U001", "1", sHOY, "2", "3", "1", "0" },
                                              new[] { "U002", "2", sHOY, "5", "5", "5", "5" },
                                              new[] { "U001", "3", sHOY, "1", "1", "1", "1" },
                                              new[] { "U001", "4", "2020/01/01 10:00", "9", "9", "9", "9" } })
            {
                Register rgPED = new Register();
                rgPED.SetDato(new Dato("PEDUSU", aPED[0]));
                rgPED.SetDato(new Dato("PEDNUM", aPED[1]));
                rgPED.SetDato(new Dato("PEDFEC", aPED[2]));
                rgPED.SetDato(new Dato("PEDFAC", aPED[3]));
                rgPED.SetDato(new Dato("PEDPED", aPED[4]));
                rgPED.SetDato(new Dato("PEDCOB", aPED[5]));
                rgPED.SetDato(new Dato("PEDINC", aPED[6]));
                rgPED.SetDato(new Dato("PEDKEY", "K" + aPED[1]));
                csTAB.Write(rgPED);
            }
            csTAB.Close();
            FPedidos frmPED = new FPedidos(csGLO);
            frmPED.Show();
            // Choosing U001 with the dates as the window opens keeps orders 1 and 3, since order 2
            // is U002's and order 4 is dated 2020. The TOTAL row adds the four amount columns:
            // 2+1=3, 3+1=4, 1+1=2, 0+1=1.
            Campo<ComboBox>(frmPED, "comboBoxUSU").Text = "U001";
            ListView listViewPED = Campo<ListView>(frmPED, "listViewPED");
            Assert.Equal(new[] { "U001;1;" + sHOY + ";2;3;1;0;K1", "U001;3;" + sHOY + ";1;1;1;1;K3", ";;TOTAL;3;4;2;1;" },
                         Filas(listViewPED));
            frmPED.Dispose();
            Cerrar(frm);
        }

        [Fact]
        public void LiquidacionesSeListanPorUsuarioYFechasYSeExportanACsv()
        {
            FMain frm = Arrancar(17504);
            Global csGLO = Glo(frm);
            Sql(csGLO, "INSERT INTO USU (USUCOD) VALUES ('U001'), ('U002')");
            string sHOY = DateTime.Now.ToString("yyyyMMdd");
            // Each line is fixed width: a yyyyMMdd date, a four-character user, a three-character
            // code, four six-digit numbers, an eight-digit amount with two implied decimals
            // (00123456 shows as 1234,56), then two six-digit numbers.
            File.WriteAllLines(csGLO.sPathLIQ + "liq.txt", new[] {
                sHOY + "U001R01" + "000001000002000003000004" + "00123456" + "000005000006",
                sHOY + "U002R02" + "000009000009000009000009" + "00000900" + "000009000009",
                DateTime.Now.AddDays(-40).ToString("yyyyMMdd") + "U001R01" + "000007000007000007000007" + "00000700" + "000007000007" });
            FLiquidacion frmLIQ = new FLiquidacion(csGLO);
            frmLIQ.Show();
            ListView listViewLIQ = Campo<ListView>(frmLIQ, "listViewLIQ");
            // The line dated 40 days back falls outside the range the window opens with, so only
            // today's two lines are listed.
            Assert.Equal(2, listViewLIQ.Items.Count);
            Campo<ToolStripComboBox>(frmLIQ, "toolStripComboBoxUSU").Text = "U001";
            // Leading zeros are dropped, the date is shown as dd/MM/yyyy and the amount with a
            // decimal comma.
            string sLIN = DateTime.Now.ToString("dd/MM/yyyy") + ";U001;R01;1;2;3;4;1234,56;5;6";
            Assert.Equal(new[] { sLIN }, Filas(listViewLIQ));

            // EXC must write exactly one CSV into the temp folder, and its second line matches the
            // listed row.
            Pulsar(frmLIQ, "toolStripButtonEXC");
            string sCSV = Directory.GetFiles(csGLO.sPathTMP, "*.csv").Single();
            Assert.Equal(sLIN, File.ReadAllLines(sCSV)[1]);
            frmLIQ.Dispose();
            Cerrar(frm);
        }
    }
}
