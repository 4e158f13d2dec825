/*
 * Keeps a list of connected user sessions inside a WinForms ListView, which serves as both the
 * display and the only store. Each row's text is the user, and subitems 1 to 5 hold computer,
 * type, version, session and hour. Set and both Del overloads change rows and raise OnUserLog with
 * "SET" or "DEL" plus the row's six values. The lookups scan the rows in order and act on the
 * first match, returning "" when there is none.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EltaRia.Conexion;

namespace EltaRia.Gestion
{
    public delegate void UserLog(string sMOD, string sUSU, string sORD, string sTIP, string sVER, string sSES, string sHOR);

    public class User
    {
        /// <summary>
        /// Every row must carry at least six subitems in the order Set writes them, because lookups
        /// index subitems 1, 4 and 5 directly.
        /// </summary>
        private ListView listViewUSU;
        /// <summary>
        /// Raised before a row is added in Set, and before each row is removed in the Del
        /// overloads.
        /// </summary>
        public event UserLog OnUserLog;

        public User(ListView listViewUSU)
        {
            this.listViewUSU = listViewUSU;
        }

        public void Clear()
        {
            listViewUSU.Items.Clear();
        }

        public bool Existe(string sUSU)
        {
            bool bExiste = false;
            for (int i = 0; i < this.listViewUSU.Items.Count; i++)
            {
                if (this.listViewUSU.Items[i].Text == sUSU)
                {
                    bExiste = true;
                    // Setting i to Count ends the loop after the first match, the same as a break.
                    i = this.listViewUSU.Items.Count;
                }
            }
            return bExiste;
        }

        public string GetSesion(string sUSU)
        {
            string sSES = "";
            for (int i = 0; i < this.listViewUSU.Items.Count; i++)
            {
                if (this.listViewUSU.Items[i].Text == sUSU)
                {
                    // Subitem 4 is the session column; with several rows for one user, the
                    // earliest row wins.
                    sSES = this.listViewUSU.Items[i].SubItems[4].Text;
                    i = this.listViewUSU.Items.Count;
                }
            }
            return sSES;
        }

        public string GetOrdenador(string sUSU)
        {
            string sORD = "";
            for (int i = 0; i < this.listViewUSU.Items.Count; i++)
            {
                if (this.listViewUSU.Items[i].Text == sUSU)
                {
                    sORD = this.listViewUSU.Items[i].SubItems[1].Text;
                    i = this.listViewUSU.Items.Count;
                }
            }
            return sORD;
        }

        public List<Usuario> GetUsers()
        {
            List<Usuario> hUsuarios = new List<Usuario>();
            for (int i = 0; i < this.listViewUSU.Items.Count; i++)
            {
                Usuario xUsuario = new Usuario();
                xUsuario.sUSU = this.listViewUSU.Items[i].Text; //USUARIO
                xUsuario.sORD = this.listViewUSU.Items[i].SubItems[1].Text; //ORDENADOR
                xUsuario.sTIP = this.listViewUSU.Items[i].SubItems[2].Text; //TIPO
                xUsuario.sVER = this.listViewUSU.Items[i].SubItems[3].Text; //VERSION
                xUsuario.sSES = this.listViewUSU.Items[i].SubItems[4].Text; //SESIÓN
                xUsuario.sHOR = this.listViewUSU.Items[i].SubItems[5].Text; //HORA
                hUsuarios.Add(xUsuario);
            }
            return hUsuarios;
        }

        public void Set(string sUSU, string sORD, string sTIP, string sVER, string sSES, string sHOR)
        {
            // The event fires before the list changes, so listeners are told even if the update
            // below then throws.
            if (OnUserLog != null) OnUserLog("SET",sUSU, sORD, sTIP, sVER, sSES, sHOR);
            // Any exception, such as a short row missing subitem 4, is swallowed, and the list may
            // be left with the old row removed and no new one added.
            try
            {
                // The session acts as the key: at most one row with the same session is replaced,
                // and the new row always goes to the end.
                for (int i = 0; i < this.listViewUSU.Items.Count; i++)
                {
                    if (this.listViewUSU.Items[i].SubItems[4].Text == sSES) //SESION
                    {
                        this.listViewUSU.Items.RemoveAt(i);
                        break;
                    }
                }
                ListViewItem item = new ListViewItem(sUSU);
                item.SubItems.Add(sORD);
                item.SubItems.Add(sTIP);
                item.SubItems.Add(sVER);
                item.SubItems.Add(sSES);
                item.SubItems.Add(sHOR);
                this.listViewUSU.Items.Add(item);
            }
            catch { }
        }

        public void Del(string sSES)
        {
            try
            {
                for (int i = 0; i < this.listViewUSU.Items.Count; i++)
                {
                    if (this.listViewUSU.Items[i].SubItems[4].Text == sSES) //SESION
                    {
                        // Only the first row with this session is reported and removed.
                        if (OnUserLog != null) OnUserLog("DEL", this.listViewUSU.Items[i].Text, this.listViewUSU.Items[i].SubItems[1].Text, this.listViewUSU.Items[i].SubItems[2].Text, this.listViewUSU.Items[i].SubItems[3].Text, this.listViewUSU.Items[i].SubItems[4].Text, this.listViewUSU.Items[i].SubItems[5].Text);
                        this.listViewUSU.Items.RemoveAt(i);
                        break;
                    }
                }
            }
            catch { }
        }

        public void Del(string sUSU, string sORD)
        {
            try
            {
                for (int i = 0; i < this.listViewUSU.Items.Count; i++)
                {
                    if((this.listViewUSU.Items[i].Text == sUSU) && (listViewUSU.Items[i].SubItems[1].Text == sORD)) //USUARIO y ORDENADOR
                    {
                        if (OnUserLog != null) OnUserLog("DEL", this.listViewUSU.Items[i].Text, this.listViewUSU.Items[i].SubItems[1].Text, this.listViewUSU.Items[i].SubItems[2].Text, this.listViewUSU.Items[i].SubItems[3].Text, this.listViewUSU.Items[i].SubItems[4].Text, this.listViewUSU.Items[i].SubItems[5].Text);
                        this.listViewUSU.Items.RemoveAt(i);
                        // Removal shifts the next row into index i, so i is stepped back to check
                        // it too; this removes every row matching both user and computer.
                        i--;
                    }
                }
            }
            catch { }
        }
    }
}
