/*
 * Signature of a control's notice to its host: sender, mode and data.
 */
using System;

namespace EltaRia.Componentes
{
    public delegate void UCMainAplicacion(Object zOBJ, String sMOD, Object oDAT);
}
