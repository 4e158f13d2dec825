/*
 * Compresses and decompresses files in the GZip format. The FileInfo overloads stream data through
 * a 4096-byte buffer and derive the output name from the input path. Except for
 * DescomprimirWatermark, they delete the input afterwards, and they let exceptions reach the
 * caller. The string overloads take explicit paths and keep the input. They catch every exception
 * and report failure by returning false, leaving the text in the shared static MsgError.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace EltaRia.Conexion
{
	public class GZip
	{
		/// <summary>
		/// Chunk size for the streaming loops: a 10000-byte file is copied as 4096, 4096 and 1808
		/// bytes.
		/// </summary>
		public const int ZIP_BUF = 4096;
		/// <summary>
		/// Static, so one value is shared by every caller. Only the string overloads clear and set
		/// it.
		/// </summary>
		public static string MsgError = "";

		public static FileInfo Comprimir(FileInfo fiIN)
		{
			FileStream Str_IN = fiIN.OpenRead();

			// The output path is the full input path plus ".GZ", so "data.txt" becomes
			// "data.txt.GZ".
			FileStream Str_ZIP = File.Create(fiIN.FullName + ".GZ");

			using (Str_IN)
			using (Str_ZIP)
			using (GZipStream zipStream = new GZipStream(Str_ZIP, CompressionMode.Compress))
			{

				byte[] b = new byte[ZIP_BUF];

				int iCuenta;

				while ((iCuenta = Str_IN.Read(b, 0, b.Length)) > 0)
				{
					zipStream.Write(b, 0, iCuenta);
				}

			}

			Str_IN.Close();

			Str_ZIP.Close();

			if (fiIN.Exists)
				fiIN.Delete(); // Ya no son necesarios 

			return new FileInfo(Str_ZIP.Name);

		}

		public static bool Comprimir(string sIN, string sOUT)
		{
			bool Bol_OK = true;

			MsgError = "";

           FileStream Str_IN  = null;
				FileStream Str_ZIP = null;
				GZipStream zipStream = null;

			try
			{

				Str_IN = new FileStream(sIN, FileMode.Open, FileAccess.Read, FileShare.Read);
				Str_ZIP = new FileStream(sOUT, FileMode.Create, FileAccess.Write, FileShare.None);

            // Because leaveOpen is true, the finally block must close zipStream before Str_ZIP,
            // which writes the gzip trailer into the still-open file.
            zipStream = new GZipStream(Str_ZIP, CompressionMode.Compress, true);

				byte[] bytebuffer = new byte[Str_IN.Length];
				Str_IN.Read(bytebuffer, 0, bytebuffer.Length);
				zipStream.Write(bytebuffer, 0, bytebuffer.Length);


			}
			catch (Exception Ex)
			{
				MsgError = Ex.Message;
				Bol_OK = false;
			}
			finally
			{
				if (zipStream != null) zipStream.Close();
				if (Str_ZIP != null) Str_ZIP.Close();
				if (Str_IN != null) Str_IN.Close();
			}

			return Bol_OK;
		}

		public static FileInfo Descomprimir(FileInfo fiIN)
		{
			FileStream Str_IN = fiIN.OpenRead();

			// Drops everything from the last dot, so "data.txt.GZ" restores "data.txt". A path
			// with no dot makes Substring throw.
			FileStream Str_OUT = File.Create(fiIN.FullName.Substring(0, fiIN.FullName.LastIndexOf('.')));

			using (Str_IN)
			using (Str_OUT)
			using (Stream oZIP = new GZipStream(Str_IN, CompressionMode.Decompress))
			{

				byte[] b = new byte[ZIP_BUF];

				int iCuenta;

				while ((iCuenta = oZIP.Read(b, 0, b.Length)) > 0)
				{
					Str_OUT.Write(b, 0, iCuenta);
				}

			}

			Str_IN.Close();

			Str_OUT.Close();

			if (fiIN.Exists)
				fiIN.Delete(); // Ya no son necesarios 

			return new FileInfo(Str_OUT.Name);
		}

		public static bool Descomprimir(string sIN, string sOUT)
		{
			bool Bol_OK = true;

			MsgError = "";

			FileStream Str_IN  = null;
			FileStream Str_ZIP = null;
			GZipStream oZIP = null;
           byte[] bytebuffer = new byte[ZIP_BUF];

			try
			{

				Str_IN = new FileStream(sIN, FileMode.Open, FileAccess.Read, FileShare.Read);
				Str_ZIP = new FileStream(sOUT, FileMode.Create, FileAccess.Write, FileShare.None);

				oZIP = new GZipStream(Str_IN, CompressionMode.Decompress, true);


				int iCuenta = 0;

				while ((iCuenta = oZIP.Read(bytebuffer, 0, bytebuffer.Length)) > 0)
				{

					Str_ZIP.Write(bytebuffer, 0, iCuenta);

				}


			}
			catch (Exception Ex)
			{
				MsgError = Ex.Message;
				Bol_OK = false;
			}
			finally
			{
				if (oZIP != null) oZIP.Close();
				if (Str_ZIP != null) Str_ZIP.Close();
				if (Str_IN != null) Str_IN.Close();
			}

			return Bol_OK;
		}

		public static FileInfo DescomprimirWatermark(FileInfo fiIN)
		{
			FileStream Str_IN = fiIN.OpenRead();

			// Replaces the last extension with ".pdf", so "doc.GZ" gives "doc.pdf". Unlike
			// Descomprimir, this method keeps the compressed input.
			FileStream Str_OUT = File.Create(fiIN.FullName.Substring(0, fiIN.FullName.LastIndexOf('.')) + ".pdf");

			using (Str_IN)
			using (Str_OUT)
			using (Stream oZIP = new GZipStream(Str_IN, CompressionMode.Decompress))
			{

				byte[] bytebuffer = new byte[ZIP_BUF];

				int iCuenta;

				while ((iCuenta = oZIP.Read(bytebuffer, 0, bytebuffer.Length)) > 0)
				{
					Str_OUT.Write(bytebuffer, 0, iCuenta);
				}

			}

			Str_IN.Close();

			Str_OUT.Close();

			return new FileInfo(Str_OUT.Name);
		}
	}
}
