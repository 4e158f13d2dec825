/*
 * Checks the loader that turns a fixed-width export into a SQLite database, and two database
 * helpers. vREG describes each record type, and Linea builds one line from a description while
 * recording the value each column must then hold. Procesar writes the lines as U001.IN into the
 * pro folder and runs SqliteIN on them. The first test then reads the env database back, table by
 * table, against those expectations. Another feeds one bad line and checks that the whole load is
 * undone and logged; the last two call CrearDB.Sqlite and Database directly on files under
 * Entorno.sPath.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Text;
using PDAServer.Acceso;
using Xunit;

namespace PDAServer.Tests
{
    /// <summary>
    /// No shared state. The two loader tests each start their own form on a fixed port (17550 and
    /// 17551).
    /// </summary>
    public class SqliteINTests
    {
        /// <summary>
        /// One line of each record type: table|type|fields in file order. COL:w text of w letters,
        /// COL#w digits, COL#w.d digits with d decimals, _w unread, COL=V a fixed value.
        /// </summary>
        internal static readonly string[] vREG = {
            "FEC|00|DIA#2 MES#2 ANO#4 CONTADO:3 TARDTOMAX#1 RIESGO#1 CODIGO=HOY BLOQUEO=NO",
            "ART|3 |ARTICULO:5 DESCRIPCION:30 UNIKILO:1 PROVEEDOR:5 PIVA#2.2 PREC#2.2 _9 DTO1#2.2 _9 DTO2#2.2 _9 DTO3#2.2 _9 UNICAJA#4 DTONETOMAX#2.2 OBSERVACION:30 ULTPC#6.3 UNISN:1 BMAXCJ#4.2 PMUNI#3.2 TARIFA1#6.3 TARIFA2#6.3 TARIFA3#6.3 TARDEP#6.3 OBLLOTE:1 DIASCADV#4 UNIMINV#3 DESVMAX#2.2 VENTA:1 GRUPO:5 FAMILIA:2 SUBFAMILIA:4 PESOUNI:1 REFPROVEEDOR:10 ALMACEN#10 FAVORITO=N",
            "IVA|MI|ARTICULO:5 BASE1#2.2 IVA1#2.2 BASE2#2.2 IVA2#2.2 BASE3#2.2 IVA3#2.2 BASE4#2.2 IVA4#2.2",
            "CDC|2A|_3 ARTICULO:5 CLIENTE:5 DESDEFEC:8 HASTAFEC:8 _16 DTO1#2.2 DTO2#2.2 PLANTILLA:5 PVP#7.3 BONIF#5.3 CATALOGO:1 COMDEPFLAG=D",
            "CDC|2B|_3 ARTICULO:5 CLIENTE:5 DESDEFEC:8 HASTAFEC:8 _16 DTO1#2.2 DTO2#2.2 PLANTILLA:5 PVP#7.3 BONIF#5.3 CATALOGO:1 COMDEPFLAG=C",
            "CLI|4A|_3 CLIENTE:5 NIF:12 NOMBRE:30 DIRECCION:30 POBLACION:36 PROVINCIA:20 TELEFONOS:30 OBSERVACION1:30 OBSERVACION2:30 IVASN:1 REQSN:1 ZONA:3 REPRESENTANTE:3 COOPERATIVA:5 PROMOCION:5 TARIFAGENERAL:1 DTOPIE1#2.2 DTOPIE2#2.2 DTOPIE3#2.2 RIESGO#10 DEBE#11.2 VENTASANO#11.2 VENTASANT#11.2 MODIFPVPSN:1 _1 NFACRIE#3 ALBVALORARSN:1 ALBFACT:1 ORDEN:5 CONTACTO:30 DIASRIE#3 FORCOBRO:30 FILTRO:1 ARTNEG:1 DIASMAXVTO#3 REFEXTERNA:5 VENTA:5 MARGENVEN#4.2 REPARTO:7 VISITADOSN=N",
            "COO|4B|COOPERATIVA:5 NIF:12 NOMBRE:30 DIRECCION:30 POBLACION:36 PROVINCIA:20 TELEFONOS:30 OBSERVACION1:30 OBSERVACION2:30 IVASN:1 REQSN:1 TARIFAGENERAL:1 DTOPIE1#2.2 DTOPIE2#2.2 DTOPIE3#2.2 FACTURACLICOO:1 FORCOBRO:30 ALBVALORARSN:1 ALBFACT:1 ARTNEG:1 REFEXTERNA:5 GENCOBRO:1 VENTA:5 RIESGO#10 NFACRIE#3 DIASRIE#3 MODIFPVPSN=X",
            "DEP|1 |DEPOSITO:5 CLIENTE:5 DTOPIE1#2.2 DTOPIE2#2.2 DTOPIE3#2.2 DTOVALORAR:1 LISTANEG:1",
            "NEG|1L|DEPOSITO:5 CLIENTE:5 ARTICULO:5",
            "HIS|6 |_3 CLIENTE:5 DEPOSITO:5 ARTICULO:5 FECHA:8 ULTPRECIO#7.2 CANTIDAD#8.2 TOTALVENTAS#8.2 FALTA:1",
            "RUT|5A|_3 ZONA:3",
            "ENT|20|_6 ARTICULO:5 LOTE:12 FCADUCIDAD:6 UNIDADES#8 KILOS#8.2",
            "FAM|8 |FAMILIA:2 SUBFAMILIA:4 DESCRIPCION:16",
            "NDP|7 |CODIGO:5 NOMBRE:30",
            "LOD|15|NUMERO:5 CLIENTE:5 DEPOSITO:5 ARTICULO:5 REGALO:1 DESDEFEC:8 HASTAFEC:8 CAJAS#4 PIEZAS#7 KILOS#5.2 _15 DTO1#2.2 DTO2#2.2 PVP#6.3 BONIF#5.3",
            "LOT|14|NUMERO:5 REF:15 CLIENTE:5 DEPOSITO:5 DESDEFEC:8 HASTAFEC:8 OBSERVACION1:40 OBSERVACION2:40",
            "TER|25|_3 TERMINAL:10 DESCRIPCION:40 CUENTA:6",
            "OFE|3A|ARTICULO:5",
            "PDT|13|_3 CLIENTE:5 TIPO:1 CLAVE:10 ANO:2 VTO:8 SITUACION:1 PENDIENTE#10.2 TOTAL#10.2 ASOCIADA=N",
            "PRM|16|_3 CLIENTE:5 ARTICULO:5 CAJAPIEZA:1 ENTREGA#6 DESDEFEC:8 HASTAFEC:8 REGALA#6 DTOPRM#3.3 PVP#7.3 BONIF#5.3 DTO1#3.2 DTO2#3.2 PROMOCION:5",
            "INC|12|CODIGO:3 DESCRIPCION:30",
            "BAN|24|CODIGO:6 DESCRIPCION:30",
            "EAN|22|ARTICULO:5 EAN:20 BULTOS#5 UNIDADES#8 _2 KILOS#8.3 GS1#2 GS2#2 GS3#2",
            "CFG|21|_3 TIPO:2 CODIGO:6 VALOR:60",
            "EXT|31|_3 REFEXTERNA:5 ARTICULO:5 REFARTICULO:13 DESCRIPCION:30",
            "REP|32|CODIGO:3 NOMBRE:30",
            "RGO|33|_3 CLIENTE:5 TIPO:1 CLAVE:10 ANO:2 PENDIENTE#10.2 VENCIMIENTO:8" };

        /// <summary>The line of a record, each field a distinct value; hESP gets what each column must hold.</summary>
        internal static string Linea(string sREG, Dictionary<string, string> hESP)
        {
            // Parts are table, line type code and field list. The type code, spaces included,
            // starts the line, so the NDP line begins with "7 ".
            string[] vREG = sREG.Split('|');
            StringBuilder sLIN = new StringBuilder(vREG[1]);
            string sFIE = vREG[2];
            // HIS lines carry five repeated groups of last-sale fields, generated here as ULTALB1
            // through ULTLOT5 instead of being listed in vREG.
            if (vREG[0] == "HIS")
            {
                for (int i = 1; i <= 5; i++) sFIE += string.Format(" ULTALB{0}:6 ULTFEC{0}:8 ULTCAJ{0}#4 ULTPIE{0}#6 ULTKIL{0}#6.2 ULTPVP{0}#6.3 ULTBON{0}#4.3 ULTDTO1{0}#2.2 ULTDTO2{0}#2.2 ULTLOT{0}:12", i);
            }
            // Both counters restart for each record. iTXT picks the next letter for each text
            // field and iNUM the next number for each numeric field, so no two columns of a record
            // hold the same value.
            int iTXT = 0, iNUM = 0;
            foreach (string sCAM in sFIE.Split(' '))
            {
                // One split covers every form: "ARTICULO:5" gives {ARTICULO, 5}, "PIVA#2.2" gives
                // {PIVA, 2, 2} and "CODIGO=HOY" gives {CODIGO, HOY}.
                string[] vCAM = sCAM.Split(':', '#', '=', '.');
                // "_9" appends nine underscores. Unread positions add no expectation.
                if (sCAM[0] == '_') sLIN.Append('_', int.Parse(sCAM.Substring(1)));
                else if (sCAM.Contains("=")) hESP[vCAM[0]] = vCAM[1];
                else if (sCAM.Contains(":"))
                {
                    // The letter repeated to the field's width: the third text field of width 5 is
                    // "CCCCC". The alphabet allows 52 text fields per record.
                    hESP[vCAM[0]] = new string("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz"[iTXT++], int.Parse(vCAM[1]));
                    sLIN.Append(hESP[vCAM[0]]);
                }
                else
                {
                    // The running number is zero-padded to the integer width, and the decimals are
                    // all fives. As the third numeric field, "PIVA#2.2" is written "03" + "55" =
                    // "0355".
                    string sNUM = (++iNUM).ToString().PadLeft(int.Parse(vCAM[1]), '0');
                    string sDEC = vCAM.Length > 2 ? new string('5', int.Parse(vCAM[2])) : "";
                    sLIN.Append(sNUM + sDEC);
                    // The expectation drops the padding, so "0355" must read back as "3.55" and a
                    // plain "DIA#2" written "01" as "1".
                    hESP[vCAM[0]] = iNUM + (sDEC == "" ? "" : "." + sDEC);
                }
            }
            return sLIN.ToString();
        }

        /// <summary>The export copied into pro and processed as TraspasoENV does.</summary>
        private static bool Procesar(Global csGLO, IEnumerable<string> vLIN)
        {
            // Written in ISO-8859-1, one byte per character, so fixed widths stay fixed.
            File.WriteAllLines(csGLO.sPathPRO + "U001.IN", vLIN, Encoding.GetEncoding("iso-8859-1"));
            // The form's progress bar is handed in as the loader's progress display. The result
            // says whether the whole file was loaded.
            return new SqliteIN(csGLO, csGLO.frmMAIN.toolStripProgressBarINF).Procesar("U001.IN", "DROIGES");
        }

        /// <summary>sTIPO (DROIGES, DROIPLUS, AUTOGES) is not read by Procesar: one path for all three.</summary>
        [Fact]
        public void CargaCadaRegistroEnSusColumnas()
        {
            // The expected values assume this culture. Under another one the run stops on this
            // line instead of in the column checks.
            Assert.Equal("es-ES", CultureInfo.CurrentCulture.Name);
            FMain frm = Entorno.Arrancar(17550);
            Global csGLO = Entorno.Glo(frm);
            List<string> vLIN = new List<string>();
            List<Dictionary<string, string>> vESP = new List<Dictionary<string, string>>();
            // Each line's expectations sit at the same index in vESP as the line in vLIN, which
            // the read-back loop relies on.
            foreach (string sREG in vREG)
            {
                vESP.Add(new Dictionary<string, string>());
                vLIN.Add(Linea(sREG, vESP[vESP.Count - 1]));
            }
            Assert.True(Procesar(csGLO, vLIN));
            // A successful load consumes the input file from pro.
            Assert.False(File.Exists(csGLO.sPathPRO + "U001.IN"));
            string[] vFEC = DateTime.Now.ToString("yyyy/MM/dd").Split('/');
            using (SQLiteConnection csCON = new SQLiteConnection("Data Source=" + csGLO.sPathENV + "U001.db"))
            {
                csCON.Open();
                // Row 1 of FEC is written by the loader itself: CODIGO CARGA plus today's year,
                // month and day. These are compared as integers, so a "03" day matches 3.
                SQLiteCommand csCMD = new SQLiteCommand("SELECT CODIGO, ANO, MES, DIA FROM FEC WHERE rowid=1", csCON);
                using (SQLiteDataReader csDAT = csCMD.ExecuteReader())
                {
                    Assert.True(csDAT.Read());
                    Assert.Equal("CARGA " + int.Parse(vFEC[0]) + " " + int.Parse(vFEC[1]) + " " + int.Parse(vFEC[2]), csDAT[0] + " " + csDAT[1] + " " + csDAT[2] + " " + csDAT[3]);
                }
                for (int i = 0; i < vREG.Length; i++)
                {
                    string sTAB = vREG[i].Substring(0, 3);
                    // FEC's row 1 is the loader's row, and both CDC lines share table CDC with 2A
                    // first. So the FEC and CDC 2B expectations are read at rowid 2, all others at
                    // rowid 1.
                    csCMD.CommandText = "SELECT * FROM " + sTAB + " WHERE rowid=" + (sTAB == "FEC" || vREG[i].StartsWith("CDC|2B") ? 2 : 1);
                    using (SQLiteDataReader csDAT = csCMD.ExecuteReader())
                    {
                        Assert.True(csDAT.Read(), sTAB);
                        foreach (KeyValuePair<string, string> kvCOL in vESP[i])
                        {
                            // Both sides carry the table and column name so a failure shows which
                            // column differs. Invariant conversion prints 3.55 with a dot,
                            // matching Linea.
                            Assert.Equal(sTAB + "." + kvCOL.Key + "=" + kvCOL.Value, sTAB + "." + kvCOL.Key + "=" + Convert.ToString(csDAT[kvCOL.Key], CultureInfo.InvariantCulture));
                        }
                    }
                }
            }
            Entorno.Cerrar(frm);
        }

        [Fact]
        public void UnaLineaMalaDeshaceLaCargaYSeAnota()
        {
            FMain frm = Entorno.Arrancar(17551);
            Global csGLO = Entorno.Glo(frm);
            // A line starting with CLI's type code "4A" but far shorter than the CLI layout. It
            // follows a valid NDP line (vREG[13]).
            string sMAL = "4A0010000001";
            Assert.False(Procesar(csGLO, new[] { Linea(vREG[13], new Dictionary<string, string>()), sMAL }));
            Assert.False(File.Exists(csGLO.sPathENV + "U001.db"));
            using (SQLiteConnection csCON = new SQLiteConnection("Data Source=" + csGLO.sPathPRO + "U001.db"))
            {
                csCON.Open();
                // Zero rows in both FEC and NDP means even the valid NDP line was rolled back.
                // SQLite's count is a long, hence 0L.
                Assert.Equal(0L, new SQLiteCommand("SELECT (SELECT count(*) FROM FEC) + (SELECT count(*) FROM NDP)", csCON).ExecuteScalar());
            }
            // The day's log, named yyyyMMdd, must hold code .IN000 followed by the bad line.
            Assert.Contains(".IN000 " + sMAL, File.ReadAllText(csGLO.sPathLOG + DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Entorno.Cerrar(frm);
        }

        /// <summary>A reader still open on the file keeps the commit of the new schema from going through.</summary>
        [Fact]
        public void CrearDBDevuelveFalsoSiNoSeConfirma()
        {
            // Deleted first so the file holds only what this test creates.
            string sBD = Entorno.sPath + "crear.db";
            File.Delete(sBD);
            using (SQLiteConnection csCON = new SQLiteConnection("Data Source=" + sBD))
            {
                csCON.Open();
                new SQLiteCommand("CREATE TABLE T (A); INSERT INTO T VALUES (1), (2)", csCON).ExecuteNonQuery();
                // The reader has read one of two rows, so its statement is still active on the
                // file while CrearDB.Sqlite runs and must report false.
                using (SQLiteDataReader csDAT = new SQLiteCommand("SELECT A FROM T", csCON).ExecuteReader())
                {
                    Assert.True(csDAT.Read());
                    Assert.False(CrearDB.Sqlite(sBD));
                }
            }
        }

        [Fact]
        public void ExecuteAdapterDevuelveLosAcentos()
        {
            // ExecuteAdapter returns the rows as text with one element per column; the accented
            // value must come back unchanged.
            string sBD = Entorno.sPath + "acentos.db";
            File.Delete(sBD);
            Database xDb = new Database("Data Source=" + sBD);
            xDb.ExecuteNonQuery("CREATE TABLE T (A text); INSERT INTO T VALUES ('Camión Ñandú')");
            Assert.Contains("<A>Camión Ñandú</A>", xDb.ExecuteAdapter("SELECT A FROM T"));
            xDb.Close();
        }
    }
}
