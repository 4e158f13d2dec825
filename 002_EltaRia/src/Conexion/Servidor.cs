using System;
using System.Net.Sockets;
using System.Net;
using System.Collections;

namespace EltaRia.Conexion
{
	#region Manejo de eventos (Delegate)
	/// <summary>
	/// Evento generado en el servidor cuando se conecta
	/// a la aplicación. Reportará si la conexión se realizó
	/// correctamente o no. Este evento se genera cuando el panel de 
	/// mandos se conecte o se desconecte.
	/// </summary>
	///	<param name="bOK">
	///	Si la conexión se realizó correctamente
	///	contendrá valor true, en otro caso, false.
	/// </param>
	public delegate void ServidorConectado(Servidor zSER, bool bOK);

	/// <summary>
	/// Evento generado cuando ocurre un fallo en el servidor
	/// </summary>
	///	<param name="sCOD">
	///	Código único de identificación del fallo, también
	///	se utiliza para saber exactamente dónde se detectó
	///	el fallo.
	/// </param>
	///	<param name="sTXT">
	///	Mensaje que explica el fallo.
	/// </param>
	public delegate void ServidorError(Servidor zSER, string sCOD, string sTXT);
	#endregion

	#region Eventos para los Clientes
	/// <summary>
	///	Evento generado cuando algún objetos de tipo cliente
	///	se conecte, se desconecte o falle.
	/// <param name="bOK">
	///	Si la conexión se realizó correctamente
	///	contendrá valor true, en otro caso, false.
	/// </param>
	/// </summary>
	public delegate void ClienteConectado(Cliente zCLI, bool bOK);

	/// <summary>
	///	Evento generado cuando algún objetos de tipo cliente recibe
	///	un mensaje.
	/// </summary>
	///	<param name="sTXT">
	///	Mensaje de texto recibido desde un objeto cliente.
	/// </param>
	public delegate void ClienteMensaje(Cliente zCLI, Mensaje zMSG);

	/// <summary>
	///	Evento generado cuando algún objetos de tipo cliente provoca
	///	un fallo.
	/// </summary>
	///	<param name="sCOD">
	///	Código único de identificación del fallo, también
	///	se utiliza para saber exactamente dónde se detectó
	///	el fallo.
	/// </param>
	///	<param name="sTXT">
	///	Mensaje que explica el fallo.
	/// </param>
	public delegate void ClienteError(Cliente zCLI, string sCOD, string sTXT);

	/// <summary>
	///	Evento generado cuando algún objetos de tipo cliente quiera
	///	reportar o mostrar un mensaje.
	/// </summary>
	///	<param name="sCOD">
	///	Código que el programador asignará cuando genere el evento.
	/// </param>
	///	<param name="sTXT">
	///	Mensaje con información relevante.
	/// </param>
	public delegate void ClienteTrace(Cliente zCLI, string sCOD, string sTXT);
	#endregion

	/// <summary>
	/// TCP listener that accepts client sessions, keeps them in LstCLI and re-raises each client's
	/// events as its own.
	/// </summary>
	public class Servidor
	{
		#region Declaración de eventos
		public event ServidorConectado OnSerConectado = null;
		public event ServidorError OnSerError = null;
		public event ClienteConectado OnCliConectado = null;
		public event ClienteMensaje OnCliMensaje = null;
		public event ClienteError OnCliError = null;
		public event ClienteTrace OnCliTrace = null;
		#endregion

		/// <summary>
		/// Esta variable contiene el socket para el servidor, que es
		/// escuchará en el puerto indicado por el programador.
		/// </summary>
		private Socket SckSER = null;

		/// <summary>
		/// Aquí se guardará la lista de clientes (paneles de mando)
		/// que puedan conectarse al servidor
		/// </summary>
		private ArrayList LstCLI = ArrayList.Synchronized(new ArrayList());

		/// <summary>
		/// Para saber el estado del servidor, recibirá true, cuando tenga
		/// conexión, si no, false.
		/// </summary>
		private bool bConectado = false;

		/// <summary>
		/// Constructor de la clase donde se establecen opciones
		/// a utilizar en posteriores invocaciones de esta clase
		/// </summary>
		public Servidor()
		{
		}

