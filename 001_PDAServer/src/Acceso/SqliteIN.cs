/*
 * Converts a fixed-width text export into a SQLite database file and then moves that database to
 * an outgoing folder. Procesar derives the database name from the input file name and has
 * CrearDB.Sqlite prepare the database under csGLO.sPathPRO. It then reads the input line by line,
 * and the first two characters of each line pick a parameterized INSERT into one table, all inside
 * one transaction on a single reused command. While it runs, a progress bar and a status label on
 * the main form follow the file position. On success the text file is deleted and the database is
 * copied to csGLO.sPathENV and removed from the work folder; on a failure the transaction is
 * rolled back, the line being handled is logged and false is returned.
 */
using System;
using System.Windows.Forms;
using System.IO;
using EltaRia.Gestion;
using System.Data;
using System.Data.SQLite;
using System.Text;
using PDAServer;
using System.Drawing;

namespace PDAServer.Acceso
{
    /// <summary>
    /// Holds the shared Global object and the progress bar for as long as the instance lives. One
    /// instance can run Procesar repeatedly, and each call overwrites the database name that Base
    /// reports.
    /// </summary>
    public class SqliteIN
    {
        /// <summary>
        /// Supplies the work and outgoing folder paths (sPathPRO, sPathENV) and the main form whose
        /// status label and log receive progress and errors. Procesar dereferences it without a
        /// null check, so it must be set before Procesar runs.
        /// </summary>
        private Global csGLO = null;
        /// <summary>
        /// Progress bar measured in bytes of the input file. Procesar writes to it without checking
        /// for null, so a bar must be supplied through the constructor or BarraInfo before
        /// processing.
        /// </summary>
        private ToolStripProgressBar BrINF = null;
        /// <summary>
        /// Database file name without a folder, built from the input name. It is empty until the
        /// first Procesar call and keeps its value after the call returns, whether the load
        /// succeeded or not, once the name has been derived.
        /// </summary>
        private string sBDT = "";

        /// <summary>
        /// Only stores the two references; nothing is opened or checked until Procesar runs.
        /// </summary>
        public SqliteIN(Global csGlo, ToolStripProgressBar BrInf)
        {
            csGLO = csGlo;
            BrINF = BrInf;
        }

        /// <summary>
        /// Lets the caller swap the bar between runs. Procesar reads the field on every use, and
        /// each run resets Value to 0 and Maximum to the new file length.
        /// </summary>
        public ToolStripProgressBar BarraInfo
        {
            get { return BrINF; }
            set { BrINF = value; }
        }

        /// <summary>
        /// Read-only, so callers can learn which database the last run produced; for example, input
        /// "RUTA1.TXT" gives "RUTA1.db", which a successful run leaves in csGLO.sPathENV.
        /// </summary>
        public string Base
        {
            get { return sBDT; }
        }

