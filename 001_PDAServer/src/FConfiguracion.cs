using System;
using System.Windows.Forms;

namespace PDAServer
{
    // SKELETON: issue 4 fills it.
    public partial class FConfiguracion : Form
    {
        private Global csGLO = null;

        public FConfiguracion(Global csGLO)
        {
            this.csGLO = csGLO;
        }
    }
}
