/*
 * A Windows Forms screen for composing, listing, sending and deleting messages kept in SQLite.
 * Company and user codes are read from the configuration database (csGLO.sAccCFG), and messages
 * are read and written in the data database (csGLO.sAccDAT). The field iMSGNUM is the state the
 * handlers share: list selection sets it, LeerMSG fills the editor from that row, and sending
 * updates that row when iMSGNUM is non-zero and inserts a new row when it is zero. Every send or
 * delete ends by reloading the pending list through ListadoMSG, and a send also calls
 * csGLO.EnviarMSJ.
 */
using System;
using System.Windows.Forms;


namespace PDAServer
{
	public class FMensajes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusStrip statusStripINF;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelINF;
		private System.Windows.Forms.ToolStrip toolStripMNU;
		private System.Windows.Forms.ToolStripButton toolStripButtonENV;
		private System.Windows.Forms.ListView listViewMSG;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.GroupBox groupBoxMSG;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxMSGDES;
		private System.Windows.Forms.ComboBox comboBoxUSUREC;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxMSGTIP;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TextBox textBoxMSGTXT;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ToolStripButton toolStripButtonDEL;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxFECENV;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButtonNEW;
		private System.Windows.Forms.ComboBox comboBoxEMPCOD;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxFECREC;
		private System.Windows.Forms.DateTimePicker dateTimePickerFECHAS;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonLEE;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.DateTimePicker dateTimePickerFECDES;
		private System.Windows.Forms.ToolStripButton toolStripButtonOKI;


		/// <summary>
		/// Holds both connection strings and EnviarMSJ. It must be assigned before CargarEMP runs,
		/// because choosing a company reloads users through csGLO.
		/// </summary>
		private Global csGLO			= null;
		/// <summary>
		/// State of the check-all toggle. ListadoMSG resets it to false because a rebuilt list has
		/// no checked items, so the next toggle press checks them all.
		/// </summary>
		private bool bCHK = false;
		/// <summary>
		/// Number of the message shown in the editor; 0 means the next send inserts new rows
		/// instead of updating one.
		/// </summary>
		private int		iMSGNUM		= 0;
		private System.ComponentModel.IContainer components = null;

		//--------------------------------------------------------
		public	FMensajes(Global csGLO)
		{
			this.csGLO = csGLO;

			InitializeComponent();
			// Companies load first because users are filtered by the company text. Setting the
			// first company changes that text, which runs comboBoxEMPCOD_TextChanged and already
			// loads its users; the next line loads them again for the same code.
			CargarEMP();	    //--- Cargar los Codigos de las Empresas ---//
			CargarUSU(comboBoxEMPCOD.Text);	    //--- Cargar los Codigos de los Usuarios ---//
			// Empty bounds make ListadoMSG show only the pending (MSGREC 'NO') messages.
			ListadoMSG( "", "" );		//--- Listar los Mensajes Pendientes ---//
			toolStripStatusLabelINF.Text 	= "";
			// Delete stays off until a row is checked (listViewMSG_ItemCheck) or a row is read
			// from the database (LeerMSG).
			toolStripButtonDEL.Enabled			= false;
		}
		//--------------------------------------------------------
		private void NewMSG()
		{
			// Resets the editor to a new message after a successful send. Recipient, company, type
			// and received date are left as they are, so the next message can reuse them.
			iMSGNUM						= 0;
			textBoxMSGDES.Text					= "";
			textBoxMSGTXT.Text					= "";
			textBoxFECENV.Text					= "";
		}
		//--------------------------------------------------------
		private void CargarUSU( string sEMP )
		{
			System.Data.SQLite.SQLiteConnection	conAcc	= null;
			System.Data.SQLite.SQLiteCommand		comAcc	= null;

			try
			{
				conAcc				= new System.Data.SQLite.SQLiteConnection( csGLO.sAccCFG ); 
				conAcc.Open();
				comAcc				= conAcc.CreateCommand();
				comAcc.CommandText	= "SELECT * FROM USU WHERE EMPCOD=@EMPCOD ORDER BY USUCOD";
				comAcc.Parameters.AddWithValue( "@EMPCOD", sEMP );
				System.Data.SQLite.SQLiteDataReader	drTABLA		= comAcc.ExecuteReader();
				// "ALL" is always the first entry; the send handler expands it into one row for
				// each user of the company.
				comboBoxUSUREC.Items.Clear();
				comboBoxUSUREC.Items.Add( "ALL" );
				while( drTABLA.Read() )
				{
					comboBoxUSUREC.Items.Add( drTABLA.GetString( drTABLA.GetOrdinal( "USUCOD" ) ) );
				}
				drTABLA.Close();
				conAcc.Close();	
			}
			catch
			{
				// Errors are not reported; the combo keeps whatever items were added before the
				// failure.
				if( conAcc != null ) conAcc.Close();
			}
		}
		//--------------------------------------------------------
		private void CargarEMP()
		{
			System.Data.SQLite.SQLiteConnection	conAcc	= null;
			System.Data.SQLite.SQLiteCommand		comAcc	= null;

			try
			{
				conAcc				= new System.Data.SQLite.SQLiteConnection( csGLO.sAccCFG ); 
				conAcc.Open();
				comAcc				= conAcc.CreateCommand();
				comAcc.CommandText	= "SELECT * FROM EMP ORDER BY EMPCOD";
				System.Data.SQLite.SQLiteDataReader	drTABLA		= comAcc.ExecuteReader();
				comboBoxEMPCOD.Items.Clear();
				while( drTABLA.Read() )
				{
					comboBoxEMPCOD.Items.Add( drTABLA.GetString( drTABLA.GetOrdinal( "EMPCOD" ) ) );
				}
				drTABLA.Close();
				conAcc.Close();	
				// With no companies the combo stays empty, and the send handler refuses to send
				// without a company.
				if( comboBoxEMPCOD.Items.Count > 0 )
				{
					comboBoxEMPCOD.SelectedIndex	= 0;
				}
			}
			catch
			{
				if( conAcc != null ) conAcc.Close();
			}
		}

