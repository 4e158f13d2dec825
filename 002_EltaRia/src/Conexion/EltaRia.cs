/*
 * Sends email through an SMTP server with the Chilkat library and reports the outcome on a
 * document object. It also gzips and ungzips files next to their originals, keeps named field
 * values in a record, reads key=value configuration files into multi-valued options, and appends
 * semicolon-separated lines to CSV logs. EMail.Enviar takes the sender, server, port, credentials
 * and TLS flag from the Docum passed in. On failure it writes the error to that Docum's sERR
 * field, then raises OnCompleted with the same Docum. The other classes do not depend on each
 * other.
 */
using Chilkat;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using EltaRia.Conexion;
using EltaRia.Datos;
namespace EltaRia.Conexion
{
	/// <summary>
	/// Handlers receive the sender and the Docum whose sERR holds any error text; this class does
	/// not set sERR when the send succeeds.
	/// </summary>
	public delegate void EMailCompleted(EMail xMail, Gestion.Docum xDocu);
	public class EMail
	{
		public event EMailCompleted OnCompleted;
		private MailMan xSmtp;
		private Gestion.Docum xDocu;
		private Email xMail;
		protected void SendCompletedEvent()
		{
			if (OnCompleted != null)
			{
				OnCompleted(this, xDocu);
			}
		}
		/// <summary>
		/// The send is started as a Chilkat task, but the method still blocks, polling every 100 ms
		/// until the task finishes. OnCompleted is therefore raised on the calling thread before
		/// the method returns. Every early exit and the catch block set sERR first and then raise
		/// the event, so callers should read the result from the event.
		/// </summary>
		public void Enviar(Gestion.Docum xDocum, List<string> hMailto, List<string> hMailcc, List<string> hMailcco, string sTitulo, string sCuerpo, List<string> hDocums)
		{
			try
			{
				xDocu = xDocum;
				// A null title throws here and goes to the catch block, so it is reported through
				// sERR just like an empty title.
				if (sTitulo.Length == 0)
				{
					xDocu.sERR = "Sin Asunto";
					SendCompletedEvent();
					return;
				}
				xMail = new Email();
				xMail.From = xDocu.sUSU;
				foreach (string sMail in hMailto)
				{
					xMail.AddTo("", sMail);
				}
				foreach (string sMail in hMailcc)
				{
					xMail.AddCC("", sMail);
				}
				foreach (string sMail in hMailcco)
				{
					xMail.AddBcc("", sMail);
				}
				// When bCCO is set, the sender's own account is added as a blind copy.
				if (xDocu.bCCO)
				{
					xMail.AddBcc("", xDocu.sUSU);
				}
				xMail.Subject = sTitulo;
				xMail.Body = sCuerpo;
				foreach (string sDocum in hDocums)
				{
					xMail.AddFileAttachment(sDocum);
				}
				xSmtp = new MailMan();
				xSmtp.SmtpHost = xDocu.sSER;
				xSmtp.SmtpPort = xDocu.iPOR;
				xSmtp.SmtpUsername = xDocu.sUSU;
				xSmtp.SmtpPassword = xDocu.sPSW;
				xSmtp.StartTLS = xDocu.bSSL;
				Chilkat.Task task = xSmtp.SendEmailAsync(xMail);
				// LastMethodSuccess is checked right after the task is created, because a failed
				// creation leaves nothing to run.
				if (!xSmtp.LastMethodSuccess)
				{
					xDocu.sERR = xSmtp.LastErrorText;
					SendCompletedEvent();
					return;
				}
				if (!task.Run())
				{
					xDocu.sERR = task.LastErrorText;
					SendCompletedEvent();
					return;
				}
				while (!task.Finished)
				{
					task.SleepMs(100);
				}
				// Any status integer other than 7 is reported with the task's status text. Only
				// after that is the boolean send result checked, and a false result still raises
				// the event with ResultErrorText in sERR.
				if (task.StatusInt != 7)
				{
					xDocu.sERR = "Error de Envio: " + task.Status;
					SendCompletedEvent();
					return;
				}
				if (!task.GetResultBool())
				{
					xDocu.sERR = task.ResultErrorText;
				}
				SendCompletedEvent();
			}
			catch (Exception ex)
			{
				xDocu.sERR = ex.Message;
				SendCompletedEvent();
			}
		}
		private void Mensaje()
		{
			if (!xSmtp.SendEmail(xMail))
			{
				xDocu.sERR = "Error al Enviar el Email";
			}
			SendCompletedEvent();
		}
	}
	public class GZip2
	{
		public const int ZIP_BUF = 4096;
		/// <summary>
		/// Writes fiIN's content to a new file named after its full name with ".GZ" appended,
		/// overwriting any existing file of that name. It then deletes the original and returns the
		/// compressed file; for example, report.txt becomes report.txt.GZ.
		/// </summary>
		public FileInfo Comprimir(FileInfo fiIN)
		{
			FileStream Str_IN = fiIN.OpenRead();
			FileStream Str_ZIP = File.Create(fiIN.FullName + ".GZ");
			// Disposing the GZipStream flushes the compressed trailer and closes Str_ZIP
			// before the close calls below.
			using (Str_IN)
			using (Str_ZIP)
			using (GZipStream zipStream = new GZipStream(Str_ZIP, CompressionMode.Compress))
			{
				byte[] buffer = new byte[ZIP_BUF];
				int iCuenta;
				while ((iCuenta = Str_IN.Read(buffer, 0, buffer.Length)) > 0)
				{
					zipStream.Write(buffer, 0, iCuenta);
				}
			}
			Str_IN.Close();
			Str_ZIP.Close();
			if (fiIN.Exists)
			{
				fiIN.Delete();
			}
			return new FileInfo(Str_ZIP.Name);
		}
		public FileInfo Descomprimir(FileInfo fiIN)
		{
			FileStream Str_IN = fiIN.OpenRead();
			// The output name drops everything from the last dot, so data.txt.GZ is restored as
			// data.txt. A path with no dot makes LastIndexOf return -1, and Substring then throws.
			FileStream Str_OUT = File.Create(fiIN.FullName.Substring(0, fiIN.FullName.LastIndexOf('.')));
			using (Str_IN)
			using (Str_OUT)
			using (Stream oZIP = new GZipStream(Str_IN, CompressionMode.Decompress))
			{
				byte[] buffer = new byte[ZIP_BUF];
				int iCuenta;
				while ((iCuenta = oZIP.Read(buffer, 0, buffer.Length)) > 0)
				{
					Str_OUT.Write(buffer, 0, iCuenta);
				}
			}
			Str_IN.Close();
			Str_OUT.Close();
			if (fiIN.Exists)
			{
				fiIN.Delete();
			}
			return new FileInfo(Str_OUT.Name);
		}
		public FileInfo DescomprimirWatermark(FileInfo fiIN)
		{
			FileStream Str_IN = fiIN.OpenRead();
			// The last extension is replaced with .pdf, so doc.GZ becomes doc.pdf. Unlike
			// Descomprimir, this method keeps the compressed input.
			FileStream Str_OUT = File.Create(fiIN.FullName.Substring(0, fiIN.FullName.LastIndexOf('.')) + ".pdf");
			using (Str_IN)
			using (Str_OUT)
			using (Stream oZIP = new GZipStream(Str_IN, CompressionMode.Decompress))
			{
				byte[] buffer = new byte[ZIP_BUF];
				int iCuenta;
				while ((iCuenta = oZIP.Read(buffer, 0, buffer.Length)) > 0)
				{
					Str_OUT.Write(buffer, 0, iCuenta);
				}
			}
			Str_IN.Close();
			Str_OUT.Close();
			return new FileInfo(Str_OUT.Name);
		}
	}
}
namespace EltaRia.Datos
{
	public class Register
	{
		public List<Dato> hDatos = new List<Dato>();
		/// <summary>
		/// Returns the first field whose Campo matches. A missing field yields a new Dato with
		/// empty text that is not added to hDatos, so changing it does not alter the record.
		/// </summary>
		public Dato GetDato(string sCampo)
		{
			foreach (Dato xDat in hDatos)
			{
				if (xDat.Campo == sCampo)
				{
					return xDat;
				}
			}
			return new Dato(sCampo, "");
		}
		/// <summary>
		/// For a known field, only Texto of the first match is updated in place; an unknown field
		/// stores the passed object itself.
		/// </summary>
		public void SetDato(Dato xUpdate)
		{
			Dato xDat = hDatos.Find(xBus => xBus.Campo == xUpdate.Campo);
			if (xDat == null)
			{
				hDatos.Add(xUpdate);
			}
			else
			{
				xDat.Texto = xUpdate.Texto;
			}
		}
		public void SetDatos(List<Dato> hUpdate)
		{
			foreach (Dato xDat in hUpdate)
			{
				SetDato(xDat);
			}
		}
	}
}
namespace EltaRia.Gestion
{
	public class Config
	{
		private Dictionary<string, List<string>> hOptions = new Dictionary<string, List<string>>();
		/// <summary>
		/// A missing file or a read error leaves the options empty or partly filled, without
		/// throwing.
		/// </summary>
		public Config(string sFile)
		{
			FileInfo fileInfo = new FileInfo(sFile);
			if (fileInfo.Exists)
			{
				string sLinea = "";
				StreamReader xReader = null;
				try
				{
					xReader = new StreamReader(sFile);
					while ((sLinea = xReader.ReadLine()) != null)
					{
						if (sLinea.Trim().Length <= 0 || sLinea.Trim()[0] == '#')
						{
							continue;
						}
						string[] xArr = sLinea.Split('=');
						// Only lines with exactly one '=' are used, so "a=b=c" and lines with no
						// '=' are skipped.
						if (xArr.Length == 2)
						{
							// Values returns the stored list itself, so a repeated key appends to
							// it: "ruta=A" followed by "ruta=B" gives Values("ruta") = [A, B].
							List<string> hValores = Values(xArr[0].Trim());
							hValores.Add(xArr[1].Trim());
							if (hOptions.ContainsKey(xArr[0].Trim()))
							{
								hOptions[xArr[0].Trim()] = hValores;
							}
							else
							{
								hOptions.Add(xArr[0].Trim(), hValores);
							}
						}
					}
					xReader.Close();
				}
				catch
				{
					if (xReader != null)
					{
						xReader.Close();
					}
				}
			}
		}
		/// <summary>
		/// Callers get the live stored list; an unknown key gets a fresh empty list.
		/// </summary>
		public List<string> Values(string sKey)
		{
			if (hOptions.ContainsKey(sKey))
			{
				return hOptions[sKey];
			}
			return new List<string>();
		}
	}
	public class Csv
	{
		/// <summary>
		/// Writes the header only when the file does not yet exist. Returns an empty string on
		/// success or when the file is already there, and the exception text otherwise.
		/// </summary>
		public static string Cabecera(string sFIC, string[] vsCAB)
		{
			string result = "";
			if (!File.Exists(sFIC))
			{
				try
				{
					StreamWriter streamWriter = new StreamWriter(sFIC);
					streamWriter.WriteLine(string.Join(";", vsCAB));
					streamWriter.Close();
				}
				catch (Exception ex)
				{
					result = ex.ToString();
				}
			}
			return result;
		}
		/// <summary>
		/// Appends a line only to an existing file, so Cabecera must run first. If the file is
		/// missing, the method returns an error message instead of creating it.
		/// </summary>
		public static string Linea(string sFIC, string[] vsLIN)
		{
			string result = "";
			if (File.Exists(sFIC))
			{
				try
				{
					StreamWriter streamWriter = new StreamWriter(sFIC, true);
					streamWriter.WriteLine(string.Join(";", vsLIN));
					streamWriter.Close();
				}
				catch (Exception ex)
				{
					result = ex.ToString();
				}
			}
			else
			{
				result = "El Fichero de Log CSV NO Existe";
			}
			return result;
		}
	}
}
