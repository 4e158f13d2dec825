/*
 * Runs one TCP peer of a length-prefixed message protocol, either by connecting out through
 * Conectar with a host or endpoint, or by adopting a socket that is already connected. Outgoing
 * text and optional binary payloads are framed by Inflate and sent asynchronously. Incoming bytes
 * land in BtBUF, and Recibir_CallBack hands each chunk to Deflate, which rebuilds whole messages
 * across chunk boundaries and raises OnCliMensaje. A timer shares the idle state in eEST with the
 * send and receive paths: it probes quiet links with "@" and closes a link whose probe cannot be
 * sent. Desconectar tears everything down and is reached from errors, from a received "@$" and
 * from the finalizer, among other callers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;

namespace EltaRia.Conexion
{
    /// <summary>
    /// Progress callback: iTOT is the total size in bytes of the packet being received, header
    /// included, and iPOS is how many of those bytes have arrived; Event_CliBytes never passes an
    /// iPOS above iTOT.
    /// </summary>
    public delegate void ClienteBytes(Cliente xCliente, Int32 iTOT, Int32 iPOS);

    //-----------------------------------------------------------
    public class Cliente
    {
        /// <summary>
        /// Events can be raised from socket callbacks and from the timer tick, which run on
        /// thread-pool threads, so a handler that touches UI must marshal to its own thread.
        /// </summary>
        public event ClienteConectado OnCliConectado;
        public event ClienteMensaje OnCliMensaje;
        public event ClienteError OnCliError;
        public event ClienteBytes OnCliBytes;
        public event ClienteTrace OnCliTrace;

        /// <summary>
        /// Header layout: 8 bytes, with the text length as an Int32 at offset POS_TXT and the file
        /// length as an Int32 at offset POS_FIC.
        /// </summary>
        private const Int32 LEN_CAB = 8;
        private const Int32 POS_TXT = 0;
        private const Int32 POS_FIC = 4;

        private System.Timers.Timer TimOKI;
        private Usuario xUser = new Usuario();
        private Telnet xTelnet = null;
        private Object oObject = null;

        /// <summary>
        /// Idle state shared by the timer and the send and receive paths: any traffic sets OKI,
        /// each timer tick advances it, and DEL marks a link to be closed.
        /// </summary>
        private SCK_EST eEST = SCK_EST.OKI;
        /// <summary>
        /// Receive buffer reused by every BeginReceive; the next read is posted only after Deflate
        /// has consumed the current contents.
        /// </summary>
        private Byte[] BtBUF = new Byte[Global.SCK_BUF];
        private Socket SckCB = null;
        private DateTime DtINI = DateTime.Now;
        private DateTime DtFIN = DateTime.Now;
        /// <summary>
        /// Running byte counters for the whole client; neither IniciarPaquete nor a reconnect
        /// resets them.
        /// </summary>
        private Int64 iENV = 0;
        private Int64 iREC = 0;

        private Boolean bConectado = false;
        private Int32 iCAB = 0; //--POSITION DATA RECEIVED IN CABECERA.
        private Int32 iTXT = 0; //--POSITION DATA RECEIVED IN TEXTO.
        private Int32 iFIC = 0; //--POSITION DATA RECEIVED IN FICHERO.
        private Int32 lTXT = 0; //--LENGTH OF TEXT DATA IN THIS MSG.
        private Int32 lFIC = 0; //--LENGTH OF FILE DATA IN THIS MSG.
        private Int32 lBYT = 0; //--BYTES RECIBIDOS POR BLOQUE LEIDO [lTXT + lFIC + LEN_CAB].
        private Byte[] BtCAB = new Byte[LEN_CAB];
        private StringBuilder sbTXT = new StringBuilder();
        private MemoryStream msFIC = new MemoryStream();
        /// <summary>
        /// Message being assembled. IniciarPaquete replaces it with a new instance, so a reference
        /// taken before that stays intact.
        /// </summary>
        private Mensaje zMSG = null;

        //-------------------------------------------------------
        public Cliente()
        {
        }

        //-------------------------------------------------------
        public Cliente(Socket SckCB)
        {
            this.SckCB = SckCB;
        }

        //-------------------------------------------------------
        private void IniciarEstado()
        {
            // Closing any previous timer first keeps a reconnect from leaving two timers ticking
            // against the same client.
            if (TimOKI != null) TimOKI.Close();
            TimOKI = new System.Timers.Timer();
            TimOKI.Interval = 3553;
            TimOKI.Elapsed += new ElapsedEventHandler(TimOKI_Elapsed);
            TimOKI.Enabled = true;
        }

        //-------------------------------------------------------
        private void IniciarPaquete()
        {
            // Resets the receive parser so the next byte is read as the start of a header; it runs
            // after each complete message, on errors, and on connect and disconnect. It also
            // reports 0 of 100 to OnCliBytes so progress displays drop back to empty.
            iCAB = 0;
            iTXT = 0;
            iFIC = 0;
            lTXT = 0;
            lFIC = 0;
            lBYT = 0;
            sbTXT = new StringBuilder();
            msFIC = new MemoryStream();
            zMSG = new Mensaje();
            //-----------------------
            this.Event_CliBytes(100, 0);
        }

        //-------------------------------------------------------
        public Boolean Conectado
        {
            set { bConectado = value; }
            get { return bConectado; }
        }

        //-------------------------------------------------------
        public Boolean Validado
        {
            // The validated flag lives on the Usuario object, so replacing User through its setter
            // also replaces this flag.
            set { User.bVAL = value; }
            get { return User.bVAL; }
        }

        //-------------------------------------------------------
        public SCK_EST Estado
        {
            set { eEST = value; }
            get { return eEST; }
        }

        //-------------------------------------------------------
        public Usuario User
        {
            get { return xUser; }
            set { xUser = value; }
        }

        //-------------------------------------------------------
        public Telnet Telnet
        {
            get { return xTelnet; }
            set { xTelnet = value; }
        }

        //-------------------------------------------------------
        public Object Objeto
        {
            get { return oObject; }
            set { oObject = value; }
        }

        //-------------------------------------------------------
        public String IPPrivada
        {
            get
            {
                // Returns an empty string when there is no socket or its local endpoint cannot be
                // read, for example after the socket has been closed.
                if (SckCB != null)
                {
                    try
                    {
                        return SckCB.LocalEndPoint.ToString();
                    }
                    catch
                    {
                        return "";
                    }
                }
                return "";
            }
        }

        //-------------------------------------------------------
        public String IPPublica
        {
            get
            {
                if (SckCB != null)
                {
                    return SckCB.RemoteEndPoint.ToString();
                }
                return "";
            }
        }

        //-------------------------------------------------------
        public DateTime FechaInicio
        {
            get { return DtINI; }
        }

        //-------------------------------------------------------
        public DateTime FechaFin
        {
            get { return DtFIN; }
        }

        //-------------------------------------------------------
        public Int64 BytesRecibidos
        {
            get { return iREC; }
        }

        //-------------------------------------------------------
        public Int64 BytesEnviados
        {
            get { return iENV; }
        }

        //-------------------------------------------------------
        protected void Event_CliConectado(Boolean bOK)
        {
            bConectado = bOK;
            if (OnCliConectado != null)
            {
                OnCliConectado(this, bOK);
            }
        }

        //-------------------------------------------------------
        protected void Event_CliMensaje(Mensaje zMSG)
        {
            if (OnCliMensaje != null)
            {
                OnCliMensaje(this, zMSG);
            }
        }

        //-------------------------------------------------------
        protected void Event_CliBytes(Int32 iTOT, Int32 iPOS)
        {
            // A zero total is ignored. When more bytes have arrived than the header announced (for
            // example 2048 received while only the 8 header bytes are known), the total is raised
            // to the position, so consumers see 2048 of 2048.
            if ((OnCliBytes != null) && (iTOT != 0))
            {
                if (iPOS > iTOT)
                {
                    iTOT = iPOS;
                }
                OnCliBytes(this, iTOT, iPOS);
            }
        }

        //-------------------------------------------------------
        protected void Event_CliError(String sCOD, String sTXT)
        {
            if (OnCliError != null)
            {
                OnCliError(this, sCOD, sTXT);
            }
        }

        //-------------------------------------------------------
        protected void Event_CliTrace(String sCOD, String sTXT)
        {
            if (OnCliTrace != null)
            {
                OnCliTrace(this, sCOD, sTXT);
            }
        }

        //-------------------------------------------------------
        ~Cliente()
        {
            // Finalization runs Desconectar(true), which tries to send the closing marker if the
            // client still counts as connected.
            this.Desconectar(true);
        }

        //-------------------------------------------------------
        public void Conectar(String sSerIP, Int32 iPort)
        {
            IPEndPoint EndIP = null;

            // A host whose first dotted part parses as an integer is treated as an IP literal;
            // anything else, including a literal that IPAddress.Parse rejects, falls through to a
            // DNS lookup.
            String[] xIP = sSerIP.Split('.');
            try
            {
                Int32 iLVL = Int32.Parse(xIP[0]);
                EndIP = new IPEndPoint(IPAddress.Parse(sSerIP), iPort);
            }
            catch
            {
                IPHostEntry IPH = Dns.GetHostEntry(sSerIP);
                // When DNS returns several addresses, the last one in the list is used.
                Int32 iI = IPH.AddressList.Length - 1;
                EndIP = new IPEndPoint(IPH.AddressList[iI], iPort);
            }
            this.Conectar(EndIP);
        }

        //-------------------------------------------------------
        public void Conectar(IPEndPoint EndIP)
        {
            xUser.bVAL = false;

            try
            {
                if (SckCB != null)
                {
                    SckCB.Close();
                    SckCB = null;
                }

                DtINI = DateTime.Now;
                // Parser and timer are reset before the connect starts, so a stale partial message
                // or an old timer cannot carry over into the new connection.
                this.IniciarPaquete();
                this.IniciarEstado();

                SckCB = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Non-blocking with NoDelay, so small packets such as keep-alive probes go out
                // without Nagle batching; the connect completes in Conectar_CallBack.
                SckCB.Blocking = false;
                SckCB.NoDelay = true;
                SckCB.BeginConnect(EndIP, new AsyncCallback(Conectar_CallBack), null);
            }
            catch (Exception xE)
            {
                this.Event_CliTrace("CL01", xE.StackTrace);
                this.Desconectar(false);
            }
        }

        //-------------------------------------------------------
        public void Conectar(Socket SckCB, String sSES)
        {
            // Adopts an already connected socket, stores the session id on the user and starts the
            // receive loop at once; unlike the outgoing path, the connected event is raised
            // synchronously on the calling thread.
            try
            {
                this.IniciarPaquete();
                this.IniciarEstado();

                DtINI = DateTime.Now;
                xUser.bVAL = false;
                this.SckCB = SckCB;
                xUser.sSES = sSES;
                SckCB.BeginReceive(BtBUF, 0, BtBUF.Length, SocketFlags.None, new AsyncCallback(Recibir_CallBack), null);
                this.Event_CliConectado(true);
                eEST = SCK_EST.OKI;
            }
            catch (Exception xE)
            {
                this.Event_CliTrace("CL02", xE.StackTrace);
                this.Desconectar(false);
            }
        }

        //-------------------------------------------------------
        public void Desconectar()
        {
            this.Desconectar(false);
        }

        //-------------------------------------------------------
        public void Desconectar(Boolean bEnv)
        {
            // Teardown order: mark DEL, reset the parser, stop the timer, optionally send the
            // closing marker, close the socket, and only then raise the disconnected event, so
            // handlers see a client that is already fully closed.
            eEST = SCK_EST.DEL;
            DtFIN = DateTime.Now;
            this.IniciarPaquete();

            if (TimOKI != null)
            {
                try
                {
                    TimOKI.Close();
                    TimOKI.Dispose();
                }
                catch
                {
                }
                TimOKI = null;
            }

            if (SckCB != null)
            {
                try
                {
                    // The closing marker "@$" is sent synchronously because the socket is closed
                    // right after; a receiving Cliente disconnects itself in Deflate when it gets
                    // this text.
                    if ((bEnv == true) && (bConectado == true))
                    {
                        Byte[] BtPQT = this.Inflate("@$", null);
                        SocketError eERR;
                        SckCB.Send(BtPQT, 0, BtPQT.Length, SocketFlags.None, out eERR);
                    }
                    SckCB.Close();
                }
                catch
                {
                }
                SckCB = null;
            }

            // Event_CliConectado(false) also clears bConectado, so a second Desconectar call does
            // not raise the event again.
            if (bConectado == true)
            {
                this.Event_CliConectado(false);
            }
        }

        //-------------------------------------------------------
        private void TimOKI_Elapsed(object sender, EventArgs e)
        {
            // Tick one moves OKI to KAO. Tick two sets DEL and sends the "@" probe, but Enviar
            // resets the state to OKI when the send starts, so the cycle begins again. The DEL
            // branch is reached on a later tick only when that send threw and Enviar left DEL in
            // place. Incoming or outgoing traffic between ticks puts the state back to OKI.
            if (SckCB != null)
            {
                try
                {
                    switch (eEST)
                    {
                        case SCK_EST.OKI:
                            eEST = SCK_EST.KAO;
                            break;
                        case SCK_EST.KAO:
                            eEST = SCK_EST.DEL;
                            this.Enviar("@");
                            break;
                        case SCK_EST.DEL:
                            this.Desconectar(true);
                            break;
                    }
                }
                catch
                {
                    this.Desconectar(true);
                }
            }
        }

        //-------------------------------------------------------
        public Boolean Enviar(StringBuilder sbTXT)
        {
            return this.Enviar(sbTXT.ToString());
        }

        //-------------------------------------------------------
        public Boolean Enviar(String sTXT)
        {
            return this.Enviar(sTXT, null);
        }

        //-------------------------------------------------------
        public Boolean Enviar(String sTXT, Byte[] BtFIC)
        {
            // An empty text sends nothing and returns false, even when a file payload is given.
            if (sTXT != "")
            {
                Byte[] BtPQT = this.Inflate(sTXT, BtFIC);
                if (BtPQT != null)
                {
                    return this.Enviar(BtPQT);
                }
            }
            return false;
        }

        //-------------------------------------------------------
        public Boolean Enviar(Byte[] BtPQT)
        {
            Boolean bACK = false;

            try
            {
                eEST = SCK_EST.OKI;
                // The byte counter and the true result mean the send was started, not that it
                // completed; completion and failure are handled in Enviar_CallBack. With no socket
                // the call throws inside the try, which sets DEL and returns false.
                iENV += BtPQT.Length;
                SckCB.BeginSend(BtPQT, 0, BtPQT.Length, SocketFlags.None, new AsyncCallback(Enviar_CallBack), null);
                bACK = true;
            }
            catch (Exception xE)
            {
                eEST = SCK_EST.DEL;
                this.Event_CliTrace("CL05", xE.StackTrace);
            }

            return bACK;
        }

        //-------------------------------------------------------
        private void Conectar_CallBack(IAsyncResult IarCB)
        {
            try
            {
                // Success marks the link active, raises the connected event and starts the receive
                // loop; any failure is reported to OnCliError as CL00 and tears the client down.
                SckCB.EndConnect(IarCB);
                eEST = SCK_EST.OKI;
                this.Event_CliConectado(true);
                SckCB.BeginReceive(BtBUF, 0, BtBUF.Length, SocketFlags.None, new AsyncCallback(Recibir_CallBack), null);
            }
            catch (Exception xE)
            {
                this.Event_CliError("CL00", "Conexion NO Disponible");
                this.Event_CliTrace("CL00", xE.StackTrace);
                this.Desconectar(false);
            }
        }

        //-------------------------------------------------------
        private void Enviar_CallBack(IAsyncResult IarCB)
        {
            try
            {
                eEST = SCK_EST.OKI;
                SckCB.EndSend(IarCB);
            }
            catch
            {
                this.Desconectar(true);
            }
        }

        //-------------------------------------------------------
        private void Recibir_CallBack(IAsyncResult IarCB)
        {
            if (IarCB != null)
            {
                try
                {
                    // The next BeginReceive is posted only after Deflate returns, because BtBUF is
                    // shared and would otherwise be overwritten while it is being parsed.
                    Int32 iLEN = SckCB.EndReceive(IarCB);
                    if (iLEN > 0)
                    {
                        eEST = SCK_EST.OKI;
                        iREC += iLEN;
                        // lBYT counts the bytes of the packet in progress. The report below is
                        // made before Deflate parses the chunk, so for a new packet the total is
                        // still just the header size until the header is decoded.
                        lBYT += iLEN;
                        //------------------------------
                        this.Event_CliBytes(LEN_CAB + lTXT + lFIC, lBYT);
                        this.Deflate(BtBUF, iLEN);
                        SckCB.BeginReceive(BtBUF, 0, BtBUF.Length, SocketFlags.None, new AsyncCallback(Recibir_CallBack), null);
                    }
                    else
                    {
                        //--0 BYTES: EL OTRO EXTREMO HA CERRADO.
                        this.Desconectar(false);
                    }
                }
                catch
                {
                    this.Desconectar(true);
                }
            }
        }

        //-------------------------------------------------------
        private Byte[] Inflate(String sTXT, Byte[] BtFIC)
        {
            // Builds one packet: a 4-byte text length, a 4-byte file length (0 without a file),
            // the text as one byte per character, then the file bytes. Example: "HOLA" without a
            // file gives 12 bytes, 04 00 00 00 | 00 00 00 00 | H O L A, on a little-endian
            // machine.
            Byte[] BtPQT = null;

            try
            {
                Byte[] BtTXT = BitConverter.GetBytes(sTXT.Length);
                Byte[] BtFIL = null;
                if (BtFIC == null)
                {
                    BtFIL = BitConverter.GetBytes(0);
                    BtPQT = new Byte[LEN_CAB + sTXT.Length];
                }
                else
                {
                    BtFIL = BitConverter.GetBytes(BtFIC.Length);
                    BtPQT = new Byte[LEN_CAB + sTXT.Length + BtFIC.Length];
                }

                Int32 iPOS = 0;
                foreach (Byte BtDAT in BtTXT)
                {
                    BtPQT[iPOS++] = BtDAT;
                }
                foreach (Byte BtDAT in BtFIL)
                {
                    BtPQT[iPOS++] = BtDAT;
                }
                for (Int32 iPOS2 = 0; iPOS2 < sTXT.Length; iPOS2++)
                {
                    try
                    {
                        // A character above 255 cannot become a single byte, so Convert.ToByte
                        // throws and '%' is sent instead; this keeps the byte count equal to the
                        // header's text length.
                        BtPQT[iPOS] = Convert.ToByte(sTXT[iPOS2]);
                    }
                    catch
                    {
                        BtPQT[iPOS] = Convert.ToByte('%');
                    }
                    iPOS++;
                }
                if (BtFIC != null)
                {
                    foreach (Byte BtDAT in BtFIC)
                    {
                        BtPQT[iPOS++] = BtDAT;
                    }
                }
            }
            catch (Exception xE)
            {
                // On failure the client is disconnected and whatever BtPQT holds is returned,
                // which is null if the error came before it was allocated.
                this.Event_CliError("CL04", xE.Message);
                this.Event_CliTrace("CL04", xE.StackTrace);
                this.Desconectar(true);
            }

            return BtPQT;
        }

        //-------------------------------------------------------
        private void Deflate(Byte[] BtMSG, Int32 iLEN)
        {
            try
            {
                // Walks the received bytes through three stages kept in fields (header, text,
                // file), so a message may span many chunks and one chunk may hold several
                // messages. Example: a 12-byte "HOLA" packet split 5+7 fills 5 header bytes from
                // the first chunk, then 3 more header bytes and the 4 text bytes from the second.
                Int32 iI = 0;
                while (iI < iLEN)
                {
                    //--COPY HEADER TO BUFFER LEN_CAB BYTES.
                    if (iCAB < LEN_CAB)
                    {
                        while ((iCAB < LEN_CAB) && (iI < iLEN))
                        {
                            BtCAB[iCAB++] = BtMSG[iI++];
                            //----------------------------
                            if (iCAB == LEN_CAB)
                            {
                                //--READ MESSAGE LENGTH.
                                lTXT = BitConverter.ToInt32(BtCAB, POS_TXT);
                                // BitConverter uses the machine's byte order, matching how Inflate
                                // wrote the header.
                                lFIC = BitConverter.ToInt32(BtCAB, POS_FIC);
                                //--------------------------------
                                this.Event_CliBytes(LEN_CAB + lTXT + lFIC, lBYT);
                            }
                        }
                    }

                    //--COPY TEXT DATA TO BUFFER MSG.
                    if (lTXT > 0)
                    {
                        while ((iTXT < lTXT) && (iI < iLEN))
                        {
                            // Each byte becomes the char with the same code (0-255), the reverse
                            // of Inflate's byte conversion.
                            sbTXT.Append(Convert.ToChar(BtMSG[iI++]));
                            iTXT++;
                        }
                    }
                    //--COPY BINARY DATA TO BUFFER MSG.
                    if (lFIC > 0)
                    {
                        while ((iFIC < lFIC) && (iI < iLEN))
                        {
                            msFIC.WriteByte(BtMSG[iI++]);
                            iFIC++;
                        }
                    }
                    //--CHECK IF COMPLETED MESSAGE HAS BEEN RECEIVED SUCCESSFULLY.
                    if ((iCAB == LEN_CAB) && (iTXT == lTXT) && (iFIC == lFIC))
                    {
                        // Reached as soon as the header is complete and both counters match, which
                        // also covers a header announcing zero text and zero file bytes.
                        zMSG.CharArray = sbTXT.ToString().ToCharArray();
                        if (lFIC > 0)
                        {
                            zMSG.Fichero = msFIC.ToArray();
                        }
                        //--CHECK IF END/ACK OF MESSAGE
                        if (zMSG.Texto.Length > 0)
                        {
                            // A text of "@" is a keep-alive probe and is consumed silently; its
                            // arrival has already reset eEST to OKI.
                            if (zMSG.Texto != "@")
                            {
                                // zREC keeps the finished message because the Desconectar call
                                // just below runs IniciarPaquete, which replaces zMSG; the "@$"
                                // message is still raised to OnCliMensaje after the disconnect.
                                Mensaje zREC = zMSG;
                                if (zMSG.Texto == "@$")
                                {
                                    this.Desconectar(false);
                                }

                                try
                                {
                                    this.Event_CliMensaje(zREC);
                                }
                                catch (Exception xE)
                                {
                                    // An exception thrown by a message handler is reported as CL07
                                    // with the text before the first '©', so one failing handler
                                    // call does not stop the receive loop.
                                    String[] sCMD = zMSG.Texto.Split('©');
                                    this.IniciarPaquete();

                                    if (sCMD.Length >= 1)
                                    {
                                        this.Event_CliError("CL07", sCMD[0] + " - " + xE.Message);
                                        this.Event_CliTrace("CL07", xE.StackTrace);
                                    }
                                }
                            }
                        }
                        //--INITIALIZE VARS TO READ NEW MESSAGE.
                        this.IniciarPaquete();
                    }
                }
            }
            catch (Exception xE)
            {
                // A parsing error discards the partial message and the rest of the chunk; the next
                // chunk is then read as a fresh header.
                this.IniciarPaquete();
                this.Event_CliError("CL06", xE.Message);
                this.Event_CliTrace("CL06", xE.StackTrace);
            }
        }
    }
}
