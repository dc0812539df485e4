/*
 * Part of the main form that rebuilds the product data held on a handheld terminal, plus the
 * form's own window events. The main flow checks the terminal and copies its database file to the
 * PC. It loads source rows into the shared list_dane, then drops and recreates the Table1 and
 * TowAlias tables in the PC copy. It writes the rows, stores a row total in Table1Info and copies
 * the file back to the terminal. Each step returns a string: "1" means success and any other text
 * is an error message. Every later step runs only while the result is still "1", so the first
 * failure stops the chain and its text is shown.
 */
using CylaVan.Properties;
using Services;
using Models;
using OpenNETCF.Desktop.Communication;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace CylaVan
{
    public partial class CylaVanFrmMain : Form
    {
        #region Events To List

        /// <summary>
        /// Picks a spreadsheet file and turns it into a DataTable result. In command mode the file
        /// comes from ImportFilesService.GetLastFile, using the same initial directory and filter
        /// the dialog would use, and no dialog is shown. Otherwise the user chooses the file in the
        /// dialog.
        /// </summary>
        private Models.IResult<DataTable> MobileImportTowarow_z_Excel()
        {
            Models.IResult<DataTable> iRdt = new Models.Result<DataTable>();
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.InitialDirectory = Config.MobilePCInsoftEDIPath_PcToDevice;
            fdlg.Filter = Config.ParCegidY2ToDevice_DefaultFilter;
            if (IsCommandMode())
            {
                Services.ImportFilesService importFilesService = new Services.ImportFilesService();
                // Przkazano tryb ciągły
                fdlg.FileName = importFilesService.GetLastFile(fdlg.InitialDirectory, fdlg.Filter);
            }
            else
            {
                // Dialog z wyborem pliku do importu
                fdlg.ShowDialog();
            }
            // An empty name, for example after the dialog is cancelled, skips the import and
            // returns a "no data" result of type Message instead of a table.
            if (fdlg.FileName.Length > 0)
            {
                Services.ImportFromExcelCegidY2 importExcel = new Services.ImportFromExcelCegidY2();
                iRdt = importExcel.GetProductsFromExcel(fdlg.FileName);
            }
            else
            {
                iRdt.MessageM = new Models.MessageM("Brak danych do zaimportowania", Models.TypeMessageEnum.Message);
            }
            return iRdt;
        }

        #endregion Events To List

        #region Mobile SQLite

        /// <summary>
        /// Empties the product and alias tables in the PC copy of the SQLite database by dropping
        /// and recreating them. Each of the four steps runs only while iStepResult is still "1".
        /// The text of the first failing step's message is returned.
        /// </summary>
        private string MobileTowaryClearSQLite()
        {
            string iStepResult = "1";

            // Points the SQLite connection string at the file copied from the terminal to
            // MobilePCPath, not at the terminal itself. It is set before the unit of work and
            // service below are created.
            Models.Config.ConnectionStringSQLite = String.Format("Data Source ={0};Version=3", Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite);

            // Replaces the shared form fields, so later calls in this form use these new
            // instances.
            unitOfWorkSQLite = new Services.UnitOfWorkSQLite();
            jm_ediServiceSQLite = new Services.JM_EDIServiceSQLite();


            IResult<int> iRi;

            if (iStepResult == "1")
                {
                    iRi = jm_ediServiceSQLite.SQLite_SQL_Execute("DROP TABLE Table1", null);
                    // A result with no MessageM counts as success. Only a message whose type is
                    // not Success stops the chain, and its Text becomes the returned value.
                    if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                    {
                    iStepResult = iRi.MessageM.Text;
                    }
                    else
                    {
                    iStepResult = "1";
                    }
                }

                if (iStepResult == "1")
                {
                    // KodKreskowy is the primary key. WITHOUT ROWID makes SQLite store rows by
                    // that key, and such a table must have a primary key. Two rows with the same
                    // barcode therefore cannot both be inserted.
                    string SQL = "CREATE TABLE [Table1] (\r\n" +
                            "  [KodKreskowy] NVARCHAR(25) NOT NULL,\r\n" +
                            "  [Nazwa] NVARCHAR(60), \r\n" +
                            "  [CenaPC] FLOAT(8), \r\n" +
                            "  [CenaPC2] FLOAT(8), \r\n" +
                            "  [IloscPC] FLOAT(8), \r\n" +
                            "  [Indeks] NVARCHAR(40), \r\n" +
                            "  [Jednostka] NVARCHAR(10), \r\n" +
                            "  [CenaZaJednostke] NVARCHAR(14), \r\n" +
                            "  [Gramatura] NVARCHAR(10), \r\n" +
                            "  [Dzielnik] FLOAT(8), \r\n" +
                            "  CONSTRAINT[] PRIMARY KEY([KodKreskowy])" +
                            ") WITHOUT ROWID;";


                // The create must come after the drop, since CREATE TABLE fails when a table of
                // that name still exists.
                iRi = jm_ediServiceSQLite.SQLite_SQL_Execute(SQL, null);
                    if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                    {
                    iStepResult = iRi.MessageM.Text;
                    }
                    else
                    {
                    iStepResult = "1";
                    }
                }

            /////////////////////////////////////////
            if (iStepResult == "1")
            {
                // Same drop-then-create pattern for the alias table, reached only if both Table1
                // steps succeeded.
                iRi = jm_ediServiceSQLite.SQLite_SQL_Execute("DROP TABLE TowAlias", null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }

            if (iStepResult == "1")
            {
                // Each alias code KodAlias is stored once, as the primary key, and points to a
                // product code Kod.
                string SQL = "CREATE TABLE [TowAlias] (\r\n" +
                    "  [KodAlias] NVARCHAR(25) NOT NULL, \r\n" +
                    "  [Kod] NVARCHAR(25) NOT NULL, \r\n" +
                    "  CONSTRAINT [] PRIMARY KEY ([KodAlias])" +
                    ") WITHOUT ROWID;";


                iRi = jm_ediServiceSQLite.SQLite_SQL_Execute(SQL, null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }


            // Returns "1" when all four steps succeed, otherwise the message text of the step that
            // failed first.
            return iStepResult;
        }

        #endregion Mobile SQLite

        #region Mobile SDF

        /// <summary>
        /// Same table reset as the SQLite version, but for the password-protected SDF copy on the
        /// PC. Uniqueness comes from separate unique indexes instead of primary keys, which makes
        /// six steps instead of four.
        /// </summary>
        private string MobileTowaryClearSDF()
        {
            string iStepResult = "1";
            // The password from Config is part of the connection string, and it is rebuilt on
            // every call from the current Config values.
            Models.Config.ConnectionStringSDF = String.Format("Data Source ={0}; Password ={1}", Models.Config.MobilePCPath + Models.Config.MobileBaseFile, Models.Config.MobileSDFPassword);

            unitOfWorkSDF = new Services.UnitOfWorkSDF();
            jm_ediServiceSDF = new Services.JM_EDIServiceSDF();



            IResult<int> iRi;

            if (iStepResult == "1")
            {
                iRi = jm_ediServiceSDF.SDF_SQL_Execute("DROP TABLE Table1", null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }

            if (iStepResult == "1")
            {
                // Same columns as the SQLite Table1, with plain float types and no key in the
                // table definition.
                iRi = jm_ediServiceSDF.SDF_SQL_Execute("CREATE TABLE Table1 (" +
                    "KodKreskowy nvarchar(25) NOT NULL, " +
                    "Nazwa nvarchar (60), " +
                    "CenaPC float, " +
                    "CenaPC2 float, " +
                    "IloscPC float, " +
                    "Indeks nvarchar (40), " +
                    "Jednostka nvarchar (10), " +
                    "CenaZaJednostke nvarchar (14), " +
                    "Gramatura nvarchar (10), " +
                    "Dzielnik float" +
                    ")", null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }

            if (iStepResult == "1")
            {
                // This index gives one row per barcode, so a second row with an existing
                // KodKreskowy is refused when it is saved.
                iRi = jm_ediServiceSDF.SDF_SQL_Execute("CREATE UNIQUE INDEX UQ__KodKreskowy ON Table1 (KodKreskowy)", null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }




            /////////////////////////////////////////
            if (iStepResult == "1")
            {
                iRi = jm_ediServiceSDF.SDF_SQL_Execute("DROP TABLE TowAlias", null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }

            if (iStepResult == "1")
            {
                iRi = jm_ediServiceSDF.SDF_SQL_Execute("CREATE TABLE TowAlias (" +
                    "KodAlias nvarchar(25) NOT NULL, " +
                    "Kod nvarchar (25) NOT NULL" +
                    ")", null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }

            if (iStepResult == "1")
            {
                // Gives each alias code at most one row in TowAlias.
                iRi = jm_ediServiceSDF.SDF_SQL_Execute("CREATE UNIQUE INDEX UQ__KodAlias ON TowAlias (KodAlias)", null);
                if (iRi.MessageM != null && iRi.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    iStepResult = iRi.MessageM.Text;
                }
                else
                {
                    iStepResult = "1";
                }
            }

            return iStepResult;
        }

        #endregion Mobile SDF

        #region Eksport to SQLite

        /// <summary>
        /// Writes the delimited rows of list_dane into the SQLite copy on the PC. The database file
        /// must exist and list_dane must hold rows. A header row is skipped only when
        /// ParCSV4_HeadRow is exactly the string "1". Each row is saved through
        /// MobileMyConnectSQLite_SaveRekord. Rows it refuses are counted and logged, and the loop
        /// goes on.
        /// </summary>
        private string MobileEksportTowarow_z_listyDoSQLite()
        {
            int iCountOK = 0;
            int iCountNO = 0;

            int iRowNo = 0;
            if (Config.ParCSV4_HeadRow == "1")
            {
                iRowNo = 1;
            }

            string iStepResult = "1";
            //Sprawdź czy istnieje docelowa baza na pc
            if (iStepResult == "1")
            {
                if (!File.Exists(Config.MobilePCPath + Config.MobileBaseFileSQLite))
                {
                    iStepResult = "Brak bazy z terminala na PC";
                }
            }

            //Sprawdź Lista danych jest załadowane
            if (iStepResult == "1")
            {
                if (list_dane == null || list_dane.Count == 0)
                {
                    iStepResult = "Brak danych";
                }
            }

            //Połącz z kopią bazy sqlite na PC
            if (iStepResult == "1")
            {
                iStepResult = MobileMyConnectSQLite_Connect();
            }

            //Wykonaj  eksport danych
            if (iStepResult == "1")
            {
                int i;
                string iRi;
                // If the list holds only a header row and the header flag is set, the loop does
                // nothing and both counts stay 0.
                for (i = iRowNo; i < list_dane.Count(); i++)
                {
                    lab_info_counter.Text = i.ToString();
                    // The label changes on every row, but the UI is pumped only when i is a
                    // multiple of 1001 (0, 1001, 2002, …). With a header row, i starts at 1, so
                    // the first pump happens at 1001.
                    if (i % 1001 == 0){Application.DoEvents();}

                    // Only the first character of ParCSV2_SplitChar is used as the separator. An
                    // empty setting makes the [0] index throw. Split ignores quotes, so a
                    // separator inside a quoted field still splits that field.
                    string[] csvData = list_dane[i].Split(Config.ParCSV2_SplitChar[0]);

                    // SaveRekord returns "1" on success. Any other string is its error text and
                    // goes into the log line.
                    iRi = MobileMyConnectSQLite_SaveRekord(csvData);
                    if (iRi == "1")
                    {
                        iCountOK++;
                    }
                    else
                    {
                        iCountNO++;
                        Models.Logs errLog = new Logs();
                        // The log line holds both the error text and the raw source line, so the
                        // failing row can be found in the input.
                        errLog.LOG_Description = "Błąd zapisu towaru ( " + iRi + " ) '" + list_dane[i] + "'";
                        Services.HelperMethodsService.SaveLog(errLog);
                    }



                }
                    // The totals are published to Config so code outside this method can read the
                    // result of the last update.
                    Config.MobileUpdateOKQty = iCountOK;
                    Config.MobileUpdateNOQty = iCountNO;
                    lab_info.Text += GetTimeNow() + "Zapisano rekordów do SQLite: " + iCountOK.ToString();
                    lab_info.Text += GetTimeNow() + "Błędnych rekordów do SQLite: " + iCountNO.ToString();
                    // Releases MobileSQLiteInsertTow and clears the field before the connect
                    // below. The result of that final connect becomes the method's result, so a
                    // failure there is reported even when every row was saved.
                    if (MobileSQLiteInsertTow != null)
                        {
                            MobileSQLiteInsertTow.Dispose();
                        }
                        MobileSQLiteInsertTow = null;
                        iStepResult = MobileMyConnectSQLite_Connect();



            }

            return iStepResult;
        }

        /// <summary>
        /// Writes fixed-width text rows into the SQLite copy. If ParTextLength2_DodatkowyKodText is
        /// set, rows containing that text are helper rows. Each helper row takes its data from an
        /// earlier master row that has the same index field. Every row, whether master, helper or
        /// one that produced a log entry, is still passed to
        /// MobileMyConnectSQLite_SaveRekordTxtLengthLine.
        /// </summary>
        private string MobileEksportTowarow_z_listyTxtLengthDoSQLite()
        {
            int iCountOK = 0;
            int iCountNO = 0;

            int iRowNo = 0;
            if (Config.ParTextLength4_HeadRow == "1")
            {
                iRowNo = 1;
            }

            string iStepResult = "1";
            //Sprawdź czy istnieje docelowa baza na pc
            if (iStepResult == "1")
            {
                if (!File.Exists(Config.MobilePCPath + Config.MobileBaseFileSQLite))
                {
                    iStepResult = "Brak bazy z terminala na PC";
                }
            }

            //Sprawdź Lista danych jest załadowane
            if (iStepResult == "1")
            {
                if (list_dane == null || list_dane.Count == 0)
                {
                    iStepResult = "Brak danych";
                }
            }

            //Połącz z kopią bazy sqlite na PC
            if (iStepResult == "1")
            {
                iStepResult = MobileMyConnectSQLite_Connect();
            }

            //Wykonaj  eksport danych
            if (iStepResult == "1")
            {
                string iRi;

                // Maps an index value to its first master row. Lookups are case-sensitive, because
                // the default string comparer is used.
                Dictionary<string, string> dictDataList = new Dictionary<string, string>();

                // Only the first character of ParTextLength3_CharDelay is used. It is the padding
                // character trimmed from both ends of the index field.
                char delHelpChar = Config.ParTextLength3_CharDelay[0];
                // The column positions are parsed once, before the loop. A setting that is not a
                // whole number makes Int32.Parse throw before any row is written.
                int indeksPozStart = Int32.Parse(Config.ParTextLength_Col5_IndeksStart);
                int indeksPozLength = Int32.Parse(Config.ParTextLength_Col5_IndeksLength);
                int barcodePozStart = Int32.Parse(Config.ParTextLength_Col1_BarcodeStart);
                int barcodePozLength = Int32.Parse(Config.ParTextLength_Col1_BarcodeLength);
                string keyHelpText = Config.ParTextLength2_DodatkowyKodText;

                for (int i = iRowNo; i < list_dane.Count(); i++)
                {
                    lab_info_counter.Text = i.ToString();
                    if (i % 1001 == 0) { Application.DoEvents(); }

                    string rowData = list_dane[i];
                    string indeks;
                    Models.Logs errLog;

                    // With no helper text configured, every row goes straight to the save call
                    // unchanged.
                    if (! string.IsNullOrEmpty(keyHelpText))
                    {
                        // Only used when ParTextLength2_DodatkowyKodText is set. The index field
                        // is cut out only when the row reaches start + length and the length is
                        // positive. Example: with start 10 and length 5, a row needs at least 15
                        // characters. Padding characters are then trimmed from both ends.
                        indeks = (rowData.Length >= indeksPozStart + indeksPozLength && indeksPozLength > 0) ? rowData.Substring(indeksPozStart, indeksPozLength).TrimStart(delHelpChar).TrimEnd(delHelpChar) : "";
                        //Sprawdź czy jest typ rekordu pomocniczy czyli z dodatkowym tekstem kodu
                        if (!rowData.Contains(keyHelpText))
                        {
                            //Nie jest rekord pomocniczy, sprawdź czy można wpisać do tablicy jako rekord główny
                            if (!string.IsNullOrEmpty(indeks))
                            {
                                // The first master row for an index wins. A later duplicate is
                                // only logged, and it is still saved by the call after this block.
                                if (!(dictDataList.ContainsKey(indeks)))
                                {
                                    dictDataList.Add(indeks, rowData);
                                }
                                else
                                {
                                    //Można wpisać do tablicy jako rekord główny ale jest ten rekord w tablicy ( czyli duplikat ).
                                    errLog = new Logs();
                                    errLog.LOG_Description = "Powtórzony kod główny dla ( " + indeks + " ) '" + list_dane[i] + "'";
                                    Services.HelperMethodsService.SaveLog(errLog);
                                }
                            }
                            else
                            {
                                //Nie można wpisać do tablicy jako rekord główny -> jakieś dziwactwo
                                errLog = new Logs();
                                // A master row whose index field is empty or too short is logged,
                                // and it is still saved as it stands.
                                errLog.LOG_Description = "Pusty kod główny dla ( " + indeks + " ) '" + list_dane[i] + "'";
                                Services.HelperMethodsService.SaveLog(errLog);
                            }
                        }
                        else
                        {
                            //Znaleziono rekord pomocniczy znajdź w tablicy rekord główny
                            if (!string.IsNullOrEmpty(indeks))
                            {
                                // The helper text may appear anywhere in the row, not only in a
                                // fixed column.
                                if (dictDataList.ContainsKey(indeks))
                                {
                                    string rowDataMaster = dictDataList[indeks];
                                    // Both rows must reach barcodeStart + barcodeLength
                                    // characters, since Substring throws otherwise. Example with
                                    // barcode start 2 and length 3: master "ab123XYZ" and helper
                                    // "zz789QQQ" give "ab" + "789" + "XYZ" = "ab789XYZ".
                                    string barcodeHelp = rowData.Substring(barcodePozStart, barcodePozLength);
                                    string barcodeMaster = rowDataMaster.Substring(barcodePozStart, barcodePozLength);
                                    // A helper row is replaced by a copy of its master row, with
                                    // the master's barcode swapped for the helper's barcode. The
                                    // master must come earlier in the file, because a helper seen
                                    // first finds no entry in the dictionary. Only the barcode
                                    // columns change.
                                    rowData = rowDataMaster.Substring(0, barcodePozStart) + barcodeHelp + rowDataMaster.Substring(barcodePozStart + barcodePozLength);
                                }
                                else
                                {
                                    //Znaleziono rekord pomocniczy ale nie ma go w tablicy jako rekord główny -> osierocony?
                                    errLog = new Logs();
                                    // An orphan helper row is logged and then saved unchanged,
                                    // with its own data and barcode.
                                    errLog.LOG_Description = "Nie znaleziono kodu głównego dla ( " + indeks + " ) '" + list_dane[i] + "'";
                                    Services.HelperMethodsService.SaveLog(errLog);
                                }

                            }
                        }

                    }
                    // Every row reaches this call, whichever branch it took above. rowData is the
                    // rebuilt row for a matched helper and the original line otherwise.
                    iRi = MobileMyConnectSQLite_SaveRekordTxtLengthLine(rowData);
                    if (iRi == "1")
                    {
                        iCountOK++;
                    }
                    else if (iRi == "2")
                    {
                        iCountOK++;
                        iCountOK++;
                    }
                    else
                    {
                            iCountNO++;
                        errLog = new Logs();
                        // The log shows the original line from list_dane, not the rebuilt rowData
                        // that was actually passed to the save.
                        errLog.LOG_Description = "Błąd zapisu towaru ( " + iRi + " ) '" + list_dane[i] + "'";
                        Services.HelperMethodsService.SaveLog(errLog);
                    }
                }
                // Same ending as the delimited export: the counts are published, the insert object
                // is released, and the result of the reconnect is returned.
                Config.MobileUpdateOKQty = iCountOK;
                Config.MobileUpdateNOQty = iCountNO;
                lab_info.Text += GetTimeNow() + "Zapisano rekordów do SQLite: " + iCountOK.ToString();
                lab_info.Text += GetTimeNow() + "Błędnych rekordów do SQLite: " + iCountNO.ToString();
                if (MobileSQLiteInsertTow != null)
                {
                    MobileSQLiteInsertTow.Dispose();
                }
                MobileSQLiteInsertTow = null;
                iStepResult = MobileMyConnectSQLite_Connect();



            }

            return iStepResult;
        }

        #endregion Eksport to SQLite

        #region Eksport to SDF

        /// <summary>
        /// Writes delimited rows from list_dane into the SDF copy on the PC, using the ImportzCSV
        /// settings. The header flag is a bool here, not the "1" string used by the SQLite paths.
        /// This loop has no progress label and no UI pumping.
        /// </summary>
        private string MobileEksportTowarow_z_listyDoSDF()
        {
            int iCountOK = 0;
            int iCountNO = 0;


            int iRowNo = 0;
            if (Config.ImportzCSV_Par_CzyJestNaglowek)
            {
                iRowNo = 1;
            }

            string iStepResult = "1";
            //Sprawdź czy istnieje docelowa baza na pc
            if (iStepResult == "1")
            {
                if (! File.Exists(Config.MobilePCPath + Config.MobileBaseFile))
                {
                    iStepResult = "Brak bazy z terminala na PC";
                }
            }

            //Sprawdź Lista danych jest załadowane
            if (iStepResult == "1")
            {
                if (list_dane == null || list_dane.Count == 0)
                {
                    iStepResult = "Brak danych";
                }
            }

            //Połącz z kopią bazy sdf na PC
            if (iStepResult == "1")
            {
                    iStepResult = MobileMyConnectSDF_Connect();
            }

            //Wykonaj  eksport danych
            if (iStepResult == "1")
            {
                // Failed rows are counted but not logged, unlike in the SQLite path.
                for (int i = iRowNo; i < list_dane.Count; i++)
                {
                    // Each row is split on ImportzCSV_Par_ZnakRozdzielający and passed to
                    // MobileMyConnectSDF_SaveRekord, which returns "1" on success.
                    string[] csvData = list_dane[i].Split(Config.ImportzCSV_Par_ZnakRozdzielający);
                    if (MobileMyConnectSDF_SaveRekord(csvData) == "1")
                    {
                        iCountOK++;
                    }
                    else
                    {
                        iCountNO++;
                    }
                        
                }

                lab_info.Text += GetTimeNow() + "Zapisano rekordów do SDF: " + iCountOK.ToString();
                lab_info.Text += GetTimeNow() + "Błędnych rekordów do SDF: " + iCountNO.ToString();

                // Reconnecting after the loop decides the result, so the row counts affect only
                // the label, not the returned value.
                iStepResult = MobileMyConnectSDF_Connect();
            }

            return iStepResult;
        }

        /// <summary>
        /// Reads list_dane, not a DataTable, and runs the same checks, row loop and reconnect as
        /// MobileEksportTowarow_z_listyDoSDF.
        /// </summary>
        private string MobileEksportDokumentów_z_DataTableDoSDF()
        {
            int iCountOK = 0;
            int iCountNO = 0;

            int iRowNo = 0;
            if (Config.ImportzCSV_Par_CzyJestNaglowek)
            {
                iRowNo = 1;
            }

            string iStepResult = "1";
            //Sprawdź czy istnieje docelowa baza na pc
            if (iStepResult == "1")
            {
                if (!File.Exists(Config.MobilePCPath + Config.MobileBaseFile))
                {
                    iStepResult = "Brak bazy z terminala na PC";
                }
            }

            //Sprawdź Lista danych jest załadowane
            if (iStepResult == "1")
            {
                if (list_dane == null || list_dane.Count == 0)
                {
                    iStepResult = "Brak danych";
                }
            }

            //Połącz z kopią bazy sdf na PC
            if (iStepResult == "1")
            {
                // Fails with the connect message if the SDF copy cannot be opened. In that case no
                // rows are read.
                iStepResult = MobileMyConnectSDF_Connect();
            }

            //Wykonaj  eksport danych
            if (iStepResult == "1")
            {
                // Uses the same CSV split as the product export, even though it is reached from
                // the document flow.
                for (int i = iRowNo; i < list_dane.Count; i++)
                {
                    string[] csvData = list_dane[i].Split(Config.ImportzCSV_Par_ZnakRozdzielający);
                    if (MobileMyConnectSDF_SaveRekord(csvData) == "1")
                    {
                        iCountOK++;
                    }
                    else
                    {
                        iCountNO++;
                    }

                }

                lab_info.Text += GetTimeNow() + "Zapisano rekordów do SDF: " + iCountOK.ToString();
                lab_info.Text += GetTimeNow() + "Błędnych rekordów do SDF: " + iCountNO.ToString();

                iStepResult = MobileMyConnectSDF_Connect();
            }

            return iStepResult;
        }


        #endregion Eksport to SDF

        #region Events

        //Zamknij Aplikacje
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Exits for real. Application.Exit closes the form with
            // CloseReason.ApplicationExitCall, which FrmMain_FormClosing does not cancel.
            Application.Exit();
        }
        /// <summary>
        /// Applies the same icon to both the window and the tray icon, and uses the application
        /// name as the tray tooltip and the tray menu item text.
        /// </summary>
        private void SetByDistribution()
        {
            //Zmiana ikon
            Icon = Resources.IcoPresent;
            notifyIcon.Icon = Resources.IcoPresent;
            notifyIcon.Text = Models.ParametryGlobal.AppName;
            showToolStripMenuItem.Text = Models.ParametryGlobal.AppName;
        }

        /// <summary>
        /// Sizes the window and puts it near the bottom-right corner. It sets the title and reads
        /// the terminal connection state. CheckRunParameters runs last, after the form is fully set
        /// up.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            SetByDistribution();
            //Ustawienie okna aplikacji przy prawej dolnej krawędzi ekranu
            int myWidth = 620;
            int myHeight = 350;

            this.Size = new Size(myWidth, myHeight);

            // Leaves a 10 px gap at the right and bottom of the primary screen's working area.
            // Example: with a 1920 × 1040 working area, x = 1920 − 630 = 1290 and y = 1040 − 360 =
            // 680.
            int xCoord = Screen.PrimaryScreen.WorkingArea.Width - (myWidth + 10);
            int yCoord = Screen.PrimaryScreen.WorkingArea.Height - (myHeight + 10);

            this.Location = new Point(xCoord, yCoord);

            //Tytuł z numerem wersji programu
            var assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            System.Version version = assemblyName.Version;

            // The ?? "" keeps the title readable when AppName is null, and the assembly version is
            // shown in brackets.
            Text = string.Format("{0} ( {1} )", Models.ParametryGlobal.AppName ?? "", version.ToString());

            // The RAPI device check runs only when the Android mode is off. It calls
            // TerminalDocked or TerminalUndocked so the form starts in the correct state.
            if (!Par_device_Android)
            {
                // Ustalenie stanu urządzenia (podłączony/odłączony).
                if (rapi.DevicePresent)
                {
                    TerminalDocked();
                }
                else
                {
                    TerminalUndocked();
                }
            }
            
            // Ustawienie parametrów uruchomienia
            CheckRunParameters();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the RAPI connection object when the form has really closed.
            if (rapi != null) rapi.Dispose();
        }

        /// <summary>
        /// A user close, such as the title-bar X, only hides the window and keeps the application
        /// running in the tray. Any other close reason is allowed to continue.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Schowanie okna zamiast zamknięcia aplikacji.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                ShowThis(false);
                e.Cancel = true;
            }
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowThis(true);
        }

        #endregion Events

        #region Helper methods SDF + SQLite + FileSystem

        /// <summary>
        /// Instance copy of GetTimeNow, with the same output and the same UI pump.
        /// </summary>
        public string GetTimeNowNoStatic()
        {
            Application.DoEvents();
            return Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + " -> ";
        }
        /// <summary>
        /// Pumps pending window messages and then returns a prefix that starts with a newline, so
        /// each status line added to lab_info begins on its own line. Milliseconds follow a colon,
        /// for example "2024-01-31 14:05:09:123 -&gt; ". Because of the pump, clicks and repaints
        /// are handled while a long step is running.
        /// </summary>
        public static string GetTimeNow()
        {
            Application.DoEvents();
            return Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + " -> ";
        }


        /// <summary>
        /// Pobierz towary z csv i wrzuć do sdf
        /// </summary>
        public void MobilePobierzTowaryZcsvIWrzucDoSDF()
        {
            // Resets the status label and shows the wait cursor. Each step below runs only while
            // stepResult is still "1".
            lab_info.ForeColor = Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string stepResult = "1";

            //Sprawdź czy w terminalu jest wymagany program
            if (stepResult=="1")
            {
                // The second argument is the message returned when the check fails. It becomes
                // stepResult and is shown at the end.
                stepResult = MobileSprawdzObecnoscAplikacji(Models.Config.MobileProgramFullName, "Brak programu JMobileInw na terminalu !");
            }
            //JmobileInw przejscie do głównego menu
            if (stepResult == "1")
            {
                stepResult = MobileSprawdzObecnoscAplikacji(Models.Config.MobileStatusMenu, "Przejdź w programie JMobileInw na terminalu do głównego menu !");
            }

            //Skopiuj plik bazy z terminala na komputer
            if (stepResult == "1")
            {
                // Overwrites the PC copy with the terminal's current database file before the
                // tables are reset.
                stepResult = MobileCopyFileFromDevice(Models.Config.MobileFlashPath + Models.Config.MobileFlashPathBase + Models.Config.MobileBaseFile, Models.Config.MobilePCPath + Models.Config.MobileBaseFile, true, "Brak pliku bazy.");
            }
            //pobierz dane z csv
            if (stepResult == "1")
            {
                // Fills the shared list_dane that MobileEksportTowarow_z_listyDoSDF reads two
                // steps later.
                stepResult = MobileImportTowarow_z_CSV(list_dane);
            }
            //wyczyść obecne dane w towarach na komputerze
            if (stepResult == "1")
            {
                stepResult = MobileTowaryClearSDF();
            }
            //wrzuć dane towarów do bazy na komputerze
            if (stepResult == "1")
            {
                stepResult = MobileEksportTowarow_z_listyDoSDF();
            }

            //indeksuj tablice
            if (stepResult == "1")
            {

                //Połącz z bazą SDF
                Models.Config.ConnectionStringSDF = String.Format("Data Source ={0}; Password ={1}", Models.Config.MobilePCPath + Models.Config.MobileBaseFile, Models.Config.MobileSDFPassword);
                // Recreates the SDF services with a fresh connection string, because the export
                // step reconnected and this block issues its own queries.
                unitOfWorkSDF = new Services.UnitOfWorkSDF();
                jm_ediServiceSDF = new Services.JM_EDIServiceSDF();

                // Towary wstępnie pogrupowane
                lab_info.Text += GetTimeNow() + "Rozpoczynam proces indeksowania towarów...";

                var iR = jm_ediServiceSDF.SDF_SQL_Table("Select KodKreskowy, Nazwa, CenaPC, Indeks, CenaZaJednostke from Table1 where KodKreskowy = '{0}'", "9?9");
                if (iR.MessageM == null || iR.MessageM.TypeMessage == TypeMessageEnum.Success)
                {
                    DataTable dtTowary = iR.Item;
                }

                //Aliasy
                lab_info.Text += GetTimeNow() + "Rozpoczynam proces indeksowania aliasów...";

                iR = jm_ediServiceSDF.SDF_SQL_Table("Select KodAlias, Kod from TowAlias where KodAlias = '{0}'", "9?9");
                if (iR.MessageM == null || iR.MessageM.TypeMessage == TypeMessageEnum.Success)
                {
                    DataTable dtAliasy = iR.Item;
                }

                //Ilosc towarów
                lab_info.Text += GetTimeNow() + "Rozpoczynam proces sprawdzania ilości towarów ...";
                // Counts the rows in each table. If a count fails, it stays "0" and a message box
                // is shown, but the block continues.
                iR = jm_ediServiceSDF.SDF_SQL_Table("Select COUNT(*) from Table1",null);
                string iTowarow_Ilosc = "0";
                if (iR.MessageM != null && iR.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    MessageBox.Show("Błąd pobrania tablicy:" + Environment.NewLine + iR.MessageM?.ToString());
                }
                else
                {
                    // COUNT(*) returns one row with one column, read here as text.
                    iTowarow_Ilosc = iR.Item.Rows[0][0].ToString();
                }

                //Ilosc aliasów
                lab_info.Text += GetTimeNow() + "Rozpoczynam proces sprawdzania ilości aliasów ...";
                iR = jm_ediServiceSDF.SDF_SQL_Table("Select COUNT(*) from TowAlias", null);
                string iAlias_Ilosc = "0";
                if (iR.MessageM != null && iR.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    MessageBox.Show("Błąd pobrania tablicy:" + Environment.NewLine + iR.MessageM?.ToString());
                }
                else
                {
                    iAlias_Ilosc = iR.Item.Rows[0][0].ToString();
                }


                //Aktualizacja ilość
                lab_info.Text += GetTimeNow() + "Aktualizacja ilości ...";
                string SQL;
                // Stores products plus aliases in the Table1Info row whose Parametr is 1. For
                // example, 1200 products and 300 aliases store 1500. The {0} placeholder pairs
                // with the second argument of SDF_SQL_Execute.
                SQL = "UPDATE Table1Info SET Wartosc = {0} where Parametr = 1";

                var iRR = jm_ediServiceSDF.SDF_SQL_Execute(SQL, (Convert.ToInt32(iTowarow_Ilosc) + Convert.ToInt32(iAlias_Ilosc)).ToString());
                if (iRR.MessageM != null && iRR.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    lab_info.Text += GetTimeNow() + "Błąd:" + Environment.NewLine + iRR.MessageM?.ToString();
                }
                else
                {
                    // Reports only the product count, not the stored sum, together with the Item
                    // returned by the execute call.
                    lab_info.Text += GetTimeNow() + "Aktualizacja: " + iTowarow_Ilosc + Environment.NewLine + "Zwróciła: " + iRR.Item.ToString();
                }



            }


            //Skopiuj plik bazy z komputera na terminal
            if (stepResult == "1")
            {
                // This block leaves stepResult unchanged, so a count or update error is only
                // displayed and the file is still copied back. The copy runs only if every earlier
                // step succeeded.
                stepResult = MobileCopyFileToDevice(Models.Config.MobilePCPath + Models.Config.MobileBaseFile, Models.Config.MobileFlashPath + Models.Config.MobileFlashPathBase + Models.Config.MobileBaseFile, true, "Brak pliku bazy.");
            }

            //Wyświetl informację o błędzie
            if (stepResult != "1")
            {
                // Only the first failing step's message is shown, in maroon, under the timestamped
                // log.
                lab_info.ForeColor = Color.Maroon;
                lab_info.Text += GetTimeNow() + stepResult;
            }


            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same opening steps as the product flow, but it loads documents from DBF into list_dane.
        /// It then shows a message box with the column count of Table1 in the PC copy. The file is
        /// copied back to the terminal only if all earlier steps succeeded.
        /// </summary>
        public void MobilePobierzDokumentyZDBFIWrzucDoSDF()
        {
            lab_info.ForeColor = Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string stepResult = "1";

            //Sprawdź czy w terminalu jest wymagany program
            if (stepResult == "1")
            {
                stepResult = MobileSprawdzObecnoscAplikacji(Models.Config.MobileProgramFullName, "Brak programu JMobileInw na terminalu !");
            }
            //JmobileInw przejscie do głównego menu
            if (stepResult == "1")
            {
                stepResult = MobileSprawdzObecnoscAplikacji(Models.Config.MobileStatusMenu, "Przejdź w programie JMobileInw na terminalu do głównego menu !");
            }

            //Skopiuj plik bazy z terminala na komputer
            if (stepResult == "1")
            {
                stepResult = MobileCopyFileFromDevice(Models.Config.MobileFlashPath + Models.Config.MobileFlashPathBase +  Models.Config.MobileBaseFile, Models.Config.MobilePCPath + Models.Config.MobileBaseFile, true, "Brak pliku bazy.");
            }

            //pobierz dane z dbf
            if (stepResult == "1")
            {
                stepResult = MobileImportDokumentow_z_DBF(list_dane);
            }

            // The connection and the query below run even when an earlier step has already failed.
            Models.Config.ConnectionStringSDF = String.Format("Data Source ={0}; Password ={1}", Models.Config.MobilePCPath + Models.Config.MobileBaseFile, Models.Config.MobileSDFPassword);
            unitOfWorkSDF = new Services.UnitOfWorkSDF();
            jm_ediServiceSDF = new Services.JM_EDIServiceSDF();

            // Shows the error text when the query result carries a non-success message, otherwise
            // the number of columns in Table1. Both are modal boxes that stop the flow until they
            // are closed.
            IResult<DataTable> iRdt = jm_ediServiceSDF.SDF_SQL_Table("Select * from Table1 where KodKreskowy = '{0}'", "0");
            DataTable dt;
            if (iRdt.MessageM != null && iRdt.MessageM.TypeMessage != TypeMessageEnum.Success)
            {
                dt = null;
            }
            else
            {
                dt = iRdt.Item;
            }

            if (dt == null)
            {
                 MessageBox.Show(iRdt.MessageM.Text);
            }
            else
            {
                MessageBox.Show("Kolumn jest w tablicy:" + iRdt.Item.Columns.Count.ToString());
            }


            //Skopiuj plik bazy z komputera na terminal
            if (stepResult == "1")
            {
                // Copies the PC file back to the terminal, but only while stepResult is still "1".
                stepResult = MobileCopyFileToDevice(Models.Config.MobilePCPath + Models.Config.MobileBaseFile, Models.Config.MobileFlashPath + Models.Config.MobileFlashPathBase + Models.Config.MobileBaseFile, true, "Brak pliku bazy.");
            }

            //Wyświetl informację o błędzie
            if (stepResult != "1")
            {
                lab_info.ForeColor = Color.Maroon;
                lab_info.Text += GetTimeNow() + stepResult;
            }


            Cursor.Current = Cursors.Default;
        }

        // Import towarów z csv do sdf
        private void btn_EksportTowarow_Click(object sender, EventArgs e)
        {
            // Runs the whole product flow on the UI thread. The window stays responsive only
            // through the DoEvents calls inside GetTimeNow.
            MobilePobierzTowaryZcsvIWrzucDoSDF();

        }

        // Import dokumentów z dbf do sdf
        private void btn_GetDocFromDBF_Click(object sender, EventArgs e)
        {
            // Runs the document flow synchronously on the UI thread.
            MobilePobierzDokumentyZDBFIWrzucDoSDF();

        }

        #endregion Helper methods SDF + SQLite + FileSystem

        /// <summary>
        /// Writes only the Table1 row count into Table1Info Parametr 1, without the alias count
        /// that the product flow adds. It shows each result and stops at the first error.
        /// </summary>
        private void bt_Test_Click(object sender, EventArgs e)
        {
            Models.Config.ConnectionStringSDF = String.Format("Data Source ={0}; Password ={1}", Models.Config.MobilePCPath + Models.Config.MobileBaseFile, Models.Config.MobileSDFPassword);
            unitOfWorkSDF = new Services.UnitOfWorkSDF();
            jm_ediServiceSDF = new Services.JM_EDIServiceSDF();

            var iR = jm_ediServiceSDF.SDF_SQL_Table("Select COUNT(*) from Table1", null);
            DataTable dt;
            string ilosc = "";
            if (iR.MessageM != null && iR.MessageM.TypeMessage != TypeMessageEnum.Success)
            {
                MessageBox.Show("Błąd pobrania tablicy:" + Environment.NewLine + iR.MessageM?.ToString());
                return;
            }
            else
            {
                dt = iR.Item;
                // The single COUNT(*) cell is kept as text and passed as the value for the
                // UPDATE's {0} placeholder.
                ilosc = dt.Rows[0][0].ToString();
                MessageBox.Show("Tablica:" + Environment.NewLine + "Rekordów: " + ilosc);
            }

            string SQL;
            SQL = "UPDATE Table1Info SET Wartosc = {0} where Parametr = 1";
            var iRR = jm_ediServiceSDF.SDF_SQL_Execute(SQL, ilosc);
            if (iRR.MessageM != null && iRR.MessageM.TypeMessage != TypeMessageEnum.Success)
            {
                    MessageBox.Show("Błąd:" + Environment.NewLine + iRR.MessageM?.ToString());
                return;
            }
            // Item of the execute result is an int, shown to the user as what the update returned.
            int iRowsA = iRR.Item;

            MessageBox.Show("Aktualizacja:" + ilosc + Environment.NewLine + "Zwróciła: " +  iRowsA.ToString());
        }
    }

}
