// STAND-IN: the maker's updater Actualizar.exe, an outside program that cannot be had. Called by
// PDAServer as "Actualizar.exe act PDAServer.exe": waits (at most 30 s) until PDAServer has exited,
// then copies act/PDAServer.exe over the program's file, both beside this exe. It restarts nothing.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Actualizar
{
    static class Program
    {
        static int Main(string[] aARG)
        {
            if (aARG.Length < 2) return 1;
            string sPath = AppDomain.CurrentDomain.BaseDirectory;
            string sNOM = Path.GetFileName(aARG[1]);
            for (int i = 0; i < 60 && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(sNOM)).Length > 0; i++)
            {
                Thread.Sleep(500);
            }
            try
            {
                File.Copy(Path.Combine(Path.Combine(sPath, aARG[0]), sNOM), Path.Combine(sPath, sNOM), true);
                Console.WriteLine("STAND-IN Actualizar: " + sNOM + " actualizado");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("STAND-IN Actualizar: " + ex.Message);
                return 1;
            }
        }
    }
}