		//--------------------------------------------------------
		private void LeerMSG()
		{
			// Zero means a new message, so there is no row to read and the editor is left
			// unchanged.
			if( iMSGNUM != 0 )
			{
				System.Data.SQLite.SQLiteConnection	conAcc	= null;
				System.Data.SQLite.SQLiteCommand		comAcc	= null;

				try
				{
					conAcc				= new System.Data.SQLite.SQLiteConnection( csGLO.sAccDAT ); 
					conAcc.Open();
					comAcc				= conAcc.CreateCommand();
					// iMSGNUM is an int, so the concatenated text is digits only.
					comAcc.CommandText	= "SELECT * FROM MSG WHERE MSGNUM=" + iMSGNUM.ToString();
					System.Data.SQLite.SQLiteDataReader	drTABLA	= comAcc.ExecuteReader();

					// If no row matches, the editor and the buttons keep their previous state.
					if( drTABLA.Read() )
					{
						comboBoxEMPCOD.Text				= drTABLA.GetString( drTABLA.GetOrdinal( "EMPCOD" ) );
						comboBoxUSUREC.Text				= drTABLA.GetString( drTABLA.GetOrdinal( "USUREC" ) );
						comboBoxMSGTIP.Text				= drTABLA.GetString( drTABLA.GetOrdinal( "MSGTIP" ) );
						textBoxMSGDES.Text					= drTABLA.GetString( drTABLA.GetOrdinal( "MSGDES" ) );
						textBoxMSGTXT.Text					= drTABLA.GetString( drTABLA.GetOrdinal( "MSGTXT" ) );
						textBoxFECENV.Text					= drTABLA.GetString( drTABLA.GetOrdinal( "FECENV" ) );
						textBoxFECREC.Text					= drTABLA.GetString( drTABLA.GetOrdinal( "FECREC" ) );

						// A received row (MSGREC "SI") has both delete and send disabled; any
						// other value leaves them enabled.
						if( drTABLA.GetString( drTABLA.GetOrdinal( "MSGREC" ) ) == "SI" )
						{
							toolStripButtonDEL.Enabled		= false;
							toolStripButtonENV.Enabled		= false;
						}
						else
						{
							toolStripButtonDEL.Enabled		= true;
							toolStripButtonENV.Enabled		= true;
						}
					}
					drTABLA.Close();
					conAcc.Close();	
				}
				catch( Exception e )
				{
					if( conAcc != null ) conAcc.Close();
					// Read errors appear only in the status bar.
					toolStripStatusLabelINF.Text 	= e.Message;
				}
			}
		}
		//--------------------------------------------------------
		private void ListadoMSG( string sFecDES, string sFecHAS )
		{
			System.Data.SQLite.SQLiteConnection	conAcc	= null;
			System.Data.SQLite.SQLiteCommand		comAcc	= null;

			try
			{
				conAcc				= new System.Data.SQLite.SQLiteConnection( csGLO.sAccDAT ); 
				conAcc.Open();
				comAcc				= conAcc.CreateCommand();
				bCHK = false;
				listViewMSG.Items.Clear();

				// An empty start bound selects pending messages, and sFecHAS is ignored. Otherwise
				// rows are filtered on FECENV between the two bounds.
				if( sFecDES != "" )
				{
					// FECENV is stored as text in "yyyy/MM/dd HH:mm" form, so the string
					// comparison follows time order. For example, on one day "… 14:30" falls
					// between "… 00:00" and "… 24:00".
					comAcc.CommandText	= "SELECT * FROM MSG WHERE FECENV >= @FECDES AND FECENV <= @FECHAS";
					comAcc.Parameters.AddWithValue( "@FECDES", sFecDES );
					comAcc.Parameters.AddWithValue( "@FECHAS", sFecHAS );
				}
				else
				{
					comAcc.CommandText	= "SELECT * FROM MSG WHERE MSGREC='NO'";
				}

				System.Data.SQLite.SQLiteDataReader	drTABLA		= comAcc.ExecuteReader();

				while( drTABLA.Read() )
				{
					// The first column holds MSGNUM. The selection handler parses it and the
					// delete handler places it in its SQL. The sub-items follow the column headers
					// in order: type, sent, received, sender, recipient, description, text.
					ListViewItem item 	= new ListViewItem( drTABLA.GetInt32( drTABLA.GetOrdinal( "MSGNUM" ) ).ToString() );

					item.SubItems.Add( drTABLA.GetString( drTABLA.GetOrdinal( "MSGTIP" ) ) );
					item.SubItems.Add( drTABLA.GetString( drTABLA.GetOrdinal( "FECENV" ) ) );
					item.SubItems.Add( drTABLA.GetString( drTABLA.GetOrdinal( "FECREC" ) ) );
					item.SubItems.Add( drTABLA.GetString( drTABLA.GetOrdinal( "USUENV" ) ) );
					item.SubItems.Add( drTABLA.GetString( drTABLA.GetOrdinal( "USUREC" ) ) );
					item.SubItems.Add( drTABLA.GetString( drTABLA.GetOrdinal( "MSGDES" ) ) );
					item.SubItems.Add( drTABLA.GetString( drTABLA.GetOrdinal( "MSGTXT" ) ) );

					listViewMSG.Items.Add( item );
				}

				drTABLA.Close();
				conAcc.Close();	
			}
			catch( Exception e )
			{
				if( conAcc != null ) conAcc.Close();
				toolStripStatusLabelINF.Text 	= e.Message;
			}
		}
		//--------------------------------------------------------
		private void AsignarParametrosMSG( System.Data.SQLite.SQLiteCommand comAcc, string sUSU, string sFECENV, string sFECREC )
		{
			// The same command object is reused on each pass of the ALL loop. Clearing its
			// parameters first keeps AddWithValue from adding duplicates of the previous pass's
			// values.
			comAcc.Parameters.Clear();
			comAcc.Parameters.AddWithValue( "@EMPCOD", comboBoxEMPCOD.Text );
			comAcc.Parameters.AddWithValue( "@MSGTIP", comboBoxMSGTIP.Text );
			// Commas in the description and the text are stored as periods; for example "a,b" is
			// saved as "a.b".
			comAcc.Parameters.AddWithValue( "@MSGDES", textBoxMSGDES.Text.Replace( ',', '.' ) );
			comAcc.Parameters.AddWithValue( "@MSGTXT", textBoxMSGTXT.Text.Replace( ',', '.' ) );
			comAcc.Parameters.AddWithValue( "@USUREC", sUSU );
			comAcc.Parameters.AddWithValue( "@FECENV", sFECENV );
			comAcc.Parameters.AddWithValue( "@FECREC", sFECREC );
		}
		//--------------------------------------------------------
		private void toolStripButtonENV_Click( object sender, System.EventArgs e )
		{
			toolStripStatusLabelINF.Text 	= "";
			// Recipient, type, text and company must all be non-empty; otherwise nothing is
			// written, EnviarMSJ is not called, and the status bar asks for the fields.
			if( comboBoxUSUREC.Text != "" && comboBoxMSGTIP.Text != "" && textBoxMSGTXT.Text != "" && comboBoxEMPCOD.Text != "" )
			{
				string	sUSU	= "";
				string	sEMA	= "";
				// One timestamp is used for every row written by this send. Its format matches the
				// text compared by the date filter in ListadoMSG.
				string	sFECENV	= System.DateTime.Now.ToString( "yyyy/MM/dd HH:mm" );
				// New and updated rows are saved with FECREC "Pendiente" and MSGREC 'NO', which
				// puts them in the pending list.
				string	sFECREC	= "Pendiente";

				System.Data.SQLite.SQLiteConnection	conAccCFG	= null;
				System.Data.SQLite.SQLiteConnection	conAccDAT	= null;
				System.Data.SQLite.SQLiteDataReader	drTABAUX	= null;
				System.Data.SQLite.SQLiteCommand		comAccCFG	= null;
				System.Data.SQLite.SQLiteCommand		comAccDAT	= null;

				try
				{
					conAccCFG		= new System.Data.SQLite.SQLiteConnection( csGLO.sAccCFG );
					comAccCFG		= conAccCFG.CreateCommand();

					conAccCFG.Open();

					conAccDAT		= new System.Data.SQLite.SQLiteConnection( csGLO.sAccDAT );
					comAccDAT		= conAccDAT.CreateCommand();

					conAccDAT.Open();

					if( comboBoxEMPCOD.Text != "" )
					{

						if( comboBoxUSUREC.Text == "ALL" )
						{
							// Every user of the selected company gets a row. If the company has no
							// users, nothing is written, sUSU stays "", and the editor is not
							// cleared.
							comAccCFG.CommandText	= "SELECT * FROM USU WHERE EMPCOD=@EMPCOD";
							comAccCFG.Parameters.AddWithValue( "@EMPCOD", comboBoxEMPCOD.Text );
							drTABAUX				= comAccCFG.ExecuteReader();
							while( drTABAUX.Read() )
							{
								sUSU	= drTABAUX.GetString( drTABAUX.GetOrdinal( "USUCOD" ) );
								sEMA	= drTABAUX.GetString( drTABAUX.GetOrdinal( "USUMAI" ) );

								// With iMSGNUM set, the first pass updates that row to the first
								// user read; iMSGNUM is then cleared, so every later pass inserts
								// a row for its user.
								if( iMSGNUM != 0 )
								{
									comAccDAT.CommandText	= "UPDATE MSG SET EMPCOD = @EMPCOD, MSGTIP = @MSGTIP, MSGDES = @MSGDES, MSGTXT = @MSGTXT, MSGREC = 'NO', USUENV = 'SERV', USUREC = @USUREC, FECENV = @FECENV, FECREC = @FECREC WHERE MSGNUM = " + iMSGNUM.ToString();
									AsignarParametrosMSG( comAccDAT, sUSU, sFECENV, sFECREC );


									if( comAccDAT.ExecuteNonQuery() > 0 )
									{
										toolStripStatusLabelINF.Text 	= "Mensaje Guardado";
									}
									iMSGNUM	= 0;
								}
								else
								{
									comAccDAT.CommandText	= "INSERT INTO MSG (EMPCOD, MSGTIP, MSGDES, MSGTXT, MSGREC, USUENV, USUREC, FECENV, FECREC, MSGDAT) VALUES (@EMPCOD, @MSGTIP, @MSGDES, @MSGTXT, 'NO', 'SERV', @USUREC, @FECENV, @FECREC, '')";
									AsignarParametrosMSG( comAccDAT, sUSU, sFECENV, sFECREC );


									if( comAccDAT.ExecuteNonQuery() > 0 )
									{
										toolStripStatusLabelINF.Text 	= "Mensaje Guardado";
									}
								}
							}
							drTABAUX.Close();
						}
						else
						{
							// A single recipient is looked up by USUCOD alone, without the
							// selected company.
							comAccCFG.CommandText	= "SELECT * FROM USU WHERE USUCOD=@USUCOD";
							comAccCFG.Parameters.AddWithValue( "@USUCOD", comboBoxUSUREC.Text );
							drTABAUX				= comAccCFG.ExecuteReader();
							if( drTABAUX.Read() )
							{
								// If the code matches no user, sUSU stays "" and nothing is
								// saved.
								sUSU	= drTABAUX.GetString( drTABAUX.GetOrdinal( "USUCOD" ) );
								sEMA	= drTABAUX.GetString( drTABAUX.GetOrdinal( "USUMAI" ) );
							}
							drTABAUX.Close();

							if( sUSU == "" )
							{
								toolStripStatusLabelINF.Text 	= "El Usuario no Existe";
							}
							else if( iMSGNUM != 0 )
							{
								comAccDAT.CommandText	= "UPDATE MSG SET EMPCOD = @EMPCOD, MSGTIP = @MSGTIP, MSGDES = @MSGDES, MSGTXT = @MSGTXT, MSGREC = 'NO', USUENV = 'SERV', USUREC = @USUREC, FECENV = @FECENV, FECREC = @FECREC WHERE MSGNUM = " + iMSGNUM.ToString();
								AsignarParametrosMSG( comAccDAT, sUSU, sFECENV, sFECREC );


								if( comAccDAT.ExecuteNonQuery() > 0 )
								{
									toolStripStatusLabelINF.Text 	= "Mensaje Guardado";
								}
							}
							else
							{
								comAccDAT.CommandText	= "INSERT INTO MSG (EMPCOD, MSGTIP, MSGDES, MSGTXT, MSGREC, USUENV, USUREC, FECENV, FECREC, MSGDAT) VALUES (@EMPCOD, @MSGTIP, @MSGDES, @MSGTXT, 'NO', 'SERV', @USUREC, @FECENV, @FECREC, '')";
								AsignarParametrosMSG( comAccDAT, sUSU, sFECENV, sFECREC );


								if( comAccDAT.ExecuteNonQuery() > 0 )
								{
									toolStripStatusLabelINF.Text 	= "Mensaje Guardado";
								}
							}
						}

						// The editor is cleared only when at least one recipient was found.
						if( sUSU != "" ) NewMSG();
					}
					conAccCFG.Close();	
					conAccDAT.Close();	
				}
				catch
				{
					// Any failure while opening, reading or writing ends with one generic status
					// message. Rows already written in the ALL loop are not undone.
					if( conAccCFG	!= null ) conAccCFG.Close();
					if( conAccDAT	!= null ) conAccDAT.Close();
					toolStripStatusLabelINF.Text 	= "ERROR al Enviar el Mensaje";
				}

				// Called after both success and failure. The list then shows pending messages
				// again, whatever date range was shown before.
				csGLO.EnviarMSJ();
				ListadoMSG( "", "" );
			}
			else
			{
				toolStripStatusLabelINF.Text 	= "Debe Introducir un Usuario, Empresa, Tipo y Texto";
			}
		}
		//-----------------------------------------------------------------------
		private void toolStripButtonDEL_Click( object sender, System.EventArgs e )
		{
			toolStripStatusLabelINF.Text 	= "";
			// Cancel is the default button, so pressing Enter does not delete.
			if( System.Windows.Forms.MessageBox.Show( "Desea BORRAR el Registro", "ALERTA", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2 ) == System.Windows.Forms.DialogResult.OK )
			{
				System.Data.SQLite.SQLiteConnection	conSqlite	= null;
				System.Data.SQLite.SQLiteCommand		comSqlite	= null;

				try
				{
					conSqlite				= new System.Data.SQLite.SQLiteConnection( csGLO.sAccDAT ); 
					conSqlite.Open();
					comSqlite				= conSqlite.CreateCommand();

					// Deletes every checked row in the list, not the selected one; the status
					// shows "Mensaje Eliminado" if at least one delete affected a row. When the
					// row in the editor is deleted, the editor holds a new message again.
					foreach( ListViewItem lstItem in listViewMSG.Items )
					{
						if( lstItem.Checked == true )
						{
							// The item text is the integer MSGNUM written by ListadoMSG.
							comSqlite.CommandText	= "DELETE FROM MSG WHERE MSGNUM=" + lstItem.Text;

							if( comSqlite.ExecuteNonQuery() > 0 )
							{
								toolStripStatusLabelINF.Text 	= "Mensaje Eliminado";
								if( lstItem.Text == iMSGNUM.ToString() ) iMSGNUM = 0;
							}
						}
					}

					conSqlite.Close();	
				}
				catch( Exception e1 )
				{
					if( conSqlite != null ) conSqlite.Close();
					toolStripStatusLabelINF.Text 	= e1.Message;
				}

				// Reloads the pending list, which also clears the checks and resets bCHK.
				ListadoMSG( "", "" );
			}
		}
		//--------------------------------------------------------
		private void listViewMSG_ItemSelectionChanged( object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e )
		{
			// This runs for deselection as well as selection, because e.IsSelected is not checked;
			// either way it loads that row into the editor.
			iMSGNUM	= int.Parse( e.Item.Text );
			LeerMSG();
		}