		public bool Conectado
		{
			get
			{
				return this.bConectado;
			}
			set
			{
				this.bConectado = value;
			}
		}

		/// <summary>
		/// This is the live list, not a copy. Removing items here skips RemoveClient and leaves the
		/// client's socket open.
		/// </summary>
		public ArrayList Clientes
		{
			get { return this.LstCLI; }
		}

		#region Eventos propios del servidor
		/// <summary>
		/// Se guardará el estado del servidor y se lanzará el evento
		/// que conoce si el servidor se conectó o no.
		/// </summary>
		/// <param name="bOK">
		/// True con la conexión realizada correctamente o False si falló.
		/// </param>
		protected void Event_SerConectado(bool bOK)
		{
			// SETEAR ESTADO DEL SERVIDOR
			this.bConectado = bOK;
			// SI EXISTE EL EVENTO LO LANZO
			if (OnSerConectado != null)
			{
				OnSerConectado(this, bOK);
			}
		}

		/// <summary>
		/// Se lanzará el evento que conocerá los mensajes de error
		/// del servidor.
		/// </summary>
		/// <param name="sCOD">
		/// Código único de identificación del fallo, también
		/// se utiliza para saber exactamente dónde se detectó
		/// el fallo.
		/// </param>
		///	<param name="sTXT">
		///	Mensaje que explica el fallo.
		/// </param>
		protected void Event_SerError(string sCOD, string sTXT)
		{
			// SI EXISTE EL EVENTO LO LANZO
			if (OnSerError != null)
			{
				OnSerError(this, sCOD, sTXT);
			}
		}
		#endregion

		/// <summary>
		/// Establecerá una conexión TCP para liegar peticiones
		/// de tipo cliente (paneles de mando) en el puerto seleccionado
		/// por el programador.
		/// </summary>
		/// <param name="iPort">
		/// Será el puerto por donde se comunicará el servidor
		/// y sus clientes es decir para enviar y recibir información.
		/// </param>
		public void Conectar(int iPort)
		{
			try
			{
				// DESCONECTAR, POR SI ACASO, LA VARIABLE SOCKET
				if (SckSER != null)
				{
					// Rebinding the same port needs the old listener closed first. Its clients are
					// disconnected and dropped from the list. SckSER is cleared before the close, so
					// the old listener's pending accept is ignored by its callback.
					foreach (Cliente zCLI in LstCLI.ToArray()) zCLI.Desconectar(true);
					Socket SckANT = SckSER;
					SckSER = null;
					SckANT.Close();
					LstCLI.Clear();
				}

				// CREAR DIRECCIÓN PARA CONECTARSE, ACEPTANDO LAS PETICIONES DE TODAS LAS IP'S
				IPEndPoint iEnd = new IPEndPoint(IPAddress.Any, iPort);

				// CONFIGURACIÓN INICIAL DEL SOCKET
				SckSER = new Socket(AddressFamily.InterNetwork,
					SocketType.Stream, ProtocolType.Tcp);
				// Accepts complete on thread-pool callbacks, so LstCLI is touched from those
				// threads as well as from the caller's: it is a synchronized list.
				SckSER.Blocking = false;
				SckSER.NoDelay = true;

				// BIND
				SckSER.Bind(iEnd);

				// COMESAR A ESCUCHAR A LOS CLIENTES QUE SE CONECTEN
				SckSER.Listen(Global.SCK_BAK);
				// Only one accept is pending at a time; each callback queues the next one. The
				// listener goes with it, so a callback of a listener already replaced is ignored.
				SckSER.BeginAccept(new AsyncCallback(Aceptar_CallBack), SckSER);

				// INDICAR QUE SE CONECTÓ CORRECTAMENTE
				this.Event_SerConectado(true);
			}
			catch (Exception ex)
			{
				// Desconectar only tears down sockets when bConectado is true, so the listener of
				// a failed start is closed here.
				this.Event_SerError("SR02", ex.Message);
				if (SckSER != null) SckSER.Close();
				this.Desconectar();
			}
		}

