using System;
using System.Windows.Forms;

namespace PDAServer
{
    // SKELETON: issue 4 fills it.
    public partial class FUsuarios : Form
    {
        private Global csGLO = null;

        public FUsuarios(Global csGLO)
        {
            this.csGLO = csGLO;
        }
    }
}
