/*
 * Starts FMain only when no other process shares this program's process name.
 */
namespace PDAServer {

    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    static class Program{

        [STAThread]
        static void Main() {
            //Comprobar que la Aplicacion Corre
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1) {
                MessageBox.Show("Aplicacion Ejecutandose");
            } else {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FMain());
            }
        }
    }
}
