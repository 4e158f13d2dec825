/*
 * Builds a new SQLite database file from a fixed schema. Each constant holds one CREATE TABLE or
 * CREATE VIEW statement, and the static Sqlite method runs them all, tables first and views after,
 * through a single Database instance. The Database constructor begins a transaction, and Close
 * either commits or rolls back. So the schema is created as one unit: either every statement
 * succeeds and is committed, or the first failure stops the run, the transaction is rolled back
 * and the method returns false. No parameters are added, so each statement runs as literal SQL.
 */
using System;

namespace PDAServer.Acceso
{
	/// <summary>
	/// Holds only constants and one static method, and keeps no state between calls.
	/// </summary>
	public class CrearDB
	{
		//--------------------------------------------------------------------------------------------------
		private const string ART = "Create TABLE ART(ARTICULO text PRIMARY KEY NOT NULL,DESCRIPCION text,PROVEEDOR text,UNIKILO text,PIVA decimal DEFAULT 0,PREC decimal DEFAULT 0,TARIFA1 decimal DEFAULT 0,TARIFA2 decimal DEFAULT 0,TARIFA3 decimal DEFAULT 0,DTO1 decimal DEFAULT 0,DTO2 decimal DEFAULT 0,DTO3 decimal DEFAULT 0,TARDEP decimal DEFAULT 0,UNICAJA integer DEFAULT 0,DTONETOMAX decimal DEFAULT 0,OBSERVACION text,ULTPC decimal DEFAULT 0,UNISN text DEFAULT S,BMAXCJ decimal DEFAULT 0,PMUNI decimal DEFAULT 0,DIASCADV decimal DEFAULT 0,UNIMINV integer DEFAULT 0,DESVMAX decimal DEFAULT 0,OBLLOTE text DEFAULT S,GRUPO text,FAVORITO text DEFAULT N,VENTA text,FAMILIA text,SUBFAMILIA text,PESOUNI text,REFPROVEEDOR text,ALMACEN integer DEFAULT 0)";
		private const string BAN = "Create TABLE BAN(CODIGO text PRIMARY KEY NOT NULL,DESCRIPCION text)";
		private const string TER = "Create TABLE TER(TERMINAL text PRIMARY KEY NOT NULL,DESCRIPCION text,CUENTA text)";
		/// <summary>
		/// CDC has no primary key, and neither do CFG, EXT, FAM, FEC, LOD, LOT, NEG, PDT, PRM, REP
		/// or RGO, so those tables accept fully duplicate rows.
		/// </summary>
		private const string CDC = "Create TABLE CDC(COMDEPFLAG text,ARTICULO text,CLIENTE text,DESDEFEC text,HASTAFEC text,PVP decimal DEFAULT 0,BONIF decimal DEFAULT 0,DTO1 decimal DEFAULT 0,DTO2 decimal DEFAULT 0,PLANTILLA text DEFAULT '00000',CATALOGO text DEFAULT N)";
		private const string CFG = "Create TABLE CFG(TIPO text,CODIGO text,VALOR text)";
		private const string CLI = "Create TABLE CLI(CLIENTE text PRIMARY KEY NOT NULL,NOMBRE text,NIF text,CONTACTO text,DIRECCION text,POBLACION text,PROVINCIA text,TELEFONOS text,OBSERVACION1 text,OBSERVACION2 text,REPARTO text,IVASN text,REQSN text,ORDEN text,ZONA text,REPRESENTANTE text,COOPERATIVA text,PROMOCION text,TARIFAGENERAL text,DTOPIE1 decimal DEFAULT 0,DTOPIE2 decimal DEFAULT 0,DTOPIE3 decimal DEFAULT 0,RIESGO decimal DEFAULT 0,DEBE decimal DEFAULT 0,VENTASANO decimal DEFAULT 0,VENTASANT decimal DEFAULT 0,MODIFPVPSN text,NFACRIE integer DEFAULT 0,ALBVALORARSN text,ALBFACT text,VISITADOSN text,VISITADOFECHA text,VISITADOHORA text,DIASRIE integer DEFAULT 0,DIASMAXVTO integer DEFAULT 0,FORCOBRO text,FILTRO text,ARTNEG text,REFEXTERNA text,VENTA text,MARGENVEN decimal DEFAULT 0,LATITUD decimal DEFAULT 0,LONGITUD decimal DEFAULT 0)";
		private const string COO = "Create TABLE COO(COOPERATIVA text PRIMARY KEY NOT NULL,NIF text,NOMBRE text,DIRECCION text,POBLACION text,PROVINCIA text,TELEFONOS text,OBSERVACION1 text,OBSERVACION2 text,IVASN text,REQSN text,TARIFAGENERAL text,DTOPIE1 decimal DEFAULT 0,DTOPIE2 decimal DEFAULT 0,DTOPIE3 decimal DEFAULT 0,FACTURACLICOO text,MODIFPVPSN text,FORCOBRO text,ALBVALORARSN text DEFAULT S,ALBFACT text DEFAULT F,ARTNEG text DEFAULT N,REFEXTERNA text,VENTA text,GENCOBRO text DEFAULT S,RIESGO decimal DEFAULT 0,NFACRIE integer DEFAULT 0,DIASRIE integer DEFAULT 0)";
		/// <summary>
		/// DEP, EAN, ENT and HIS use composite keys. The same CLIENTE or ARTICULO may repeat as
		/// long as the whole key combination differs.
		/// </summary>
		private const string DEP = "Create TABLE DEP(DEPOSITO text,CLIENTE text,DTOPIE1 decimal DEFAULT 0,DTOPIE2 decimal DEFAULT 0,DTOPIE3 decimal DEFAULT 0,DTOVALORAR text,LISTANEG text DEFAULT N, Primary Key(DEPOSITO,CLIENTE))";
		private const string EAN = "Create TABLE EAN(ARTICULO text,EAN text,BULTOS integer DEFAULT 0,UNIDADES integer DEFAULT 0,KILOS decimal DEFAULT 0,GS1 integer DEFAULT 0,GS2 integer DEFAULT 0,GS3 integer DEFAULT 0,Primary Key(ARTICULO,EAN))";
		private const string ENT = "Create TABLE ENT(ARTICULO text,LOTE text,FCADUCIDAD text,UNIDADES decimal DEFAULT 0,KILOS decimal DEFAULT 0, Primary Key(ARTICULO,LOTE))";
		private const string EXT = "Create TABLE EXT(REFEXTERNA text,ARTICULO text,REFARTICULO text,DESCRIPCION text DEFAULT 00000)";
		private const string FAM = "Create TABLE FAM(FAMILIA text,SUBFAMILIA text,DESCRIPCION text)";
		private const string FEC = "Create TABLE FEC(CODIGO text,BLOQUEO text DEFAULT NO,ANO integer DEFAULT 0,MES integer DEFAULT 0,DIA integer DEFAULT 0,CONTADO text,TARDTOMAX integer DEFAULT 0,RIESGO integer DEFAULT 1)";
		/// <summary>
		/// HIS keeps five numbered copies of the same column group, suffixes 1 to 5, inside a
		/// single row per CLIENTE, DEPOSITO and ARTICULO rather than in separate rows.
		/// </summary>
		private const string HIS = "Create TABLE HIS(CLIENTE text,DEPOSITO text,ARTICULO text,FECHA text,ULTPRECIO decimal DEFAULT 0,CANTIDAD decimal DEFAULT 0,TOTALVENTAS decimal DEFAULT 0,FALTA text,ULTALB1 text,ULTFEC1 text,ULTCAJ1 integer DEFAULT 0,ULTPIE1 integer DEFAULT 0,ULTKIL1 decimal DEFAULT 0,ULTPVP1 decimal DEFAULT 0,ULTBON1 decimal DEFAULT 0,ULTDTO11 decimal DEFAULT 0,ULTDTO21 decimal DEFAULT 0,ULTLOT1 text,ULTALB2 text,ULTFEC2 text,ULTCAJ2 integer DEFAULT 0,ULTPIE2 integer DEFAULT 0,ULTKIL2 decimal DEFAULT 0,ULTPVP2 decimal DEFAULT 0,ULTBON2 decimal DEFAULT 0,ULTDTO12 decimal DEFAULT 0,ULTDTO22 decimal DEFAULT 0,ULTLOT2 text,ULTALB3 text,ULTFEC3 text,ULTCAJ3 integer DEFAULT 0,ULTPIE3 integer DEFAULT 0,ULTKIL3 decimal DEFAULT 0,ULTPVP3 decimal DEFAULT 0,ULTBON3 decimal DEFAULT 0,ULTDTO13 decimal DEFAULT 0,ULTDTO23 decimal DEFAULT 0,ULTLOT3 text,ULTALB4 text,ULTFEC4 text,ULTCAJ4 integer DEFAULT 0,ULTPIE4 integer DEFAULT 0,ULTKIL4 decimal DEFAULT 0,ULTPVP4 decimal DEFAULT 0,ULTBON4 decimal DEFAULT 0,ULTDTO14 decimal DEFAULT 0,ULTDTO24 decimal DEFAULT 0,ULTLOT4 text,ULTALB5 text,ULTFEC5 text,ULTCAJ5 integer DEFAULT 0,ULTPIE5 integer DEFAULT 0,ULTKIL5 decimal DEFAULT 0,ULTPVP5 decimal DEFAULT 0,ULTBON5 decimal DEFAULT 0,ULTDTO15 decimal DEFAULT 0,ULTDTO25 decimal DEFAULT 0,ULTLOT5 text, Primary Key(CLIENTE,DEPOSITO,ARTICULO))";
		private const string INC = "Create TABLE INC(CODIGO text PRIMARY KEY NOT NULL,DESCRIPCION text)";
		private const string IVA = "Create TABLE IVA(ARTICULO text PRIMARY KEY NOT NULL,BASE1 decimal DEFAULT 0,IVA1 decimal DEFAULT 0,BASE2 decimal DEFAULT 0,IVA2 decimal DEFAULT 0,BASE3 decimal DEFAULT 0,IVA3 decimal DEFAULT 0,BASE4 decimal DEFAULT 0,IVA4 decimal DEFAULT 0)";
		private const string LOD = "Create TABLE LOD(NUMERO text,CLIENTE text,DEPOSITO text,ARTICULO text,REGALO text,DESDEFEC text,HASTAFEC text,CAJAS integer DEFAULT 0,PIEZAS integer DEFAULT 0,KILOS decimal DEFAULT 0,PVP decimal DEFAULT 0,BONIF decimal DEFAULT 0,DTO1 decimal DEFAULT 0,DTO2 decimal DEFAULT 0)";
		private const string LOT = "Create TABLE LOT(NUMERO text,REF text,CLIENTE text,DEPOSITO text,DESDEFEC text,HASTAFEC text,OBSERVACION1 text,OBSERVACION2 text)";
		private const string NDP = "Create TABLE NDP(CODIGO text PRIMARY KEY NOT NULL,NOMBRE text)";
		private const string NEG = "Create TABLE NEG(DEPOSITO text,CLIENTE text,ARTICULO text)";
		private const string OFE = "Create TABLE OFE(ARTICULO text PRIMARY KEY NOT NULL)";
		private const string PDT = "Create TABLE PDT(CLIENTE text,TIPO text,CLAVE text,ANO text,VTO text,SITUACION text,ASOCIADA text,PENDIENTE decimal DEFAULT 0,TOTAL decimal DEFAULT 0)";
		private const string PRM = "Create TABLE PRM(CLIENTE text,ARTICULO text,CAJAPIEZA text,ENTREGA integer DEFAULT 0,DESDEFEC text,HASTAFEC text,REGALA integer DEFAULT 0,DTOPRM decimal DEFAULT 0,PVP decimal DEFAULT 0,BONIF decimal DEFAULT 0,DTO1 decimal DEFAULT 0,DTO2 decimal DEFAULT 0,PROMOCION text)";
		private const string REP = "Create TABLE REP(CODIGO text,NOMBRE text)";
		private const string RUT = "Create TABLE RUT(ZONA text PRIMARY KEY NOT NULL)";
		private const string RGO = "Create TABLE RGO(CLIENTE text,TIPO text,CLAVE text,ANO text,VENCIMIENTO text,PENDIENTE decimal DEFAULT 0)";
		//----------------------------------------
		private const string CCHART = "Create View CCHART As SELECT CDC.*, HIS.*, ART.* FROM (CDC INNER JOIN ART ON CDC.ARTICULO = ART.ARTICULO) LEFT JOIN HIS ON CDC.ARTICULO = HIS.ARTICULO AND CDC.CLIENTE = HIS.CLIENTE";
		/// <summary>
		/// The inner join drops CDC rows whose ARTICULO has no ART row. Because both sides are
		/// selected with *, columns present in both tables, such as ARTICULO, DTO1 and DTO2, appear
		/// twice in the view.
		/// </summary>
		private const string CDCART = "Create View CDCART As SELECT CDC.*, ART.* FROM CDC INNER JOIN ART ON CDC.ARTICULO = ART.ARTICULO";
		/// <summary>
		/// Totals stock per article across all lots. For example, ENT rows for one article with lot
		/// L1 at 3 units and lot L2 at 2 units give a single ENTART row with EUNIDADES 5.
		/// </summary>
		private const string ENTART = "Create View ENTART As SELECT ENT.ARTICULO, sum(ENT.UNIDADES) AS EUNIDADES, sum(ENT.KILOS) AS EKILOS FROM ENT GROUP BY ENT.ARTICULO";
		/// <summary>
		/// Groups by the same two columns that form the ENT primary key, so each group holds
		/// exactly one row and FCADUCIDAD comes from that row.
		/// </summary>
		private const string ENTLOT = "Create View ENTLOT As SELECT ENT.ARTICULO, ENT.LOTE, ENT.FCADUCIDAD, sum(ENT.UNIDADES) AS EUNIDADES, sum(ENT.KILOS) AS EKILOS FROM ENT GROUP BY ENT.ARTICULO, ENT.LOTE";
		private const string HISART = "Create View HISART As SELECT HIS.*, ART.* FROM HIS INNER JOIN ART ON HIS.ARTICULO = ART.ARTICULO";
		private const string LODART = "Create View LODART As SELECT LOD.*, ART.* FROM LOD INNER JOIN ART ON LOD.ARTICULO=ART.ARTICULO";
		/// <summary>
		/// Yields one row per matching LOD line, so a LOT with three lines appears three times, and
		/// a LOT with no lines does not appear at all.
		/// </summary>
		private const string LOTART = "Create View LOTART As SELECT LOT.*, LOD.ARTICULO, LOD.REGALO FROM LOT INNER JOIN LOD ON LOT.NUMERO=LOD.NUMERO";
		/// <summary>
		/// Lists the full ART rows of the articles present in OFE. OFE's primary key keeps each
		/// article from appearing twice.
		/// </summary>
		private const string OFEART = "Create  View OFEART As SELECT ART.* FROM ART INNER JOIN OFE ON ART.ARTICULO=OFE.ARTICULO";

