/*
 * Lists sales-route settlement records within a date range and, optionally, for one vendor, and
 * can export them to a CSV file. Vendor codes come from the USU table in the SQLite database at
 * csGLO.sAccCFG and fill the combo box. Records are fixed-width text lines read from every file in
 * csGLO.sPathLIQ. Any change to the vendor text or to either date picker calls LeerLiquidaciones,
 * which clears the list and rebuilds it from all files. The export button writes the rows in their
 * displayed order.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using EltaRia.Gestion;

namespace PDAServer
{
    public partial class FLiquidacion : Form
    {
        //------------------------------------------------------------------------------------------
        private Global csGLO = null;
        //------------------------------------------------------------------------------------------
        //
        // O.K. O.K. Visto bueno
        //
        public FLiquidacion(Global csGLO)
        {
            this.csGLO = csGLO;

            // Controls must exist before LeerUsuarios fills the combo and before the start date is
            // set.
            InitializeComponent();

            LeerUsuarios();

            // Setting the start date raises ValueChanged, which performs the first load. The end
            // picker keeps its default of the current date.
            dateTimePickerINI.Value = System.DateTime.Now.AddDays(-30);
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void toolStripButtonEXC_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is built by joining sPathTMP and the name directly, so sPathTMP must
                // end with a directory separator.
                string sFileName = Util.FechaHora() + ".csv";

                FileStream fileSTM = new FileStream(csGLO.sPathTMP + sFileName, FileMode.OpenOrCreate);
                StreamWriter sw = new StreamWriter(fileSTM);

                // Columns follow the list view's order, and each row joins the item text with
                // sub-items 1 to 9 using ';'.
                sw.WriteLine("FECHA; USUARIO; RUTA; PEDIDOS; COBROS; VISITADOS; CLIENTES; COBRADO; FACTURAS; PREVIOS");

                foreach (ListViewItem LSIT in listViewLIQ.Items)
                {
                    sw.WriteLine(LSIT.Text + ";" +
                                 LSIT.SubItems[1].Text + ";" +
                                 LSIT.SubItems[2].Text + ";" +
                                 LSIT.SubItems[3].Text + ";" +
                                 LSIT.SubItems[4].Text + ";" +
                                 LSIT.SubItems[5].Text + ";" +
                                 LSIT.SubItems[6].Text + ";" +
                                 LSIT.SubItems[7].Text + ";" +
                                 LSIT.SubItems[8].Text + ";" +
                                 LSIT.SubItems[9].Text);
                } // foreach
                sw.Close();
                fileSTM.Close();

                toolStripStatusLabelINF.Text = "OK";

                // Opens the written file with whatever program the shell associates with .csv.
                System.Diagnostics.Process.Start(csGLO.sPathTMP + sFileName);
            }
            catch (Exception ex)
            {
                toolStripStatusLabelINF.Text = ex.Message;
            } // catch
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void toolStripComboBoxUSU_TextChanged(object sender, EventArgs e)
        {
            // Fires on every keystroke as well as on picking an entry, so each change rereads
            // every settlement file.
            LeerLiquidaciones();
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void dateTimePickerINI_ValueChanged(object sender, EventArgs e)
        {
            LeerLiquidaciones();
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void dateTimePickerFIN_ValueChanged(object sender, EventArgs e)
        {
            LeerLiquidaciones();
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void LeerUsuarios()
        {
            SQLiteConnection dbConexion = null;
            SQLiteCommand dbOrden = null;

            try
            {
                toolStripComboBoxUSU.Items.Clear();

                dbConexion = new SQLiteConnection(csGLO.sAccCFG);
                dbConexion.Open();

                dbOrden = dbConexion.CreateCommand();
                dbOrden.CommandText = "SELECT * FROM USU";

                SQLiteDataReader dbLector = dbOrden.ExecuteReader();

                // The leading empty entry is the "all vendors" choice; an empty combo text
                // disables the vendor filter.
                toolStripComboBoxUSU.Items.Add("");
                while (dbLector.Read())
                {
                    // Concatenating with "" turns a NULL USUCOD into an empty string instead of
                    // failing.
                    toolStripComboBoxUSU.Items.Add("" + dbLector["USUCOD"]);
                } // while
                dbLector.Close();

                dbConexion.Close();

                toolStripStatusLabelINF.Text = "OK";
            }
            catch (Exception ex)
            {
                // Only the connection is closed here; a reader still open keeps the file until it
                // is collected.
                if (dbConexion != null) dbConexion.Close();

                toolStripStatusLabelINF.Text = ex.Message;
            } // catch
        }

        //
        // O.K. O.K. Visto bueno
        //
        private void LeerLiquidaciones()
        {
            try
            {
                listViewLIQ.Items.Clear();
                toolStripStatusLabelINF.Text = "OK";

                // Every file in the folder is parsed, whatever its extension. Rows appear in the
                // order the files are listed, and within a file in line order.
                string[] ficheros = Directory.GetFiles(csGLO.sPathLIQ);

                foreach (string archivo in ficheros)
                {
                    FileInfo infofich = new FileInfo(archivo);
                    // Skips a file that disappears between the listing and the read.
                    if (infofich.Exists)
                    {
                        FileStream fileSTM = null;
                        StreamReader sr = null;

                        try
                        {
                            // Only the day part is kept, so a date picker's time of day never
                            // affects the filter.
                            string sFILIni = dateTimePickerINI.Value.ToString("yyyyMMdd");
                            string sFILFin = dateTimePickerFIN.Value.ToString("yyyyMMdd");

                            fileSTM = new FileStream(infofich.FullName, FileMode.Open, FileAccess.Read);
                            sr = new StreamReader(fileSTM);

                            string sLinea = "";
                            while ((sLinea = sr.ReadLine()) != null)
                            {
                                // Each line is fixed-width and must hold at least 59 characters. A
                                // shorter line throws inside the per-file try, which skips the
                                // rest of that file but keeps rows already added. Layout: date
                                // yyyyMMdd at 0, vendor (4 chars) at 8, route (3) at 12, then
                                // six-digit fields at 15, 21, 27 and 33, the amount at 39 to 47,
                                // and six-digit fields at 47 and 53.
                                string sFECliq = sLinea.Substring(0, 8);

                                ListViewItem LSIT = new ListViewItem();
                                LSIT.Text = Util.FechaLinux(sFECliq);
                                LSIT.SubItems.Add(sLinea.Substring(8, 4));
                                LSIT.SubItems.Add(sLinea.Substring(12, 3));
                                LSIT.SubItems.Add(Util.ToNumber(sLinea.Substring(15, 6)));
                                LSIT.SubItems.Add(Util.ToNumber(sLinea.Substring(21, 6)));
                                LSIT.SubItems.Add(Util.ToNumber(sLinea.Substring(27, 6)));
                                LSIT.SubItems.Add(Util.ToNumber(sLinea.Substring(33, 6)));
                                // Amount is six integer digits at 39 and two decimals at 45,
                                // joined with the culture's decimal separator, which ToNumber parses with;
                                // e.g. "001234"+"56" gives "001234,56" under es-ES.
                                LSIT.SubItems.Add(Util.ToNumber(sLinea.Substring(39, 6) + System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + sLinea.Substring(45, 2)));
                                LSIT.SubItems.Add(Util.ToNumber(sLinea.Substring(47, 6)));
                                LSIT.SubItems.Add(Util.ToNumber(sLinea.Substring(53, 6)));

                                // Every line is parsed before filtering, so a malformed line
                                // outside the range still stops its file. The vendor text must
                                // equal the four raw characters, including any spaces. Because
                                // yyyyMMdd strings sort in the same order as the dates, a plain
                                // string compare gives an inclusive range on both ends.
                                if (((toolStripComboBoxUSU.Text.Length == 0) ||
                                     (toolStripComboBoxUSU.Text == LSIT.SubItems[1].Text)) &&
                                     sFILIni.CompareTo(sFECliq) <= 0 &&
                                     sFILFin.CompareTo(sFECliq) >= 0)
                                {
                                    listViewLIQ.Items.Add(LSIT);
                                }
                            } // while

                            sr.Close();
                            fileSTM.Close();
                        }
                        catch (Exception ex)
                        {
                            if (sr != null) sr.Close();
                            if (fileSTM != null) fileSTM.Close();

                            // A failing file only sets the status text; other files are still
                            // read, and the "OK" set before the loop does not overwrite it.
                            toolStripStatusLabelINF.Text = ex.Message;
                        } // catch
                    }
                } // foreach
            }
            catch (Exception ex)
            {
                toolStripStatusLabelINF.Text = ex.Message;
            } // catch
        }
    }
}
