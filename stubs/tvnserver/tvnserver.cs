// STAND-IN: the remote-control server tvnserver.exe, an outside program that cannot be had. It
// only shows that PDAServer started it: a small window that stays open until it is closed.
using System;
using System.Windows.Forms;

namespace tvnserver
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Console.WriteLine("STAND-IN tvnserver: control remoto arrancado");
            Form frmVNC = new Form();
            frmVNC.Text = "tvnserver (STAND-IN)";
            frmVNC.Controls.Add(new Label() { Text = "Control remoto arrancado", Dock = DockStyle.Fill });
            Application.Run(frmVNC);
        }
    }
}
