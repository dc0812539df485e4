/*
 * Moves inventory data between desktop databases and an Android terminal over MTP, in both
 * directions. Product exports read a product table from SQL Server or from MySQL, save it into a
 * SQLite base through JM_EDIServiceSQLite, and then send the application folder's base file to the
 * device with CopySQLBaseToAndroidBaseFormDevice. Document imports first pull the device's SQLite
 * file into the application folder. GetDocIdFromDocTable, or an external exporter chosen in a
 * combo box, then turns each document marked for export into a text file, clears its mark, and
 * pushes the base back. The methods share form state: tryb_testowy skips the device transfers,
 * myGoodDevice.list_devices supplies device and folder names, and Par10_pobranych_plikow carries
 * the document count into the final notice. Each step returns an empty string on success and an
 * error text otherwise, and callers test it before going on.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Models;
using Services;
using System.IO;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using CylaVan.GUI;
using rms.parametry;
using JMTPUtilities;
using NPOI.SS.UserModel;
using MySql.Data.MySqlClient;

namespace CylaVan
{
    public partial class CylaVanFrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads products from SQL Server, saves them to SQLite and uploads the base unless test
        /// mode is on. Returns an empty string on success, or else the save or upload error text.
        /// </summary>
        private string GetProductsFromSubiektGT()
        {
            string result = "";

            // The connection string is rebuilt from Config on every call, and the form's
            // jm_ediService field is replaced with a new service bound to it.
            string strCon = String.Format("Server={0};Database={1};User Id={2};Password={3};", Config.Server,
                Config.Database, Config.UserId, Config.PasswordDB);
            jm_ediService = new JM_EDIService(strCon);

            DataTable table = new DataTable();
            // Znajdź towary żeby wysłać je na urządzenie
            lab_info.Text += GetTimeNow() + "Pobieranie towarów z SubiektGT";
            // The inner UNION ALL yields one row per main code in Towar plus one per extra code in
            // KodDod, each with its TowId. A product with one main code and two extra codes
            // therefore gives three rows sharing the same name, prices and stock, which the LEFT
            // JOINs attach from Towar and IsTw. The column names match the aliases of the MySQL
            // query, so one save call serves both sources.
            string SQL_FromGT = @"select TmpTable.Kod, Nazwa, CenaEw, CenaDet, StanMag from 
                                ( select Kod, TowId from Towar 
                                    UNION ALL select Kod, TowId from KodDod ) As TmpTable
                                LEFT JOIN Towar ON TmpTable.TowId = Towar.TowId
                                LEFT JOIN IsTw ON IstW.TowId = TmpTable.TowId";
            IResult<DataTable> dataTableResult = jm_ediService.FT_DGV_GetUniversal("", SQL_FromGT);

            // A null MessageM counts as success, and only a non-Success message marks failure. On
            // failure table becomes null, which skips the SQLite save below but leaves result
            // empty, so the upload check further down still passes.
            if ((dataTableResult.MessageM != null)
                && (dataTableResult.MessageM.TypeMessage != TypeMessageEnum.Success))
            {
                table = null;
                lab_info.Text += GetTimeNow() + dataTableResult.MessageM.Text;
            }
            else
            {
                table = dataTableResult.Item;
                lab_info.Text += GetTimeNow() + "Znaleziono towarów: " + table.Rows.Count.ToString();
            }

            // Zapis towarów do urządzenia
            if (table != null)
            {
                // The operation code 1, a null code table, zeros and an empty string are the same
                // arguments the MySQL path passes to SQLite_SaveTowary.
                int kod_operacji = 1;
                // The SQLite path is stored in Config before the unit of work and service are
                // recreated, so the new instances are built after the path is set.
                Config.ConnectionStringSQLite = string.Format(@"Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable kody = null;
                IResult<int> saveResult = jm_ediServiceSQLite.SQLite_SaveTowary(table, kody, 0, 0,
                    "", kod_operacji);

                // A failed save puts its text into result, which blocks the upload later; the
                // counters are still written to the label either way.
                if ((saveResult.MessageM != null) && (saveResult.MessageM.TypeMessage != TypeMessageEnum.Success))
                {
                    result = saveResult.MessageM.Text;
                    lab_info.Text += GetTimeNow() + saveResult.MessageM.Text;
                }

                // The OK and error counts are read from Config after the save returns.
                lab_info.Text += GetTimeNow() + "Zapisano rekordów do SQLite: " + Config.MobileUpdateOKQty.ToString();
                lab_info.Text += GetTimeNow() + "Błędnych rekordów do SQLite: " + Config.MobileUpdateNOQty.ToString();
                GC.Collect();
            }

            // Skopiuj gotowy plik na urządzenie
            if ((result == "") && (tryb_testowy == false))
            {
                // The upload runs only when result is still empty and test mode is off, and its
                // error text, if any, becomes the return value.
                result = CopySQLBaseToAndroidBaseFormDevice();
            }

            return result;
        }
        /// <summary>
        /// Does the same as the Subiekt GT variant, but for RMS over MySQL. Any exception is turned
        /// into an error message prefixed with the last step reached.
        /// </summary>
        private string GetProductsFromRMS()
        {
                // The label is replaced, not appended to, and DoEvents lets it repaint before the
                // blocking MySQL work starts.
                lab_info.Text = "Czekaj. Sprawdzam połączenie.";
                Application.DoEvents();
                
                // step names the stage reached, and the catch prefixes it to the exception text.
                // For example, a failure inside adapter.Fill returns 'Pobieram towary z RMS Błąd:
                // ' followed by the exception message.
                string step = "";
                string result = "";
                try
                {
                    step = "Pobieramy parametry dla RMS";
                    parametry rmsParametry = new parametry();
                    // połączenia MYSQL
                    step = "Sprawdzam połączenie z MySQL";
                    MySql.Data.MySqlClient.MySqlConnection myConnLocal = null;
                    // The connection object is taken from parametry before the connection string
                    // is checked, and it is used only after polaczLocal has been called in the
                    // else branch.
                    myConnLocal = rmsParametry.objConnectionLocal;
                    if (String.IsNullOrEmpty(rmsParametry.localConnectionString()))
                    {
                        // An empty connection definition sets an error and skips the query and the
                        // upload; the report at the end then shows it and logs it.
                        result = "Błąd. Nie wykryto definicji połączeń dla RMS w rejestrze.";
                    }
                    else
                    {
                        rmsParametry.polaczLocal();

                        step = "Pobieram towary z RMS";
                        // Returns one row per barcode in sys_barcode. TmpTable1 takes the highest
                        // purchase and sale price over the product's SYS_ARTYKUL rows, and
                        // TmpTable2 sums their stock, so a product with two articles holding 3 and
                        // 5 units gets StanMag 8. The aliases match the SQL Server query's columns
                        // for the shared save call.
                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySqlCommand(@"select SYSB_KOD As Kod, SYSP_NAZWA As Nazwa, TmpTable1.SYSA_CENAZAKN As CenaEw, 
                    TmpTable1.SYSA_CENASP As CenaDet, TmpTable2.SYSA_STAN As StanMag from sys_barcode
                    LEFT JOIN SYS_PRODUKT ON sys_produkt.SYSP_ID = sys_barcode.SYSP_ID
                    LEFT JOIN(Select SYSP_ID, MAX(SYSA_CENAZAKN) AS SYSA_CENAZAKN, MAX(SYSA_CENASP)
                    AS SYSA_CENASP FROM SYS_ARTYKUL GROUP BY SYSP_ID)
                    AS TmpTable1 ON TmpTable1.SYSP_ID = sys_barcode.SYSP_ID
                    LEFT JOIN(Select SYSP_ID, SUM(SYSA_STAN)
                    AS SYSA_STAN FROM SYS_ARTYKUL GROUP BY SYSP_ID)
                    AS TmpTable2 ON TmpTable2.SYSP_ID = sys_barcode.SYSP_ID", myConnLocal);
                        // Create DataTable & file it
                        DataTable table = new DataTable();
                        MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                        // A data adapter's Fill opens a closed connection for the query and closes
                        // it again afterwards; it leaves an already open connection open.
                        adapter.Fill(table);

                        // Przeglądanie tablicy
                        if (table != null)
                        {
                            // This step text is overwritten before the save, so the success
                            // message at the end shows the last step reached, which is normally
                            // the SQLite save.
                            step = "Połączenie OK. Wierszy w tablicy: " + table.Rows.Count.ToString() + ".";
                            int kod_operacji = 1;
                            Config.ConnectionStringSQLite = string.Format(@"Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);
                            unitOfWorkSQLite = new UnitOfWorkSQLite();
                            jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                            DataTable kody = null;
                            step = "Zapis rekordów do SQLite.";
                            IResult<int> saveResult = jm_ediServiceSQLite.SQLite_SaveTowary(table, kody, 0, 0,
                                "", kod_operacji);
                            // As in the Subiekt GT path, only an error message is taken as the
                            // result and blocks the upload.
                            if (saveResult.MessageM != null && saveResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                            {
                                result = saveResult.MessageM.Text;
                                lab_info.Text += GetTimeNow() + saveResult.MessageM.Text;
                            }
                            lab_info.Text += GetTimeNow() + "Zapisano rekordów do SQLite: " + Config.MobileUpdateOKQty.ToString();
                            lab_info.Text += GetTimeNow() + "Błędnych rekordów do SQLite: " + Config.MobileUpdateNOQty.ToString();
                            GC.Collect();

                        }

                        // The MySQL connection is closed before the device upload, which does not
                        // use it.
                        myConnLocal.Close();
                        // Skopiuj gotowy plik na urządzenie
                        if ((result == "") && (tryb_testowy == false))
                        {
                            result = CopySQLBaseToAndroidBaseFormDevice();
                        }
                    }


                }
                catch (Exception ex)
                {
                    result = step + " Błąd: " + ex.Message;
                }
            GC.Collect();
            // The label is overwritten with one summary line, so the per-step lines appended above
            // are no longer shown once the method ends.
            if (result == "")
                lab_info.Text = GetTimeNow() + step + "\r\nPrawidłowo zakończono ładowanie towarów z RMS do Android";
            else
                lab_info.Text = GetTimeNow() + "Błąd ładowania towarów z RMS do Android " + result;

            if (result != "")
            {
                // An error is also shown through TerminalInfo with an error icon and saved with
                // HelperMethodsService.SaveLog, whose file name the message points to.
                TerminalInfo("Uwaga: ", "Błąd podczas ładowania towarów z RMS ! \n" + result + "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Error);
                HelperMethodsService.SaveLog(new Logs()
                {
                    LOG_Description = "Błąd podczas ładowania towarów z RMS -> " + result
                });
            }

           
            return result;

        }
        /// <summary>
        /// Returns true when my_args holds at least one element. A null my_args makes the ?.
        /// expression null, and null &gt; 0 evaluates to false, so the method returns false without
        /// throwing.
        /// </summary>
        public bool IsCommandMode()
        {
            bool result = false;

            if ((my_args?.Length > 0))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Converts every document marked for export in the SQLite base into a text file in
        /// Config.MobilePCInsoftEDIPath, clears its mark, and then uploads the base. Returns an
        /// empty string on success, the upload error, or 'Błąd: ' plus the current step and the
        /// exception text.
        /// </summary>
        private string GetDocIdFromDocTable()
        {
            string result = "";
            string step = "";
            try
            {
                // step first holds the export folder path, so a failure while creating that folder
                // reports the path.
                step = Config.MobilePCInsoftEDIPath;
                if (!(Directory.Exists(Config.MobilePCInsoftEDIPath)))
                {
                    Directory.CreateDirectory(Config.MobilePCInsoftEDIPath);
                }
                step = "Inicjowanie ConnectionString";
                // The SQLite connection string is set in Config before the unit of work and
                // service are recreated.
                Config.ConnectionStringSQLite = string.Format(@"Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);
                step = "Inicjowanie ConnectionString" + Config.ConnectionStringSQLite;
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable table = new DataTable();

                // Znajdź dokumenty zaznaczone do eksportu
                int docId = 0;
                string docOpis = "";
                lab_info.Text += GetTimeNow() + "Pobieranie dokumentów zaznaczonych do eksportu";
                // Lists the marked documents newest first, each with its line count from Table2.
                // Column order matters, because the loop reads the id from column 0 and the
                // description from column 1.
                const string SQL_1 = @"
                        select DocId as ID, DocOpis as Nazwa, DocTyp as Typ, count(DocId1) as [Ilosc Pozyzji], DocDoEksportu as [Czy Eksportowac]
                        from DocTable1
                        LEFT JOIN Table2 ON(DocId = DocId1)
                        where DocDoEksportu = 1
                        GROUP BY DocId, DocOpis, DocTyp ORDER BY DocId DESC";
                IResult<DataTable> dataTableResult = jm_ediServiceSQLite.SQLite_SQL_Table(SQL_1, "");
                // On a read error table stays the empty DataTable created above, so the row check
                // later takes the 'no documents' branch.
                if ((dataTableResult.MessageM != null)
                    && (dataTableResult.MessageM.TypeMessage != TypeMessageEnum.Success))
                {
                    lab_info.Text += GetTimeNow() + "Błąd: " + dataTableResult.MessageM.Text;
                }
                else
                {
                    table = dataTableResult.Item;
                }
                // With multi-document download disabled, an interactive run with more than one
                // marked document lets the user narrow the set in ExportSelectedDocumentFrm, and
                // both dialog outcomes take the form's _docsHeadTable. Command mode skips the
                // dialog and exports every listed document.
                if (IsEnablePobranieWieluDokumentow() == false)
                {
                    if ((table != null) && (table.Rows.Count > 1) && !IsCommandMode())
                    {
                        ExportSelectedDocumentFrm selectForm = new ExportSelectedDocumentFrm(table);
                        if (DialogResult.Yes == selectForm.ShowDialog())
                        {
                            table = selectForm._docsHeadTable;
                        }
                        else
                        {
                            table = selectForm._docsHeadTable;
                        }
                        selectForm.Dispose();
                    }
                }

                if ((table != null) && (table.Rows.Count > 0))
                {
                    string SQL_docn2 = "";
                    
                    // The counter is reset here and raised only after a document's mark has been
                    // cleared. CopySQLBaseToAndroidBaseFormDevice reads it for its notice.
                    Par10_pobranych_plikow = 0;
                    foreach (DataRow row in table.Rows)
                    {
                        docId = Convert.ToInt32(row[0]);
                        docOpis = row[1].ToString();
                        // The description becomes the file name, so characters that are invalid in
                        // file names are removed first. A description made only of such characters
                        // ends up empty and skips the line query below.
                        docOpis = HelperMethodsService.FileNameRemoveInvalidChars(docOpis);
                        lab_info.Text += GetTimeNow() + "Dokument: " + docOpis;
                        // Znajdź elementy dokumentu do eksportu
                        DataTable table1 = new DataTable();
                        // For id 0 or an empty name the query is skipped and table1 stays empty,
                        // so no data lines are written. The mark is still cleared and the document
                        // is still counted.
                        if ((docId != 0) && (docOpis != ""))
                        {
                            // With CSV export and grouping by index both enabled, lines are keyed
                            // by Indeks from Table1, falling back to the barcode when Indeks is
                            // empty or NULL (SQLite's isnull operator), and their quantities are
                            // summed. Two barcodes sharing index A1 with 2 and 3 units give one
                            // line, A1 with 5; a barcode without an index keeps its own line.
                            if ((Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.CSV) && (Config.Par_FileFromDeviceCSV5_GroupByIndex == true))
                            {
                                SQL_docn2 = @"select KodKreskowy1, SUM(Ilosc) from
                                    ( select case 
                                    when Indeks = '' then KodKreskowy1 
                                    when Indeks isnull then KodKreskowy1 
                                    else Indeks
                                    END as KodKreskowy1, Ilosc from Table2 
                                    LEFT JOIN Table1 ON (KodKreskowy1 = KodKreskowy)
                                    where DocId1 = {0} )
                                    Group By KodKreskowy1";
                                // The {0} placeholder in the SQL is paired with docId.ToString()
                                // as the second argument.
                                dataTableResult = jm_ediServiceSQLite.SQLite_SQL_Table(SQL_docn2, docId.ToString());
                            }
                            else
                            {
                                // Otherwise each Table2 line of the document is taken as stored,
                                // as a barcode and a quantity, with no merging.
                                SQL_docn2 = @"select KodKreskowy1, Ilosc from Table2 where DocId1 = {0}";
                                dataTableResult = jm_ediServiceSQLite.SQLite_SQL_Table(SQL_docn2, docId.ToString());
                            }
                            if ((dataTableResult.MessageM == null)
                                || (dataTableResult.MessageM.TypeMessage == TypeMessageEnum.Success))
                            {
                                table1 = dataTableResult.Item;
                            }
                            else
                            {
                                // A document whose lines cannot be read is left marked for export.
                                lab_info.Text += GetTimeNow() + "Błąd: " + dataTableResult.MessageM.Text;
                                continue;
                            }
                        }

                        // The service supplies the output file name and the path to which an
                        // earlier file of the same name is moved.
                        string pathAndFileClear = systemTypesExchange.FileNameForDocGet(docOpis);
                        string pathAndFileCopy = systemTypesExchange.FileNameCopyForDocGet(docOpis,
                            pathAndFileClear);
                        string pathAndFile = Config.MobilePCInsoftEDIPath + pathAndFileClear;
                        if (table != null)
                        {
                            if (!(Directory.Exists(Config.MobilePCInsoftEDIPath + "Kopie_plikow")))
                            {
                                Directory.CreateDirectory(Config.MobilePCInsoftEDIPath + "Kopie_plikow");
                            }

                            // Lines are appended, so an existing file is moved aside first;
                            // otherwise the new document would be added after the old content.
                            // File.Move throws when the destination already exists, and the outer
                            // catch turns that into the run's error.
                            if (File.Exists(pathAndFile))
                            {
                                File.Move(pathAndFile, pathAndFileCopy);
                            }

                            // Tworzenie pliku
                            // Nagłówek pliku
                            step = "Próba zapisu pliku: " + pathAndFile;
                            // The EDI_ORDER format starts with a line count, for example
                            // 'IloscLinii:3' for three lines. EWID_Cegid never gets this header.
                            if ((Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                && (Config.ParametrSystemMagazynowyNo != (int)SystemImportProductsEnum.EWID_Cegid))
                            {
                                // Every write in this method uses the Windows-1250 code page.
                                File.AppendAllText(pathAndFile, "IloscLinii:" + table1.Rows.Count.ToString()
                                    + System.Environment.NewLine, System.Text.Encoding.GetEncoding(1250));
                            }

                            // Dane pliku
                            if (table1.Rows.Count > 0)
                            {
                                string magazynTmp = string.Empty;
                                // The format settings are copied to locals so that the EWID_Cegid
                                // and Winshop_MSSQL12 branches can replace them for this document
                                // without changing Config.
                                string Par_FileFromDeviceCSV2_LineStructure_tmp = Config.Par_FileFromDeviceCSV2_LineStructure;
                                string Par_CharComma_tmp = Config.Par_FileFromDeviceCSV3_CharComma;
                                string Par_Mnoznik_tmp = Config.Par_FileFromDeviceCSV4_Mnoznik;
                                string par_FileFromDeviceWinshop5 = Config.Par_FileFromDeviceWinshop5_CharFill;
                                string par_FileFromDeviceWinshop6 = Config.Par_FileFromDeviceWinshop6_CharFillLength;
                                if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.EWID_Cegid)
                                {
                                    magazynTmp = Config.ParCegidY2FromDevice_NameMagazyn;
                                    if (!(IsCommandMode()))
                                    {
                                        // An interactive run asks for the warehouse name, with the
                                        // configured name as the default. Interaction.InputBox
                                        // returns an empty string on Cancel, and that empty string
                                        // then replaces MAGAZYN.
                                        magazynTmp = Interaction.InputBox("Podaj nazwę magazynu", ParametryGlobal.AppName, magazynTmp);
                                    }
                                    Par_FileFromDeviceCSV2_LineStructure_tmp = Config.ParCegidY2FromDevice_LineStructure;
                                }
                                if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                {
                                    Par_FileFromDeviceCSV2_LineStructure_tmp = Config.Par_FileFromDeviceWinshop2_LineStructure;
                                    Par_CharComma_tmp = Config.Par_FileFromDeviceWinshop3_CharComma;
                                    Par_Mnoznik_tmp = Config.Par_FileFromDeviceWinshop4_Mnoznik;
                                }
                                string strKOD;
                                string strILOSC = "";
                                float iloscFloat = 0;
                                int rowCount = table1.Rows.Count;
                                for (int r = 0; r < rowCount; r++)
                                {
                                    // For EWID_Cegid, the template's KOD, ILOSC and MAGAZYN
                                    // markers are replaced. The quantity goes through float
                                    // parsing and current-culture formatting, and when a comma
                                    // character is configured, Par_przecinek_ok_char is swapped
                                    // for it.
                                    if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.EWID_Cegid)
                                    {
                                        iloscFloat = float.Parse(table1.Rows[r][1].ToString());
                                        strILOSC = string.IsNullOrEmpty(Par_CharComma_tmp) == true ? iloscFloat.ToString() : iloscFloat.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceCSV3_CharComma);
                                        File.AppendAllText(pathAndFile, Par_FileFromDeviceCSV2_LineStructure_tmp.Replace("KOD", table1.Rows[r][0].ToString()).Replace("ILOSC", strILOSC).Replace("MAGAZYN", magazynTmp) + System.Environment.NewLine, System.Text.Encoding.GetEncoding(1250));
                                        // After the last row an extra empty line closes the file.
                                        if (r == rowCount - 1)
                                        {
                                            File.AppendAllText(pathAndFile, System.Environment.NewLine, System.Text.Encoding.GetEncoding(1250));
                                        }
                                    }
                                    else if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                    {
                                        iloscFloat = float.Parse(table1.Rows[r][1].ToString());
                                        strILOSC = string.IsNullOrEmpty(Par_CharComma_tmp) == true ? iloscFloat.ToString() : iloscFloat.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceWinshop3_CharComma);
                                        string charFill = "";
                                        // The fill width defaults to 25 when unset. For example, a
                                        // 13-character code and the quantity '12' leave 25 − 2 −
                                        // 13 = 10 fill characters, all the first character of the
                                        // fill setting, and these replace ZNAK. If code and
                                        // quantity are longer than the width, the count is
                                        // negative and PadLeft throws; an empty fill setting
                                        // throws on its index.
                                        int intCharFillLength = (string.IsNullOrEmpty(par_FileFromDeviceWinshop6) == true ? 25 : int.Parse(par_FileFromDeviceWinshop6)) - strILOSC.Length - table1.Rows[r][0].ToString().Length;
                                        charFill = charFill.PadLeft(intCharFillLength, par_FileFromDeviceWinshop5[0]);
                                        File.AppendAllText(pathAndFile, Par_FileFromDeviceCSV2_LineStructure_tmp.Replace("KOD", table1.Rows[r][0].ToString()).Replace("ILOSC", strILOSC).Replace("ZNAK", charFill) + System.Environment.NewLine, System.Text.Encoding.GetEncoding(1250));
                                    }
                                    else
                                    {
                                        // For EDI_ORDER, a fixed 'Linia:Kod{...}Ilosc{...}' line
                                        // carries the raw quantity.
                                        if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                        {
                                            File.AppendAllText(pathAndFile, "Linia:" + "Kod{" + table1.Rows[r][0].ToString() + "}" + "Ilosc{" + table1.Rows[r][1].ToString() + "}" + System.Environment.NewLine, System.Text.Encoding.GetEncoding(1250));
                                        }
                                        // Any non-zero export setting also writes the template
                                        // line, with the quantity multiplied by the integer
                                        // multiplier; for example, 2.5 × 1000 gives 2500. When
                                        // both conditions hold, a row yields two lines. An empty
                                        // or non-integer multiplier makes int.Parse throw.
                                        if (Config.ParametrSystemMagazynowyNoFileFromDevice > 0)
                                        {
                                            iloscFloat = float.Parse(table1.Rows[r][1].ToString()) * int.Parse(Par_Mnoznik_tmp);
                                            strILOSC = string.IsNullOrEmpty(Par_CharComma_tmp) == true ? iloscFloat.ToString() : iloscFloat.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceCSV3_CharComma);
                                            strKOD = table1.Rows[r][0].ToString();
                                            File.AppendAllText(pathAndFile, Par_FileFromDeviceCSV2_LineStructure_tmp.Replace("KOD", strKOD).Replace("ILOSC", strILOSC) + System.Environment.NewLine, System.Text.Encoding.GetEncoding(1250));
                                        }
                                    }
                                }
                                // Zrób kopię w katalogu
                                if (File.Exists(pathAndFile))
                                {
                                    try
                                    {
                                        // The copy name adds a timestamp to the base file name.
                                        // The empty catch keeps a name clash from stopping the
                                        // export.
                                        string pathAndFileCopy_2 = Config.MobilePCInsoftEDIPath + "Kopie_plikow\\" + Path.GetFileNameWithoutExtension(pathAndFileClear) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(pathAndFileClear);
                                        File.Copy(pathAndFile, pathAndFileCopy_2);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                       
                        // Aktualizuj nagłówki dokumentów
                        var updateResult = jm_ediServiceSQLite.SQLite_SQL_Execute("UPDATE DocTable1 SET DocDoEksportu = 0 where DocId = {0}",
                            docId.ToString());
                        // Clearing DocDoEksportu keeps the document out of the next run's list.
                        // Only a successful update raises the counter, so a failed one leaves the
                        // file written but the document still marked and uncounted.
                        if ((updateResult.MessageM != null)
                            && (updateResult.MessageM.TypeMessage != TypeMessageEnum.Success))
                        {
                            lab_info.Text += GetTimeNow() + "Błąd update";
                        }
                        else
                        {
                            Par10_pobranych_plikow= Par10_pobranych_plikow + 1;
                        }
                    }

                    // The base goes back to the device only when at least one document was
                    // unmarked, and result then holds the upload outcome. With none counted, the
                    // method returns an empty string.
                    if (Par10_pobranych_plikow > 0)
                    {
                        lab_info.Text += GetTimeNow() + "Pobrano plików: " + Par10_pobranych_plikow.ToString();
                        GC.Collect();
                        if (tryb_testowy == false)
                        {
                            // Najpierw plik a potem baza bo inaczej nowy plik nie dojdzie do insoftu
                            result = CopySQLBaseToAndroidBaseFormDevice();
                        }
                    }
                }
                else
                {
                    lab_info.Text += GetTimeNow() + "Brak zaznaczonych dokumentów do eksportu na terminalu. ";
                }
            }
            catch (Exception ex)
            {
                // The message carries the last step set, such as 'Próba zapisu pliku: ' followed
                // by the path while a file is being written.
                result = "Błąd: " + step + "\n" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Chooses the status text from myGoodDevice.list_devices. Exactly five entries mean a
        /// device was found, and entry 3, cleaned, is shown. A first entry of "0" means none was
        /// detected, and the longer checklist is shown; anything else gets the shorter one. An
        /// empty list makes the index throw.
        /// </summary>
        private void GetInfoFromDevice_list()
        {
            const string infoSend = "\n\n1. - Połączenie kabla USB." + "\n2. - Na urządzeniu -> w powiadomieniach systemu Android wybierz - Tryb przesyłania plików." + "\n3. - Na urządzeniu -> w JMobileInw, zaznacz dokumenty do eksportu ( jeśli chcesz odebrać je na PC )." + "\n4. - Na urządzeniu -> w JMobileInw, Wybierz 'Wymiana z PC'.";

            const string infoGet = "\n\n1. - Na urządzeniu -> w powiadomieniach systemu Android wybierz - Tryb przesyłania plików." + "\n2. - Na urządzeniu -> w JMobileInw, Wybierz 'Wymiana z PC'.";
            if (myGoodDevice.list_devices.Count() == 5)
            {
                lab_info.Text = GetTimeNow() + "Wykryto urządzenie ( " + GetOnlyRealText(myGoodDevice.list_devices[3]) + " )";

            }
            else if (myGoodDevice.list_devices[0] == "0")
            {
                lab_info.Text = GetTimeNow() + "Nie wykryto urządzenia -> Sprawdź: " + infoSend;
            }
            else
            {
                lab_info.Text = GetTimeNow() + "Problem z połączeniem -> Sprawdź: " + infoGet;
            }
        }
        /// <summary>
        /// Each Replace removes one fixed prefix wherever it occurs, and a string with none of them
        /// passes through unchanged.
        /// </summary>
        public string GetOnlyRealText(string par)
        {
            // This strips the display prefixes from the device list entries so the raw MTP names
            // and folders can be passed on.
            return par.Replace("Plik: JMobileInwDatabase3.5v4.db = ", "").Replace("Urządzenie: ", "").Replace("Katalog: Download = ", "").Replace("Katalog: download = ", "");
        }

        /// <summary>
        /// Downloads the base file from the folder in entry 3 of the device named in entry 0 into
        /// the application folder. Returns the transfer's text, which callers treat as success when
        /// it is empty; an exception becomes an error text.
        /// </summary>
        private string GetAndroidBaseFromDevice()
        {
            string result = "";
            try
            {
                lab_info.Text += GetTimeNow() + "Pobieranie danych z terminala. Czekaj...";
                Application.DoEvents();
                JMTP_Device device = new JMTP_Device();
                PortableDeviceFile myFile;

                myFile = new PortableDeviceFile(GetOnlyRealText(myGoodDevice.list_devices[3]), "JMobileInwDatabase3.5v4.db", true, "");
                result = device.MTP_DownloadFile(GetOnlyRealText(myGoodDevice.list_devices[0]), myFile, AppDomain.CurrentDomain.BaseDirectory);

            }
            catch (Exception ex)
            {
                result = "Błąd: podczas pobierania bazy z terminala Android (" + ex.Message + ")";
            }
            return result;
        }
        /// <summary>
        /// Replaces the base on the device with the application folder's file. It deletes the old
        /// file from the entry 3 folder, sends the new one to the entry 2 folder, and then sends a
        /// status file, each step running only if the previous one returned an empty string. When
        /// the local file is missing, nothing is sent, result stays empty and the success line is
        /// still appended.
        /// </summary>
        public string CopySQLBaseToAndroidBaseFormDevice()
        {
            string result = "";
            try
            {
                // Progress goes to my_label, while the final success line goes to lab_info.
                my_label.Text += GetTimeNow() + "Przesyłanie danych do terminala. Czekaj...";
                Application.DoEvents();
                string currentStep = "";

                string sourceFile = AppDomain.CurrentDomain.BaseDirectory + "JMobileInwDatabase3.5v4.db";
                string statusFile = AppDomain.CurrentDomain.BaseDirectory + "StatusPC5.txt";

                if (File.Exists(sourceFile))
                {
                    currentStep = "Usuwanie pliku z terminala - start.";
                    JMTP_Device device = new JMTP_Device();
                    PortableDeviceFile baseFile = new PortableDeviceFile(GetOnlyRealText(myGoodDevice.list_devices[3]), "JMobileInwDatabase3.5v4.db", true, "");
                    result = device.MTP_DeleteFile(GetOnlyRealText(myGoodDevice.list_devices[0]), baseFile);
                    if (result == "")
                    {
                        // Skopiuj prawidłowy plik
                        currentStep = "Kopiowanie pliku na terminal.";
                        result = device.MTP_TransferContentToDevice(GetOnlyRealText(myGoodDevice.list_devices[0]), sourceFile,
                            GetOnlyRealText(myGoodDevice.list_devices[2]));
                    }

                    // Skopiuj plik statusu
                    if (result == "")
                    {
                        // currentStep always holds the copy step here, because this point is
                        // reached only after the delete and the copy both returned an empty
                        // string. The status file is rewritten on every upload.
                        File.WriteAllText(statusFile, currentStep);
                        result = device.MTP_TransferContentToDevice(GetOnlyRealText(myGoodDevice.list_devices[0]), statusFile,
                            GetOnlyRealText(myGoodDevice.list_devices[2]));
                    }
                    
                    if (result == "")
                    {
                        // Document runs take priority in the notice: the form's counter is used
                        // when it is positive, or else the Config counter, so 0 and 2 give 2.
                        // Otherwise the product counts are shown, and the log file is mentioned
                        // only when some records were saved.
                        if ((Par10_pobranych_plikow > 0) || (Config.Par10_pobranych_plikow > 0))
                        {
                            int pobranePliki = Par10_pobranych_plikow > 0 ? Par10_pobranych_plikow : Config.Par10_pobranych_plikow;
                            TerminalInfo("Uwaga: ", "Odebrano dokumenty z terminala. \nIlość dokumentów: " + pobranePliki.ToString(), ToolTipIcon.Info);
                        }
                        else if (Config.MobileUpdateOKQty > 0) // Wysyłka towarów
                        {
                            TerminalInfo("Uwaga: ", "Wysłano towary do terminala. \nPrawidłowe: " + Config.MobileUpdateOKQty.ToString() + ", Błędne: " + Config.MobileUpdateNOQty.ToString() + "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Info);
                        }
                        else
                        {
                            TerminalInfo("Uwaga: ", "Wysłano towary do terminala. \nPrawidłowe: " + Config.MobileUpdateOKQty.ToString() + ", Błędne: " + Config.MobileUpdateNOQty.ToString(), ToolTipIcon.Info);
                        }
                    }
                }
                if (result == "") lab_info.Text += GetTimeNow() + "Skopiowano bazę do terminala.";

            }
            catch (Exception ex)
            {
                // Any exception replaces a partial step result with this fixed-prefix message.
                result = "Błąd: GetBaseFormDevice (" + ex.Message + ")";
            }
            return result;
        }

        /// <summary>
        /// Enables or disables the five transfer buttons together, and DoEvents repaints them
        /// before the caller starts blocking work. Callers disable them at the start and enable
        /// them at the end.
        /// </summary>
        private void ButtonsEnabledDisabled(bool enabled)
        {
            this.btn_GetDocsFromDevice.Enabled = enabled;
            this.btn_SendProductsToDevice.Enabled = enabled;
            this.btn_GetDocsFromDeviceByDelivery.Enabled = enabled;
            this.btn_GetPhotosFromDevice.Enabled = enabled;
            this.btn_SendDocumentsCCToDevice.Enabled = enabled;
            Application.DoEvents();
        }
        /// <summary>
        /// Runs a full document import. It disables the buttons, stores the test checkbox in
        /// tryb_testowy (read by GetDocIdFromDocTable and passed to the external exporters),
        /// obtains the base file, and then picks an exporter. par_IsWgDostawcy routes to the
        /// by-delivery export instead of the combo-box choice.
        /// </summary>
        private void GetDocsFromDevice_AndroidToPcM(bool par_IsWgDostawcy=false)
        {

            ButtonsEnabledDisabled(false);
            string result = "";

            lab_info.Text= "";
            tryb_testowy = CHBOX_TrybTestowy.Checked;

            // Pobranie dokumentów
            if (tryb_testowy == false)
            {
                GetAndroidDevices();
                GetInfoFromDevice_list();
                // Without five list entries nothing more happens here; GetInfoFromDevice_list has
                // already shown the reason.
                if (myGoodDevice.list_devices.Count() == 5)
                {
                    result = GetAndroidBaseFromDevice();                    
                    if (result == "")
                    {
                        // Processing needs the downloaded file in the application folder, and if
                        // it is absent nothing further is reported.
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "JMobileInwDatabase3.5v4.db"))
                        {
                            if (par_IsWgDostawcy == false)
                            {
                                // The combo box selects the WinshopFileTXT or EwidSymfoniaTXT
                                // exporter, and every other value uses GetDocIdFromDocTable in
                                // this class.
                                int systemWymiany = systemTypesExchange.SystemComboBoxGet<SystemExportDocumentsEnum>(cBox_ExportDocumentsSystem);
                                if (systemWymiany == (int)SystemExportDocumentsEnum.WinshopFileTXT)
                                {
                                    ExportDocToWinshop exportDocToWinshop = new ExportDocToWinshop();
                                    result = exportDocToWinshop.GetDocIdFromDocTableForWinshop(tryb_testowy, lab_info, this);                                   
                                }
                                else if (systemWymiany == (int)SystemExportDocumentsEnum.EwidSymfoniaTXT)
                                {
                                    ExportDocToEwidSTMSSQL exportDocToEwidSTMSSQL = new ExportDocToEwidSTMSSQL();
                                    result = exportDocToEwidSTMSSQL.GetDocIdFromDocTableForEwidST(tryb_testowy, lab_info, this);
                                }
                                else
                                {
                                    result = GetDocIdFromDocTable();                                                                  
                                }

                            }
                            else
                            {
                                result = new JM_EDIServiceFrm().GetDocIdFromDocTableByDelivery();
                            }

                            // A non-empty result is appended to the label, calls ShowThis(true),
                            // raises an error notice through TerminalInfo and is logged.
                            if (string.IsNullOrEmpty(result) == false)
                            {
                                lab_info.Text += GetTimeNow() + result;
                                ShowThis(true);
                                TerminalInfo("Uwaga: ", "Błąd tworzenia pliku ! \n" + result + "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Error);
                                HelperMethodsService.SaveLog(new Logs()
                                {
                                    LOG_Description = result
                                });
                            }
                        }
                    }
                    else
                    {
                        lab_info.Text += GetTimeNow() + result;                        
                    }
                }
            }
            else
            {
                lab_info.Text = GetTimeNow() + "Pobieranie dokumentów z bazy lokalnej ( tryb testowy )";
                string sourceFile = AppDomain.CurrentDomain.BaseDirectory + "JMobileInwDatabase3.5v4.db";

                // Test mode never touches the device. CreateBaseInTestOrCommandMode is called with
                // the local file path before the existence check, and the dispatch below mirrors
                // the device branch.
                CreateBaseInTestOrCommandMode(sourceFile);

                if (File.Exists(sourceFile))
                {
                    if (par_IsWgDostawcy == false)
                    {
                        int systemWymiany = systemTypesExchange.SystemComboBoxGet<SystemExportDocumentsEnum>(cBox_ExportDocumentsSystem);
                        if (systemWymiany == (int)SystemExportDocumentsEnum.WinshopFileTXT)
                        {
                            ExportDocToWinshop exportDocToWinshop = new ExportDocToWinshop();
                            result = exportDocToWinshop.GetDocIdFromDocTableForWinshop(tryb_testowy, lab_info, this);                            
                        }
                        else if (systemWymiany == (int)SystemExportDocumentsEnum.EwidSymfoniaTXT)
                        {
                            ExportDocToEwidSTMSSQL exportDocToEwidSTMSSQL = new ExportDocToEwidSTMSSQL();
                            result = exportDocToEwidSTMSSQL.GetDocIdFromDocTableForEwidST(tryb_testowy, lab_info, this);
                        }
                        else
                        {
                            result = GetDocIdFromDocTable();                            
                        }
                    }
                    else
                    {
                        result = new JM_EDIServiceFrm().GetDocIdFromDocTableByDelivery();
                    }
                    if (string.IsNullOrEmpty(result) == false)
                    {
                        lab_info.Text += GetTimeNow() + result;
                        ShowThis(true);
                        TerminalInfo("Uwaga: ", "Błąd tworzenia pliku ! \n" + result + "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Error);
                        HelperMethodsService.SaveLog(new Logs()
                        {
                            LOG_Description = result
                        });
                    }
                }
                else
                {
                    lab_info.Text += GetTimeNow() + "Brak pliku bazy: " + sourceFile;
                }
            }
            // The buttons are re-enabled on every path that returns normally.
            ButtonsEnabledDisabled(true);
        }

        /// <summary>
        /// Downloads loose files from the device. After detection, GetAndroidDevicesAndFiles fills
        /// myGoodDevice.list_files, and if the list is non-empty the files are fetched through
        /// JM_EDIServiceFrm. In test mode only the buttons are toggled.
        /// </summary>
        private void GetFilesFromDevice_AndroidToPcM(bool par_Usuwać = false)
        {
            ButtonsEnabledDisabled(false);
            string result = "";

            lab_info.Text = "";
            tryb_testowy = CHBOX_TrybTestowy.Checked;

            // Pobranie dokumentów
            if (tryb_testowy == false)
            {
                GetAndroidDevices();
                GetInfoFromDevice_list();
                if (myGoodDevice.list_devices.Count() == 5)
                {
                    // The device name is taken raw from entry 0 before the file scan, without
                    // GetOnlyRealText, and is passed to the download.
                    string devName = myGoodDevice.list_devices[0];
                    GetAndroidDevicesAndFiles();
                    lab_info.Text += GetTimeNow() + "Plików do pobrania:" +
                     myGoodDevice.list_files.Count().ToString();
                    if ((myGoodDevice.list_files.Count() > 0))
                    {
                        //---MTP pliki                                
                        result = new JM_EDIServiceFrm().GetAndroidFilesFromDevice(devName,
                            myGoodDevice.list_files);
                    }
                    // Only an error text is shown; success adds nothing beyond the file count
                    // already displayed.
                    if (result != "")
                    {
                        lab_info.Text += GetTimeNow() + result;
                    }
                }
            }

            ButtonsEnabledDisabled(true);
        }


    }

}