		//--------------------------------------------------------
		private void toolStripButtonNEW_Click( object sender, System.EventArgs e )
		{
			// Unlike NewMSG, this also clears the recipient and re-enables send and delete, which
			// LeerMSG may have disabled for a received message.
			iMSGNUM						= 0;
			textBoxMSGDES.Focus();
			comboBoxUSUREC.Text				= "";
			textBoxMSGDES.Text					= "";
			textBoxMSGTXT.Text					= "";
			textBoxFECENV.Text					= "";
			toolStripButtonDEL.Enabled		= true;
			toolStripButtonENV.Enabled		= true;
		}
		//--------------------------------------------------------
		private void dateTimePickerFEC_ValueChanged( object sender, System.EventArgs e )
		{
			// Both pickers share this handler. The "24:00" upper bound compares greater than any
			// "HH:mm" time on the end day, up to "23:59", so the whole day is included.
			ListadoMSG( dateTimePickerFECDES.Value.ToString("yyyy/MM/dd") + " 00:00", dateTimePickerFECHAS.Value.ToString("yyyy/MM/dd") + " 24:00" );
		}

		//--------------------------------------------------------
		private void toolStripButtonLEE_Click( object sender, System.EventArgs e )
		{
			ListadoMSG( "", "" );
		}

		private void toolStripButtonOKI_Click( object sender, System.EventArgs e )
		{
			// Changing each item's Checked raises listViewMSG_ItemCheck, which keeps the delete
			// button in step with the new checks.
			if( bCHK == true )
			{
				foreach( ListViewItem lstItem in listViewMSG.Items ) lstItem.Checked = false;
			}
			else
			{
				foreach( ListViewItem lstItem in listViewMSG.Items ) lstItem.Checked = true;
			}
			bCHK = !bCHK;
		}

