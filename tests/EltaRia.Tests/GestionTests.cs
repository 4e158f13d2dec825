/*
 * Exercises the Gestion helpers: configuration reading, CSV logging, date and number formatting,
 * both GZip classes, session ids, ping and the user list. xUnit builds a new instance for each
 * test, so each test gets a fresh temporary folder that Dispose deletes with its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EltaRia.Conexion;
using EltaRia.Gestion;
using Xunit;

namespace EltaRia.Tests
{
    public class GestionTests : IDisposable
    {
        /// <summary>
        /// The trailing separator lets the tests write sDIR + "name" straight into the folder.
        /// </summary>
        private readonly String sDIR = Path.Combine(Path.GetTempPath(), "gestion" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public GestionTests()
        {
            Directory.CreateDirectory(sDIR);
        }

        public void Dispose()
        {
            Directory.Delete(sDIR, true);
        }

        /// <summary>
        /// Gives 5000 lines such as "LINEA 3;757" (3 × 7919 = 23757, and 23757 % 1000 = 757), so
        /// the compression tests round-trip over 50 KB of varied text.
        /// </summary>
        private static String Texto()
        {
            StringBuilder sbTXT = new StringBuilder();
            for (Int32 iI = 0; iI < 5000; iI++)
            {
                sbTXT.Append("LINEA ").Append(iI).Append(";").Append(iI * 7919 % 1000).Append("\r\n");
            }
            return sbTXT.ToString();
        }

        [Fact]
        public void ConfigLeeClavesComentariosYRepetidas()
        {
            // Lines starting with #, even after spaces, are comments. Spaces around = are trimmed,
            // and a repeated key keeps every value in file order. A line with two = signs gives
            // nothing, and a missing file gives no values.
            File.WriteAllLines(sDIR + "pda.cfg", new[] {
                "# servidor de la oficina", "SERVIDOR = 10.0.0.1", "", "  # RUTA=/no", "RUTA=/uno", "MALA=1=2", "RUTA = /dos" });

            Config xCFG = new Config(sDIR + "pda.cfg");

            Assert.Equal(new[] { "10.0.0.1" }, xCFG.Values("SERVIDOR"));
            Assert.Equal(new[] { "/uno", "/dos" }, xCFG.Values("RUTA"));
            Assert.Empty(xCFG.Values("MALA"));
            Assert.Empty(new Config(sDIR + "no.cfg").Values("RUTA"));
        }

        [Fact]
        public void CsvCabeceraSoloEnFicheroNuevoYLineaPideFichero()
        {
            String sCSV = sDIR + "liq.csv";
            // Linea refuses to create the file, returning a message instead of "".
            Assert.Equal("El Fichero de Log CSV NO Existe", Csv.Linea(sCSV, new[] { "1", "2" }));
            Assert.False(File.Exists(sCSV));

            // Cabecera writes only when the file is new. The second call returns "" yet adds
            // nothing, and fields are joined with ";".
            Assert.Equal("", Csv.Cabecera(sCSV, new[] { "FECHA", "IMPORTE" }));
            Assert.Equal("", Csv.Linea(sCSV, new[] { "20130222", "21,00" }));
            Assert.Equal("", Csv.Cabecera(sCSV, new[] { "OTRA", "CABECERA" }));

            Assert.Equal(new[] { "FECHA;IMPORTE", "20130222;21,00" }, File.ReadAllLines(sCSV));
        }

        [Fact]
        public void UtilFechasYNumeros()
        {
            // FechaLinux turns yyyyMMdd into dd/MM/yyyy and gives "" for six digits. FechaInverter
            // turns dd/MM/yyyy and dd/MM/yy into yyyy/MM/dd, and ddMMyy into yyyyMMdd.
            Assert.Equal("22/02/2013", Util.FechaLinux("20130222"));
            Assert.Equal("", Util.FechaLinux("130222"));
            Assert.Equal(DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd"), Util.FechaSYS(-1));
            Assert.Equal(14, Util.FechaHora().Length);
            Assert.Equal("2013/02/22", Util.FechaInverter("22/02/2013"));
            Assert.Equal("20130222", Util.FechaInverter("220213"));
            Assert.Equal("2013/02/22", Util.FechaInverter("22/02/13"));
            Assert.Equal("", Util.FechaInverter(""));
            Assert.Equal("22/02/2013", Util.FechaInverterLong("13/02/22"));
            Assert.Equal(new DateTime(2013, 2, 22), Util.Fecha("2013/02/22"));

            // The width counts the sign: -42 at width 4 gives "-042", and true adds "+" to a
            // positive number. A width too small leaves the number whole, while width 20 gives 18
            // zeros and then 42.
            Assert.Equal("0042", Util.IntToCeros(42, 4));
            Assert.Equal("-042", Util.IntToCeros(-42, 4));
            Assert.Equal("+042", Util.IntToCeros(42, 4, true));
            Assert.Equal("-42", Util.IntToCeros(-42, 2));
            Assert.Equal("12345", Util.IntToCeros(12345, 3));
            Assert.Equal(new String('0', 18) + "42", Util.IntToCeros(42, 20));
            // Pads with spaces on the right, or cuts to the width.
            Assert.Equal("AB  ", Util.StringSpaces("AB", 4));
            Assert.Equal("ABC", Util.StringSpaces("ABCDEF", 3));
            // Drops leading zeros, and text that is not a number gives "0".
            Assert.Equal("12", Util.ToNumber("0012"));
            Assert.Equal("0", Util.ToNumber("12A"));
            Assert.False(Util.IsNumber("12A"));
        }

        [Fact]
        public void GZipComprimeYDevuelveElFichero()
        {
            String sTXT = Texto();
            File.WriteAllText(sDIR + "a.txt", sTXT);

            // Comprimir(FileInfo) writes the name plus ".GZ" and deletes the source. Descomprimir
            // restores the name and deletes the .GZ.
            FileInfo fiGZ = GZip.Comprimir(new FileInfo(sDIR + "a.txt"));
            Assert.Equal(sDIR + "a.txt.GZ", fiGZ.FullName);
            Assert.False(File.Exists(sDIR + "a.txt"));
            FileInfo fiTXT = GZip.Descomprimir(fiGZ);
            Assert.Equal(sTXT, File.ReadAllText(fiTXT.FullName));
            Assert.False(File.Exists(sDIR + "a.txt.GZ"));

            Assert.True(GZip.Comprimir(sDIR + "a.txt", sDIR + "b.gz"));
            Assert.True(GZip.Descomprimir(sDIR + "b.gz", sDIR + "b.txt"));
            Assert.Equal(sTXT, File.ReadAllText(sDIR + "b.txt"));
            // A file that is not gzip gives false and leaves the reason in the static MsgError.
            Assert.False(GZip.Descomprimir(sDIR + "b.txt", sDIR + "c.txt"));
            Assert.NotEqual("", GZip.MsgError);
        }

        [Fact]
        public void GZip2ComprimeYDevuelveElFichero()
        {
            String sTXT = Texto();
            File.WriteAllText(sDIR + "a.txt", sTXT);
            GZip2 xZIP = new GZip2();

            // The GZip2 instance must restore the original name and content and remove the .GZ.
            FileInfo fiTXT = xZIP.Descomprimir(xZIP.Comprimir(new FileInfo(sDIR + "a.txt")));

            Assert.Equal(sDIR + "a.txt", fiTXT.FullName);
            Assert.Equal(sTXT, File.ReadAllText(fiTXT.FullName));
            Assert.False(File.Exists(sDIR + "a.txt.GZ"));
        }

        [Fact]
        public void SesionDistintaYCreciente()
        {
            String sSES = Global.Sesion();
            Thread.Sleep(20);
            String sSIG = Global.Sesion();

            // Later sessions sort after earlier ones by ordinal comparison, and every character
            // after "@" comes from Global.vSES.
            Assert.StartsWith("@", sSES);
            Assert.True(String.CompareOrdinal(sSES, sSIG) < 0);
            foreach (Char cSES in sSES.Substring(1))
            {
                Assert.Contains(cSES, Global.vSES);
            }
        }

        [Fact]
        public void PingsAlPropioEquipo()
        {
            Assert.True(new Pings(2000).Enviar("127.0.0.1"));
        }

        [Fact]
        public void UserSetReemplazaSesionYDelQuitaConAviso()
        {
            List<String> hLOG = new List<String>();
            // The ListView is never shown.
            User xUSU = new User(new ListView());
            xUSU.OnUserLog += (sMOD, sUSU, sORD, sTIP, sVER, sSES, sHOR) => hLOG.Add(sMOD + " " + sUSU + " " + sORD + " " + sSES);

            xUSU.Set("0001", "PDA1", "PDA", "338", "@S1", "10:00");
            xUSU.Set("0002", "PDA2", "PDA", "338", "@S2", "10:01");
            // Session @S1, already held by 0001, makes 0003 replace 0001, leaving two users.
            xUSU.Set("0003", "PDA3", "PDA", "338", "@S1", "10:02");
            Assert.Equal(2, xUSU.GetUsers().Count);
            Assert.False(xUSU.Existe("0001"));
            Assert.Equal("@S1", xUSU.GetSesion("0003"));
            Assert.Equal("PDA3", xUSU.GetOrdenador("0003"));

            // A new session for 0002 adds a second entry rather than replacing the one with @S2.
            // That is why Del("0002", "PDA2") logs two DELs.
            xUSU.Set("0002", "PDA2", "PDA", "338", "@S3", "10:03");
            xUSU.Del("0002", "PDA2");
            Assert.False(xUSU.Existe("0002"));
            xUSU.Del("@S1");
            Assert.Empty(xUSU.GetUsers());

            // The replacement of 0001 logs no DEL. Only Set and Del calls appear, in call order.
            Assert.Equal(new[] { "SET 0001 PDA1 @S1", "SET 0002 PDA2 @S2", "SET 0003 PDA3 @S1", "SET 0002 PDA2 @S3",
                "DEL 0002 PDA2 @S2", "DEL 0002 PDA2 @S3", "DEL 0003 PDA3 @S1" }, hLOG);
        }
    }
}
