/*
 * Wraps one SQLite connection that is opened, and given a transaction, as soon as the object is
 * built. Every command then runs on that connection until Close commits, or rolls back if Commit
 * was set to false, and disposes it. Parameters are collected with AddParameter or ModParameter,
 * are attached only by ExecuteNonQuery, and stay in place until Clear. Queries return a reader, a
 * single value as a string, or the whole result set as XML.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Collections;

namespace PDAServer.Acceso
{
	public class Database
	{
		//----------------------------------------------
		private SQLiteConnection	CxBDT=null;
		private SQLiteCommand		CxCMD=null;
		private SQLiteTransaction	CxTRA=null;
		/// <summary>
		/// Kept across calls, and ExecuteNonQuery attaches all of them to every command. Clear
		/// empties the list before a statement that needs a different set.
		/// </summary>
		private ArrayList			VxPAR=null;
		private string				sCNX="";
		private	bool				bOPE=false;
		/// <summary>
		/// Defaults to true, so Close commits unless a caller has set Commit to false.
		/// </summary>
		private	bool				bCMT=true;
		//----------------------------------------------------------------
		public bool IsOpen { get { return bOPE; } }
		public bool Commit { set { bCMT=value; } }
		public SQLiteTransaction Transaction { get { return CxTRA; } }
		//----------------------------------------------------------------
		public Database(string sCnx)
		{
			sCNX=sCnx;
			VxPAR=new ArrayList();
			//-----------------------------------------------------------
			CxBDT=new SQLiteConnection(sCNX);
			CxBDT.Open();
			if (CxBDT!=null)
			{
				CxTRA=CxBDT.BeginTransaction();
				bOPE=true;
			}
		}
		//----------------------------------------------------------------
		public bool Close()
		{
			// Errors from Commit or Rollback are not thrown; Close returns false instead, so the
			// caller learns that a commit failed.
			bool bOK=true;
			bOPE=false;
			//--------------------------------------
			if (CxTRA!=null)
				try
				{
					if (bCMT)
						CxTRA.Commit();
					else
						CxTRA.Rollback();
				}
				catch{bOK=false;}
				finally
				{
					CxTRA.Dispose();
				}
			//--------------------------------------
			if (CxBDT!=null)
			{
				CxBDT.Close();
				CxBDT.Dispose();
			}
			return bOK;
		}
		//----------------------------------------------------------------
		public void Clear()
		{
			VxPAR.Clear();
		}
		//----------------------------------------------------------------
		public void AddParameter(string sNom,object oVal)
		{
			VxPAR.Add(new SQLiteParameter(sNom,oVal));
		}
		//----------------------------------------------------------------
		public void ModParameter(string sNom,object oVal)
		{
			bool bEXI=false;
		
			// Updates the first parameter with that name, or adds a new one if none matches, so
			// repeated calls reuse one entry instead of building duplicates.
			foreach(SQLiteParameter xRow in VxPAR)
			{
				if (xRow.ParameterName==sNom)
				{
					xRow.Value=oVal;
					bEXI=true;
					break;
				}
			}
		
			if (!bEXI) AddParameter(sNom,oVal);
		}
		//----------------------------------------------------------------
		public SQLiteDataReader ExecuteReader(string sCmd)
		{
			// Parameters are not attached here, and the returned reader stays open until the
			// caller closes it.
			CxCMD=new SQLiteCommand(sCmd,CxBDT);
			SQLiteDataReader xRes=CxCMD.ExecuteReader();
			return xRes;
		}
		//----------------------------------------------------------------
		public string ExecuteAdapter(string sCmd)
		{
			CxCMD=new SQLiteCommand(sCmd,CxBDT);
			SQLiteDataAdapter xDAT=new SQLiteDataAdapter(CxCMD);
			DataSet dts=new DataSet();
			MemoryStream ms=new MemoryStream();
		
			if (xDAT.Fill(dts)>0)
			{
				dts.WriteXml(ms);
			}
		
			string sXml="";
			if (ms.Length>0)
			{
				// GetBuffer may be longer than the data, so only ms.Length bytes are decoded, as
				// the UTF-8 that WriteXml writes.
				byte [] VxDAT=ms.GetBuffer();
				sXml=System.Text.Encoding.UTF8.GetString(VxDAT,0,(int)ms.Length);
			}
		
			return sXml;
		}
		//----------------------------------------------------------------
		public int ExecuteNonQuery(string sCmd)
		{
			CxCMD=new SQLiteCommand(sCmd,CxBDT);
			foreach(SQLiteParameter xRow in VxPAR)
			{
				CxCMD.Parameters.Add(xRow);
			}
			int iRes=CxCMD.ExecuteNonQuery();
			return iRes;
		}
		//----------------------------------------------------------------
		public string ExecuteScalar(string sIde,string sCmd)
		{
			// Stays "0" when the query returns no row. For example, sIde "VALOR" with sCmd "FROM
			// CFG WHERE CODIGO='X'" runs SELECT VALOR FROM CFG WHERE CODIGO='X' LIMIT 1, and a
			// null column value comes back as an empty string.
			string sRes="0";
			CxCMD=new SQLiteCommand("SELECT "+sIde+" "+sCmd+" LIMIT 1",CxBDT);
			SQLiteDataReader xRes=CxCMD.ExecuteReader();
			if (xRes.Read()) sRes=xRes[sIde].ToString();
			xRes.Close();
			return sRes;
		}
	}
}