		//--------------------------------------------------------------------------------------------------
		static public bool Sqlite(string sPth)
		{
			// Stays true unless the catch block or a failed commit in Close clears it.
			bool bOK = true;
			// Stays null if the constructor throws, so the catch and finally blocks can tell
			// whether there is a connection and transaction to close.
			Database xDb = null;

			try
			{
				// Opening the file and beginning the transaction both happen in the constructor. A
				// failure there leaves xDb null, and the method returns false without running
				// anything.
				xDb=new Database("Data Source = "+sPth+";Version=3");
				// Each call runs on the connection that holds the open transaction. Nothing
				// becomes permanent until Close commits.
				xDb.ExecuteNonQuery(CrearDB.ART);
				xDb.ExecuteNonQuery(CrearDB.BAN);
				xDb.ExecuteNonQuery(CrearDB.TER);
				xDb.ExecuteNonQuery(CrearDB.CDC);
				xDb.ExecuteNonQuery(CrearDB.CFG);
				xDb.ExecuteNonQuery(CrearDB.CLI);
				xDb.ExecuteNonQuery(CrearDB.COO);
				xDb.ExecuteNonQuery(CrearDB.DEP);
				xDb.ExecuteNonQuery(CrearDB.EAN);
				xDb.ExecuteNonQuery(CrearDB.ENT);
				xDb.ExecuteNonQuery(CrearDB.EXT);
				xDb.ExecuteNonQuery(CrearDB.FAM);
				xDb.ExecuteNonQuery(CrearDB.FEC);
				xDb.ExecuteNonQuery(CrearDB.HIS);
				xDb.ExecuteNonQuery(CrearDB.INC);
				xDb.ExecuteNonQuery(CrearDB.IVA);
				xDb.ExecuteNonQuery(CrearDB.LOD);
				xDb.ExecuteNonQuery(CrearDB.LOT);
				xDb.ExecuteNonQuery(CrearDB.NDP);
				xDb.ExecuteNonQuery(CrearDB.NEG);
				xDb.ExecuteNonQuery(CrearDB.OFE);
				xDb.ExecuteNonQuery(CrearDB.PDT);
				xDb.ExecuteNonQuery(CrearDB.PRM);
				xDb.ExecuteNonQuery(CrearDB.REP);
				xDb.ExecuteNonQuery(CrearDB.RUT);
				xDb.ExecuteNonQuery(CrearDB.RGO);
				// The views are created after all the tables they read from. CCHART keeps every
				// CDC row that has an ART row and adds HIS columns where a HIS row has the same
				// ARTICULO and CLIENTE, with nulls otherwise. The join ignores DEPOSITO, so a CDC
				// row that matches HIS rows for two DEPOSITO values appears twice.
				xDb.ExecuteNonQuery(CrearDB.CCHART);
				xDb.ExecuteNonQuery(CrearDB.CDCART);
				xDb.ExecuteNonQuery(CrearDB.ENTART);
				xDb.ExecuteNonQuery(CrearDB.ENTLOT);
				xDb.ExecuteNonQuery(CrearDB.HISART);
				xDb.ExecuteNonQuery(CrearDB.LODART);
				xDb.ExecuteNonQuery(CrearDB.LOTART);
				xDb.ExecuteNonQuery(CrearDB.OFEART);
			}
			catch
			{
				// Any exception from any statement ends the run at that statement, so the
				// statements after it are never attempted.
				bOK = false;
				// Switches Close from commit to rollback, which discards every table and view
				// created before the failing statement.
				if (xDb!=null) xDb.Commit=false;
			}
			finally
			{
				// Close commits or rolls back according to the flag, then releases the file; a
				// failed commit makes the result false.
				if (xDb != null && !xDb.Close()) bOK = false;
			}

			// Returns false when any statement or the commit failed.
			return bOK;
		}
	}
}
