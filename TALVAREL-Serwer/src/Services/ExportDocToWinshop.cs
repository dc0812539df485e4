/*
 * Exports documents flagged in the terminal's SQLite database as text files, formatted for the
 * warehouse system chosen in Config. GetDocIdFromDocTableForWinshop drives the run. It can load
 * products from SQL Server into productsDataTable for IsCodeInBase, then reads the flagged
 * document headers. It lets the user pick documents, or choose between appending and a new file
 * through DialogAppendOrNewFile. It then writes each document's lines in a system-specific format,
 * keeps timestamped copies and clears the export flag. Progress and errors are appended to the
 * passed label, while the counters live in static fields on Config and CylaVanFrmMain.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Models;
using System.Linq;
using CylaVan;
using CylaVan.GUI;
using System.Data.SqlServerCe;
using System.Data.SQLite;

namespace Services
{
    public class ExportDocToWinshop
    {
        /// <summary>
        /// Supplies the document file names and the copy-destination names used below.
        /// </summary>
        SystemTypesExchange systemTypesExchange = new SystemTypesExchange();

        private UnitOfWorkSQLite unitOfWorkSQLite;
        private IJM_EDIServiceSQLite jm_ediServiceSQLite;
        /// <summary>
        /// When true, products are loaded from SQL Server before export, and Winshop lines whose
        /// code is not found go to the ERROR_ file instead of the main file.
        /// </summary>
        public bool IsControlProductExists = true;
        /// <summary>
        /// Filled only by GetDocIdFromDocTableForWinshop when IsControlProductExists is true;
        /// IsCodeInBase searches it by KodKreskowy.
        /// </summary>
        DataTable productsDataTable;

        /// <summary>
        /// Produkty
        /// </summary>
        private IResult<DataTable> GetProductsFromWinshop()
        {
            // Connects with Config.ConnectionString and runs the product query text held by
            // ImporterFromWinshopMSSQL.
            JM_EDIService jm_ediService = new JM_EDIService(Config.ConnectionString);

            string sql = new ImporterFromWinshopMSSQL().zapytanie_SQL;

            return jm_ediService.FT_DGV_GetUniversal("", sql);
        }

        /// <summary>
        /// Searches productsDataTable with a DataTable filter expression. Single quotes in the code
        /// are doubled so they stay inside the literal, e.g. AB'1 becomes KodKreskowy = 'AB''1'.
        /// Item stays false when nothing matches or when the search throws, such as while the table
        /// is still null. The caller reads only Item, so both cases count as an unknown code.
        /// </summary>
        private IResult<bool> IsCodeInBase(string code)
        {
            IResult<bool> result = new Result<bool>();

            try
            {
                if (productsDataTable.Select("KodKreskowy = '" + code?.Replace("'", "''") + "'").Length > 0)
                {
                    result.Item = true;
                }
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ex.Message, TypeMessageEnum.Exception);
            }

            return result;
        }

        /// <summary>
        /// Asks whether to append to or replace an existing output file. Returns DialogResult.None
        /// without asking when the file is absent or in command mode. Otherwise it returns Yes for
        /// append, No for a new file and Cancel to stop.
        /// </summary>
        public DialogResult DialogAppendOrNewFile(CylaVanFrmMain cylaVan)
        {
            DialogResult res = DialogResult.None;

            string path = systemTypesExchange.FileNameForDocGet("");
            string fileName = Config.MobilePCInsoftEDIPath + path;
            if (File.Exists(fileName))
            {
                if (!cylaVan.IsCommandMode())
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    TimeSpan age = DateTime.Now - fileInfo.LastWriteTime;

                    string czas = "";

                    if (age.Days > 0)
                    {
                        czas = string.Format("\ndni {0}", age.Days);
                    }

                    if (age.Hours > 0)
                    {
                        czas = string.Format("\ngodzin {0}", age.Hours);
                    }

                    if (age.Minutes > 0)
                    {
                        czas = string.Format("\nminut {0}", age.Minutes);
                    }

                    if (age.Seconds > 0)
                    {
                        czas = string.Format("\nsekund {0}", age.Seconds);
                    }

                    var czas2 = "\nz dnia: " + fileInfo.LastWriteTime.ToString("dd.MM.yyyy HH:mm:ss");

                    res = new MessageBoxFrm(new MessageM { Text = "Istnieje wcześniejszy dokument" + czas2 + "\n\nWybierz opcję ?", TypeMessage = TypeMessageEnum.YesNoCancel }, new MessageBoxFrmButtons { BtnYes = "Dołącz dane", BtnNo = "Utwórz nowy", BtnCancel = "Anuluj" }).ShowDialog();

                    return res;
                }
            }

            return res;
        }

        /// <summary>
        /// Z sqlite pobieranie dnaych dodania dokumentu na terminal, utworzenie pliku interfejsu do webshopa
        /// </summary>
        public string GetDocIdFromDocTableForWinshop(bool tryb_testowy, Label lab_info, CylaVanFrmMain cylaVan)
        {
            // Returns an empty string on success, including when problems were only reported on
            // the label. Otherwise it returns a message for a product-load failure, a user cancel,
            // or any exception caught at the end.
            string res = "";

            // Holds a description of the current stage, so the catch block can say where an
            // exception happened.
            var step = "";

            try
            {
                // Products are loaded first; a load failure returns before any folder, file or
                // flag is touched.
                if (IsControlProductExists)
                {
                    var resFromGetProducts = GetProductsFromWinshop();

                    if (resFromGetProducts.MessageM != null && resFromGetProducts.MessageM.TypeMessage != TypeMessageEnum.Success)
                    {
                        var resError = "Błąd pobierania produktów " + resFromGetProducts.MessageM.Text;
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + resError;

                        return resError;
                    }

                    productsDataTable = resFromGetProducts.Item;
                }

                step = Config.MobilePCInsoftEDIPath;
                //jeśli nie ma folderu to go utwórz
                if (!Directory.Exists(Config.MobilePCInsoftEDIPath))
                {
                    Directory.CreateDirectory(Config.MobilePCInsoftEDIPath);
                }

                step = "Inicjowanie ConnectionString";

                // Config.ConnectionStringSQLite is global and is set here, before the SQLite
                // services are created, from MobilePCPath and MobileBaseFileSQLite.
                Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);

                step = "Inicjowanie ConnectionString" + Config.ConnectionStringSQLite;

                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();

                DataTable dt = new DataTable();

                int doc_id = 0;
                string doc_opis = "";

                #region Zapytanie o dane z bazy

                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Pobieranie dokumentów zaznaczonych do eksportu";

                // Returns one row per flagged document, newest id first; the LEFT JOIN with
                // count(DocId1) gives 0 lines for a document that has none. The loop reads column
                // 0 as the id and column 1 as the name, so the column order must stay.
                string sqliteQuery = @"
select DocId as ID, DocOpis as Nazwa, DocTyp as Typ, count(DocId1) as [Ilosc Pozyzji], DocDoEksportu as [Czy Eksportowac]
from DocTable1
LEFT JOIN Table2 ON(DocId = DocId1)
where DocDoEksportu = 1
GROUP BY DocId, DocOpis, DocTyp ORDER BY DocId DESC";

                Models.IResult<DataTable> readResult = jm_ediServiceSQLite.SQLite_SQL_Table(sqliteQuery, "");

                // On a read error dt stays an empty table, so the run ends with the no-documents
                // message.
                if (readResult.MessageM != null && readResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Błąd: " + readResult.MessageM.Text;
                }
                else
                {
                    dt = readResult.Item;
                }
                #endregion

                // The picker appears only when multi-document export is off, more than one
                // document is flagged and the run is interactive. dt is then replaced by the
                // form's _docsHeadTable for every dialog result.
                if (!cylaVan.IsEnablePobranieWieluDokumentow() && dt != null && dt.Rows.Count > 1 && !cylaVan.IsCommandMode())
                {
                    ExportSelectedDocumentFrm exportSelectedDocumentFrm = new ExportSelectedDocumentFrm(dt);
                    var resDia = exportSelectedDocumentFrm.ShowDialog();
                    if (DialogResult.Yes == resDia)
                    {
                        dt = exportSelectedDocumentFrm._docsHeadTable;
                    }
                    else
                    {
                        dt = exportSelectedDocumentFrm._docsHeadTable;
                    }
                    exportSelectedDocumentFrm.Dispose();
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    // The per-run counters are reset before the loop and accumulate over all
                    // documents for the summary line.
                    CylaVanFrmMain.Par10_pobranych_plikow = 0;

                    Config.Winshop_DocPosImpOK = 0;
                    Config.Winshop_DocPosImpNOOK = 0;

                    bool isMove = true;

                    foreach (DataRow row in dt.Rows)
                    {
                        doc_id = Convert.ToInt32(row[0]);
                        doc_opis = row[1].ToString();

                        //nieprawidłowa nazwa pliku doc_opis
                        doc_opis = HelperMethodsService.FileNameRemoveInvalidChars(doc_opis);

                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Dokument: " + doc_opis;

                        DataTable dtPozycje = new DataTable();
                        // With id 0 or an empty name no lines are read, yet the document still
                        // goes through file writing and gets its flag cleared.
                        if (doc_id != 0 && doc_opis != "")
                        {
                            readResult = jm_ediServiceSQLite.SQLite_SQL_Table(
                                "select KodKreskowy1, Ilosc from Table2 where DocId1 = {0}"
                                , doc_id.ToString());

                            if (readResult.MessageM == null || readResult.MessageM.TypeMessage == TypeMessageEnum.Success)
                            {
                                dtPozycje = readResult.Item;
                            }
                            else
                            {
                                // A document whose lines cannot be read is left marked for export.
                                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Błąd: " + readResult.MessageM.Text;
                                continue;
                            }
                        }

                        // The error file shares the main file's name with an ERROR_ prefix. Both
                        // live in MobilePCInsoftEDIPath, and the move targets come from
                        // FileNameCopyForDocGet.
                        var defaultFileName = systemTypesExchange.FileNameForDocGet(doc_opis);
                        var errorFileName = "ERROR_" + defaultFileName;
                        string path_move = systemTypesExchange.FileNameCopyForDocGet(doc_opis, defaultFileName);
                        string path_move_error = systemTypesExchange.FileNameCopyForDocGet(doc_opis, errorFileName);
                        string path_file = Config.MobilePCInsoftEDIPath + defaultFileName;
                        string path_file_error = Config.MobilePCInsoftEDIPath + errorFileName;

                        if (dt != null)
                        {
                            //jesli nie istnieje folder kopii plikow, utwórz
                            if (!Directory.Exists(Config.MobilePCInsoftEDIPath + "Kopie_plikow"))
                            {
                                Directory.CreateDirectory(Config.MobilePCInsoftEDIPath + "Kopie_plikow");
                            }

                            if (File.Exists(path_file) && !isMove)
                            {
                                File.Move(path_file, path_move);
                            }

                            isMove = true;

                            #region Tryb Test
                            // Cancel returns at once: documents already handled in this loop keep
                            // their cleared flags, the rest stay flagged, and the summary and
                            // device copy are skipped. No moves the old main and error files
                            // aside, so this document starts fresh files. Any other answer
                            // appends, since every write below uses AppendAllText.
                            if (File.Exists(path_file) && !cylaVan.IsCommandMode() && Config.Par_FileFromDeviceWinshop7_ShowDialogNewOrAppend)
                            {
                                var resDialog = DialogAppendOrNewFile(cylaVan);
                                if (resDialog == DialogResult.Cancel)
                                    return "Przerwano pobieranie dokumentów ";

                                if (resDialog == DialogResult.No)
                                {
                                    File.Move(path_file, path_move);
                                    if (File.Exists(path_file_error))
                                    {
                                        File.Move(path_file_error, path_move_error);
                                    }
                                }
                            }
                            #endregion

                            step = "Próba zapisu pliku: " + path_file;

                            // EDI_ORDER output, except for Cegid, starts with a line-count header
                            // that is written even when the document has no lines. All writes use
                            // Windows code page 1250.
                            if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER && Config.ParametrSystemMagazynowyNo != (int)SystemImportProductsEnum.EWID_Cegid)
                                File.AppendAllText(path_file, "IloscLinii:" + dtPozycje.Rows.Count.ToString() + Environment.NewLine, Encoding.GetEncoding(1250));

                            // Line templates and separators default to the CSV settings. Cegid
                            // swaps in its own template, and Winshop MSSQL12 its own template,
                            // comma and multiplier.
                            if (dtPozycje.Rows.Count > 0)
                            {
                                string nazwa_magazynu1 = string.Empty;
                                string LineStructure = Config.Par_FileFromDeviceCSV2_LineStructure;
                                string CharComma = Config.Par_FileFromDeviceCSV3_CharComma;
                                string Mnoznik = Config.Par_FileFromDeviceCSV4_Mnoznik;
                                string CharFill = Config.Par_FileFromDeviceWinshop5_CharFill;
                                string CharFillLength = Config.Par_FileFromDeviceWinshop6_CharFillLength;

                                // Cegid asks for the warehouse name in interactive mode, prefilled
                                // with the configured one, and fills MAGAZYN in the template with
                                // it.
                                if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.EWID_Cegid)
                                {
                                    nazwa_magazynu1 = Config.ParCegidY2FromDevice_NameMagazyn;
                                    if (!cylaVan.IsCommandMode())
                                    {
                                        nazwa_magazynu1 = Microsoft.VisualBasic.Interaction.InputBox(@"Podaj nazwę magazynu", ParametryGlobal.AppName, nazwa_magazynu1);
                                    }

                                    LineStructure = Config.ParCegidY2FromDevice_LineStructure;
                                }

                                if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                {
                                    LineStructure = Config.Par_FileFromDeviceWinshop2_LineStructure;

                                    CharComma = Config.Par_FileFromDeviceWinshop3_CharComma;
                                    Mnoznik = Config.Par_FileFromDeviceWinshop4_Mnoznik;
                                }

                                string iloscText = "";
                                float ilosc = 0;

                                // Templates are filled by plain text replacement of KOD, ILOSC
                                // and, per system, MAGAZYN or ZNAK. For example, template
                                // KOD;ILOSC with code 123 and quantity 2 gives 123;2.
                                for (int i = 0, iMax = dtPozycje.Rows.Count; i < iMax; i++)
                                {
                                    if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.EWID_Cegid)
                                    {
                                        // Here and in the other branches, the quantity is parsed
                                        // and printed in the current culture. Its
                                        // Par_przecinek_ok_char separator is then swapped for the
                                        // configured comma: with ',' as the former and '.'
                                        // configured, 2,5 becomes 2.5.
                                        ilosc = float.Parse(dtPozycje.Rows[i][1].ToString());
                                        iloscText = string.IsNullOrEmpty(CharComma) ? ilosc.ToString() : ilosc.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceCSV3_CharComma);
                                        File.AppendAllText(path_file, LineStructure
                                    .Replace("KOD", dtPozycje.Rows[i][0].ToString())
                                    .Replace("ILOSC", iloscText)
                                    .Replace("MAGAZYN", nazwa_magazynu1) + Environment.NewLine, Encoding.GetEncoding(1250));

                                        if (i == iMax - 1) //ostatni wiersz linia pusta
                                            File.AppendAllText(path_file, System.Environment.NewLine, Encoding.GetEncoding(1250));
                                    }
                                    else if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                    {
                                        ilosc = float.Parse(dtPozycje.Rows[i][1].ToString());
                                        iloscText = string.IsNullOrEmpty(CharComma) ? ilosc.ToString() : ilosc.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceWinshop3_CharComma);

                                        // The fill pads each line to a fixed width, 25 unless
                                        // CharFillLength is set. Width 25, a 13-character code and
                                        // quantity 2 give 25 - 1 - 13 = 11 fill characters, and a
                                        // negative count becomes 0. CharFill needs at least one
                                        // character: an empty value throws and ends the run
                                        // through the outer catch.
                                        var fillLength = string.IsNullOrEmpty(CharFillLength) ? 25 : int.Parse(CharFillLength);
                                        var fillCount = fillLength - iloscText.Length - dtPozycje.Rows[i][0].ToString().Length;
                                        string fill = "".PadLeft(Math.Max(fillCount, 0), CharFill[0]);

                                        // With product control on, codes missing from
                                        // productsDataTable go to the ERROR_ file and count as
                                        // unrecognised. All other lines go to the main file and
                                        // count as matched, which includes every line when control
                                        // is off.
                                        if (IsControlProductExists && !IsCodeInBase(dtPozycje.Rows[i][0].ToString()).Item)
                                        {
                                            File.AppendAllText(path_file_error, LineStructure
                                        .Replace("KOD", dtPozycje.Rows[i][0].ToString())
                                        .Replace("ILOSC", iloscText)
                                        .Replace("ZNAK", fill) + Environment.NewLine, Encoding.GetEncoding(1250));
                                            Config.Winshop_DocPosImpNOOK++;
                                        }
                                        else
                                        {
                                            File.AppendAllText(path_file, LineStructure
                                        .Replace("KOD", dtPozycje.Rows[i][0].ToString())
                                        .Replace("ILOSC", iloscText)
                                        .Replace("ZNAK", fill)+ Environment.NewLine, Encoding.GetEncoding(1250));
                                            Config.Winshop_DocPosImpOK++;
                                        }
                                    }
                                    else
                                    {
                                        // For other systems, EDI_ORDER writes a raw Linia line.
                                        // Any positive system number also writes the template line
                                        // with the quantity multiplied by Mnoznik, so both can
                                        // appear for one position; quantity 3 and Mnoznik 10 give
                                        // 30. Mnoznik must parse as an int.
                                        if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                            File.AppendAllText(path_file, "Linia:Kod{" + dtPozycje.Rows[i][0].ToString() + "}Ilosc{" + dtPozycje.Rows[i][1].ToString() + "}" + Environment.NewLine, Encoding.GetEncoding(1250));

                                        if (Config.ParametrSystemMagazynowyNoFileFromDevice > 0)
                                        {
                                            ilosc = float.Parse(dtPozycje.Rows[i][1].ToString()) * int.Parse(Mnoznik);
                                            iloscText = string.IsNullOrEmpty(CharComma) ? ilosc.ToString() : ilosc.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceCSV3_CharComma);
                                            File.AppendAllText(path_file, LineStructure
                                    .Replace("KOD", dtPozycje.Rows[i][0].ToString())
                                    .Replace("ILOSC", iloscText) + Environment.NewLine, Encoding.GetEncoding(1250));
                                        }
                                    }
                                }

                                // A timestamped copy, named name_yyyyMMdd_HHmmssfff plus the
                                // extension, goes to Kopie_plikow. Copy failures are ignored so
                                // they do not stop the export. Copies are made only for documents
                                // that had lines.
                                if (File.Exists(path_file))
                                {
                                    try
                                    {
                                        string pathCopyFiles = Config.MobilePCInsoftEDIPath + "Kopie_plikow\\";

                                        string fileName = Path.GetFileNameWithoutExtension(defaultFileName);
                                        string fileExtension = Path.GetExtension(defaultFileName);
                                        string path_file_copy = pathCopyFiles + fileName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + fileExtension;
                                        File.Copy(path_file, path_file_copy);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                // The ERROR_ file gets the same timestamped copy when it exists.
                                if (File.Exists(path_file_error))
                                {
                                    try
                                    {
                                        string pathCopyFiles = Config.MobilePCInsoftEDIPath + "Kopie_plikow\\";

                                        string fileName = Path.GetFileNameWithoutExtension(errorFileName);
                                        string fileExtension = Path.GetExtension(errorFileName);
                                        string path_file_copy = pathCopyFiles + fileName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + fileExtension;
                                        File.Copy(path_file_error, path_file_copy);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            #region UpdateDB SQLite - Ustawienie Export na False

                            // The flag is cleared even for documents that produced no lines. If
                            // the update fails, the document stays flagged, so the query above
                            // will select it again, and it is not counted.
                            var updateResult = jm_ediServiceSQLite.SQLite_SQL_Execute("UPDATE DocTable1 SET DocDoEksportu = 0 where DocId = {0}", doc_id.ToString());

                            if (updateResult.MessageM != null && updateResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                            {
                                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Błąd update";
                            }
                            else
                            {
                                CylaVanFrmMain.Par10_pobranych_plikow++;
                            }
                            #endregion UpdateDB
                        }
                    }

                    // The summary and the device database copy run only if at least one flag was
                    // cleared; test mode (tryb_testowy) skips the copy.
                    if (CylaVanFrmMain.Par10_pobranych_plikow > 0)
                    {
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + $"Pobrano plików: {CylaVanFrmMain.Par10_pobranych_plikow} Zgodnych kodów: {Config.Winshop_DocPosImpOK} Nierozpoznanych kodów: {Config.Winshop_DocPosImpNOOK}";

                        //czyszczenie pamięci
                        GC.Collect();

                        if (!tryb_testowy)
                        {
                            cylaVan.CopySQLBaseToAndroidBaseFormDevice();
                        }
                    }
                }
                else
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Brak zaznaczonych dokumentów do eksportu na terminalu. ";
                }

            }
            catch (Exception ex)
            {
                // The step text tells which stage failed; documents finished before the exception
                // keep their cleared flags.
                res = "Błąd: " + step + "\n" + ex.Message;
            }

            return res;
        }

    }
}
