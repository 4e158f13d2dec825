using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EltaRia.Comun;
using Xunit;

// Windows Forms under Mono starts its X connection once: test classes that make controls on two
// threads at a time can crash the test host, so the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EltaRia.Tests
{
    public class InformacionTests
    {
        [Fact]
        public void AddPoneLineaEnListaYLogYAvisa()
        {
            string sPathLOG = Path.Combine(Path.GetTempPath(), "inf" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(sPathLOG);
            ListView listViewINF = new ListView();
            Informacion GzINF = new Informacion(sPathLOG, listViewINF);
            string sAVI = null;
            GzINF.OnInfoLog += delegate(int iIdx, string sMsg, Color eClr) { sAVI = iIdx + " " + sMsg + " " + eClr.Name; };

            GzINF.Add(2, "SERVER", "Arrancado", Color.Red);

            Assert.Equal(2, listViewINF.Items[0].ImageIndex);
            Assert.Equal(Color.Red, listViewINF.Items[0].ForeColor);
            Assert.EndsWith(" SERVER Arrancado", listViewINF.Items[0].Text);
            string sLIN = File.ReadAllText(sPathLOG + DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.StartsWith(DateTime.Now.ToString("yyyy/MM/dd "), sLIN);
            Assert.EndsWith(" SERVER Arrancado" + Environment.NewLine, sLIN);
            Assert.Equal("2 SERVER Arrancado Red", sAVI);
            Directory.Delete(sPathLOG, true);
        }
    }
}
