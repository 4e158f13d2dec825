using System;
using System.Configuration;
using System.Windows.Forms;

namespace EltaRia.Componentes
{
    //-----------------------------------------------------------
    //--PESTAÑA WEB: ABRE LA DIRECCION DE appSettings "WebGesco" Y PASA SU TEXTO DE ESTADO A LA APLICACION.
    public partial class UCWeb : UserControl
    {
        public event UCMainAplicacion OnAplicacion;

        //-------------------------------------------------------
        public UCWeb()
        {
            InitializeComponent();

            webBrowserWEB.Navigate(ConfigurationManager.AppSettings["WebGesco"]);
        }

        //-------------------------------------------------------
        private void webBrowserWEB_StatusTextChanged(object sender, EventArgs e)
        {
            if (OnAplicacion != null)
            {
                OnAplicacion(this, "Informacion", webBrowserWEB.StatusText);
            }
        }
    }
}
