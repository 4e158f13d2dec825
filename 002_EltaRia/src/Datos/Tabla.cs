/*
 * Keeps a table of records in memory and persists it as a text file. Each field is one line
 * "campo~texto" and each record ends with a "FIN" line; CR and LF inside values are stored as tab
 * and vertical-tab characters, and with a password every line is encrypted separately through
 * Cifer. Open loads the whole file into hRegistros, and the Read, Write and Delete methods work on
 * that list around a shared cursor, iRegistro. Close writes the file back only when something was
 * modified, and the stream fields mark the table as open.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace EltaRia.Datos
{
    //----------------------------------------------------------
    public class Tabla
    {
        private FileStream xFile = null;
        private StreamReader xReader = null;
        private StreamWriter xWriter = null;
        private Boolean bModified = false;
        private String sPassword = "";
        private Int32 iRegistro = 0;
        /// <summary>
        /// Shared cursor: Read moves it forward past the returned record, ReadLast moves it back,
        /// the searches and Delete start from it, and the keyed Write resets it to 0.
        /// </summary>
        private List<Register> hRegistros = new List<Register>();

        /// <summary>
        /// Returns the record at the cursor, which after Read() is the one following the record
        /// just returned; an out-of-range cursor throws.
        /// </summary>
        public Register Registro
        {
            get { return hRegistros[iRegistro]; }
        }
        public Int32 Count
        {
            get { return hRegistros.Count; }
        }

        public Tabla()
        {
        }
        public Tabla(String sPass)
        {
            sPassword = sPass;
        }

        //----------------------------------------------------------
        public Boolean Open(String sTable)
        {
            // A failed open or load is retried with 200 ms pauses; on the eleventh failure iError
            // exceeds 10 and false is returned. A table that is already open skips the loop and
            // returns false.
            Int32 iError = 0;

            while (xFile == null)
            {
                try
                {
                    // OpenOrCreate turns a missing file into an empty table rather than an error.
                    xFile = new FileStream(sTable, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    xReader = new StreamReader(xFile);
                    xWriter = new StreamWriter(xFile);

                    return this.ReadTable();
                }
                catch
                {
                    // Cleared before Close so the cleanup cannot write the half-loaded list over
                    // the file.
                    bModified = false;

                    if (xFile != null)
                    {
                        this.Close();
                    }

                    if (++iError > 10)
                    {
                        return false;
                    }

                    System.Threading.Thread.Sleep(200);
                }
            }

            return false;
        }

        //----------------------------------------------------------
        public void Close()
        {
            try
            {
                // Pending changes are written before the writer is closed, because closing the
                // writer also closes the shared FileStream.
                if (xWriter != null)
                {
                    if (bModified == true)
                    {
                        this.WriteTable();
                    }

                    xWriter.Close();
                }

                if (xReader != null)
                {
                    xReader.Close();
                }

                if (xFile != null)
                {
                    xFile.Close();
                }
            }
            catch
            {
                //--EL ERROR LLEGA AL LLAMADOR: LOS CAMBIOS NO SE HAN GUARDADO.
                if (xFile != null) xFile.Close();
                throw;
            }
            finally
            {
                // The fields are cleared even when the error is rethrown, so Open can be called
                // again afterwards.
                xWriter = null;
                xReader = null;
                xFile = null;
            }
        }

        //----------------------------------------------------------
        public void ClearTable()
        {
            // Only empties the in-memory list and does not itself mark the table modified.
            hRegistros.Clear();
        }

        //----------------------------------------------------------
        private Boolean ReadTable()
        {
            if (xFile != null)
            {
                bModified = false;
                xFile.Position = 0;
                hRegistros.Clear();

                Register xReg = new Register();
                String sLinea = "";

                // Lines accumulate into xReg until a "FIN" line closes the record; lines after the
                // last "FIN" never reach hRegistros.
                while ((sLinea = xReader.ReadLine()) != null)
                {
                    if (sPassword.Length > 0)
                    {
                        sLinea = Cifer.DecryptString(sLinea, sPassword);
                    }

                    if (sLinea == "FIN")
                    {
                        hRegistros.Add(xReg);
                        xReg = new Register();
                    }
                    else
                    {
                        // The split is limited to two parts, so only the first '~' separates field
                        // from value: "NOTA~a~b" gives field NOTA and value "a~b". A line without
                        // '~' throws here, and Open treats that as a failed attempt.
                        String[] xArr = sLinea.Split(new Char[] { '~' }, 2);
                        xReg.SetDato(new Dato(xArr[0], (xArr[1].Replace('\x0009', '\r').Replace('\x000B', '\n'))));
                    }
                }
                    
                return true;
            }
            return false;
        }

        //----------------------------------------------------------
        private Boolean WriteTable()
        {
            if (xFile != null)
            {
                String sLin = "";
                // Rewrites from the start, then truncates at the final position, so the leftovers
                // of a longer previous content are dropped.
                xFile.Position = 0;

                foreach (Register xReg in hRegistros)
                {
                    foreach (Dato xDat in xReg.hDatos)
                    {
                        sLin = xDat.Campo + "~" + (xDat.Texto.Replace('\r', '\x0009').Replace('\n', '\x000B'));

                        if (sPassword.Length > 0)
                        {
                            sLin = Cifer.EncryptString(sLin, sPassword);
                        }
                        xWriter.WriteLine(sLin);
                    }

                    // Each record ends with its own "FIN" line, encrypted like the others when a
                    // password is set, so ReadTable can split the records again.
                    sLin = "FIN";

                    if (sPassword.Length > 0)
                    {
                        sLin = Cifer.EncryptString(sLin, sPassword);
                    }
                    xWriter.WriteLine(sLin);
                }

                xFile.SetLength(xFile.Position);
                xWriter.Flush();

                bModified = false;
                return true;
            }
            return false;
        }

        //----------------------------------------------------------
        public void SetFirst()
        {
            iRegistro = 0;
        }

        //----------------------------------------------------------
        public void SetLast()
        {
            if (hRegistros.Count > 0)
            {
                iRegistro = hRegistros.Count - 1;
            }
            else
            {
                iRegistro = 0;
            }
        }

        //----------------------------------------------------------
        public Decimal ReadMayorNumero(String sCampo)
        {
            // The maximum starts at 0, so if no record holds a value above 0 the result is 0.
            Decimal iMay = 0;

            foreach (Register xReg in hRegistros)
            {
                Dato xDat = xReg.GetDato(sCampo);
                if (xDat.Doble > iMay)
                {
                    iMay = xDat.Doble;
                }
            }

            return iMay;
        }

        //----------------------------------------------------------
        public String ReadMayorTexto(String sCampo)
        {
            // String.Compare here is culture-sensitive; an empty table returns an empty string.
            String sMay = "";

            foreach (Register xReg in hRegistros)
            {
                Dato xDat = xReg.GetDato(sCampo);
                if (String.Compare(xDat.Texto, sMay) > 0)
                {
                    sMay = xDat.Texto;
                }
            }

            return sMay;
        }

        //----------------------------------------------------------
        public Register ReadLast()
        {
            // Returns the record at the cursor and steps back, so repeated calls walk toward the
            // first record and return null once the cursor reaches -1.
            if ((hRegistros.Count > 0) && (iRegistro >= 0))
            {
                return hRegistros[iRegistro--];
            }
            return null;
        }

        //----------------------------------------------------------
        public Register ReadLast(String sCampo, String sValor)
        {
            Register xRead = null;
            // Scans backward from the cursor; on a match the cursor is left one before it, so the
            // next call continues with earlier records. The Campo check skips records whose
            // returned Dato is not the requested field.
            Int32 iNew = iRegistro;

            while ((iNew >= 0) && (iNew < hRegistros.Count))
            {
                xRead = hRegistros[iNew--];
                Dato xDat = xRead.GetDato(sCampo);

                if (xDat.Campo == sCampo)
                {
                    if (xDat.Texto == sValor)
                    {
                        iRegistro = iNew;
                        return xRead;
                    }
                }
            }

            return null;
        }

        //----------------------------------------------------------
        public Register Read()
        {
            if ((iRegistro >= 0) && (iRegistro < hRegistros.Count))
            {
                return hRegistros[iRegistro++];
            }
            return null;
        }

        //----------------------------------------------------------
        public Register Read(String sCampo, String sValor)
        {
            Register xRead = null;
            // Forward counterpart of the backward search: the cursor ends just past the match.
            // With matches at indexes 2 and 5 and the cursor at 0, calls return 2, then 5, then
            // null; call SetFirst first to search the whole table.
            Int32 iNew = iRegistro;

            while ((iNew >= 0) && (iNew < hRegistros.Count))
            {
                xRead = hRegistros[iNew++];
                Dato xDat = xRead.GetDato(sCampo);

                if (xDat.Campo == sCampo)
                {
                    if (xDat.Texto == sValor)
                    {
                        iRegistro = iNew;
                        return xRead;
                    }
                }
            }

            return null;
        }

        //----------------------------------------------------------
        public Register Read(String sBuscar)
        {
            // Evaluates a simple query such as "TOTAL>=100&ESTADO=A". Conditions are joined all by
            // '&' or all by '|', never mixed, and an operator or separator counts only when it is
            // not the first character.
            Boolean bACK = false;

            String[] xVAL = null;
            String sMODO = "";
            if (sBuscar.IndexOf('&') > 0)
            {
                sMODO = "&";
                xVAL = sBuscar.Split('&');
            }
            else if (sBuscar.IndexOf('|') > 0)
            {
                sMODO = "|";
                xVAL = sBuscar.Split('|');
            }
            else
            {
                xVAL = new string[] { sBuscar };
            }

            Int32 iNew = iRegistro;

            while ((iNew >= 0) && (iNew < hRegistros.Count))
            {
                Register xReg = hRegistros[iNew++];

                for (Int32 iCond = 0; iCond < xVAL.Length; iCond++)
                {
                    String sCOND = "";
                    String[] xCAT = null;
                    bACK = false;
                    // Operators are tried in the order >=, <=, =, !, >, <, so the two-character
                    // forms are found before their single characters; for those forms every '=' is
                    // removed before splitting, which also strips '=' from the value.
                    if (xVAL[iCond].IndexOf(">=") > 0)
                    {
                        sCOND = ">=";
                        xCAT = xVAL[iCond].Replace("=", "").Split('>');
                    }
                    else if (xVAL[iCond].IndexOf("<=") > 0)
                    {
                        sCOND = "<=";
                        xCAT = xVAL[iCond].Replace("=", "").Split('<');
                    }
                    else if (xVAL[iCond].IndexOf('=') > 0)
                    {
                        sCOND = "=";
                        xCAT = xVAL[iCond].Split('=');
                    }
                    else if (xVAL[iCond].IndexOf('!') > 0)
                    {
                        sCOND = "!";
                        xCAT = xVAL[iCond].Split('!');
                    }
                    else if (xVAL[iCond].IndexOf('>') > 0)
                    {
                        sCOND = ">";
                        xCAT = xVAL[iCond].Split('>');
                    }
                    else if (xVAL[iCond].IndexOf('<') > 0)
                    {
                        sCOND = "<";
                        xCAT = xVAL[iCond].Split('<');
                    }

                    if (sCOND.Length == 0)
                    {
                        // A condition without any operator ends the whole search with null and
                        // leaves the cursor unchanged.
                        return null;
                    }

                    String sCAM = xCAT[0].Trim();
                    String sVAL = xCAT[1].Trim();
                    Dato xDato = xReg.GetDato(sCAM);

                    switch (sCOND)
                    {
                        case "=":
                            // When the value parses as a number, the field's Doble is compared
                            // first; if that test fails, the field's text is compared as a string,
                            // so either form can make the condition true.
                            if ((IsNumber(sVAL) == true) && (xDato.Doble == Decimal.Parse(sVAL)))
                            {
                                bACK = true;
                            }
                            else if (xDato.Texto == sVAL)
                            {
                                bACK = true;
                            }
                            break;

                        case "!":
                            if ((IsNumber(sVAL) == true) && (xDato.Doble != Decimal.Parse(sVAL)))
                            {
                                bACK = true;
                            }
                            else if (xDato.Texto != sVAL)
                            {
                                bACK = true;
                            }
                            break;

                        case ">":
                            if ((IsNumber(sVAL) == true) && (xDato.Doble > Decimal.Parse(sVAL)))
                            {
                                bACK = true;
                            }
                            else if (xDato.Texto.CompareTo(sVAL) > 0)
                            {
                                bACK = true;
                            }
                            break;

                        case "<":
                            if ((IsNumber(sVAL) == true) && (xDato.Doble < Decimal.Parse(sVAL)))
                            {
                                bACK = true;
                            }
                            else if (xDato.Texto.CompareTo(sVAL) < 0)
                            {
                                bACK = true;
                            }
                            break;

                        case ">=":
                            if ((IsNumber(sVAL) == true) && (xDato.Doble >= Decimal.Parse(sVAL)))
                            {
                                bACK = true;
                            }
                            else if (xDato.Texto.CompareTo(sVAL) >= 0)
                            {
                                bACK = true;
                            }
                            break;

                        case "<=":
                            if ((IsNumber(sVAL) == true) && (xDato.Doble <= Decimal.Parse(sVAL)))
                            {
                                bACK = true;
                            }
                            else if (xDato.Texto.CompareTo(sVAL) <= 0)
                            {
                                bACK = true;
                            }
                            break;
                    }

                    // In '&' mode the first false condition rejects the record, and in '|' mode
                    // the first true one accepts it; otherwise bACK holds the result of the last
                    // condition evaluated. Example: a record with TOTAL 150 and ESTADO B, checked
                    // against "TOTAL>=100&ESTADO=A", passes the first test, fails the second and
                    // is skipped.
                    if (bACK == false)
                    {
                        if (sMODO == "&")
                        {
                            break;
                        }
                    }
                    else if (sMODO == "|")
                    {
                        break;
                    }
                }

                if (bACK == true)
                {
                    // As with the other forward searches, the cursor moves just past the match.
                    iRegistro = iNew;
                    return xReg;
                }
            }

            return null;
        }

        //----------------------------------------------------------
        public Boolean Write(Register xUpdate, String sCampo, String sValor)
        {
            return this.Write(xUpdate, sCampo, sValor, true);
        }

        //----------------------------------------------------------
        public Boolean Write(Register xUpdate, String sCampo, String sValor, Boolean bAlta)
        {
            // Keyed upsert: the cursor is reset so the whole table is searched. A match has its
            // data replaced through SetDatos; a miss appends xUpdate only when bAlta is true. The
            // cursor is left past the match, or at 0 on a miss.
            iRegistro = 0;
            Register xReg = this.Read(sCampo, sValor);

            if (xReg == null)
            {
                if (bAlta == true)
                {
                    bModified = true;
                    hRegistros.Add(xUpdate);
                }
            }
            else
            {
                bModified = true;
                xReg.SetDatos(xUpdate.hDatos);
            }

            // False only when nothing matched and appending was not allowed.
            return (xReg != null) || bAlta;
        }

        //----------------------------------------------------------
        public Boolean Write(Register xUpdate, Int32 iIndex)
        {
            // An index beyond the last record appends instead of replacing.
            if (hRegistros.Count > iIndex)
            {
                hRegistros[iIndex] = xUpdate;
                bModified = true;
                return bModified;
            }
            else
            {
                return this.Write(xUpdate);
            }
        }

        //----------------------------------------------------------
        public Boolean Write(Register xUpdate)
        {
            hRegistros.Add(xUpdate);
            bModified = true;
            return bModified;
        }

        //----------------------------------------------------------
        public Int32 Delete(String sCampo, String sValor)
        {
            // Removes every record from the cursor onward whose field text equals sValor and
            // returns how many were removed. The index advances only when nothing was removed,
            // because RemoveAt shifts the next record into the same slot; records before the
            // cursor are kept.
            Int32 iNew = 0;
            Int32 iNum = iRegistro;

            while (iNum < hRegistros.Count)
            {
                Dato xDat = hRegistros[iNum].GetDato(sCampo);
                if (xDat.Texto == sValor)
                {
                    hRegistros.RemoveAt(iNum);
                    iNew++;
                    bModified = true;
                }
                else
                {
                    iNum++;
                }
            }

            return iNew;
        }

        //----------------------------------------------------------
        private Boolean IsNumber(String sVal)
        {
            try
            {
                // Decimal.Parse uses the current culture, so which decimal separator is accepted
                // depends on the machine settings.
                Decimal.Parse(sVal);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
