/*
 * Holds one field name with its value kept as a string, and reads that value back as decimal, int
 * or bool, giving 0 or false when parsing fails.
 */
namespace EltaRia.Datos
{
    public class Dato
    {
        private string sCampo = "";
        private string sValor = "";

        public Dato(string sCampo, object oValor)
        {
            this.sCampo = sCampo;
            // oValor must not be null, since ToString is called on it at once.
            this.sValor = oValor.ToString();
        }

        public string Campo
        {
            get { return this.sCampo; }
        }

        public string Texto
        {
            get { return sValor; }
            set { this.sValor = value; }
        }

        public decimal Doble
        {
            get { try{return decimal.Parse(this.sValor);}catch{return 0;} }
        }

        public int Entero
        {
            // Example: "42" gives 42, but "3.5" and "abc" both give 0, because int.Parse accepts
            // no fraction or letters.
            get { try { return int.Parse(this.sValor); } catch { return 0; } }
        }

        public bool Bool
        {
            get { try { return bool.Parse(this.sValor); } catch { return false; } }
        }
    }
}