        /// <summary>
        /// sFIC is a file name relative to csGLO.sPathPRO. The method returns true only when every
        /// line up to the end of input was inserted, the transaction committed, and the closing,
        /// deleting and copying steps in finally all succeeded. Either catch block turns the result
        /// to false.
        /// </summary>
        public bool Procesar(string sFIC, string sTIP)
        {
            // Success flag, true at the start. The outer catch clears it on any load failure. The
            // finally block reads it to decide whether to delete and move files, and its own catch
            // clears it when that cleanup fails.
            bool EnProceso = true;
            // Declared outside the try so the catch can log the line that was being handled. It
            // stays "" if the failure happens before the first read, and it is null if the failure
            // comes at Commit after the loop has ended.
            string sLINEA = "";
            // These resources are declared null outside the try so the finally block can close
            // whatever was actually opened. Each close is guarded by a null check, because a
            // failure can happen before a given object exists.
            SQLiteConnection sqlcon = null;
            SQLiteCommand sqlcmd = null;
            SQLiteTransaction sqltr = null;
            FileStream fsFIC = null;
            StreamReader srFIC = null;
 
            // The wait cursor stays up for the whole run and is restored after the finally block.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //Abrir Fichero
                sBDT = sFIC.Substring(0, sFIC.IndexOf(".")) + ".db";
                //Crear BD
                CrearDB.Sqlite(csGLO.sPathPRO+sBDT);
                //Datos
                sqlcon = new SQLiteConnection("Data Source = " + csGLO.sPathPRO + sBDT + ";Version=3");
                // The database name is the input name up to its first dot plus ".db": "RUTA1.TXT"
                // gives "RUTA1.db" and "A.B.TXT" gives "A.db". A name with no dot makes Substring
                // throw, so the run goes straight to the catch with no transaction to roll back.
                // This one command object serves every insert below, and each record replaces its
                // parameters before executing.
                sqlcmd = sqlcon.CreateCommand();
                //Abrir
                sqlcon.Open();
                //Transaccion
                sqltr = sqlcon.BeginTransaction();
                //Abrir Fichero
                fsFIC = new FileStream(csGLO.sPathPRO + sFIC, FileMode.Open, FileAccess.Read);
                // ISO-8859-1 maps each byte to exactly one character, so the character offsets
                // used by every Substring below are also byte offsets within a line of the file.
                srFIC = new StreamReader(fsFIC, Encoding.GetEncoding("iso-8859-1"));
                //Barra Info
                csGLO.frmMAIN.toolStripStatusLabelINF.Text = "Procesando Base Datos: "+sBDT;
                // Progress is counted in bytes: Maximum is the file length cast to int, and Value
                // follows the FileStream position. The StreamReader reads ahead in buffered
                // blocks, so the position, and with it the bar, moves in jumps rather than line by
                // line.
                BrINF.Value = 0;
                BrINF.Maximum = (int)fsFIC.Length;
                //Inserta fecha del dia
                string[] vFEC = Util.FechaSYS(0).Split('/');
                // Every record starts by clearing the shared command's parameters, because
                // parameters left over from the previous insert would otherwise stay bound
                // alongside the new ones.
                sqlcmd.Parameters.Clear();
                sqlcmd.Parameters.Add(new SQLiteParameter("@CODIGO", "CARGA"));
                sqlcmd.Parameters.Add(new SQLiteParameter("@BLOQUEO", "NO"));
                sqlcmd.Parameters.Add(new SQLiteParameter("@ANO", vFEC[0]));
                sqlcmd.Parameters.Add(new SQLiteParameter("@MES", vFEC[1]));
                sqlcmd.Parameters.Add(new SQLiteParameter("@DIA", vFEC[2]));
                sqlcmd.Parameters.Add(new SQLiteParameter("@CONTADO", ""));
                // A parameter created with only a DbType carries no value, so TARDTOMAX is stored
                // empty in this row. The same form is used below wherever an optional field is
                // missing from a line.
                sqlcmd.Parameters.Add(new SQLiteParameter("@TARDTOMAX", DbType.AnsiString));
                // The integer 1 is the default risk value; record "00" falls back to the same
                // value when its line is too short to carry one.
                sqlcmd.Parameters.Add(new SQLiteParameter("@RIESGO", 1));
                // The CARGA row records the load date before any file data is read, so FEC gets it
                // even when the file has no "00" record. VALUES fills columns by position, so the
                // parameter names in this list must stay in the table's column order.
                sqlcmd.CommandText = "INSERT INTO FEC VALUES (@CODIGO, @BLOQUEO, @ANO, @MES, @DIA, @CONTADO, @TARDTOMAX, @RIESGO)";
                sqlcmd.ExecuteNonQuery();
                //Primera
                sLINEA = srFIC.ReadLine();
                // The loop stops at end of file or at the first line of two characters or fewer,
                // such as an empty line. Anything after such a line is ignored, while the rows
                // inserted up to that point are still committed.
                while (sLINEA != null && sLINEA.Length > 2)
                {
                    // The bar is updated once per line, before the record is parsed.
                    BrINF.Value = (int)fsFIC.Position;
                    // The two-character prefix selects the record type, and prefixes with no
                    // matching case are skipped without error. Several types end in a space, as in
                    // "3 ", so the padding is part of the key. Inside each case a field that lies
                    // beyond the end of the line makes Substring throw, which rolls back the whole
                    // load.
                    switch (sLINEA.Substring(0, 2))
                    {
                        //FEC
                        #region FEC Fecha
                        case "00":
                            // Record "00" stores the file's own date under the code HOY, next to
                            // the CARGA row. The day comes first in the line, at offset 2, then
                            // the month at 4 and the year at 6, and each is kept as a separate
                            // string.
                            sqlcmd.Parameters.Clear();
                            // No duplicate check is made, so every "00" line in the file adds
                            // another HOY row.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CODIGO", "HOY"));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BLOQUEO", "NO"));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ANO", sLINEA.Substring(6, 4)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@MES", sLINEA.Substring(4, 2)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DIA", sLINEA.Substring(2, 2)));
                            // A line of exactly 10 characters gets the same defaults as the CARGA
                            // row. CONTADO is read from offset 10 only when the line goes past
                            // that offset.
                            if (sLINEA.Length > 10)
                                sqlcmd.Parameters.Add(new SQLiteParameter("@CONTADO", sLINEA.Substring(10, 3).Trim()));
                            else
                                sqlcmd.Parameters.Add(new SQLiteParameter("@CONTADO", ""));
                            // TARDTOMAX is a single character at offset 13. When the line is too
                            // short it is left without a value.
                            if (sLINEA.Length > 13)
                                sqlcmd.Parameters.Add(new SQLiteParameter("@TARDTOMAX", sLINEA.Substring(13, 1).Trim()));
                            else
                                sqlcmd.Parameters.Add(new SQLiteParameter("@TARDTOMAX", DbType.AnsiString));
                            // RIESGO is taken as text from offset 14 when present; otherwise it is
                            // the integer 1.
                            if (sLINEA.Length > 14)
                                sqlcmd.Parameters.Add(new SQLiteParameter("@RIESGO", sLINEA.Substring(14, 1).Trim()));
                            else
                                sqlcmd.Parameters.Add(new SQLiteParameter("@RIESGO", 1));
                            sqlcmd.CommandText = "INSERT INTO FEC VALUES (@CODIGO, @BLOQUEO, @ANO, @MES, @DIA, @CONTADO, @TARDTOMAX, @RIESGO)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //ART
                        #region ART Articulos
                        case "3 ":
                            // Articles whose four characters at offset 107 read "BAJA" are
                            // skipped, and no ART row is written for them. The same offset begins
                            // the 30-character OBSERVACION field, so the marker is the start of
                            // that field's text.
                            if (sLINEA.Substring(107, 4) != "BAJA") //Articulo dado de baja
                            {
                                sqlcmd.Parameters.Clear();
                                // Article and supplier codes are stored exactly as they appear in
                                // the file, padding included, just as the IVA, CDC, NEG and EAN
                                // records store their article codes.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(2, 5)));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DESCRIPCION", sLINEA.Substring(7, 30).Trim()));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@PROVEEDOR", sLINEA.Substring(38, 5)));
                                // UNIKILO at offset 37 lies between DESCRIPCION (7-36) and
                                // PROVEEDOR (38-42), so these fields are not read in line order.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@UNIKILO", sLINEA.Substring(37, 1)));
                                // Decimal fields are rebuilt by joining integer and fraction
                                // digits with a comma: characters 43-46 "2100" become "21,00".
                                // Convert.ToDecimal parses with the current culture, so this gives
                                // 21.00 only where ',' is the decimal separator; that culture is a
                                // precondition for every decimal field in this method.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@PIVA", Convert.ToDecimal(sLINEA.Substring(43, 2) + "," + sLINEA.Substring(45, 2))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@PREC", Convert.ToDecimal(sLINEA.Substring(47, 2) + "," + sLINEA.Substring(49, 2))));
                                // Tariffs use six integer digits and three decimal digits:
                                // "000012" and "500" give "000012,500", which is 12.5.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@TARIFA1", Convert.ToDecimal(sLINEA.Substring(158, 6) + "," + sLINEA.Substring(164, 3))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@TARIFA2", Convert.ToDecimal(sLINEA.Substring(167, 6) + "," + sLINEA.Substring(173, 3))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@TARIFA3", Convert.ToDecimal(sLINEA.Substring(176, 6) + "," + sLINEA.Substring(182, 3))));
                                // The three discounts sit 13 characters apart, at offsets 60, 73
                                // and 86, each written as 2 digits plus 2 decimals.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DTO1", Convert.ToDecimal(sLINEA.Substring(60, 2) + "," + sLINEA.Substring(62, 2))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DTO2", Convert.ToDecimal(sLINEA.Substring(73, 2) + "," + sLINEA.Substring(75, 2))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DTO3", Convert.ToDecimal(sLINEA.Substring(86, 2) + "," + sLINEA.Substring(88, 2))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@TARDEP", Convert.ToDecimal(sLINEA.Substring(185, 6) + "," + sLINEA.Substring(191, 3))));
                                // Convert.ToInt32 accepts surrounding spaces but throws on any
                                // other non-digit or on an all-blank field, and that aborts the
                                // whole load.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@UNICAJA", Convert.ToInt32(sLINEA.Substring(99, 4))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DTONETOMAX", Convert.ToDecimal(sLINEA.Substring(103, 2) + "," + sLINEA.Substring(105, 2))));
                                // OBSERVACION is trimmed, unlike the code fields.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@OBSERVACION", sLINEA.Substring(107, 30).Trim()));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTPC", Convert.ToDecimal(sLINEA.Substring(137, 6) + "," + sLINEA.Substring(143, 3))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@UNISN", sLINEA.Substring(146, 1)));
                                // BMAXCJ is 4+2 digits and PMUNI is 3+2 digits, read from 147-152
                                // and 153-157. Together they cover the gap before the tariff block
                                // at 158.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@BMAXCJ", Convert.ToDecimal(sLINEA.Substring(147, 4) + "," + sLINEA.Substring(151, 2))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@PMUNI", Convert.ToDecimal(sLINEA.Substring(153, 3) + "," + sLINEA.Substring(156, 2))));
                                // DIASCADV is parsed as a decimal with no fraction part, so "0030"
                                // becomes 30.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DIASCADV", Convert.ToDecimal(sLINEA.Substring(195, 4))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@UNIMINV", Convert.ToInt32(sLINEA.Substring(199, 3))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DESVMAX", Convert.ToDecimal(sLINEA.Substring(202, 2) + "," + sLINEA.Substring(204, 2))));
                                // OBLLOTE at offset 194 sits between TARDEP (185-193) and DIASCADV
                                // (195-198).
                                sqlcmd.Parameters.Add(new SQLiteParameter("@OBLLOTE", sLINEA.Substring(194, 1)));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@GRUPO", sLINEA.Substring(207, 5)));
                                // FAVORITO is not read from the file; each article starts with
                                // "N".
                                sqlcmd.Parameters.Add(new SQLiteParameter("@FAVORITO", "N"));
                                // The trailing columns are optional, and the line length decides
                                // whether they come from the line or get defaults. VENTA (206),
                                // FAMILIA (212-213) and SUBFAMILIA (214-217) are read only when
                                // the line is longer than 212 characters; otherwise all three are
                                // stored as empty strings.
                                if (sLINEA.Length > 212)
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@VENTA", sLINEA.Substring(206, 1).Trim()));
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@FAMILIA", sLINEA.Substring(212, 2).Trim()));
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@SUBFAMILIA", sLINEA.Substring(214, 4).Trim()));
                                }
                                else
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@VENTA", ""));
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@FAMILIA", ""));
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@SUBFAMILIA", ""));
                                }
                                // PESOUNI defaults to "N" when the line ends at or before offset
                                // 218.
                                if (sLINEA.Length > 218)
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@PESOUNI", sLINEA.Substring(218, 1).Trim()));
                                }
                                else
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@PESOUNI", "N"));
                                }
                                // REFPROVEEDOR is ten characters at offset 219, trimmed, and an
                                // empty string when absent.
                                if (sLINEA.Length > 219)
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@REFPROVEEDOR", sLINEA.Substring(219, 10).Trim()));
                                }
                                else
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@REFPROVEEDOR", ""));
                                }
                                // ALMACEN is ten characters at offset 229. When absent it is bound
                                // without a value, not as an empty string.
                                if (sLINEA.Length > 229)
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@ALMACEN", sLINEA.Substring(229, 10).Trim()));
                                }
                                else
                                {
                                    sqlcmd.Parameters.Add(new SQLiteParameter("@ALMACEN", DbType.AnsiString));
                                }
                                // Binding is by name, so only this SQL text decides which column
                                // each value goes to. A new ART column needs its parameter at the
                                // matching position here as well as an Add above.
                                sqlcmd.CommandText = "INSERT INTO ART VALUES (@ARTICULO, @DESCRIPCION, @PROVEEDOR, @UNIKILO, @PIVA, @PREC, @TARIFA1, @TARIFA2, @TARIFA3, @DTO1, @DTO2, @DTO3, @TARDEP, @UNICAJA, @DTONETOMAX, @OBSERVACION, @ULTPC, @UNISN, @BMAXCJ, @PMUNI, @DIASCADV, @UNIMINV, @DESVMAX, @OBLLOTE, @GRUPO, @FAVORITO, @VENTA, @FAMILIA, @SUBFAMILIA, @PESOUNI, @REFPROVEEDOR, @ALMACEN)";
                                sqlcmd.ExecuteNonQuery();
                            }
                            break;
                        // Record "MI" holds four base and rate pairs for one article, each 2+2
                        // digits in order from offset 7. For example, characters 7-10 "1000" give
                        // BASE1 = 10.00.
                        case "MI":
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BASE1", Convert.ToDecimal(sLINEA.Substring(7, 2) + "," + sLINEA.Substring(9, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@IVA1", Convert.ToDecimal(sLINEA.Substring(11, 2) + "," + sLINEA.Substring(13, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BASE2", Convert.ToDecimal(sLINEA.Substring(15, 2) + "," + sLINEA.Substring(17, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@IVA2", Convert.ToDecimal(sLINEA.Substring(19, 2) + "," + sLINEA.Substring(21, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BASE3", Convert.ToDecimal(sLINEA.Substring(23, 2) + "," + sLINEA.Substring(25, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@IVA3", Convert.ToDecimal(sLINEA.Substring(27, 2) + "," + sLINEA.Substring(29, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BASE4", Convert.ToDecimal(sLINEA.Substring(31, 2) + "," + sLINEA.Substring(33, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@IVA4", Convert.ToDecimal(sLINEA.Substring(35, 2) + "," + sLINEA.Substring(37, 2))));
                            sqlcmd.CommandText = "INSERT INTO IVA VALUES (@ARTICULO, @BASE1, @IVA1, @BASE2, @IVA2, @BASE3, @IVA3, @BASE4, @IVA4)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //CDC
                        #region CDC Catalogo Cliente / Deposito
                        case "2A":
                        // Both prefixes share one layout: "2A" is stored with flag D and "2B" with
                        // flag C, and the flag is the first column of CDC.
                        case "2B":
                            string sFLAG = "C";
                            if (sLINEA.Substring(0, 2) == "2A") sFLAG = "D";
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@COMDEPFLAG", sFLAG));
                            // The article and client codes start at offsets 5 and 10. Characters
                            // 2-4 are not read.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(5, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(10, 5)));
                            // Validity dates are eight-character strings stored as text, without
                            // parsing.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESDEFEC", sLINEA.Substring(15, 8)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@HASTAFEC", sLINEA.Substring(23, 8)));
                            // PVP is 7+3 digits and BONIF is 5+3, read from 60-77. The discounts
                            // (47-54) and PLANTILLA (55-59) come earlier in the line but are added
                            // afterwards; the order of Add calls does not matter.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PVP", Convert.ToDecimal(sLINEA.Substring(60, 7) + "," + sLINEA.Substring(67, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BONIF", Convert.ToDecimal(sLINEA.Substring(70, 5) + "," + sLINEA.Substring(75, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTO1", Convert.ToDecimal(sLINEA.Substring(47, 2) + "," + sLINEA.Substring(49, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTO2", Convert.ToDecimal(sLINEA.Substring(51, 2) + "," + sLINEA.Substring(53, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PLANTILLA", sLINEA.Substring(55, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CATALOGO", sLINEA.Substring(78, 1)));
                            sqlcmd.CommandText = "INSERT INTO CDC VALUES (@COMDEPFLAG, @ARTICULO, @CLIENTE, @DESDEFEC, @HASTAFEC, @PVP, @BONIF, @DTO1, @DTO2, @PLANTILLA, @CATALOGO)";
                            sqlcmd.ExecuteNonQuery();
                            break; 
                        #endregion
                        //CLI
                        #region CLI Clientes
                        case "4A":
                            // Client record "4A": the code at 5, the NIF at 10 and the name at 22.
                            // CONTACTO is taken from offset 320, well after ORDEN (315-319), so a
                            // client line has to reach at least 350 characters for that field
                            // alone.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(5, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NOMBRE", sLINEA.Substring(22, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NIF", sLINEA.Substring(10, 12).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CONTACTO", sLINEA.Substring(320, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DIRECCION", sLINEA.Substring(52, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@POBLACION", sLINEA.Substring(82, 36).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PROVINCIA", sLINEA.Substring(118, 20).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TELEFONOS", sLINEA.Substring(138, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@OBSERVACION1", sLINEA.Substring(168, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@OBSERVACION2", sLINEA.Substring(198, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@IVASN", sLINEA.Substring(228, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REQSN", sLINEA.Substring(229, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ORDEN", sLINEA.Substring(315, 5)));
                            // A blank three-character zone is stored as "SIN". Route record "5A"
                            // makes the same substitution, so clients without a zone and the route
                            // list share one value.
                            if (sLINEA.Substring(230, 3) == "   ")
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ZONA", "SIN"));
                            else
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ZONA", sLINEA.Substring(230, 3)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REPRESENTANTE", sLINEA.Substring(233, 3)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@COOPERATIVA", sLINEA.Substring(236, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REPRESENTANTE", sLINEA.Substring(233, 3)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PROMOCION", sLINEA.Substring(241, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TARIFAGENERAL", sLINEA.Substring(246, 1)));
                            // The three footer discounts are each 2+2 digits, in a row from offset
                            // 247.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE1", Convert.ToDecimal(sLINEA.Substring(247, 2) + "," + sLINEA.Substring(249, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE2", Convert.ToDecimal(sLINEA.Substring(251, 2) + "," + sLINEA.Substring(253, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE3", Convert.ToDecimal(sLINEA.Substring(255, 2) + "," + sLINEA.Substring(257, 2))));
                            // RIESGO is ten digits parsed with no fraction, while DEBE and the two
                            // sales totals below are 11+2 digits: "00000001234" and "56" give
                            // 1234.56.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@RIESGO", Convert.ToDecimal(sLINEA.Substring(259, 10))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DEBE", Convert.ToDecimal(sLINEA.Substring(269, 11) + "," + sLINEA.Substring(280, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VENTASANO", Convert.ToDecimal(sLINEA.Substring(282, 11) + "," + sLINEA.Substring(293, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VENTASANT", Convert.ToDecimal(sLINEA.Substring(295, 11) + "," + sLINEA.Substring(306, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@MODIFPVPSN", sLINEA.Substring(308, 1)));
                            // NFACRIE is a three-digit integer at 310. Offset 309 is not read.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NFACRIE", Convert.ToInt32(sLINEA.Substring(310, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ALBVALORARSN", sLINEA.Substring(313, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ALBFACT", sLINEA.Substring(314, 1)));
                            // The visit fields are not read from the file. Each client starts as
                            // not visited, with a zero date of "00000000" and a zero time of
                            // "0000".
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VISITADOSN", "N"));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VISITADOFECHA", "00000000"));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VISITADOHORA", "0000"));
                            // DIASRIE at 350 and DIASMAXVTO at 385 bracket FORCOBRO (353-382),
                            // FILTRO (383) and ARTNEG (384). REFEXTERNA ends at 392, so the fixed
                            // part of a client line needs at least 393 characters.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DIASRIE", Convert.ToInt32(sLINEA.Substring(350, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DIASMAXVTO", Convert.ToInt32(sLINEA.Substring(385, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FORCOBRO", (sLINEA.Substring(353, 30)).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FILTRO", (sLINEA.Substring(383, 1))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTNEG", (sLINEA.Substring(384, 1))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REFEXTERNA", (sLINEA.Substring(388, 5))));
                            // Latitude and longitude never come from the file and are inserted
                            // without a value.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@LATITUD", DbType.AnsiString));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@LONGITUD", DbType.AnsiString));
                            // Beyond 393 characters, the optional fields VENTA, MARGENVEN and
                            // REPARTO follow. Shorter lines get an empty string, no value and an
                            // empty string respectively.
                            if (sLINEA.Length > 393)
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@VENTA", (sLINEA.Substring(393, 5)).Trim()));
                            }
                            else
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@VENTA", ""));
                            }
                            if (sLINEA.Length > 398)
                            {
                                // MARGENVEN is 4+2 digits: "0012" and "50" give 12.50.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@MARGENVEN", Convert.ToDecimal((sLINEA.Substring(398, 4)) + "," + (sLINEA.Substring(402, 2)))));
                            }
                            else
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@MARGENVEN", DbType.AnsiString));
                            }
                            if (sLINEA.Length > 404)
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@REPARTO", (sLINEA.Substring(404, 7))));
                            }
                            else
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@REPARTO", ""));
                            }
                            // REPARTO is last in the line but eleventh in this VALUES list.
                            // Because binding is by name, only its position here decides the
                            // column it fills.
                            sqlcmd.CommandText = "INSERT INTO CLI VALUES (@CLIENTE, @NOMBRE, @NIF, @CONTACTO, @DIRECCION, @POBLACION, @PROVINCIA, @TELEFONOS, @OBSERVACION1, @OBSERVACION2, @REPARTO, @IVASN, @REQSN, @ORDEN, @ZONA, @REPRESENTANTE, @COOPERATIVA, @PROMOCION, @TARIFAGENERAL, @DTOPIE1, @DTOPIE2, @DTOPIE3, @RIESGO, @DEBE, @VENTASANO, @VENTASANT, @MODIFPVPSN, @NFACRIE, @ALBVALORARSN, @ALBFACT, @VISITADOSN, @VISITADOFECHA, @VISITADOHORA, @DIASRIE, @DIASMAXVTO, @FORCOBRO, @FILTRO, @ARTNEG, @REFEXTERNA, @VENTA, @MARGENVEN, @LATITUD, @LONGITUD)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        //COO
                        case "4B":
                            // Cooperative record "4B" uses a layout close to the client's but
                            // shifted: its own code is at offset 2, and it has no CONTACTO, ORDEN,
                            // zone or representative fields.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@COOPERATIVA", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NIF", sLINEA.Substring(7, 12).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NOMBRE", sLINEA.Substring(19, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DIRECCION", sLINEA.Substring(49, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@POBLACION", sLINEA.Substring(79, 36).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PROVINCIA", sLINEA.Substring(115, 20).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TELEFONOS", sLINEA.Substring(135, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@OBSERVACION1", sLINEA.Substring(165, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@OBSERVACION2", sLINEA.Substring(195, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@IVASN", sLINEA.Substring(225, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REQSN", sLINEA.Substring(226, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TARIFAGENERAL", sLINEA.Substring(227, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE1", Convert.ToDecimal(sLINEA.Substring(228, 2) + "," + sLINEA.Substring(230, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE2", Convert.ToDecimal(sLINEA.Substring(232, 2) + "," + sLINEA.Substring(234, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE3", Convert.ToDecimal(sLINEA.Substring(236, 2) + "," + sLINEA.Substring(238, 2))));
                            // FACTURACLICOO is one character at 240, just after the three footer
                            // discounts (228-239).
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FACTURACLICOO", sLINEA.Substring(240, 1)));
                            // MODIFPVPSN is fixed to "X" for cooperatives instead of being read
                            // from the line.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@MODIFPVPSN", "X"));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FORCOBRO", sLINEA.Substring(241, 30).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ALBVALORADOSN", sLINEA.Substring(271, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ALBFACT", sLINEA.Substring(272, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTNEG", sLINEA.Substring(273, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REFEXTERNA", sLINEA.Substring(274, 5)));
                            // GENCOBRO defaults to "S" when the line ends at 279.
                            if (sLINEA.Length > 279)
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@GENCOBRO", sLINEA.Substring(279, 1)));
                            }
                            else
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@GENCOBRO", "S"));
                            }
                            if (sLINEA.Length > 280)
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@VENTA", (sLINEA.Substring(280, 5)).Trim()));
                            }
                            else
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@VENTA", ""));
                            }
                            // The risk fields come as one unit: either all three are read from
                            // 285-300, or all three are bound without a value.
                            if (sLINEA.Length > 285)
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@RIESGO", Convert.ToDecimal(sLINEA.Substring(285, 10))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@NFACRIE", Convert.ToInt32(sLINEA.Substring(295, 3))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DIASRIE", Convert.ToInt32(sLINEA.Substring(298, 3))));
                            }
                            else
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@RIESGO", DbType.AnsiString));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@NFACRIE", DbType.AnsiString));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@DIASRIE", DbType.AnsiString));
                            }
                            sqlcmd.CommandText = "INSERT INTO COO VALUES (@COOPERATIVA, @NIF, @NOMBRE, @DIRECCION, @POBLACION, @PROVINCIA, @TELEFONOS, @OBSERVACION1, @OBSERVACION2, @IVASN, @REQSN, @TARIFAGENERAL, @DTOPIE1, @DTOPIE2, @DTOPIE3, @FACTURACLICOO, @MODIFPVPSN, @FORCOBRO, @ALBVALORADOSN, @ALBFACT, @ARTNEG, @REFEXTERNA, @VENTA, @GENCOBRO, @RIESGO, @NFACRIE, @DIASRIE)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //DEP
                        #region DEP Depositos
                        case "1 ":
                            // Deposit record "1 " links a deposit code to a client code and
                            // carries three footer discounts of 2+2 digits each from offset 12.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DEPOSITO", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(7, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE1", Convert.ToDecimal(sLINEA.Substring(12, 2) + "," + sLINEA.Substring(14, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE2", Convert.ToDecimal(sLINEA.Substring(16, 2) + "," + sLINEA.Substring(18, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPIE3", Convert.ToDecimal(sLINEA.Substring(20, 2) + "," + sLINEA.Substring(22, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOVALORAR", sLINEA.Substring(24, 1)));
                            // LISTANEG is the one optional field here; a 25-character line stores
                            // "N".
                            if (sLINEA.Length > 25)
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@LISTANEG", sLINEA.Substring(25, 1)));
                            }
                            else
                            {
                                sqlcmd.Parameters.Add(new SQLiteParameter("@LISTANEG", "N"));
                            }
                            sqlcmd.CommandText = "INSERT INTO DEP VALUES (@DEPOSITO, @CLIENTE, @DTOPIE1, @DTOPIE2, @DTOPIE3, @DTOVALORAR, @LISTANEG)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //NEG
                        #region NEG Lista negativa
                        case "1L":
                            // Negative-list record "1L" is just three untrimmed five-character
                            // codes: deposit, client and article.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DEPOSITO", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(7, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(12, 5)));
                            sqlcmd.CommandText = "INSERT INTO NEG VALUES (@DEPOSITO, @CLIENTE, @ARTICULO)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //HIS
                        #region HIS Historico
                        case "6 ":
                            // History record "6 " holds a summary for one client, deposit and
                            // article, followed by five fixed blocks describing the latest
                            // deliveries.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(5, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DEPOSITO", sLINEA.Substring(10, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(15, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FECHA", sLINEA.Substring(20, 8)));
                            // ULTPRECIO is 7+2 digits; CANTIDAD and TOTALVENTAS are 8+2 each.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ULTPRECIO", Convert.ToDecimal(sLINEA.Substring(28, 7) + "," + sLINEA.Substring(35, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CANTIDAD", Convert.ToDecimal(sLINEA.Substring(37, 8) + "," + sLINEA.Substring(45, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TOTALVENTAS", Convert.ToDecimal(sLINEA.Substring(47, 8) + "," + sLINEA.Substring(55, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FALTA", sLINEA.Substring(57, 1)));
                            //Ultimas cinco entregas, 68 posiciones cada una
                            for (int iULT = 1; iULT <= 5; iULT++)
                            {
                                // Block n starts at 58 + (n-1)*68, which gives 58, 126, 194, 262
                                // and 330. The last block ends at 397, so a history line shorter
                                // than 398 characters throws and rolls back the run. Within a
                                // block the widths are 6, 8, 4, 6, 6+2, 6+3, 4+3, 2+2, 2+2 and 12,
                                // which add up to 68.
                                int iPOS = 58 + (iULT - 1) * 68;
                                // The block number is appended to each name, so "@ULTDTO1" + "1"
                                // becomes "@ULTDTO11". The SQL text uses exactly these
                                // two-digit-suffixed names for the discounts.
                                string sULT = iULT.ToString();
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTALB" + sULT, sLINEA.Substring(iPOS, 6)));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTFEC" + sULT, sLINEA.Substring(iPOS + 6, 8)));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTCAJ" + sULT, Convert.ToInt32(sLINEA.Substring(iPOS + 14, 4))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTPIE" + sULT, Convert.ToInt32(sLINEA.Substring(iPOS + 18, 6))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTKIL" + sULT, Convert.ToDecimal(sLINEA.Substring(iPOS + 24, 6) + "," + sLINEA.Substring(iPOS + 30, 2))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTPVP" + sULT, Convert.ToDecimal(sLINEA.Substring(iPOS + 32, 6) + "," + sLINEA.Substring(iPOS + 38, 3))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTBON" + sULT, Convert.ToDecimal(sLINEA.Substring(iPOS + 41, 4) + "," + sLINEA.Substring(iPOS + 45, 3))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTDTO1" + sULT, Convert.ToDecimal(sLINEA.Substring(iPOS + 48, 2) + "," + sLINEA.Substring(iPOS + 50, 2))));
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTDTO2" + sULT, Convert.ToDecimal(sLINEA.Substring(iPOS + 52, 2) + "," + sLINEA.Substring(iPOS + 54, 2))));
                                // The lot number is trimmed, while the delivery-note number and
                                // date are kept as read.
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ULTLOT" + sULT, sLINEA.Substring(iPOS + 56, 12).Trim()));
                            }
                            // The 8 summary values plus 5 blocks of 10 give 58 values, in block
                            // order.
                            sqlcmd.CommandText = "INSERT INTO HIS VALUES (@CLIENTE, @DEPOSITO, @ARTICULO, @FECHA, @ULTPRECIO, @CANTIDAD, @TOTALVENTAS, @FALTA, @ULTALB1, @ULTFEC1, @ULTCAJ1, @ULTPIE1, @ULTKIL1, @ULTPVP1, @ULTBON1, @ULTDTO11, @ULTDTO21, @ULTLOT1, @ULTALB2, @ULTFEC2, @ULTCAJ2, @ULTPIE2, @ULTKIL2, @ULTPVP2, @ULTBON2, @ULTDTO12, @ULTDTO22, @ULTLOT2, @ULTALB3, @ULTFEC3, @ULTCAJ3, @ULTPIE3, @ULTKIL3, @ULTPVP3, @ULTBON3, @ULTDTO13, @ULTDTO23, @ULTLOT3, @ULTALB4, @ULTFEC4, @ULTCAJ4, @ULTPIE4, @ULTKIL4, @ULTPVP4, @ULTBON4, @ULTDTO14, @ULTDTO24, @ULTLOT4, @ULTALB5, @ULTFEC5, @ULTCAJ5, @ULTPIE5, @ULTKIL5, @ULTPVP5, @ULTBON5, @ULTDTO15, @ULTDTO25, @ULTLOT5)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //RUT
                        #region RUT Rutas
                        case "5A":
                            // Route record "5A" inserts only the zone code, so each route line
                            // adds one RUT row, with no duplicate check.
                            sqlcmd.Parameters.Clear();
                            if (sLINEA.Substring(5, 3) == "   ")
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ZONA", "SIN"));
                            else
                                sqlcmd.Parameters.Add(new SQLiteParameter("@ZONA", sLINEA.Substring(5, 3)));
                            sqlcmd.CommandText = "INSERT INTO RUT VALUES (@ZONA)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //ENT
                        #region ENT Entregas
                        case "20":
                            sqlcmd.Parameters.Clear();
                            // Delivery record "20": the article code starts at offset 8, and
                            // characters 2-7 are not read.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(8, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@LOTE", sLINEA.Substring(13, 12).Trim()));
                            // The expiry date is kept as six characters of text.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FCADUCIDAD", sLINEA.Substring(25, 6)));
                            // UNIDADES is eight digits parsed as a whole decimal, and KILOS is 8+2
                            // digits.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@UNIDADES", Convert.ToDecimal(sLINEA.Substring(31, 8))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@KILOS", Convert.ToDecimal(sLINEA.Substring(39, 8) + "," + sLINEA.Substring(47, 2))));
                            sqlcmd.CommandText = "INSERT INTO ENT VALUES (@ARTICULO, @LOTE, @FCADUCIDAD, @UNIDADES, @KILOS)";
                            sqlcmd.ExecuteNonQuery();
                            break; 
                        #endregion
                        //FAM
                        #region FAM Familias y Subfamilias
                        case "8 ":
                            sqlcmd.Parameters.Clear();
                            // Family and subfamily codes are trimmed, as ART does for its FAMILIA
                            // and SUBFAMILIA, so the stored values have the same form in both
                            // tables.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@FAMILIA", sLINEA.Substring(2, 2).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@SUBFAMILIA", sLINEA.Substring(4, 4).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESCRIPCION", sLINEA.Substring(8, 16).Trim()));
                            sqlcmd.CommandText = "INSERT INTO FAM VALUES (@FAMILIA, @SUBFAMILIA, @DESCRIPCION)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //NDP
                        #region NDP Novedad de precios
                        case "7 ":
                            sqlcmd.Parameters.Clear();
                            // Record "7 " stores a five-character code and a trimmed 30-character
                            // name.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CODIGO", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NOMBRE", sLINEA.Substring(7, 30).Trim()));
                            sqlcmd.CommandText = "INSERT INTO NDP VALUES (@CODIGO, @NOMBRE)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //LOD
                        #region LOD Lotes Libres Definidos
                        case "15":
                            // Record "15" reads its fields out of order: PVP (80, 6+3) and BONIF
                            // (89, 5+3) are added before DTO1 and DTO2 (72-79, 2+2 each). Offsets
                            // 57-71, after KILOS, are not read.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NUMERO", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(7, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DEPOSITO", sLINEA.Substring(12, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(17, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REGALO", sLINEA.Substring(22, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESDEFEC", sLINEA.Substring(23, 8)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@HASTAFEC", sLINEA.Substring(31, 8)));
                            // CAJAS is four digits and PIEZAS seven, both parsed as integers.
                            // KILOS is 5+2 digits.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CAJAS", Convert.ToInt32(sLINEA.Substring(39, 4))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PIEZAS", Convert.ToInt32(sLINEA.Substring(43, 7))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@KILOS", Convert.ToDecimal(sLINEA.Substring(50, 5) + "," + sLINEA.Substring(55, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PVP", Convert.ToDecimal(sLINEA.Substring(80, 6) + "," + sLINEA.Substring(86, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BONIF", Convert.ToDecimal(sLINEA.Substring(89, 5) + "," + sLINEA.Substring(94, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTO1", Convert.ToDecimal(sLINEA.Substring(72, 2) + "," + sLINEA.Substring(74, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTO2", Convert.ToDecimal(sLINEA.Substring(76, 2) + "," + sLINEA.Substring(78, 2))));
                            sqlcmd.CommandText = "INSERT INTO LOD VALUES (@NUMERO, @CLIENTE, @DEPOSITO, @ARTICULO, @REGALO, @DESDEFEC, @HASTAFEC, @CAJAS, @PIEZAS, @KILOS, @PVP, @BONIF, @DTO1, @DTO2)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //LOT
                        #region LOT Lotes Libres
                        case "14":
                            sqlcmd.Parameters.Clear();
                            // Record "14" keeps its 15-character reference untrimmed and trims the
                            // two 40-character observations.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NUMERO", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REF", sLINEA.Substring(7, 15)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(22, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DEPOSITO", sLINEA.Substring(27, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESDEFEC", sLINEA.Substring(32, 8)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@HASTAFEC", sLINEA.Substring(40, 8)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@OBSERVACION1", sLINEA.Substring(48, 40).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@OBSERVACION2", sLINEA.Substring(88, 40).Trim()));
                            sqlcmd.CommandText = "INSERT INTO LOT VALUES (@NUMERO, @REF, @CLIENTE, @DEPOSITO, @DESDEFEC, @HASTAFEC, @OBSERVACION1, @OBSERVACION2)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //TER
                        #region TER Terminales
                        case "25":
                            sqlcmd.Parameters.Clear();
                            // The terminal code is ten untrimmed characters from offset 5,
                            // followed by a trimmed description and a six-character account.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TERMINAL", sLINEA.Substring(5, 10)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESCRIPCION", sLINEA.Substring(15, 40).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CUENTA", sLINEA.Substring(55, 6)));
                            sqlcmd.CommandText = "INSERT INTO TER VALUES (@TERMINAL, @DESCRIPCION, @CUENTA)";
                            sqlcmd.ExecuteNonQuery();
                            break; 
                        #endregion
                        //OFE
                        #region OFE Ofertas
                        case "3A":
                            sqlcmd.Parameters.Clear();
                            // Record "3A" stores only an article code, one OFE row per line.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(2, 5)));
                            sqlcmd.CommandText = "INSERT INTO OFE VALUES (@ARTICULO)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //PDT
                        #region PDT Pendientes
                        case "13":
                            // Record "13" stores one pending document per line. ASOCIADA is not
                            // read from the file and starts as "N".
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(5, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TIPO", sLINEA.Substring(10, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLAVE", sLINEA.Substring(11, 10)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ANO", sLINEA.Substring(21, 2)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VTO", sLINEA.Substring(23, 8)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@SITUACION", sLINEA.Substring(31, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ASOCIADA", "N"));
                            // PENDIENTE and TOTAL are 10+2 digits: "0000012345" and "67" give
                            // 12345.67.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PENDIENTE", Convert.ToDecimal(sLINEA.Substring(32, 10) + "," + sLINEA.Substring(42, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TOTAL", Convert.ToDecimal(sLINEA.Substring(44, 10) + "," + sLINEA.Substring(54, 2))));
                            sqlcmd.CommandText = "INSERT INTO PDT VALUES (@CLIENTE, @TIPO, @CLAVE, @ANO, @VTO, @SITUACION, @ASOCIADA, @PENDIENTE, @TOTAL)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //PRM
                        #region PRM Promociones
                        case "16":
                            // Promotion record "16": ENTREGA and REGALA are six-digit integers,
                            // and DTOPRM is 3+3 digits.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(5, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(10, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CAJAPIEZA", sLINEA.Substring(15, 1)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ENTREGA", Convert.ToInt32(sLINEA.Substring(16, 6))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESDEFEC", sLINEA.Substring(22, 8)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@HASTAFEC", sLINEA.Substring(30, 8)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REGALA", Convert.ToInt32(sLINEA.Substring(38, 6))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTOPRM", Convert.ToDecimal(sLINEA.Substring(44, 3) + "," + sLINEA.Substring(47, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PVP", Convert.ToDecimal(sLINEA.Substring(50, 7) + "," + sLINEA.Substring(57, 3))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BONIF", Convert.ToDecimal(sLINEA.Substring(60, 5) + "," + sLINEA.Substring(65, 3))));
                            // Here DTO1 and DTO2 are 3+2 digits, not the 2+2 used by the other
                            // record types.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTO1", Convert.ToDecimal(sLINEA.Substring(68, 3) + "," + sLINEA.Substring(71, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DTO2", Convert.ToDecimal(sLINEA.Substring(73, 3) + "," + sLINEA.Substring(76, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PROMOCION", sLINEA.Substring(78, 5)));
                            sqlcmd.CommandText = "INSERT INTO PRM VALUES (@CLIENTE, @ARTICULO, @CAJAPIEZA, @ENTREGA, @DESDEFEC, @HASTAFEC, @REGALA, @DTOPRM, @PVP, @BONIF, @DTO1, @DTO2, @PROMOCION)";
                            sqlcmd.ExecuteNonQuery();
                            break;
                        #endregion
                        //IPO
                        #region IPO INCIDENCIAS PEDIDO OFERTA
                        case "12":
                            sqlcmd.Parameters.Clear();
                            // Record "12" fills the INC table with a three-character code and a
                            // trimmed description.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CODIGO", sLINEA.Substring(2, 3)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESCRIPCION", sLINEA.Substring(5, 30).Trim()));
                            sqlcmd.CommandText = "INSERT INTO INC VALUES (@CODIGO, @DESCRIPCION)";
                            sqlcmd.ExecuteNonQuery();
                        break;
			            #endregion
                        //BAN
                        #region BAN BANCOS
                        case "24":
                            sqlcmd.Parameters.Clear();
                            // Record "24" fills BAN with a six-character code and a trimmed
                            // description.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CODIGO", sLINEA.Substring(2, 6)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESCRIPCION", sLINEA.Substring(8, 30).Trim()));
                            sqlcmd.CommandText = "INSERT INTO BAN VALUES (@CODIGO, @DESCRIPCION)";
                            sqlcmd.ExecuteNonQuery();
                        break;
			            #endregion
                        //EAN
                        #region EAN - EAN
                        case "22":
                            // EAN record "22": the code is 20 characters, trimmed, and BULTOS and
                            // UNIDADES are integers.
                            sqlcmd.Parameters.Clear();
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(2, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@EAN", sLINEA.Substring(7, 20).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@BULTOS", Convert.ToInt32(sLINEA.Substring(27,5))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@UNIDADES", Convert.ToInt32(sLINEA.Substring(32, 8))));
                            // Offsets 40-41 are not read. KILOS is 8+3 digits, and the three GS
                            // values that follow are two-digit integers.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@KILOS", Convert.ToDecimal((sLINEA.Substring(42, 8)) + "," + (sLINEA.Substring(50, 3)))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@GS1", Convert.ToInt32(sLINEA.Substring(53, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@GS2", Convert.ToInt32(sLINEA.Substring(55, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@GS3", Convert.ToInt32(sLINEA.Substring(57, 2))));
                            sqlcmd.CommandText = "INSERT INTO EAN VALUES (@ARTICULO, @EAN, @BULTOS, @UNIDADES, @KILOS, @GS1, @GS2, @GS3)";
                            sqlcmd.ExecuteNonQuery();
                        break;
			            #endregion
                        //CFG
                        #region CFG - CONFIGURACION
                        case "21":
                            sqlcmd.Parameters.Clear();
                            // Configuration record "21" stores a type, a code and a 60-character
                            // value, trimming only the value.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TIPO", sLINEA.Substring(5, 2)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CODIGO", sLINEA.Substring(7, 6)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VALOR", sLINEA.Substring(13, 60).Trim()));
                            sqlcmd.CommandText = "INSERT INTO CFG VALUES (@TIPO, @CODIGO, @VALOR)";
                            sqlcmd.ExecuteNonQuery();
                            break;
			            #endregion
                        //EXT
                        #region EXT
                        case "31":
                            //EXTERNO LINEA
                            sqlcmd.Parameters.Clear();
                            // Record "31" maps an external reference and an article code to a
                            // 13-character article reference and a trimmed description.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REFEXTERNA", sLINEA.Substring(5, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ARTICULO", sLINEA.Substring(10, 5)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@REFARTICULO", sLINEA.Substring(15, 13)));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@DESCRIPCION", sLINEA.Substring(28, 30).Trim()));
                            sqlcmd.CommandText = "INSERT INTO EXT VALUES (@REFEXTERNA, @ARTICULO, @REFARTICULO, @DESCRIPCION)";
                            sqlcmd.ExecuteNonQuery();
                            break;
			            #endregion
                        //REP
                        #region REP
                        case "32":
                            sqlcmd.Parameters.Clear();
                            // Record "32" trims its three-character code, unlike most code fields
                            // in this method.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CODIGO", sLINEA.Substring(2, 3).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@NOMBRE", sLINEA.Substring(5, 30).Trim()));
                            sqlcmd.CommandText = "INSERT INTO REP VALUES (@CODIGO, @NOMBRE)";
                            sqlcmd.ExecuteNonQuery();
                            break;
			            #endregion
                        //RGO
                        #region RGO
                        case "33":
                            sqlcmd.Parameters.Clear();
                            // Record "33" trims every text field. The VALUES list puts VENCIMIENTO
                            // before PENDIENTE, the reverse of their order in the line; binding is
                            // by name, so this only reflects the table's column order.
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLIENTE", sLINEA.Substring(5, 5).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@TIPO", sLINEA.Substring(10, 1).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@CLAVE", sLINEA.Substring(11, 10).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@ANO", sLINEA.Substring(21, 2).Trim()));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@PENDIENTE", Convert.ToDecimal(sLINEA.Substring(23, 10) + "," + sLINEA.Substring(33, 2))));
                            sqlcmd.Parameters.Add(new SQLiteParameter("@VENCIMIENTO", sLINEA.Substring(35, 8).Trim()));
                            sqlcmd.CommandText = "INSERT INTO RGO VALUES (@CLIENTE, @TIPO, @CLAVE, @ANO, @VENCIMIENTO, @PENDIENTE)";
                            sqlcmd.ExecuteNonQuery();
                            break;
			            #endregion
                    }
                    //Proxima
                    sLINEA = srFIC.ReadLine();
                }
                //Cierre Transaccion
                sqltr.Commit();
                //Barra Info
                BrINF.Value = BrINF.Maximum;
            }
            catch (Exception)
            {
                // Any exception from the setup, from parsing or inserting a line, or from Commit
                // lands here. Clearing the flag also stops the finally block from deleting the
                // input or moving the database.
                EnProceso = false;
                //Cierre Transaccion
                if (sqltr != null) sqltr.Rollback();
                // The rollback above discards every row of this run, so one malformed line leaves
                // none of the file's data in the database. The log entry carries sLINEA, the line
                // being handled when the failure occurred, which points to the record at fault.
                // The input text and the database file stay in sPathPRO.
                csGLO.frmMAIN.GzINF.Add(Global.LogKAO, ".IN000", sLINEA, Color.Red);
            }
            finally
            {
                // Closing and moving errors are not thrown, but they make Procesar return false,
                // e.g. when the copy to sPathENV failed.
                try
                {
                   //Cerrar y mover
                    if (sqlcon != null) sqlcon.Close();
                    // The connection is closed first, so the database file is no longer held open
                    // when it is copied and deleted. Closing the reader also closes the FileStream
                    // it wraps; the separate fsFIC.Close then does no harm and covers the case
                    // where the reader was never created.
                    if (srFIC != null) srFIC.Close();
                    if (fsFIC != null) fsFIC.Close();
                    // Files are only touched after a full, committed load.
                    if (EnProceso)
                    {
                        //Eliminar 
                        FileInfo fiFIC = new FileInfo(csGLO.sPathPRO + sFIC);
                        // The input text is removed from the work folder.
                        fiFIC.Delete();
                        //Renombrar
                        FileInfo fiBDT = new FileInfo(csGLO.sPathPRO + sBDT);
                        // CopyTo with overwrite set to true replaces any database of the same name
                        // already in sPathENV. Copying and then deleting the work copy moves the
                        // file from sPathPRO to sPathENV.
                        fiBDT.CopyTo(csGLO.sPathENV + sBDT, true);
                        // Once deleted, the database exists only in sPathENV, under the name that
                        // Base reports.
                        fiBDT.Delete();
                        //Barra Info
                        BrINF.Value = 0;
                        // The bar and the status label are cleared only on success; after a
                        // failure the label still shows the database name that was being
                        // processed.
                        csGLO.frmMAIN.toolStripStatusLabelINF.Text = "";
                    }
                }
                catch
                {
                    // The failure is not rethrown. The flag, and with it the caller's result,
                    // reports it, and the bar and label keep whatever values they had.
                    EnProceso = false;
                }
            }
            // The cursor is restored here, after the finally block and just before the method
            // returns.
            Cursor.Current = Cursors.Default;
            // True only if neither catch block ran.
            return EnProceso;
        }
    }
}