		/// <summary>
		/// Desconectará el servidor y a todos los clientes conectados.
		/// </summary>
		public void Desconectar()
		{
			// SI ESTÁ CONECTADO PARO EL SERVIDOR Y CLIENTES
			if (bConectado && SckSER != null)
			{
				// Each client is taken out of the list before it is disconnected, so handlers
				// raised during the disconnect no longer find it there. Errors are ignored so one
				// client cannot stop the loop; since removal comes first, the loop still ends.
				while (LstCLI.Count > 0)
				{
					try
					{
						if (LstCLI[0] != null)
						{
							Cliente zCLI = (Cliente)LstCLI[0];
							LstCLI.RemoveAt(0);
							zCLI.Desconectar(true);
						}
						else
						{
							LstCLI.RemoveAt(0);
						}
					}
					catch
					{
					}
				}

				// CERRAR SOCKET 
				try
				{
					SckSER.Close();
				}
				catch
				{
				}
				SckSER = null;

				// INDICAR QUE SE DESCONECTÓ
				this.Event_SerConectado(false);
			}

			// The list is cleared even when the server was not connected.
			this.LstCLI.Clear();
		}

		/// <summary>
		/// Responde si existe el cliente a través del código de sesión
		/// </summary>
		public bool IsSesion(string sSES)
		{
			try
			{
				// If another thread changes the list during the loop, foreach throws. The error is
				// reported and the method returns false.
				foreach (Cliente zCLI in LstCLI)
				{
					if (zCLI != null && zCLI.User.sSES == sSES)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				this.Event_SerError("SR20", ex.Message);
			}

			return false;
		}

		/// <summary>
		/// Responde si existe el cliente a través del usuario
		/// </summary>
		public bool IsUser(string sUSU)
		{
			try
			{
				foreach (Cliente zCLI in LstCLI)
				{
					// Only validated sessions (bVAL) count as a match.
					if (zCLI != null && zCLI.User.sUSU == sUSU && zCLI.User.bVAL)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				this.Event_SerError("SR21", ex.Message);
			}

			return false;
		}

		/// <summary>
		/// Responde si existe el cliente a través del usuario
		/// </summary>
		public bool IsUser(string sUSU, string sORD)
		{
			try
			{
				foreach (Cliente zCLI in LstCLI)
				{
					if (zCLI != null && zCLI.User.sUSU == sUSU
						&& zCLI.User.sORD == sORD && zCLI.User.bVAL)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				this.Event_SerError("SR22", ex.Message);
			}

			return false;
		}

		/// <summary>
		/// Responde si existe el cliente a través del ordenador
		/// </summary>
		public bool IsOrdenador(string sORD)
		{
			try
			{
				foreach (Cliente zCLI in LstCLI)
				{
					if (zCLI != null && zCLI.User.sORD == sORD
						&& zCLI.User.bVAL)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				// This reuses code SR20, also used by IsSesion, so the code alone does not say
				// which lookup failed.
				this.Event_SerError("SR20", ex.Message);
			}

			return false;
		}

		/// <summary>
		/// Devuelve un cliente contra la información pasada
		/// </summary>
		/// <param name="sUSU">Código de usuario o bien código de licencia</param>
		/// <param name="sORD">Código del ordenador</param>
		/// <returns>El cliente es su ultimo registro validado</returns>
		public Cliente GetClient(string sUSU, string sORD)
		{
			try
			{
				// An empty sORD matches any computer for that user. The first match in list order
				// is returned.
				foreach (Cliente zCLI in LstCLI)
				{
					// SÓLO MIRA USUARIO
					if (zCLI != null && zCLI.User.sUSU == sUSU && sORD == "")
						return zCLI;

					// MIRA USUARIO Y ORDENADOR
					if (zCLI != null && zCLI.User.sUSU == sUSU
						&& zCLI.User.sORD == sORD)
						return zCLI;
				}
			}
			catch (Exception ex)
			{
				this.Event_SerError("SR08", ex.Message);
			}

			return null;
		}

		/// <summary>
		/// Elimina un cliente de la lista de conexiones, además de desconectar
		/// el Socket correspondiente.
		/// </summary>
		/// <param name="CLI">Cliente a eliminar</param>
		public bool RemoveClient(Cliente zCLI)
		{
			bool bOK = true;

			try
			{
				// The client leaves the list before Desconectar(false), so handlers raised by the
				// disconnect do not see it. A null argument returns true and does nothing.
				if (zCLI != null)
				{
					// QUITAR CLIENTE DE LA LISTA
					this.LstCLI.Remove(zCLI);

					// DESCONECTAR LA CONEXIÓN
					zCLI.Desconectar(false);
				}
			}
			catch (Exception ex)
			{
				bOK = false;
				this.Event_SerError("SR04", ex.Message);
			}
			return bOK;
		}

		/// <summary>
		/// Elimina un cliente de la lista de conexiones, además de desconectar
		/// el Socket correspondiente.
		/// </summary>
		///	<param name="sUSU">
		///	Identificador del usuario registrado
		/// o bien la licencia
		/// </param>
		///	<param name="sORD">
		///	Identificador del ordenador y/o puntero registrado
		/// </param>
		public bool RemoveClient(string sUSU, string sORD)
		{
			try
			{
				foreach (Cliente zCLI in LstCLI)
				{
					if (zCLI != null && zCLI.User.sUSU == sUSU && zCLI.User.sORD == sORD)
					{
						// Returning right after the removal avoids continuing a foreach over a
						// changed list. Only the first match is removed.
						RemoveClient(zCLI);
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				this.Event_SerError("SR05", ex.Message);
			}
			return false;
		}

		public bool RemoveClient(string sUSU, string sORD, bool bVAL)
		{
			try
			{
				foreach (Cliente zCLI in LstCLI)
				{
					if (zCLI != null && zCLI.User.sUSU == sUSU
						&& zCLI.User.sORD == sORD && zCLI.User.bVAL == bVAL)
					{
						RemoveClient(zCLI);
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				this.Event_SerError("SR05", ex.Message);
			}
			return false;
		}

		public bool RemoveClient(string sSES)
		{
			try
			{
				foreach (Cliente zCLI in LstCLI)
				{
					if (zCLI != null && zCLI.User.sSES == sSES)
					{
						RemoveClient(zCLI);
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				this.Event_SerError("SR05", ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Mira la fecha de conexión. Si ha pasado el tiempo previsto
		/// se fuerza la desconexión del cliente.
		/// </summary>
		/// <param name="iMin">Minutos permitidos de desconexión</param>
		public void RemoveLongTime(double iMin)
		{

			// A client expires when FechaInicio plus iMin minutes is earlier than now. For
			// example, a session started at 10:00 with iMin 30 is removed after 10:30. Any
			// exception ends the sweep without a report.
			try
			{
				// FECHA PARA COMPARAR
				DateTime fCOM = DateTime.Now;

				// RECORRO LOS CLIENTES
				for (int i = 0; i < LstCLI.Count; i++)
				{
					// SI ES NULL QUITO
					if (LstCLI[i] == null)
					{
						// Removing at i moves the next entry into i, so i steps back to check it.
						LstCLI.RemoveAt(i--);
					}
					else
					{
						// OBTENGO LA FECHA DE CADA CLIENTE
						DateTime fCLI = ((Cliente)LstCLI[i]).FechaInicio;

						// LE SUMO LOS MINUTOS INDICADOS
						fCLI = fCLI.AddMinutes(iMin);

						// COMPARO
						if (fCLI.Ticks < fCOM.Ticks)
						{
							// RemoveClient also shortens the list, so i steps back the same way.
							RemoveClient((Cliente)LstCLI[i--]);
						}
					}
				} // END FOR

			} // END TRY
			catch
			{
			}

		}

		#region Servidor en segundo plano
		/// <summary>
		/// Aceptará las peticiones de los clientes (paneles de mando)
		/// </summary>
		private void Aceptar_CallBack(IAsyncResult IarCB)
		{
			try
			{
				// SETEO QUE SU CONEXIÓN YA VA A TERMINAR
				if (SckSER != null && IarCB.AsyncState == SckSER)
				{
					// EndAccept throws once the listener has been closed. The outer catch then
					// calls Desconectar.
					Socket SckCLI = SckSER.EndAccept(IarCB);
					SckCLI.Blocking = false;
					SckCLI.NoDelay = true;

					// ASOCIAR EVENTOS DEL CLIENTE
					Cliente zCLI = new Cliente();
					zCLI.OnCliConectado += new ClienteConectado(this.CLI_OnCliConectado);
					zCLI.OnCliMensaje += new ClienteMensaje(this.CLI_OnCliMensaje);
					zCLI.OnCliError += new ClienteError(this.CLI_OnCliError);
					zCLI.OnCliTrace += new ClienteTrace(this.CLI_OnCliTrace);

					// ASOCIAR
					try
					{
						// The client is added before Conectar, so events raised during Conectar
						// can find it. If Conectar fails, it is removed again.
						LstCLI.Add(zCLI);
						zCLI.Conectar(SckCLI,Global.Sesion());
					}
					catch
					{
						// QUITAR SI ALGO SALIÓ MAL
						RemoveClient(zCLI);
					}

					// Y SE QUEDA ESCUCHANDO PARA NUEVOS USUARIOS (BUCLE)
					SckSER.BeginAccept(new AsyncCallback(Aceptar_CallBack), SckSER);
				}
			}
			catch
			{
				// SI SE DESCONECTÓ EN ALGÚN MOMENTO HAY QUE VOLVER A CONECTAR
				Desconectar();
			}
		}
		#endregion

		#region ZONA DE CALLBACK DE LOS CLIENTES
		/// <summary>
		/// Este callback se produce cuando se cambia el estado de la
		/// conexión de un cliente (panel de mando indistitamente)
		/// </summary>
		///	<param name="bOK">
		///	Si la conexión del cliente se produjo correctamente
		///	o no.
		/// </param>
		private void CLI_OnCliConectado(Cliente zCLI, bool bOK)
		{
			if (OnCliConectado != null)
			{
				// SE REENVÍA EL EVENTO RECIBIDO
				OnCliConectado(zCLI, bOK);
			}

			// SE QUEDA EN EL SERVIDOR EL CAMBIO DE ESTADO DEL CLIENTE
			// SÓLO SI EL CLIENTE SE DESCONECTÓ
			if (!bOK)
			{
				RemoveClient(zCLI);
			}
		}

		/// <summary>
		/// Este callback se produce cuando el cliente (panel de mandos)
		/// recibe algún mensaje.
		/// </summary>
		///	<param name="sTXT">
		///	El mensaje de texto que contiene el mensaje
		/// </param>
		private void CLI_OnCliMensaje(Cliente zCLI, Mensaje zMSG)
		{
			if (OnCliMensaje != null)
			{
				// SIMPLEMENTE SE REENVÍA EL EVENTO PRODUCIDO
				OnCliMensaje(zCLI, zMSG);
			}
		}

		/// <summary>
		/// Este callback se produce cuando cualquier cliente (panel de mando)
		/// genere un error.
		/// </summary>
		///	<param name="sCOD">
		///	Código único de identificación del fallo, también
		///	se utiliza para saber exactamente dónde se detectó
		///	el fallo.
		/// </param>
		///	<param name="sTXT">
		///	Mensaje que explica el fallo.
		/// </param>
		private void CLI_OnCliError(Cliente zCLI, string sCOD, string sTXT)
		{
			if (OnCliError != null)
			{
				// SIMPLEMENTE REENVÍO EL EVENTO QUE SE GENERÓ
				OnCliError(zCLI, sCOD, sTXT);
			}
		}

		/// <summary>
		/// Este callback se produuce cuando se necesita mostrar algún
		/// mensaje de utilidad desde el cliente (panel de mandos).
		/// </summary>
		///	<param name="sCOD">
		///	Código que el programador asignará cuando genere el evento.
		/// </param>
		///	<param name="sTXT">
		///	Mensaje con información relevante.
		/// </param>
		private void CLI_OnCliTrace(Cliente zCLI, string sCOD, string sTXT)
		{
			if (OnCliTrace != null)
			{
				// SIMPLEMENTE SE REENVIARÁ EL INFORME DE TRAZA
				OnCliTrace(zCLI, sCOD, sTXT);
			}
		}

		#endregion ZONA DE CALLBACK DE LOS CLIENTES
	}
}
