using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EltaRia.Componentes
{
    // SKELETON: issue 3 fills it.
    public class UCAnt : UserControl
    {
        public event UCMainAplicacion OnAplicacion;
        public List<String> Version = new List<String>();
        public List<String> Actualizacion = new List<String>();

        public UCAnt(String sPath, String sPathCFG, String sPathACT, String sPathX, String sPathENV)
        {
        }

        public void Conectar()
        {
        }
    }
}