		private void listViewMSG_ItemCheck( object sender, System.Windows.Forms.ItemCheckEventArgs e )
		{
			// ItemCheck is raised before the change, so Checked still holds the old value, and
			// negating it gives the new state. This local shadows the bCHK field.
			bool bCHK	= !listViewMSG.Items[e.Index].Checked;

			// When an item is being unchecked, delete stays enabled only if another item is still
			// checked. For example, with items 0 and 2 checked, unchecking 0 finds 2 and keeps
			// delete enabled.
			if( !bCHK )
			{
				foreach( ListViewItem litem in listViewMSG.Items )
				{
					if( litem.Index != e.Index && litem.Checked == true )
					{
						bCHK	= true;
						break;
					}
				}
			}

			if( bCHK )
			{
				toolStripButtonDEL.Enabled	= true;
			}
			else
			{
				toolStripButtonDEL.Enabled	= false;
			}
		}
		//--------------------------------------------------------
		private void comboBoxEMPCOD_TextChanged( object sender, System.EventArgs e )
		{
			// Runs on every text change, including typing, and rebuilds the recipient list as
			// "ALL" plus that company's users.
			CargarUSU( comboBoxEMPCOD.Text );    //--- Cargar los Codigos de los Usuarios ---//
		}
		//---------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			// Releases the designer container when disposing from code; the base class then
			// disposes the form and its controls.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMensajes));
			this.statusStripINF = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelINF = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripMNU = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonDEL = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonNEW = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonENV = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonOKI = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonLEE = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.listViewMSG = new System.Windows.Forms.ListView();
			this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.groupBoxMSG = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxFECREC = new System.Windows.Forms.TextBox();
			this.comboBoxEMPCOD = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxFECENV = new System.Windows.Forms.TextBox();
			this.textBoxMSGTXT = new System.Windows.Forms.TextBox();
			this.comboBoxMSGTIP = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxUSUREC = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMSGDES = new System.Windows.Forms.TextBox();
			this.dateTimePickerFECHAS = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFECDES = new System.Windows.Forms.DateTimePicker();
			this.statusStripINF.SuspendLayout();
			this.toolStripMNU.SuspendLayout();
			this.groupBoxMSG.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStripINF
			// 
			this.statusStripINF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelINF});
			this.statusStripINF.Location = new System.Drawing.Point(0, 394);
			this.statusStripINF.Name = "statusStripINF";
			this.statusStripINF.Size = new System.Drawing.Size(644, 22);
			this.statusStripINF.TabIndex = 16;
			this.statusStripINF.Text = "Informacion";
			// 
			// toolStripStatusLabelINF
			// 
			this.toolStripStatusLabelINF.Name = "toolStripStatusLabelINF";
			this.toolStripStatusLabelINF.Size = new System.Drawing.Size(72, 17);
			this.toolStripStatusLabelINF.Text = "Informacion";
			// 
			// toolStripMNU
			// 
			this.toolStripMNU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDEL,
            this.toolStripSeparator1,
            this.toolStripButtonNEW,
            this.toolStripButtonENV,
            this.toolStripSeparator2,
            this.toolStripButtonOKI,
            this.toolStripButtonLEE,
            this.toolStripSeparator3,
            this.toolStripLabel1});
			this.toolStripMNU.Location = new System.Drawing.Point(0, 0);
			this.toolStripMNU.Name = "toolStripMNU";
			this.toolStripMNU.Size = new System.Drawing.Size(644, 25);
			this.toolStripMNU.TabIndex = 15;
			this.toolStripMNU.Text = "toolStrip1";
			// 
			// toolStripButtonDEL
			// 
			this.toolStripButtonDEL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDEL.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDEL.Image")));
			this.toolStripButtonDEL.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDEL.Name = "toolStripButtonDEL";
			this.toolStripButtonDEL.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDEL.Text = "Eliminar";
			this.toolStripButtonDEL.Click += new System.EventHandler(this.toolStripButtonDEL_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonNEW
			// 
			this.toolStripButtonNEW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNEW.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNEW.Image")));
			this.toolStripButtonNEW.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNEW.Name = "toolStripButtonNEW";
			this.toolStripButtonNEW.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNEW.Text = "Nuevo Mensage";
			this.toolStripButtonNEW.Click += new System.EventHandler(this.toolStripButtonNEW_Click);
			// 
			// toolStripButtonENV
			// 
			this.toolStripButtonENV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonENV.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonENV.Image")));
			this.toolStripButtonENV.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonENV.Name = "toolStripButtonENV";
			this.toolStripButtonENV.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonENV.Text = "Enviar Mensage";
			this.toolStripButtonENV.Click += new System.EventHandler(this.toolStripButtonENV_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonOKI
			// 
			this.toolStripButtonOKI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOKI.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOKI.Image")));
			this.toolStripButtonOKI.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonOKI.Name = "toolStripButtonOKI";
			this.toolStripButtonOKI.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonOKI.Text = "Marcar/Desmarcar";
			this.toolStripButtonOKI.Click += new System.EventHandler(this.toolStripButtonOKI_Click);
			// 
			// toolStripButtonLEE
			// 
			this.toolStripButtonLEE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLEE.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLEE.Image")));
			this.toolStripButtonLEE.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLEE.Name = "toolStripButtonLEE";
			this.toolStripButtonLEE.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonLEE.Text = "Refrescar Mensajes";
			this.toolStripButtonLEE.Click += new System.EventHandler(this.toolStripButtonLEE_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(80, 22);
			this.toolStripLabel1.Text = "Desde / Hasta";
			// 
			// listViewMSG
			// 
			this.listViewMSG.CheckBoxes = true;
			this.listViewMSG.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader7,
            this.columnHeader1,
            this.columnHeader8,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6});
			this.listViewMSG.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewMSG.Location = new System.Drawing.Point(0, 189);
			this.listViewMSG.Name = "listViewMSG";
			this.listViewMSG.Size = new System.Drawing.Size(644, 205);
			this.listViewMSG.TabIndex = 18;
			this.listViewMSG.UseCompatibleStateImageBehavior = false;
			this.listViewMSG.View = System.Windows.Forms.View.Details;
			this.listViewMSG.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewMSG_ItemCheck);
			this.listViewMSG.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewMSG_ItemSelectionChanged);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Nº";
			this.columnHeader5.Width = 50;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Tipo";
			this.columnHeader7.Width = 45;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Fecha Enviado";
			this.columnHeader1.Width = 110;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Fecha Recibido";
			this.columnHeader8.Width = 110;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Envia";
			this.columnHeader2.Width = 50;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Recibe";
			this.columnHeader3.Width = 50;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Descripción";
			this.columnHeader4.Width = 200;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Texto del Mensage";
			this.columnHeader6.Width = 400;
			// 
			// groupBoxMSG
			// 
			this.groupBoxMSG.Controls.Add(this.label4);
			this.groupBoxMSG.Controls.Add(this.textBoxFECREC);
			this.groupBoxMSG.Controls.Add(this.comboBoxEMPCOD);
			this.groupBoxMSG.Controls.Add(this.label1);
			this.groupBoxMSG.Controls.Add(this.label3);
			this.groupBoxMSG.Controls.Add(this.textBoxFECENV);
			this.groupBoxMSG.Controls.Add(this.textBoxMSGTXT);
			this.groupBoxMSG.Controls.Add(this.comboBoxMSGTIP);
			this.groupBoxMSG.Controls.Add(this.label7);
			this.groupBoxMSG.Controls.Add(this.comboBoxUSUREC);
			this.groupBoxMSG.Controls.Add(this.label6);
			this.groupBoxMSG.Controls.Add(this.label2);
			this.groupBoxMSG.Controls.Add(this.textBoxMSGDES);
			this.groupBoxMSG.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxMSG.ForeColor = System.Drawing.Color.DarkRed;
			this.groupBoxMSG.Location = new System.Drawing.Point(0, 25);
			this.groupBoxMSG.Name = "groupBoxMSG";
			this.groupBoxMSG.Size = new System.Drawing.Size(644, 164);
			this.groupBoxMSG.TabIndex = 17;
			this.groupBoxMSG.TabStop = false;
			this.groupBoxMSG.Text = "E-Mail / Mensaje";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(229, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(82, 13);
			this.label4.TabIndex = 43;
			this.label4.Text = "Fecha Recibido";
			// 
			// textBoxFECREC
			// 
			this.textBoxFECREC.Location = new System.Drawing.Point(317, 19);
			this.textBoxFECREC.Name = "textBoxFECREC";
			this.textBoxFECREC.ReadOnly = true;
			this.textBoxFECREC.Size = new System.Drawing.Size(125, 20);
			this.textBoxFECREC.TabIndex = 42;
			// 
			// comboBoxEMPCOD
			// 
			this.comboBoxEMPCOD.FormattingEnabled = true;
			this.comboBoxEMPCOD.Location = new System.Drawing.Point(220, 45);
			this.comboBoxEMPCOD.Name = "comboBoxEMPCOD";
			this.comboBoxEMPCOD.Size = new System.Drawing.Size(115, 21);
			this.comboBoxEMPCOD.TabIndex = 2;
			this.comboBoxEMPCOD.TextChanged += new System.EventHandler(this.comboBoxEMPCOD_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(161, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 13);
			this.label1.TabIndex = 41;
			this.label1.Text = "Empresa";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(3, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 13);
			this.label3.TabIndex = 40;
			this.label3.Text = "Fecha Enviado";
			// 
			// textBoxFECENV
			// 
			this.textBoxFECENV.Location = new System.Drawing.Point(89, 19);
			this.textBoxFECENV.Name = "textBoxFECENV";
			this.textBoxFECENV.ReadOnly = true;
			this.textBoxFECENV.Size = new System.Drawing.Size(125, 20);
			this.textBoxFECENV.TabIndex = 39;
			// 
			// textBoxMSGTXT
			// 
			this.textBoxMSGTXT.Location = new System.Drawing.Point(6, 99);
			this.textBoxMSGTXT.Multiline = true;
			this.textBoxMSGTXT.Name = "textBoxMSGTXT";
			this.textBoxMSGTXT.Size = new System.Drawing.Size(436, 57);
			this.textBoxMSGTXT.TabIndex = 4;
			// 
			// comboBoxMSGTIP
			// 
			this.comboBoxMSGTIP.FormattingEnabled = true;
			this.comboBoxMSGTIP.Items.AddRange(new object[] {
            "MSJ",
            "SMS",
            "EMAIL"});
			this.comboBoxMSGTIP.Location = new System.Drawing.Point(377, 45);
			this.comboBoxMSGTIP.Name = "comboBoxMSGTIP";
			this.comboBoxMSGTIP.Size = new System.Drawing.Size(65, 21);
			this.comboBoxMSGTIP.TabIndex = 1;
			this.comboBoxMSGTIP.Text = "MSJ";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(343, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(28, 13);
			this.label7.TabIndex = 37;
			this.label7.Text = "Tipo";
			// 
			// comboBoxUSUREC
			// 
			this.comboBoxUSUREC.FormattingEnabled = true;
			this.comboBoxUSUREC.Location = new System.Drawing.Point(89, 45);
			this.comboBoxUSUREC.Name = "comboBoxUSUREC";
			this.comboBoxUSUREC.Size = new System.Drawing.Size(65, 21);
			this.comboBoxUSUREC.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(3, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 13);
			this.label6.TabIndex = 34;
			this.label6.Text = "Usuario Recibe";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(3, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Descripción";
			// 
			// textBoxMSGDES
			// 
			this.textBoxMSGDES.Location = new System.Drawing.Point(89, 73);
			this.textBoxMSGDES.Name = "textBoxMSGDES";
			this.textBoxMSGDES.Size = new System.Drawing.Size(353, 20);
			this.textBoxMSGDES.TabIndex = 3;
			// 
			// dateTimePickerFECHAS
			// 
			this.dateTimePickerFECHAS.CustomFormat = "";
			this.dateTimePickerFECHAS.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerFECHAS.Location = new System.Drawing.Point(339, 6);
			this.dateTimePickerFECHAS.Name = "dateTimePickerFECHAS";
			this.dateTimePickerFECHAS.Size = new System.Drawing.Size(103, 20);
			this.dateTimePickerFECHAS.TabIndex = 44;
			this.dateTimePickerFECHAS.ValueChanged += new System.EventHandler(this.dateTimePickerFEC_ValueChanged);
			// 
			// dateTimePickerFECDES
			// 
			this.dateTimePickerFECDES.CustomFormat = "";
			this.dateTimePickerFECDES.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerFECDES.Location = new System.Drawing.Point(232, 6);
			this.dateTimePickerFECDES.Name = "dateTimePickerFECDES";
			this.dateTimePickerFECDES.Size = new System.Drawing.Size(103, 20);
			this.dateTimePickerFECDES.TabIndex = 45;
			this.dateTimePickerFECDES.ValueChanged += new System.EventHandler(this.dateTimePickerFEC_ValueChanged);
			// 
			// FMensajes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 416);
			this.Controls.Add(this.dateTimePickerFECDES);
			this.Controls.Add(this.dateTimePickerFECHAS);
			this.Controls.Add(this.listViewMSG);
			this.Controls.Add(this.groupBoxMSG);
			this.Controls.Add(this.statusStripINF);
			this.Controls.Add(this.toolStripMNU);
			this.Name = "FMensajes";
			this.Text = "Envio de Mensajes";
			this.statusStripINF.ResumeLayout(false);
			this.statusStripINF.PerformLayout();
			this.toolStripMNU.ResumeLayout(false);
			this.toolStripMNU.PerformLayout();
			this.groupBoxMSG.ResumeLayout(false);
			this.groupBoxMSG.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
