/*
 * Reads the documents marked for export from the terminal's SQLite database, writes each one's
 * lines to a text file in Config.MobilePCInsoftEDIPath, and then clears its export flag.
 * GetDocIdFromDocTableForEwidST reads the headers and may let the user narrow the list in a
 * dialog. For each document it reads the lines, moves any earlier file aside and appends the body
 * in a format chosen by Config. It then makes a timestamped copy in Kopie_plikow and clears the
 * flag. The static Par10_pobranych_plikow counts documents whose flag was cleared. When it is
 * above zero and the run is not a test, the database is copied back through cylaVan.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using Models;
using System.Text;
using System.Windows.Forms;
using CylaVan;
using CylaVan.GUI;

namespace Services
{
    /// <summary>
    /// Klasa pobiera dokumenty do eksportu i zapisuje je do plików
    /// </summary>
    public class ExportDocExceptToEwidSTMSSQL
    {
        private UnitOfWorkSQLite unitOfWorkSQLite;
        /// <summary>
        /// Both services are created anew on each call to GetDocIdFromDocTableForEwidST, just after
        /// Config.ConnectionStringSQLite has been rebuilt.
        /// </summary>
        private IJM_EDIServiceSQLite jm_ediServiceSQLite;
        /// <summary>
        /// Supplies the target file name for each document and the name the previous file is moved
        /// to.
        /// </summary>
        SystemTypesExchange systemTypesExchange = new SystemTypesExchange();

        /// <summary>
        /// Static, so all instances share it and it keeps its value between runs. It is reset to 0
        /// only when a run finds documents, and it is raised once per document whose flag update
        /// succeeded.
        /// </summary>
        public static int Par10_pobranych_plikow = 0;

        /// <summary>
        /// ExportDocToEwidSTMSSQL
        /// </summary>
        /// <returns></returns>
        public string GetDocIdFromDocTableForEwidST(bool tryb_testowy, Label lab_info, CylaVanFrmMain cylaVan)
        {
            string v_text1_result = "";
            // Overwritten before each risky stage so that the catch block can say where the run
            // stopped; from the file-writing stage onward it holds the path being written.
            string err_proc = "";
            try
            {
                err_proc = Config.MobilePCInsoftEDIPath;
                // The folder must exist before File.Move and File.AppendAllText below, which do
                // not create directories.
                if (!Directory.Exists(Config.MobilePCInsoftEDIPath))
                {
                    Directory.CreateDirectory(Config.MobilePCInsoftEDIPath);
                }

                err_proc = "Inicjowanie ConnectionString";

                // Plain concatenation, so MobilePCPath must end with a separator; "C:\M\" plus
                // "baza.db" gives "Data Source =C:\M\baza.db;Version=3".
                Config.ConnectionStringSQLite = String.Format("Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);

                err_proc = "Inicjowanie ConnectionString" + Config.ConnectionStringSQLite;

                //przygotowanie plikow z e?winentarzem
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();

                DataTable v_table = new DataTable();
                int v_DocId1 = 0;
                string v_Nazwa = "";

                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Pobieranie dokumentów zaznaczonych do eksportu";

                // One row per marked document. The LEFT JOIN keeps documents with no lines, giving
                // them count 0. Columns 0 (ID) and 1 (Nazwa) are read by position in the loop
                // below, and the newest ids come first.
                string v_query1 = @"
select DocId as ID, DocOpis as Nazwa, DocTyp as Typ, count(DocId1) as [Ilosc Pozyzji], DocDoEksportu as [Czy Eksportowac]
from DocTable1
LEFT JOIN Table2 ON(DocId = DocId1)
where DocDoEksportu = 1
GROUP BY DocId, DocOpis, DocTyp ORDER BY DocId DESC";

                IResult<DataTable> readResult;

                readResult = jm_ediServiceSQLite.SQLite_SQL_Table(v_query1);
                // A null MessageM counts as success. On failure v_table stays the empty table
                // created above, so the run ends with the "Brak zaznaczonych dokumentów" message.
                if (readResult.MessageM != null
                    && readResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Błąd: " + readResult.MessageM.Text;
                }
                else
                {
                    v_table = readResult.Item;
                }
                // The dialog appears only when taking several documents is disabled and more than
                // one is marked. Whatever the dialog returns, the list continues from the form's
                // _docsHeadTable.
                if(!cylaVan.IsEnablePobranieWieluDokumentow()
                    && v_table != null && v_table.Rows.Count > 1)
                {
                    ExportSelectedDocumentFrm v_frm = new ExportSelectedDocumentFrm(v_table);
                    if (DialogResult.Yes == v_frm.ShowDialog())
                    {
                        v_table = v_frm._docsHeadTable;
                    }
                    else
                    {
                        v_table = v_frm._docsHeadTable;
                    }
                    // Disposed only after _docsHeadTable has been taken from it.
                    v_frm.Dispose();
                }


                if (v_table != null && v_table.Rows.Count > 0)
                {
                    Par10_pobranych_plikow = 0;

                    foreach (DataRow rowDocHead in v_table.Rows)
                    {
                        // Positions 0 and 1 match ID and Nazwa in the header query.
                        v_DocId1 = Convert.ToInt32(rowDocHead[0]);
                        v_Nazwa = rowDocHead[1].ToString();
                        // The cleaned name feeds both the file names and the emptiness check
                        // below.
                        v_Nazwa = HelperMethodsService.FileNameRemoveInvalidChars(v_Nazwa);

                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Dokument: " + v_Nazwa;

                        DataTable DocPos = new DataTable();
                        // With id 0 or a name that is empty after cleaning, DocPos stays an empty
                        // table. No lines are written, but the file steps and the flag update
                        // below still run.
                        if (v_DocId1 != 0
                            && v_Nazwa != "")
                        {
                            // The service fills {0} with the document id; columns 0 (code) and 1
                            // (quantity) are read by position in the format loops.
                            readResult = jm_ediServiceSQLite.SQLite_SQL_Table("select KodKreskowy1, Ilosc from Table2 where DocId1 = {0}", v_DocId1.ToString());
                            if (readResult.MessageM == null || readResult.MessageM.TypeMessage == TypeMessageEnum.Success)
                            {
                                DocPos = readResult.Item;
                            }
                            else
                            {
                                // A document whose lines cannot be read is left marked for export.
                                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Błąd: " + readResult.MessageM.Text;
                                continue;
                            }
                        }

                        string v_FileNameDoc = systemTypesExchange.FileNameForDocGet(v_Nazwa);
                        string v_FileNameDocRename = systemTypesExchange.FileNameCopyForDocGet(v_Nazwa, v_FileNameDoc);

                        // v_FileNameDoc is relative to the EDI folder, and the copy name is built
                        // from it as well.
                        string v_FullFileName = Config.MobilePCInsoftEDIPath + v_FileNameDoc;

                        if (v_table != null)
                        {
                            if (!Directory.Exists(Config.MobilePCInsoftEDIPath + "Kopie_plikow"))
                            {
                                Directory.CreateDirectory(Config.MobilePCInsoftEDIPath + "Kopie_plikow");
                            }

                            //zemien nazwe pliku ostatniego na nazwe archiwizacji ze stemplem wysylki
                            if (File.Exists(v_FullFileName))
                            {
                                // Moving the last file away makes the appends below start a new
                                // file instead of extending it. File.Move throws when the
                                // destination exists, and the outer catch then ends the whole run.
                                File.Move(v_FullFileName, v_FileNameDocRename);
                            }

                            err_proc = "Próba zapisu pliku: " + v_FullFileName;

                            //Opcja - c.a)”Zapisz do jednego pliku excel mapują się tak jak wygląda lista we wbazie+
                            //// opcja  co do plików Excela,  to owszem, na danych pochodzących wyłącznie z bazy z PDA
                            if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER
                                && Config.ParametrSystemMagazynowyNo != (int)SystemImportProductsEnum.EWID_Cegid)
                            {
                                // Written before the body, even for 0 lines; 3 lines give
                                // "IloscLinii:3". Every write in this method uses code page 1250.
                                File.AppendAllText(v_FullFileName, "IloscLinii:" + DocPos.Rows.Count.ToString() + Environment.NewLine, Encoding.GetEncoding(1250));
                            }

                            // With no lines, no body is written and no copy is made, though a
                            // header line may already exist.
                            if (DocPos.Rows.Count > 0)
                            {
                                string v_NameMagazyn = string.Empty;
                                // These start as the generic CSV settings; the Cegid and Winshop
                                // branches below override some of them.
                                string v_Par_FileFromDeviceCSV2_LineStructure = Config.Par_FileFromDeviceCSV2_LineStructure;
                                string v_Par_FileFromDeviceCSV3_CharComma = Config.Par_FileFromDeviceCSV3_CharComma;
                                string v_Par_FileFromDeviceCSV4_Mnoznik = Config.Par_FileFromDeviceCSV4_Mnoznik;

                                //Winshop
                                string v_Par_FileFromDeviceWinshop5_CharFill = Config.Par_FileFromDeviceWinshop5_CharFill;
                                string v_Par_FileFromDeviceWinshop6_CharFillLength = Config.Par_FileFromDeviceWinshop6_CharFillLength;

                                //ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.EWID_Cegid - CEGID Retail 319010 REF - kopia danych z bazy na terminalu
                                // ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.Winshop_MSSQL12 - WinSHop - export skanera magazyn
                                if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.EWID_Cegid)
                                {
                                    //nazwa magazynu z parametrow
                                    v_NameMagazyn = Config.ParCegidY2FromDevice_NameMagazyn;
                                    //Pytanie o nazwe magazynu
                                    if(!cylaVan.IsCommandMode())
                                    {
                                        // Asked only outside command mode, with the configured
                                        // name as the default. Cancelling the InputBox returns an
                                        // empty string, which then replaces MAGAZYN.
                                        v_NameMagazyn = Microsoft.VisualBasic.Interaction.InputBox("Podaj nazwę magazynu", ParametryGlobal.AppName, v_NameMagazyn);
                                    }

                                    //da CSV
                                    v_Par_FileFromDeviceCSV2_LineStructure = Config.ParCegidY2FromDevice_LineStructure;
                                }
                                else
                                if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                {
                                    // Winshop takes its own line template, decimal separator and
                                    // multiplier in place of the CSV ones.
                                    v_Par_FileFromDeviceCSV2_LineStructure = Config.Par_FileFromDeviceWinshop2_LineStructure;
                                    v_Par_FileFromDeviceCSV3_CharComma = Config.Par_FileFromDeviceWinshop3_CharComma;
                                    v_Par_FileFromDeviceCSV4_Mnoznik = Config.Par_FileFromDeviceWinshop4_Mnoznik;
                                }

                                string v_WarWyslij = "";
                                float v_WarIloscFloat = 0;


                                // The system type is checked again for each line, so one of three
                                // formats is chosen per line.
                                int v_Count = DocPos.Rows.Count;
                                for (int i = 0; i < v_Count; i++)
                                {
                                    if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.EWID_Cegid)
                                    {
                                        // float.Parse and ToString use the current culture. When a
                                        // separator is configured it replaces
                                        // Par_przecinek_ok_char, so with "." and "," a quantity of
                                        // 2.5 is written as "2,5".
                                        v_WarIloscFloat = float.Parse(DocPos.Rows[i][1].ToString());
                                        v_WarWyslij = string.IsNullOrEmpty(v_Par_FileFromDeviceCSV3_CharComma) ? v_WarIloscFloat.ToString() : v_WarIloscFloat.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceCSV3_CharComma);

                                        // Template "KOD;ILOSC;MAGAZYN" with code 590123, quantity
                                        // 2 and store "M1" gives "590123;2;M1".
                                        File.AppendAllText(v_FullFileName, v_Par_FileFromDeviceCSV2_LineStructure
                                            .Replace("KOD", DocPos.Rows[i][0].ToString())
                                            .Replace("ILOSC", v_WarWyslij)
                                            .Replace("MAGAZYN", v_NameMagazyn)
                                            + Environment.NewLine, Encoding.GetEncoding(1250));
                                        //dodawanie pustej linii na końcu
                                        if (i == v_Count - 1)
                                        {
                                            // Only the Cegid format adds this extra empty line
                                            // after the last position.
                                            File.AppendAllText(v_FullFileName, Environment.NewLine, Encoding.GetEncoding(1250));
                                        }
                                    }
                                    else
                                    if (Config.ParametrSystemMagazynowyNo == (int)SystemImportProductsEnum.Winshop_MSSQL12)
                                    {
                                        v_WarIloscFloat = float.Parse(DocPos.Rows[i][1].ToString());
                                        // After the override at 178, both the emptiness test and
                                        // the replacement use the Winshop separator.
                                        v_WarWyslij = string.IsNullOrEmpty(v_Par_FileFromDeviceCSV3_CharComma) ? v_WarIloscFloat.ToString() : v_WarIloscFloat.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceWinshop3_CharComma);

                                        string v_ZnakDopelnieniaLiczbyMax = "";
                                        // Total field width, 25 when the setting is empty.
                                        int v_iloscLiczbyDlugosc = (string.IsNullOrEmpty(v_Par_FileFromDeviceWinshop6_CharFillLength) ? 25 : int.Parse(v_Par_FileFromDeviceWinshop6_CharFillLength));
                                        // Width minus quantity length minus code length. With
                                        // width 25, a 13-digit code and "12", this gives 10 fill
                                        // characters; a negative result makes PadLeft throw, which
                                        // ends the run.
                                        int v_LiczbaIloscZnakow = v_iloscLiczbyDlugosc - v_WarWyslij.Length - DocPos.Rows[i][0].ToString().Length;
                                        // PadLeft on an empty string yields just the fill
                                        // characters. The first character of the fill setting is
                                        // used, so that setting must not be empty.
                                        v_ZnakDopelnieniaLiczbyMax = v_ZnakDopelnieniaLiczbyMax.PadLeft(v_LiczbaIloscZnakow, v_Par_FileFromDeviceWinshop5_CharFill[0]);

                                        // ZNAK takes the padding, so code, padding and quantity
                                        // together reach the fixed width when the template puts
                                        // them side by side.
                                        File.AppendAllText(v_FullFileName, v_Par_FileFromDeviceCSV2_LineStructure
                                            .Replace("KOD", DocPos.Rows[i][0].ToString())
                                            .Replace("ILOSC", v_WarWyslij)
                                            .Replace("ZNAK", v_ZnakDopelnieniaLiczbyMax)
                                            + Environment.NewLine, Encoding.GetEncoding(1250));
                                    }
                                    else
                                    {
                                        //.edi
                                        if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                        {
                                            // The raw quantity is written here, unmultiplied, for
                                            // example "Linia:Kod{590123}Ilosc{2}".
                                            File.AppendAllText(v_FullFileName, "Linia:Kod{" + DocPos.Rows[i][0].ToString() + "}Ilosc{" + DocPos.Rows[i][1].ToString() + "}"
                                                + Environment.NewLine, Encoding.GetEncoding(1250));
                                        }
                                        //.csv
                                        if (Config.ParametrSystemMagazynowyNoFileFromDevice > 0)
                                        {
                                            // The two checks above are independent, so when both
                                            // hold, each position gives two lines. Quantity 2.5
                                            // with multiplier "100" becomes 250, and an empty or
                                            // non-numeric multiplier makes int.Parse throw.
                                            v_WarIloscFloat = float.Parse(DocPos.Rows[i][1].ToString()) * int.Parse(v_Par_FileFromDeviceCSV4_Mnoznik);
                                            v_WarWyslij = string.IsNullOrEmpty(v_Par_FileFromDeviceCSV3_CharComma) ? v_WarIloscFloat.ToString() : v_WarIloscFloat.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceCSV3_CharComma);

                                            File.AppendAllText(v_FullFileName, v_Par_FileFromDeviceCSV2_LineStructure
                                                .Replace("KOD", DocPos.Rows[i][0].ToString())
                                                .Replace("ILOSC", v_WarWyslij)
                                                + Environment.NewLine, Encoding.GetEncoding(1250));
                                        }
                                    }
                                }

                                if (File.Exists(v_FullFileName))
                                {
                                    try
                                    {
                                        // A failed copy is silently ignored, and the export goes on.
                                        string copyFileName = Config.MobilePCInsoftEDIPath + "Kopie_plikow\\" + Path.GetFileNameWithoutExtension(v_FileNameDoc) + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(v_FileNameDoc);

                                        // The millisecond timestamp (yyyyMMddHHmmssfff) keeps
                                        // repeated exports of the same name apart in Kopie_plikow.
                                        File.Copy(v_FullFileName, copyFileName);
                                    }
                                    catch { }
                                }
                            }

                            // The flag is cleared even when the document has no lines.
                            var updateResult = jm_ediServiceSQLite.SQLite_SQL_Execute("UPDATE DocTable1 SET DocDoEksportu = 0 where DocId = {0}", v_DocId1.ToString());
                            // A failed update leaves the document marked and uncounted even though
                            // its file has been written.
                            if (updateResult.MessageM != null
                                && updateResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                            {
                                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Błąd update";
                            }
                            else
                            {
                                Par10_pobranych_plikow++;
                            }
                        }
                    }
                    // With no successful flag update, neither the count message nor the device
                    // copy happens.
                    if (Par10_pobranych_plikow > 0)
                    {
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Pobrano plików: " + Par10_pobranych_plikow.ToString();
                        GC.Collect();
                        if(!tryb_testowy)
                        {
                            // In test mode the files and cleared flags stay, but the copy back to
                            // the device is skipped.
                            cylaVan.CopySQLBaseToAndroidBaseFormDevice();
                        }
                    }
                }
                else
                {
                    // Also reached when the header query failed or the selection left no rows.
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Brak zaznaczonych dokumentów do eksportu na terminalu. ";
                }
            }
            catch (System.Exception ex)
            {
                // Any exception (parse, Move, I/O) stops the loop; documents handled before it
                // keep their cleared flags and their files.
                v_text1_result = "Błąd: " + err_proc + "\n" + ex.Message;
            }
            return v_text1_result;
        }
    }

}
