using System;
using System.Windows.Forms;

namespace PDAServer
{
    // SKELETON: issue 4 fills it.
    public partial class FPdas : Form
    {
        private Global csGLO = null;

        public FPdas(Global csGLO)
        {
            this.csGLO = csGLO;
        }
    }
}
