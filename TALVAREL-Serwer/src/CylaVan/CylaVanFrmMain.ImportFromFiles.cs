/*
 * Imports product and document data from files into a mobile database, either SQLite or SQL Server
 * Compact. The import methods pick a file, through a dialog or, in command mode, through
 * ImportFilesService, and read its lines into list_dane. The save methods then turn one line into
 * a row of Table1, using column numbers or fixed-width offsets from Config. Each save method
 * builds a parameterised INSERT on its first call, keeps it in a field and reuses it for later
 * lines. The connect methods switch a connection between open and closed, and on the SQLite side a
 * transaction is begun on open and committed on close, so saves must happen between two connect
 * calls. Results are status strings: "1" for success, "2" for a row saved under its second key,
 * otherwise text beginning "Błąd".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Models;
using Services;

namespace CylaVan
{
    public partial class CylaVanFrmMain
    {
        /// <summary>
        /// Saves one delimited line (already split into fields) as a Table1 row through SQLite.
        /// Column numbers in Config are 1-based, so a configured "3" reads line_rekord[2]. A
        /// configured 0 gives index -1, which the bounds checks below turn into NULL, so 0 switches
        /// a column off. Returns "1" when a row was inserted, "Błąd dodania towaru: " plus the
        /// insert's error text when none was, and "Błąd: " plus the message for any other
        /// exception, such as a non-numeric config value or a bad number in the line.
        /// </summary>
        private string MobileMyConnectSQLite_SaveRekord(string[] line_rekord)
        {
            string ret = "0";
            string exMsg = "";
            try
            {
                if (MobileSQLiteInsertTow == null)
                {
                    // Built once and then reused for every later line, so the SQL text and
                    // parameter list are fixed at first use. The same field is shared with
                    // MobileMyConnectSQLite_SaveRekordTxtLengthLine, and whichever method runs
                    // first decides the SQL for both.
                    MobileSQLiteInsertTow = new System.Data.SQLite.SQLiteCommand(
                        @"INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka,
                    @CenaZaJednostke, @Gramatura, @Dzielnik)",
                        MobileSQLiteConnect);

                    MobileSQLiteInsertTow.Parameters.Add("@KodKreskowy", System.Data.DbType.String);
                        

                    MobileSQLiteInsertTow.Parameters.Add("@Nazwa", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@CenaPC", System.Data.DbType.Decimal);
                    MobileSQLiteInsertTow.Parameters.Add("@CenaPC2", System.Data.DbType.Decimal);
                    MobileSQLiteInsertTow.Parameters.Add("@IloscPC", System.Data.DbType.Decimal);
                    MobileSQLiteInsertTow.Parameters.Add("@Indeks", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@Jednostka", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@CenaZaJednostke", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@Gramatura", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@Dzielnik", System.Data.DbType.Decimal);

                    // Values are set per call on the prepared command's parameters, looked up by
                    // name below, and are not re-added.
                    MobileSQLiteInsertTow.Prepare();
                }

                // Only the first character of the setting is used, and an empty setting throws
                // here, which lands in the outer catch. TrimStart/TrimEnd remove every leading and
                // trailing copy of it, so with a quote character, ""123"" becomes 123.
                char charDelay = Config.ParCSV3_CharDelay[0];

                int colIndex = 0, d = 0;

                // The "nook" decimal separator is replaced by the "ok" one before float.Parse,
                // which parses with the current culture. This lets files that use the other
                // separator still parse.
                string przecinek_ok_char = Models.Config.Par_przecinek_ok_char;
                string przecinek_nook_char = Models.Config.Par_przecinek_nook_char;

                colIndex = int.Parse(Config.ParCSV_Col1_Barcode) - 1;                
                // The barcode column has no bounds check, so a line with too few fields throws
                // here and the method returns "Błąd: ...".
                MobileSQLiteInsertTow.Parameters["@KodKreskowy"].Value = line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay);
                


                colIndex = int.Parse(Config.ParCSV_Col2_Name) - 1;
                MobileSQLiteInsertTow.Parameters["@Nazwa"].Value = (line_rekord.Length > colIndex && colIndex >= 0) ? line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                colIndex = int.Parse(Config.ParCSV_Col3_CenaZakupuNetto) - 1;

                // A divisor of 0 is turned into 1, so 0 means no scaling. Example: field "1250"
                // with divisor 100 gives 12.5.
                d = int.Parse(Config.ParCSV_Col3_Dzielnik) == 0 ? 1 : int.Parse(Config.ParCSV_Col3_Dzielnik);

                // float divided by int gives a float, which is boxed into a Decimal-typed
                // parameter. A column beyond the line's end gives NULL instead.
                MobileSQLiteInsertTow.Parameters["@CenaPC"].Value =
                    (line_rekord.Length > colIndex && colIndex >= 0) ?
                     (float.Parse
                         (
                             line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char)
                         )) / d : (object)DBNull.Value;

                colIndex = int.Parse(Config.ParCSV_Col4_CenaBruttoSprzedazy) - 1;

                d = int.Parse(Config.ParCSV_Col4_Dzielnik) == 0 ? 1 : int.Parse(Config.ParCSV_Col4_Dzielnik);

                MobileSQLiteInsertTow.Parameters["@CenaPC2"].Value =
                    (line_rekord.Length > colIndex && colIndex >= 0) ?
                        (float.Parse
                            (
                                line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char)
                            )) / d : (object)DBNull.Value;

               

                colIndex = int.Parse(Config.ParCSV_Col41_IloscPC) - 1;

                d = int.Parse(Config.ParCSV_Col41_Dzielnik) == 0 ? 1 : int.Parse(Config.ParCSV_Col41_Dzielnik);

                MobileSQLiteInsertTow.Parameters["@IloscPC"].Value =
                    (line_rekord.Length > colIndex && colIndex >= 0) ?
                        (float.Parse(
                                line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char)
                                )) / d : (object)DBNull.Value;

                colIndex = int.Parse(Config.ParCSV_Col5_Indeks) - 1;
                MobileSQLiteInsertTow.Parameters["@Indeks"].Value = (line_rekord.Length > colIndex && colIndex >= 0) ? line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                colIndex = int.Parse(Config.ParCSV_Col6_Jednostka) - 1;
                MobileSQLiteInsertTow.Parameters["@Jednostka"].Value = (line_rekord.Length > colIndex && colIndex >= 0) ? line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                colIndex = int.Parse(Config.ParCSV_Col7_CenaZaJednostke) - 1;
                MobileSQLiteInsertTow.Parameters["@CenaZaJednostke"].Value = (line_rekord.Length > colIndex && colIndex >= 0) ? line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                // Gramatura is not read from the file and is stored as NULL for every row.
                MobileSQLiteInsertTow.Parameters["@Gramatura"].Value = DBNull.Value;

                colIndex = int.Parse(Config.ParCSV_Col9_DzielnikCenyJednostkowej) - 1;
                d = int.Parse(Config.ParCSV_Col9_DzielnikDzielnik) == 0 ? 1 : int.Parse(Config.ParCSV_Col9_DzielnikDzielnik);
                MobileSQLiteInsertTow.Parameters["@Dzielnik"].Value = (line_rekord.Length > colIndex && colIndex >= 0) ? (float.Parse(line_rekord[colIndex].TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char))) / d : (object)DBNull.Value;



                int affected = 0;

                // On failure the message is kept and the command is reset so it can run again for
                // the next line. A failing reset is ignored, and affected stays 0.
                try { affected = MobileSQLiteInsertTow.ExecuteNonQuery(); }
                catch (Exception ex) { exMsg = ex.Message; try { MobileSQLiteInsertTow.Reset(); } catch { } }


                // Zero affected rows, whether from an exception or not, is reported with the
                // captured message, which may be empty.
                if (affected != 0)
                    ret = "1";
                else
                    ret = "Błąd dodania towaru: " + exMsg;
            }
            catch (Exception ex)
            {
                ret = "Błąd: " + ex.Message;
            }

            return ret;
        }


        /// <summary>
        /// Saves one fixed-width line as a Table1 row through SQLite. Fields are cut with Substring
        /// at 0-based start offsets and lengths from Config. With ParTextLength6_UseUpdateBase set
        /// to "1", existing rows are overwritten. When a line carries both a barcode and an index,
        /// it is written twice: first keyed by the index, then keyed by the barcode. Returns "1",
        /// "2" (second write succeeded), or an error string as in the delimited variant.
        /// </summary>
        private string MobileMyConnectSQLite_SaveRekordTxtLengthLine(string line_rekord)
        {
            string ret = "0";
            string exMsg = "";
            try
            {
                if (MobileSQLiteInsertTow == null)
                {
                    // The choice between INSERT and INSERT OR REPLACE is made only when the shared
                    // command is still null. A command already built by the delimited saver, or by
                    // an earlier call, is reused whatever this setting says.
                    if(Config.ParTextLength6_UseUpdateBase == "1") //kody do podmiany są w jednym formacie, więc istniejące rekordy są nadpisywane
                    {
                        MobileSQLiteInsertTow = new System.Data.SQLite.SQLiteCommand(
                        @"INSERT OR REPLACE INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka,
                    @CenaZaJednostke, @Gramatura, @Dzielnik)",
                        MobileSQLiteConnect);
                    }
                    else
                    {
                        MobileSQLiteInsertTow = new System.Data.SQLite.SQLiteCommand(
                        @"INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka,
                    @CenaZaJednostke, @Gramatura, @Dzielnik)",
                        MobileSQLiteConnect);
                    }

                    MobileSQLiteInsertTow.Parameters.Add("@KodKreskowy", System.Data.DbType.String);


                    MobileSQLiteInsertTow.Parameters.Add("@Nazwa", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@CenaPC", System.Data.DbType.Decimal);
                    MobileSQLiteInsertTow.Parameters.Add("@CenaPC2", System.Data.DbType.Decimal);
                    MobileSQLiteInsertTow.Parameters.Add("@IloscPC", System.Data.DbType.Decimal);
                    MobileSQLiteInsertTow.Parameters.Add("@Indeks", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@Jednostka", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@CenaZaJednostke", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@Gramatura", System.Data.DbType.String);
                    MobileSQLiteInsertTow.Parameters.Add("@Dzielnik", System.Data.DbType.Decimal);

                    MobileSQLiteInsertTow.Prepare();
                }

                bool isBarCodeFlag = false;
                bool isSecondAttemptFlag = false;

                // Runs once for most lines. It runs a second time only when both barcode and index
                // are present (isBarCodeFlag), with isSecondAttemptFlag switching the key from
                // index to barcode.
                while (true)
                {

                    char charDelay = Config.ParTextLength3_CharDelay[0]; //białe znaki do "Trim"'owania

                    int d = 0;

                    string przecinek_ok_char = Models.Config.Par_przecinek_ok_char;
                    string przecinek_nook_char = Models.Config.Par_przecinek_nook_char;

                    // Start is a 0-based Substring offset. Example: start 0, length 13 takes the
                    // first 13 characters.
                    int start = int.Parse(Config.ParTextLength_Col1_BarcodeStart), length = int.Parse(Config.ParTextLength_Col1_BarcodeLength);
                    int startIndeks = int.Parse(Config.ParTextLength_Col5_IndeksStart), lengthIndeks = int.Parse(Config.ParTextLength_Col5_IndeksLength);

                    // The barcode slice has no length check, so a line shorter than start plus
                    // length throws ArgumentOutOfRangeException and the method returns "Błąd:
                    // ...".
                    string barcode = line_rekord.Substring(start, length)
                        .TrimStart(charDelay).TrimEnd(charDelay);

                    // The index is taken only when the line reaches start plus length; example:
                    // start 10, length 5 needs at least 15 characters.
                    object  indeks = (line_rekord.Length >= startIndeks + lengthIndeks && lengthIndeks > 0) ?
                        line_rekord.Substring(startIndeks, lengthIndeks).TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                    // indeks is either a trimmed string or DBNull.Value, so this checks that an
                    // index slice was taken. Both present: first pass keys the row by index,
                    // second pass by barcode.
                    if (!string.IsNullOrEmpty(barcode) && !indeks.Equals(DBNull.Value))
                    {
                        isBarCodeFlag = true;
                        if (!isSecondAttemptFlag)
                        {
                            MobileSQLiteInsertTow.Parameters["@KodKreskowy"].Value = indeks;
                        }
                        else
                        {
                            MobileSQLiteInsertTow.Parameters["@KodKreskowy"].Value = barcode;
                        }
                    }
                    else if(string.IsNullOrEmpty(barcode) && !indeks.Equals(DBNull.Value))
                    {
                        MobileSQLiteInsertTow.Parameters["@KodKreskowy"].Value = indeks;
                    }
                    else
                    {
                        // No index slice taken: the barcode is the key, even when it trimmed down
                        // to an empty string.
                        MobileSQLiteInsertTow.Parameters["@KodKreskowy"].Value = barcode;
                    }

                    start = int.Parse(Config.ParTextLength_Col2_NameStart); length = int.Parse(Config.ParTextLength_Col2_NameLength);
                    // The same guard is used for every later field: it needs length > 0 and a line
                    // at least start + length long, otherwise NULL. Example: start 20, length 30
                    // needs 50 characters.
                    MobileSQLiteInsertTow.Parameters["@Nazwa"].Value = (line_rekord.Length >= start + length && length > 0) ? 
                        line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                    // The divisor is read before the slice. A 0 becomes 1 so that the value is
                    // left unscaled.
                    d = int.Parse(Config.ParTextLength_Col3_Dzielnik) == 0 ? 1 : int.Parse(Config.ParTextLength_Col3_Dzielnik);
                    start = int.Parse(Config.ParTextLength_Col3_CenaZakupuNettoStart); length = int.Parse(Config.ParTextLength_Col3_CenaZakupuNettoLength);
                    MobileSQLiteInsertTow.Parameters["@CenaPC"].Value =
                        (line_rekord.Length >= start + length && length > 0) ?
                         (float.Parse(
                             line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char)
                             )) / d : (object)DBNull.Value;

                    d = int.Parse(Config.ParTextLength_Col4_Dzielnik) == 0 ? 1 : int.Parse(Config.ParTextLength_Col4_Dzielnik);
                    start = int.Parse(Config.ParTextLength_Col4_CenaBruttoSprzedazyStart); length = int.Parse(Config.ParTextLength_Col4_CenaBruttoSprzedazyLength);
                    MobileSQLiteInsertTow.Parameters["@CenaPC2"].Value =
                        (line_rekord.Length >= start + length && length > 0) ?
                            (float.Parse(
                                line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char)
                                )) / d : (object)DBNull.Value;

                    d = int.Parse(Config.ParTextLength_Col41_Dzielnik) == 0 ? 1 : int.Parse(Config.ParTextLength_Col41_Dzielnik);
                    start = int.Parse(Config.ParTextLength_Col41_IloscPCStart); length = int.Parse(Config.ParTextLength_Col41_IloscPCLength);
                    MobileSQLiteInsertTow.Parameters["@IloscPC"].Value =
                        (line_rekord.Length >= start + length && length > 0) ?
                            (float.Parse(
                                line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char)
                                )) / d : (object)DBNull.Value;

                    start = int.Parse(Config.ParTextLength_Col5_IndeksStart); length = int.Parse(Config.ParTextLength_Col5_IndeksLength);
                    MobileSQLiteInsertTow.Parameters["@Indeks"].Value = (line_rekord.Length >= start + length && length > 0) ?
                        line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                    start = int.Parse(Config.ParTextLength_Col6_JednostkaStart); length = int.Parse(Config.ParTextLength_Col6_JednostkaLength);
                    string _jednostka = (line_rekord.Length >= start + length && length > 0) ?
                        line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay) : null;
                    
                    // Optional unit mapping. The dictionary is split on ';', and the first entry
                    // containing the unit text wins. All copies of the unit text are removed from
                    // that entry, and the remainder becomes the unit. Example: dictionary
                    // "KGkg;SZTszt" with unit "KG" picks "KGkg" and stores "kg". The match is a
                    // substring test, so short units can match longer entries. No match leaves the
                    // unit unchanged.
                    if(!string.IsNullOrEmpty(Config.ParTextLength_Col6_JednostkaDictionary) && !string.IsNullOrEmpty(_jednostka))
                    {
                        string _taken = Config.ParTextLength_Col6_JednostkaDictionary.Split(';').ToList()
                            .FirstOrDefault(s => s.Contains(_jednostka));
                        if(!string.IsNullOrEmpty(_taken))
                        {
                            _jednostka = _taken.Replace(_jednostka, "");
                        }
                    }

                    // A unit that was not cut from the line (null) is stored as NULL. An empty
                    // string stays an empty string.
                    MobileSQLiteInsertTow.Parameters["@Jednostka"].Value = (object)_jednostka ?? DBNull.Value;

                    start = int.Parse(Config.ParTextLength_Col7_CenaZaJednostkeStart); length = int.Parse(Config.ParTextLength_Col7_CenaZaJednostkeLength);
                    MobileSQLiteInsertTow.Parameters["@CenaZaJednostke"].Value = (line_rekord.Length >= start + length && length > 0) ?
                        line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay) : (object)DBNull.Value;

                    MobileSQLiteInsertTow.Parameters["@Gramatura"].Value = DBNull.Value;

                    d = int.Parse(Config.ParTextLength_Col9_DzielnikDzielnik) == 0 ? 1 : int.Parse(Config.ParTextLength_Col9_DzielnikDzielnik);
                    start = int.Parse(Config.ParTextLength_Col9_DzielnikCenyJednostkowejStart); length = int.Parse(Config.ParTextLength_Col9_DzielnikCenyJednostkowejLength);
                    MobileSQLiteInsertTow.Parameters["@Dzielnik"].Value =
                        (line_rekord.Length >= start + length && length > 0) ?
                            (float.Parse(
                                line_rekord.Substring(start, length).TrimStart(charDelay).TrimEnd(charDelay).Replace(przecinek_nook_char, przecinek_ok_char)
                                )) / d : (object)DBNull.Value;



                    int affected = 0;

                    // As in the delimited saver, a failed insert keeps its message and resets the
                    // command for reuse.
                    try { affected = MobileSQLiteInsertTow.ExecuteNonQuery(); }
                    catch (Exception ex) { exMsg = ex.Message; try { MobileSQLiteInsertTow.Reset(); } catch { } }


                    if (affected != 0)
                        ret = "1";
                    else
                        ret = "Błąd dodania towaru: " + exMsg;

                    // After a first pass with both keys, the flag is set and the loop repeats.
                    // After the second pass, a success becomes "2" and the loop ends. The returned
                    // status describes only the second insert. Lines without both keys stop after
                    // one pass.
                    if(isBarCodeFlag)
                    {
                        if(!isSecondAttemptFlag)
                            isSecondAttemptFlag = true;
                        else
                        {
                            if(ret == "1")
                                ret = "2"; //extra level on barcode check
                            break;
                        }
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                ret = "Błąd: " + ex.Message;
            }

            return ret;
        }



        /// <summary>
        /// Saves one delimited line through SQL Server Compact. Code and name positions come from
        /// 1-based Config field numbers, and the other fields sit at fixed 0-based positions.
        /// Parameters are then addressed by the order they were added: 0 code, 1 name, 2 purchase
        /// price, 3 second price, 4 quantity, 5 index, 6 unit, 7 unit price, 8 Gramatura, 9
        /// divisor. Any position past the end of the line throws, and the method returns "Błąd:
        /// ...".
        /// </summary>
        private string MobileMyConnectSDF_SaveRekord(string[] line_rekord)
        {
            string ret = "0";

            try
            {
                // Built once and reused for later lines, like the SQLite command. The code
                // parameter is declared as NVarChar of size 25.
                if (MobileSDFInsertTow == null)
                {
                    MobileSDFInsertTow = new System.Data.SqlServerCe.SqlCeCommand(
                        @"INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka,
                    @CenaZaJednostke, @Gramatura, @Dzielnik)",
                        MobileSDFConnect);

                    MobileSDFInsertTow.Parameters.Add("@KodKreskowy", System.Data.SqlDbType.NVarChar, 25);
                    MobileSDFInsertTow.Parameters.Add("@Nazwa", System.Data.SqlDbType.NVarChar);
                    MobileSDFInsertTow.Parameters.Add("@CenaPC", System.Data.SqlDbType.Float);
                    MobileSDFInsertTow.Parameters.Add("@CenaPC2", System.Data.SqlDbType.Float);
                    MobileSDFInsertTow.Parameters.Add("@IloscPC", System.Data.SqlDbType.Float);
                    MobileSDFInsertTow.Parameters.Add("@Indeks", System.Data.SqlDbType.NVarChar);
                    MobileSDFInsertTow.Parameters.Add("@Jednostka", System.Data.SqlDbType.NVarChar);
                    MobileSDFInsertTow.Parameters.Add("@CenaZaJednostke", System.Data.SqlDbType.NVarChar);
                    MobileSDFInsertTow.Parameters.Add("@Gramatura", System.Data.SqlDbType.NVarChar);
                    MobileSDFInsertTow.Parameters.Add("@Dzielnik", System.Data.SqlDbType.Float);

                    MobileSDFInsertTow.Prepare();
                }


                MobileSDFInsertTow.Parameters[0].Value = line_rekord[Config.ImportzCSV_Par_NrPolaKod - 1].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca);
                MobileSDFInsertTow.Parameters[1].Value = line_rekord[Config.ImportzCSV_Par_NrPolaNazwa - 1].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca);
                // The price is passed as text with '.' replaced by ','. It is left to the provider
                // to turn it into the Float parameter.
                MobileSDFInsertTow.Parameters[2].Value = line_rekord[4].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca).Replace(".", ",");
                MobileSDFInsertTow.Parameters[3].Value = DBNull.Value;
                MobileSDFInsertTow.Parameters[4].Value = line_rekord[3].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca);
                MobileSDFInsertTow.Parameters[5].Value = line_rekord[1].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca);
                MobileSDFInsertTow.Parameters[6].Value = line_rekord[5].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca);

                MobileSDFInsertTow.Parameters[7].Value = line_rekord[11].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca);
                MobileSDFInsertTow.Parameters[8].Value = line_rekord[12].TrimStart(Config.ImportCSV_Par_ZnakPoczatkaKonca).TrimEnd(Config.ImportCSV_Par_ZnakPoczatkaKonca);
                MobileSDFInsertTow.Parameters[9].Value = DBNull.Value;

                int insertedProduct = 0, insertedAlias = 0;

                // A failed product insert is swallowed here. The result is decided below together
                // with the alias insert.
                try { insertedProduct = MobileSDFInsertTow.ExecuteNonQuery(); }
                catch { }


                // When the index field (parameter 5) is non-empty, a TowAlias row links that index
                // to the product code. This is attempted even if the product insert failed, and a
                // fresh command is created and disposed for each line.
                if (MobileSDFInsertTow.Parameters[5].Value != DBNull.Value && !string.IsNullOrEmpty(MobileSDFInsertTow.Parameters[5].Value.ToString()))
                {
                    System.Data.SqlServerCe.SqlCeCommand insertAlias = new System.Data.SqlServerCe.SqlCeCommand(
                        "INSERT INTO TowAlias (KodAlias, Kod) VALUES (@KodAlias, @Kod)", MobileSDFConnect);
                    insertAlias.Parameters.AddWithValue("@KodAlias", MobileSDFInsertTow.Parameters[5].Value.ToString());
                    insertAlias.Parameters.AddWithValue("@Kod", Convert.ToString(MobileSDFInsertTow.Parameters[0].Value));
                    try { insertedAlias = insertAlias.ExecuteNonQuery(); }
                    catch { }
                    insertAlias.Dispose();
                }

                // Reports success if either the product row or the alias row was inserted. "1"
                // therefore does not guarantee that the product row was written.
                if (insertedProduct != 0 || insertedAlias != 0)
                    ret = "1";
                else
                    ret = "Błąd dodania towaru";
            }
            catch (Exception ex)
            {
                ret = "Błąd: " + ex.Message;
            }

            return ret;
        }


        /// <summary>
        /// Inserts one document header into DocTable1 with a quantity of 0. A null name or type is
        /// stored as an empty string. Returns "1" only when exactly one row is affected, and keeps
        /// "0" otherwise unless an exception gives "Błąd: ...".
        /// </summary>
        private string MobileMyConnectSDF_SaveDocNag(string doc_name, string doc_type)
        {
            string ret = "0";

            try
            {
                System.Data.SqlServerCe.SqlCeCommand mycmd = new System.Data.SqlServerCe.SqlCeCommand(
                    "INSERT INTO DocTable1 (DocOpis, DocIlosc, DocTyp) VALUES (@DocOpis, 0, @DocTyp)", MobileSDFConnect);
                mycmd.Parameters.AddWithValue("@DocOpis", doc_name ?? string.Empty);
                mycmd.Parameters.AddWithValue("@DocTyp", doc_type ?? string.Empty);

                if (mycmd.ExecuteNonQuery() == 1)
                    ret = "1";
            }
            catch (Exception ex)
            {
                ret = "Błąd: " + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Toggles the SQL Server Compact connection. The first call creates and opens it from
        /// Config path, file name and password. After that, each call closes an open connection or
        /// reopens a closed one, so calls must alternate around the save methods. Returns "1" or
        /// "Błąd: ...".
        /// </summary>
        private string MobileMyConnectSDF_Connect()
        {
            string ret = "0";
            try
            {
                if (MobileSDFConnect == null)
                {
                    MobileSDFConnect = new System.Data.SqlServerCe.SqlCeConnection();
                    MobileSDFConnect.ConnectionString = @"Data Source =" + Models.Config.MobilePCPath +
                        Models.Config.MobileBaseFile + "; Password =" + Models.Config.MobileSDFPassword;

                    MobileSDFConnect.Open();
                }
                else
                {
                    if (MobileSDFConnect.State == System.Data.ConnectionState.Open)
                    {
                        MobileSDFConnect.Close();
                    }
                    else
                    {
                        MobileSDFConnect.Open();
                    }
                }

                ret = "1";
            }
            catch (Exception ex)
            {
                ret = "Błąd: " + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Toggles the SQLite connection the same way, with a transaction tied to each open period.
        /// Rows inserted by the save methods between two calls are committed only when this method
        /// is called again on an open connection.
        /// </summary>
        private string MobileMyConnectSQLite_Connect()
        {
            string ret = "0";
            try
            {
                if (MobileSQLiteConnect == null)
                {
                    MobileSQLiteConnect = new System.Data.SQLite.SQLiteConnection();
                    MobileSQLiteConnect.ConnectionString = @"Data Source =" + Models.Config.MobilePCPath +
                        Models.Config.MobileBaseFileSQLite + ";Version=3";

                    MobileSQLiteConnect.Open();
                    // The transaction is kept in a field so the closing call can commit it. Each
                    // reopen below starts a new one.
                    MobileSQLiteTransaction = MobileSQLiteConnect.BeginTransaction(); //mass updates optimization
                }
                else
                {
                    if (MobileSQLiteConnect.State == System.Data.ConnectionState.Open)
                    {
                        // The commit comes before the close. If the commit throws, the close is
                        // skipped and the connection stays open, with "Błąd: ..." returned.
                        MobileSQLiteTransaction.Commit(); //mass updates optimization
                        MobileSQLiteConnect.Close();
                    }
                    else
                    {
                        MobileSQLiteConnect.Open();
                        MobileSQLiteTransaction = MobileSQLiteConnect.BeginTransaction(); //mass updates optimization
                    }
                }

                ret = "1";
            }
            catch (Exception ex)
            {
                ret = "Błąd: " + ex.Message;
            }

            return ret;
        }



        /// <summary>
        /// Lets the user pick one or more DBF files and reads each one into baza_dokument through
        /// the Jet OLE DB dBASE IV provider. The folder is the data source and the file name is the
        /// table. Each file replaces the previous table, so afterwards baza_dokument holds the last
        /// file read without error. The result is "0" when the dialog was confirmed and no file
        /// failed; a failure stores the full exception text, which later files do not clear.
        /// </summary>
        private string MobileImportDokumentow_z_DBF(List<string> dane) //windows only - nie ma biblioteki .NET COMPACT FRAMEWORK
        {
            string ret = "0";
            string fullFilePath = "";

            OpenFileDialog ldlg = new OpenFileDialog();
            baza_dokument = new System.Data.DataTable();

            ldlg.DefaultExt = "*.dbf";
            ldlg.Filter = "DBF Files|*.dbf";
            ldlg.Multiselect = true;

            // A cancelled dialog, or an empty file name, gives "Brak danych do zaimportowania" and
            // reads nothing.
            if (ldlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && ldlg.FileName.Length > 0)
            {
                foreach (string fileName in ldlg.FileNames)
                {
                    fullFilePath = fileName;
                    lab_info.Text += GetTimeNow() + "Plik: " + fullFilePath;

                    System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(
                        string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};" +
                        "Extended Properties=dBASE IV;User ID=;Password=;", System.IO.Path.GetDirectoryName(fullFilePath)));

                    try
                    {
                        conn.Open();


                        // The file name is placed in square brackets as the table name of the
                        // SELECT.
                        System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter("select * from [" + System.IO.Path.GetFileName(fullFilePath) + "]", conn);

                        System.Data.DataSet ds = new System.Data.DataSet();
                        adapter.Fill(ds);

                        conn.Close();

                        // Only the first table of the filled DataSet is kept.
                        baza_dokument = ds.Tables[0];
                        lab_info.Text += GetTimeNow() + "Dane z DBF -> Rekordów: " + baza_dokument.Rows.Count.ToString() + ",  Kolumn: " + baza_dokument.Columns.Count.ToString();
                    }
                    catch (Exception ex)
                    {
                        ret = ex.ToString();
                        // The connection is closed on failure as well, and the loop moves on to
                        // the next selected file.
                        conn.Close();
                    }
                }
            }
            else
            {
                ret = "Brak danych do zaimportowania";
            }

            return ret;
        }

        /// <summary>
        /// Picks a delimited product file and loads all its lines into list_dane for the save
        /// methods to process. The dane parameter is reassigned locally, so callers must read
        /// list_dane. Returns "1" when a file was read, otherwise "Brak danych do zaimportowania".
        /// </summary>
        private string MobileImportTowarow_z_CSV(List<string> dane) //windows only - nie ma biblioteki .NET COMPACT FRAMEWORK
        {
            string ret = "0";
            string fullFilePath = "";

            OpenFileDialog ldlg = new OpenFileDialog();
            ldlg.InitialDirectory = Config.MobilePCInsoftEDIPath_PcToDevice;
            ldlg.Filter = Models.Config.ParCSV1_DefaultFilter; //model default filter

            // Komendy ma ustawione - nie ma czasu na to czekać
            if(IsCommandMode())
            {
                var importFilesService = new ImportFilesService();
                ldlg.FileName = importFilesService.GetLastFile(ldlg.InitialDirectory, ldlg.Filter);
            }
            else
                ldlg.ShowDialog();

            if (ldlg.FileName.Length > 0)
            {
                fullFilePath = ldlg.FileName;
                lab_info.Text += GetTimeNow() + "Plik: " + fullFilePath;

                // Setting "1" reads with File.ReadAllLines' default encoding handling. Any other
                // value forces code page 1250.
                if (Models.Config.ParCSV5_CodePage != "1")
                    dane = File.ReadAllLines(ldlg.FileName, System.Text.Encoding.GetEncoding(1250)).ToList();
                else
                    dane = File.ReadAllLines(ldlg.FileName).ToList();

                lab_info.Text += GetTimeNow() + "Dane: " + dane.Count().ToString();

                list_dane = dane;
                ret = "1";
            }
            else
            {
                ret = "Brak danych do zaimportowania";
            }

            return ret;
        }

        /// <summary>
        /// Same flow as the delimited import, but for fixed-width files. Lines are read as CP852
        /// unless the code page setting is "1". The chosen file's full path is passed out through
        /// fileTextLengthImported, which stays empty when no file was chosen.
        /// </summary>
        private string MobileImportTowarow_z_TxtLength(List<string> dane, out string fileTextLengthImported) //windows only - nie ma biblioteki .NET COMPACT FRAMEWORK
        {
            fileTextLengthImported = string.Empty;
            string ret = "0";
            string fullFilePath = "";

            OpenFileDialog ldlg = new OpenFileDialog();
            ldlg.InitialDirectory = Config.MobilePCInsoftEDIPath_PcToDevice;
            ldlg.Filter = Models.Config.ParTextLength1_DefaultFilter; //model default filter


            // Komendy ma ustawione - nie ma czasu na to czekać
            if (IsCommandMode())
            {
                var importFilesService = new ImportFilesService();
                ldlg.FileName = importFilesService.GetLastFile(ldlg.InitialDirectory, ldlg.Filter);
            }
            else
                ldlg.ShowDialog();

            if (ldlg.FileName.Length > 0)
            {
                fullFilePath = ldlg.FileName;
                lab_info.Text += GetTimeNow() + "Plik: " + fullFilePath;

                if (Models.Config.ParTextLength5_CodePage != "1")
                    dane = File.ReadAllLines(ldlg.FileName, System.Text.Encoding.GetEncoding("CP852")).ToList();
                else
                    dane = File.ReadAllLines(ldlg.FileName).ToList();

                lab_info.Text += GetTimeNow() + "Dane: " + dane.Count().ToString();

                list_dane = dane;
                // Set only after the lines were read successfully, so callers can tell which file
                // was imported.
                fileTextLengthImported = fullFilePath;
                ret = "1";
            }
            else
            {
                ret = "Brak danych do zaimportowania";
            }

            return ret;
        }

    }
}
