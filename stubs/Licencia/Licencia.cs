// STAND-IN: replaces the maker's licence-key scheme, which cannot be had. It refuses every key,
// so the licence check of PDAServer stays in force: no key is valid, and none is made anywhere.
using System;

namespace EltaRia.Comun
{
    public class Licencia
    {
        public static Boolean Validar(String sClave)
        {
            return false;
        }

        public static Boolean Comprobar(String sId, String sClave)
        {
            return false;
        }

        public static Int32 Licencias(String sClave)
        {
            return 0;
        }
    }
}
