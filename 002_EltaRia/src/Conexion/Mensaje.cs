/*
 * Carries one message as a character buffer, exposed either as a string or as a raw array, plus a
 * separate byte buffer for file content.
 */
using System;

namespace EltaRia.Conexion
{
	public class Mensaje
	{
		char [] StTXT = null;
		byte [] BtFIC = null;

		public Mensaje()
		{
		}

		public Mensaje(long iLen)
		{
			BtFIC = new byte[iLen];
		}

		public void Longitud(long iLen)
		{
			// Replaces the buffer with a zero-filled array and discards any earlier content.
			BtFIC = new byte[iLen];
		}

		public string Texto
		{
			get 
				{ 
					return new String(StTXT); 
				}
			set 
				{ 
					StTXT = value.ToCharArray();
				}
		}

		public char [] CharArray
		{
			get 
				{ 
					return StTXT; 
				}
			set 
				{ 
					StTXT = value;
				}
		}

		public byte [] Fichero
		{
			get 
				{ 
					return BtFIC; 
				}
			set 
				{ 
					BtFIC = value;
				}
		}
	}
}
