/*
 * Tests the file-backed Tabla: writing, closing and reopening, optional encryption with a key, and
 * cursor-based reads. Each test instance gets a unique temp file, which Dispose deletes. Pedidos
 * builds the shared four-record fixture and reopens it, so reads come from disk. Read moves a
 * cursor forward and ReadLast moves it backward. Each match resumes from the cursor, so repeated
 * calls with the same filter return successive matches and then null. SetFirst and SetLast
 * reposition the cursor.
 */
using System;
using System.IO;
using EltaRia.Datos;
using Xunit;

namespace EltaRia.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose afterwards, so no two tests
    /// share a file.
    /// </summary>
    public class TablaTests : IDisposable
    {
        private readonly String sFIC = Path.Combine(Path.GetTempPath(), "tabla" + Guid.NewGuid().ToString("N") + ".tab");

        public void Dispose()
        {
            File.Delete(sFIC);
        }

        private static Register Reg(String sUSU, String sFAC)
        {
            Register xREG = new Register();
            xREG.SetDato(new Dato("PEDUSU", sUSU));
            xREG.SetDato(new Dato("PEDFAC", sFAC));
            return xREG;
        }

        //--PEDIDOS 0: 0001/2, 1: 0002/3, 2: 0001/4, 3: 0001/3; ESCRITOS, CERRADOS Y RELEIDOS.
        private Tabla Pedidos()
        {
            Tabla xTAB = new Tabla();
            xTAB.Open(sFIC);
            xTAB.Write(Reg("0001", "2"));
            xTAB.Write(Reg("0002", "3"));
            xTAB.Write(Reg("0001", "4"));
            xTAB.Write(Reg("0001", "3"));
            xTAB.Close();
            xTAB = new Tabla();
            Assert.True(xTAB.Open(sFIC));
            return xTAB;
        }

        private static String Fac(Register xREG)
        {
            // A missing record turns into "null", so each assertion compares a single string.
            return xREG == null ? "null" : xREG.GetDato("PEDUSU").Texto + "/" + xREG.GetDato("PEDFAC").Texto;
        }

        [Theory]
        [InlineData("")]
        [InlineData("Clave-2013")]
        public void EscribeCierraYReleeConYSinClave(String sPSW)
        {
            // The text mixes a '~', a CRLF and a long line, and all of it must come back
            // unchanged.
            String sTXT = "Primera linea del pedido ~ 2\r\nsegunda linea con mas de dieciseis letras";
            Tabla xTAB = new Tabla(sPSW);
            Assert.True(xTAB.Open(sFIC));
            Register xREG = Reg("0001", "2");
            xREG.SetDato(new Dato("PEDOBS", sTXT));
            xTAB.Write(xREG);
            xTAB.Write(Reg("0002", "3"));
            xTAB.Close();
            // With no key the field name shows in the file as plain text ("PEDOBS~"); with a key
            // it does not.
            Assert.Equal(sPSW == "", File.ReadAllText(sFIC).Contains("PEDOBS~"));

            xTAB = new Tabla(sPSW);
            Assert.True(xTAB.Open(sFIC));
            Assert.Equal(2, xTAB.Count);
            Assert.Equal(sTXT, xTAB.Read().GetDato("PEDOBS").Texto);
            Assert.Equal("0002/3", Fac(xTAB.Read()));
            Assert.Null(xTAB.Read());
            xTAB.Close();
        }

        [Fact]
        public void ReadPorCampoYWriteActualizaElMismo()
        {
            Tabla xTAB = Pedidos();
            // The second search resumes after record 1 and finds no other "0002", so it returns
            // null.
            Assert.Equal("0002/3", Fac(xTAB.Read("PEDUSU", "0002")));
            Assert.Null(xTAB.Read("PEDUSU", "0002"));

            Register xNEW = new Register();
            xNEW.SetDato(new Dato("PEDUSU", "0002"));
            xNEW.SetDato(new Dato("PEDFAC", "9"));
            // A Write with a field and value replaces the matching record: Count stays at 4 and
            // "0002" now reads "0002/9".
            xTAB.Write(xNEW, "PEDUSU", "0002");
            xTAB.Close();

            xTAB = new Tabla();
            xTAB.Open(sFIC);
            Assert.Equal(4, xTAB.Count);
            Assert.Equal("0002/9", Fac(xTAB.Read("PEDUSU", "0002")));
            xTAB.Close();
        }

        [Fact]
        public void ReadConCondicionesY()
        {
            Tabla xTAB = Pedidos();
            // '&' needs both conditions. Only record 2 (0001/4) has PEDFAC above 3, so the next
            // search finds nothing.
            Assert.Equal("0001/4", Fac(xTAB.Read("PEDUSU=0001&PEDFAC>3")));
            Assert.Null(xTAB.Read("PEDUSU=0001&PEDFAC>3"));
            // SetFirst rewinds the cursor. "<=3" then matches record 0 (0001/2) and record 3
            // (0001/3) in that order.
            xTAB.SetFirst();
            Assert.Equal("0001/2", Fac(xTAB.Read("PEDUSU=0001&PEDFAC<=3")));
            Assert.Equal("0001/3", Fac(xTAB.Read("PEDUSU=0001&PEDFAC<=3")));
            xTAB.Close();
        }

        [Fact]
        public void ReadConCondicionesO()
        {
            Tabla xTAB = Pedidos();
            // '|' needs either condition: record 1 by its user, then record 2 by PEDFAC 4. Record
            // 3 (0001/3) fails both, so the third search is null.
            Assert.Equal("0002/3", Fac(xTAB.Read("PEDUSU=0002|PEDFAC>3")));
            Assert.Equal("0001/4", Fac(xTAB.Read("PEDUSU=0002|PEDFAC>3")));
            Assert.Null(xTAB.Read("PEDUSU=0002|PEDFAC>3"));
            xTAB.Close();
        }

        [Fact]
        public void ReadMayorIgualValeParaCadaRegistro()
        {
            Tabla xTAB = Pedidos();
            // Record 0 has PEDFAC 2, so the first match in file order is record 1.
            Assert.Equal("0002/3", Fac(xTAB.Read("PEDFAC>=3")));
            xTAB.Close();
        }

        [Fact]
        public void ReadLastVaHaciaAtras()
        {
            Tabla xTAB = Pedidos();
            // From the end, the plain ReadLast returns record 3. The filtered calls then go back
            // to record 2, skip record 1 (user 0002), reach record 0 and then return null.
            xTAB.SetLast();
            Assert.Equal("0001/3", Fac(xTAB.ReadLast()));
            Assert.Equal("0001/4", Fac(xTAB.ReadLast("PEDUSU", "0001")));
            Assert.Equal("0001/2", Fac(xTAB.ReadLast("PEDUSU", "0001")));
            Assert.Null(xTAB.ReadLast("PEDUSU", "0001"));
            xTAB.Close();
        }

        [Fact]
        public void DeleteQuitaYElFicheroSeAcorta()
        {
            Tabla xTAB = Pedidos();
            // Delete returns how many records it removed: three of the four.
            Assert.Equal(3, xTAB.Delete("PEDUSU", "0001"));
            xTAB.Close();

            xTAB = new Tabla();
            xTAB.Open(sFIC);
            Assert.Equal(1, xTAB.Count);
            Assert.Equal("0002/3", Fac(xTAB.Read()));
            xTAB.Close();
        }
    }
}
