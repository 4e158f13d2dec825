using System.Net.NetworkInformation;

namespace EltaRia.Conexion
{
	/// <summary>
	/// Reports whether a host answers an ICMP echo within iTIM milliseconds, 3000 by default.
	/// </summary>
	public class Pings
	{
		/// <summary>
		/// Ping utilizará esta variable, puede variarse
		/// </summary>
		private Ping zPIN = null;
		private int iTIM = 3000;

		/// <summary>
		/// Constructor de la clase donde se establecen opciones
		/// a utilizar en posteriores invocaciones de esta clase
		/// </summary>
		public Pings()
		{
			zPIN = new Ping();
		}

		public Pings(int iTIM)
		{
			zPIN = new Ping();
			this.iTIM = iTIM;
		}

		public bool Enviar(string sIP)
		{

			// For some failures, such as a host name that cannot be resolved, Send throws instead
			// of returning a status.
			PingReply pr = zPIN.Send(sIP, iTIM);

			if (pr.Status == IPStatus.Success)
			{
				return true;
			}

			return false;
		}
	}
}
