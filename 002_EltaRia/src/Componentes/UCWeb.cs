using System;
using System.Windows.Forms;

namespace EltaRia.Componentes
{
    // SKELETON: issue 3 fills it.
    public class UCWeb : UserControl
    {
        public event UCMainAplicacion OnAplicacion;

        public UCWeb()
        {
        }
    }
}
