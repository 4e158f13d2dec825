using System;
using System.Windows.Forms;

namespace PDAServer
{
    // SKELETON: issue 4 fills it.
    public partial class FActivacion : Form
    {
        private Global csGLO = null;

        public FActivacion(Global csGLO)
        {
            this.csGLO = csGLO;
        }
    }
}
