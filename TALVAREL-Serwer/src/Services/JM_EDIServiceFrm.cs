/*
 * Exports documents that the mobile terminal flags for export into per-supplier order files, then
 * sends the terminal's database back to the device and pulls photos off it.
 * GetDocIdFromDocTableByDelivery reads a code-to-supplier map from the PcMarket database (over
 * ODBC or not), reads flagged documents and their lines from the local SQLite copy, and uses
 * DodajKontrahenta to group the lines by supplier. It writes one EDI or CSV file per supplier,
 * keeps timestamped copies in Kopie_plikow and clears the export flag. It then calls
 * CopySQLBaseToAndroidBaseFormDevice over MTP. The shared counters
 * CylaVanFrmMain.Par10_pobranych_plikow and Config.MobileUpdateOKQty/NOQty carry results into the
 * notification texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Models;
using System.Windows.Forms;
using JMTPUtilities;
using CylaVan;


namespace Services
{
    /// <summary>
    /// Holds no state between calls apart from the SQLite helpers, which
    /// GetDocIdFromDocTableByDelivery creates anew on each run, and the status label it appends
    /// progress text to.
    /// </summary>
    public class JM_EDIServiceFrm : IJM_EDIServiceFrm
    {


        #region Globals


        /// <summary>
        /// Assigned in GetDocIdFromDocTableByDelivery only after Config.ConnectionStringSQLite has
        /// been rebuilt for the current base file.
        /// </summary>
        private UnitOfWorkSQLite unitOfWorkSQLite;
        /// <summary>
        /// Runs every SQLite query and update in the export; it is null until
        /// GetDocIdFromDocTableByDelivery has reached its SQLite setup step.
        /// </summary>
        private IJM_EDIServiceSQLite jm_ediServiceSQLite;
        /// <summary>
        /// Captures the main form's label reference when this object is built; every progress line
        /// is appended to its Text, so messages accumulate rather than replace each other.
        /// </summary>
        private Label lab_info = CylaVanFrmMain.my_label;

        #endregion

        #region Methods

        /// <summary>
        /// Adds Kontrahent_Id, Kontrahent_Nazwa and Kontrahent_NIP columns to the given line table
        /// itself and fills them from the first supplier row matching each line's code. It returns
        /// a DataSet whose Tables[0] lists each distinct supplier once and whose Tables[1] is the
        /// same enriched line table. A second call on the same line table would fail, because the
        /// columns already exist.
        /// </summary>
        private DataSet DodajKontrahenta(System.Data.DataTable dTable_pozycje, System.Data.DataTable dTable_dostawcy)
        {
            DataSet dataSet = new System.Data.DataSet();

            System.Data.DataTable dTable_zbiorcza = new DataTable();

            // The summary table gets an auto-increment Id plus the three supplier columns; only
            // the supplier columns are read by the caller.
            DataColumn myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Id";
            myDataColumn.DataType = Type.GetType("System.Int32");
            myDataColumn.AutoIncrement = true;
            dTable_zbiorcza.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Kontrahent_Id";
            myDataColumn.DataType = Type.GetType("System.Int32");
            myDataColumn.AllowDBNull = true;
            // The supplier columns are added to the caller's table, not a copy, so the caller sees
            // the filled values in both its own reference and Tables[1].
            dTable_pozycje.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Kontrahent_Id";
            // The unique constraint is what collapses the summary to one row per supplier: adding
            // a second row with an Id already present throws, and that throw is ignored below.
            myDataColumn.Unique = true;
            myDataColumn.DataType = Type.GetType("System.Int32");
            myDataColumn.AllowDBNull = true;
            dTable_zbiorcza.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Kontrahent_Nazwa";
            // MaxLength is enforced when a value is assigned, so a supplier name over 120
            // characters (or a NIP over 40) makes the assignment to the line row throw out of this
            // method.
            myDataColumn.MaxLength = 120;
            myDataColumn.DataType = Type.GetType("System.String");
            myDataColumn.AllowDBNull = true;
            dTable_pozycje.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Kontrahent_Nazwa";
            myDataColumn.MaxLength = 120;
            myDataColumn.DataType = Type.GetType("System.String");
            myDataColumn.AllowDBNull = true;
            dTable_zbiorcza.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Kontrahent_NIP";
            myDataColumn.MaxLength = 40;
            myDataColumn.DataType = Type.GetType("System.String");
            myDataColumn.AllowDBNull = true;
            dTable_pozycje.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Kontrahent_NIP";
            myDataColumn.MaxLength = 40;
            myDataColumn.DataType = Type.GetType("System.String");
            myDataColumn.AllowDBNull = true;
            dTable_zbiorcza.Columns.Add(myDataColumn);

            DataRow[] my_rows_dostawcy;


            foreach (DataRow r in dTable_pozycje.Rows)
            {
                // Column 0 of a line is its barcode; doubling single quotes keeps the filter
                // expression valid, e.g. code O'K becomes Kod = 'O''K'.
                my_rows_dostawcy = dTable_dostawcy.Select("Kod = '" + r[0].ToString().Replace("'", "''") + "'");

                if (my_rows_dostawcy.Length != 0) //dodaj wpis dostawcy do towaru
                {
                    // Supplier data is copied only when id, name and NIP are all present;
                    // otherwise the line keeps DBNull and later falls into the "no supplier"
                    // group.
                    if ((my_rows_dostawcy[0][1] != DBNull.Value) &&
                        (my_rows_dostawcy[0][2] != DBNull.Value) &&
                        (my_rows_dostawcy[0][3] != DBNull.Value))
                    {
                        r["Kontrahent_Id"] = my_rows_dostawcy[0][1];
                        r["Kontrahent_Nazwa"] = my_rows_dostawcy[0][2];
                        r["Kontrahent_NIP"] = my_rows_dostawcy[0][3];
                    }
                }

                // A summary row is attempted for every line, including lines without a supplier,
                // so a null supplier can also appear as a group.
                DataRow dr = dTable_zbiorcza.NewRow();
                dr["Kontrahent_Id"] = r["Kontrahent_Id"];
                dr["Kontrahent_Nazwa"] = r["Kontrahent_Nazwa"];
                dr["Kontrahent_NIP"] = r["Kontrahent_NIP"];

                // Example: lines A and B from supplier 7 and line C with none give summary rows
                // for 7 and for null; the row built for B is rejected as a duplicate and skipped
                // here.
                try
                {
                    dTable_zbiorcza.Rows.Add(dr);
                }
                catch (Exception)
                {
                }
            }

            // Order matters: the caller reads the supplier summary from index 0 and the lines from
            // index 1.
            dataSet.Tables.Add(dTable_zbiorcza);
            dataSet.Tables.Add(dTable_pozycje);

            return dataSet;
        }


        /// <summary>
        /// Writes one order file per supplier for every document flagged for export on the terminal
        /// database, backs up any file it would overwrite and clears the export flag. Returns an
        /// empty string on success, otherwise an error text; step holds the last step reached so that
        /// text names where it stopped.
        /// </summary>
        public string GetDocIdFromDocTableByDelivery()
        {
            string sqlQuery = "";
            string result = "";
            string step = "";

            try
            {

                // step names the last stage reached and ends up in the error text built by the
                // outer catch.
                step = Config.MobilePCInsoftEDIPath;
                if (!Directory.Exists(Config.MobilePCInsoftEDIPath))
                {
                    Directory.CreateDirectory(Config.MobilePCInsoftEDIPath);
                }

                // The ODBC connection string is built by replacing the vServer, vDB, vPort, vUID
                // and vPWD placeholders in the configured format with the configured values.
                bool isOdbc = Config.ParPcMarket7_IsOdbc;
                string connectionStringOdbc = Config.ParPcMarket7_ConnectionStringOdbcFormat;
                connectionStringOdbc = connectionStringOdbc.Replace("vServer", Config.ParPcMarket7_ServerOdbc);
                connectionStringOdbc = connectionStringOdbc.Replace("vDB", Config.ParPcMarket7_DatabaseOdbc);
                connectionStringOdbc = connectionStringOdbc.Replace("vPort", Config.ParPcMarket7_PortOdbc);
                connectionStringOdbc = connectionStringOdbc.Replace("vUID", Config.ParPcMarket7_UserIdOdbc);
                connectionStringOdbc = connectionStringOdbc.Replace("vPWD", Config.ParPcMarket7_PasswordDBOdbc);

                IJM_EDIService objMS_Product;
                // The ODBC setting decides which implementation runs the supplier query; both are
                // used only through FT_DGV_GetUniversal below.
                if (!isOdbc)
                {
                    objMS_Product = new JM_EDIService(result);
                }
                else
                {
                    objMS_Product = new JM_EDIServiceOdbc(connectionStringOdbc);
                }
                System.Data.DataTable dTable_dostawcy = new System.Data.DataTable();

                // Pobierz dostawcę
                lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Pobieranie dostawców dla towarów towarów z PcM7";

                // Main codes from Towar and extra codes from KodDod are combined, and each product
                // is joined to its lowest KontrId in Dostawca. Every code therefore maps to at
                // most one supplier. The column order Kod, KontrId, Nazwa, NIP is the 0–3 indexing
                // that DodajKontrahenta relies on.
                sqlQuery = "select TmpTable.Kod, TmpTable2.KontrId, Kontrahent.Nazwa, Kontrahent.NIP from " +
                            "( select Kod, TowId from Towar " +
                            "UNION ALL select Kod, TowId from KodDod ) As TmpTable " +
                            "LEFT JOIN ( select TowId, min(KontrId) As KontrId from Dostawca " +
                            "Group by TowId ) As TmpTable2 ON TmpTable.TowId = TmpTable2.TowId " +
                            "LEFT JOIN Kontrahent ON TmpTable2.KontrId = Kontrahent.KontrId";

                var dataResult = objMS_Product.FT_DGV_GetUniversal("", sqlQuery);

                // A failed supplier query ends the run before SQLite is touched, so no document
                // flags change.
                if (dataResult.MessageM != null && dataResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    dTable_dostawcy = null;
                    // tu mam błąd
                    lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Błąd pobrania dostawców dla towarów z MS SQL: " + dataResult.MessageM.Text;
                    result = dataResult.MessageM.Text;
                    return result;
                }
                else
                {
                    dTable_dostawcy = dataResult.Item;
                }
                lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Znaleziono dostawców powiązanych z towarami: " + dTable_dostawcy.Rows.Count;


                //=============
                //inicjuj SQLite
                //=============
                step = "Inicjowanie ConnectionString";
                // The SQLite connection string points at the base file in the mobile PC folder and
                // is set before the SQLite helpers are constructed.
                Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);
                step = "Inicjowanie ConnectionString" + Config.ConnectionStringSQLite;
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();

                // mamy połączenie pobieram dane
                System.Data.DataTable docsTable = new System.Data.DataTable();
                int currentdoc = 0;
                string current_docName = "";
                string current_docName_charfixed = "";

                lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Pobieranie dokumentów zaznaczonych do eksportu";
                //wyciągnij dokumenty z flagą DocDoEksportu = true
                dataResult = jm_ediServiceSQLite.SQLite_SQL_Table("select DocId, DocOpis from DocTable1 where DocDoEksportu = 1", "");

                // A failed document query records its text in result but does not return;
                // docsTable stays the empty table created above, so the run ends in the "no
                // documents" branch and returns that error text.
                if (dataResult.MessageM != null && dataResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Błąd: " + dataResult.MessageM.Text;
                    result = dataResult.MessageM.Text;
                }
                else
                {
                    docsTable = dataResult.Item;
                }


                // jak zwrócił jakiekolwiek dane to kontynułuj
                if (docsTable != null && docsTable.Rows.Count > 0)
                {
                    // The counter is reset here and incremented once per supplier file whose flag
                    // update succeeds; it decides below whether the database is sent back to the
                    // terminal.
                    CylaVanFrmMain.Par10_pobranych_plikow = 0;
                    foreach (DataRow docRow in docsTable.Rows)
                    {
                        // Column 0 is DocId and column 1 is DocOpis; the description, with invalid
                        // file-name characters removed, becomes the base of every file name for
                        // this document.
                        currentdoc = Convert.ToInt32(docRow[0]);
                        current_docName = docRow[1].ToString();
                        current_docName = HelperMethodsService.FileNameRemoveInvalidChars(current_docName);
                        // The cleaned base name is kept separately because current_docName is
                        // rebuilt with a supplier suffix for each supplier file.
                        current_docName_charfixed = current_docName;

                        lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Dokument: " + current_docName;

                        // Fresh empty tables mean a document whose id is 0, whose name is empty or
                        // whose line query fails produces no files and keeps its export flag.
                        System.Data.DataTable supplierLines = new System.Data.DataTable();
                        System.Data.DataTable docLines = new System.Data.DataTable();
                        System.Data.DataTable suppliers = new System.Data.DataTable();


                        if (currentdoc != 0 && current_docName != "")
                        {
                            // wyciągnij kody i ilości towarów z dokumentu
                            dataResult = jm_ediServiceSQLite.SQLite_SQL_Table("select KodKreskowy1, Ilosc from Table2 where DocId1 = {0}", currentdoc.ToString());

                            // The lines query passes the id as a separate argument for the {0}
                            // placeholder; only a null message or a Success message counts as
                            // usable data.
                            if (dataResult.MessageM == null || dataResult.MessageM.TypeMessage == TypeMessageEnum.Success)
                            {
                                docLines = dataResult.Item;
                                DataSet ds_DodajKontrahenta;
                                ds_DodajKontrahenta = DodajKontrahenta(docLines, dTable_dostawcy);
                                // suppliers drives the per-file loop, while docLines, now carrying
                                // supplier columns, is filtered for each file's lines.
                                suppliers = ds_DodajKontrahenta.Tables[0];
                                docLines = ds_DodajKontrahenta.Tables[1];
                            }

                        }

                        // jak doszły albo kody kreskowe albo daty wygeneruj plik (aby uniknąć wysyłania pustego pliku)
                        if (suppliers != null && suppliers.Rows.Count > 0)
                        {

                            // One output file is written per supplier group, so a document with
                            // lines from three suppliers yields three files and three flag
                            // updates.
                            foreach (DataRow supplierRow in suppliers.Rows)
                            {
                                // The name part is "_" plus the cleaned supplier name, or empty
                                // when there is no name.
                                string my_kontrahent_nazwa_3 = supplierRow["Kontrahent_Nazwa"] == DBNull.Value ? "" : "_" + HelperMethodsService.FileNameRemoveInvalidChars(supplierRow["Kontrahent_Nazwa"].ToString());
                                // Example: NIP 123 and name Firma give "123_Firma"; a missing NIP
                                // gives "BrakDostawcy" whatever the name.
                                string my_kontrahent_nip_3 = supplierRow["Kontrahent_NIP"] == DBNull.Value ? "BrakDostawcy" : supplierRow["Kontrahent_NIP"].ToString() + my_kontrahent_nazwa_3;

                                string[] mylinestowrite;

                                List<string> file_lines = new List<string>();

                                string headerTag = "";
                                string headerLine = "";

                                // EDI header lines are built only in EDI_ORDER mode; in any other
                                // mode file_lines stays empty.
                                if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                {
                                    // The template file next to the executable is used only when
                                    // it exists and the group has a supplier; otherwise the
                                    // embedded template resource is used.
                                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\info_EDI_schemat.txt") && my_kontrahent_nip_3 != "BrakDostawcy")
                                    {
                                        mylinestowrite = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"\info_EDI_schemat.txt");
                                    }
                                    else
                                    {
                                        // Splitting on both CR and LF with RemoveEmptyEntries
                                        // drops blank lines from the resource; blank lines read
                                        // from the file version are kept.
                                        mylinestowrite = CylaVan.Properties.Resources.info_EDI_schemat.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    }


                                    // Template lines are copied as they are, except that a line
                                    // containing a tag is replaced whole by the tag plus this
                                    // supplier's value, dropping any text before the tag.
                                    foreach (string item in mylinestowrite)
                                    {
                                        headerLine = item;


                                        headerTag = "NIPWystawcy:";
                                        if (item.Contains(headerTag))
                                        {
                                            string supplierValue = supplierRow["Kontrahent_NIP"] == DBNull.Value ? "" : supplierRow["Kontrahent_NIP"].ToString();
                                            headerLine = headerTag + supplierValue;
                                        }

                                        headerTag = "NazwaWystawcy:";
                                        // If one line holds both tags, this second check wins and
                                        // the line carries the supplier name.
                                        if (item.Contains(headerTag))
                                        {
                                            string supplierValue = supplierRow["Kontrahent_Nazwa"] == DBNull.Value ? "" : supplierRow["Kontrahent_Nazwa"].ToString();
                                            headerLine = headerTag + supplierValue;


                                        }

                                        file_lines.Add(headerLine);
                                    }
                                }


                                // Built from the fixed base each time, so suffixes do not pile up
                                // across suppliers: document Zam1 with supplier "123_Firma"
                                // becomes Zam1_123_Firma.
                                current_docName = current_docName_charfixed + "_" + my_kontrahent_nip_3;

                                // Every summary row was copied from at least one line, so this
                                // filter always matches a row and CopyToDataTable gets a non-empty
                                // input.
                                var temp_filter = supplierRow["Kontrahent_Id"] == DBNull.Value ? "Kontrahent_Id is null" : "Kontrahent_Id = " + supplierRow["Kontrahent_Id"].ToString();
                                supplierLines = docLines.Select(temp_filter).CopyToDataTable();

                                string varCsvFilename = "";
                                string varRemoteFileName = "";


                                if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                {
                                    // The EDI name is the name filter with DOK_NAZWA replaced by
                                    // the document name, or "Doc" + name + ".txt" when no filter
                                    // is set.
                                    varCsvFilename = string.IsNullOrEmpty(Config.Par_FileFromDeviceEDI1_NameFilter) ? "Doc" + current_docName + ".txt" : Config.Par_FileFromDeviceEDI1_NameFilter.Replace("DOK_NAZWA", current_docName);
                                }
                                if (Config.ParametrSystemMagazynowyNoFileFromDevice > 0)
                                {
                                    // This runs after the EDI check, so when the mode value is
                                    // above zero the CSV name replaces whatever the EDI step set.
                                    varCsvFilename = string.IsNullOrEmpty(Config.Par_FileFromDeviceCSV1_NameFilter) ? "Doc" + current_docName + ".csv" : Config.Par_FileFromDeviceCSV1_NameFilter.Replace("DOK_NAZWA", current_docName);
                                }

                                // MobilePCInsoftEDIPath is joined by plain concatenation, so it
                                // must end with a path separator.
                                varRemoteFileName = Config.MobilePCInsoftEDIPath + varCsvFilename;

                                string newfilename;
                                if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                {
                                    // Backup name: the file name with "_" and a 17-digit timestamp
                                    // (milliseconds included) before the extension, e.g.
                                    // DocZam1_123_Firma_<timestamp>.txt inside Kopie_plikow.
                                    newfilename = Config.MobilePCInsoftEDIPath + "Kopie_plikow\\" + 
                                        Path.GetFileNameWithoutExtension(varCsvFilename) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(varCsvFilename);
                                }
                                else if (Config.ParametrSystemMagazynowyNoFileFromDevice > 0)
                                {
                                    newfilename = Config.MobilePCInsoftEDIPath + "Kopie_plikow\\" +
                                        Path.GetFileNameWithoutExtension(varCsvFilename) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(varCsvFilename);
                                }
                                else
                                {
                                    // With mode 0 or below there is no backup path and no file
                                    // content is written for the lines.
                                    newfilename = "";
                                }

                                if (docsTable != null)
                                {

                                    if (!Directory.Exists(Config.MobilePCInsoftEDIPath + "Kopie_plikow"))
                                    {
                                        Directory.CreateDirectory(Config.MobilePCInsoftEDIPath + "Kopie_plikow");
                                    }


                                    // An existing file from an earlier export is moved to the
                                    // backup folder rather than overwritten.
                                    if (File.Exists(varRemoteFileName))
                                        File.Move(varRemoteFileName, newfilename);

                                    // Recording the target path here makes a failed write show
                                    // which file it was in the returned error.
                                    step = "Próba zapisu pliku: " + varRemoteFileName;
                                    //zapisz plik csv
                                    if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                    {
                                        // WriteAllLines creates or truncates the file with the
                                        // header in code page 1250; the line count is appended
                                        // right after it.
                                        File.WriteAllLines(varRemoteFileName, file_lines, Encoding.GetEncoding(1250));
                                        // IloscLinii is the number of lines for this supplier,
                                        // e.g. 2 when codes A and B both belong to supplier 7.
                                        File.AppendAllText(varRemoteFileName, "IloscLinii:" + supplierLines.Rows.Count + Environment.NewLine, System.Text.Encoding.GetEncoding(1250));

                                    }
                                    // In CSV mode the first AppendAllText call creates the file,
                                    // so a group with no lines would produce no CSV file.
                                    if (supplierLines.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < supplierLines.Rows.Count; i++)
                                        {
                                            if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)SystemExportDocumentsEnum.EDI_ORDER)
                                            {
                                                // EDI line format: Linia:Kod{code}Ilosc{quantity},
                                                // with the quantity written exactly as stored.
                                                File.AppendAllText(varRemoteFileName, "Linia:" + 
                                                                                      "Kod{" + supplierLines.Rows[i][0].ToString() + "}" + 
                                                                                      "Ilosc{" + supplierLines.Rows[i][1].ToString() + "}" + 
                                                                                      Environment.NewLine
                                                                                      , 
                                                                                      Encoding.GetEncoding(1250));
                                            }
                                            if (Config.ParametrSystemMagazynowyNoFileFromDevice > 0)
                                            {
                                                // The quantity is parsed as a float and multiplied
                                                // by the configured integer multiplier, e.g. 2.5
                                                // with multiplier 1000 gives 2500; both parses use
                                                // the current culture.
                                                float ilosc_f = float.Parse(supplierLines.Rows[i][1].ToString()) * int.Parse(Config.Par_FileFromDeviceCSV4_Mnoznik);
                                                // When a separator is configured, the current
                                                // decimal character in the formatted quantity is
                                                // swapped for it, e.g. 1.5 becomes 1,5.
                                                string ilosc_f2 = string.IsNullOrEmpty(Config.Par_FileFromDeviceCSV3_CharComma) ? ilosc_f.ToString() : ilosc_f.ToString().Replace(Config.Par_przecinek_ok_char, Config.Par_FileFromDeviceCSV3_CharComma);
                                                // The configured line template is filled by
                                                // replacing KOD with the barcode and ILOSC with the
                                                // formatted quantity.
                                                File.AppendAllText(varRemoteFileName,
                                                               Config.Par_FileFromDeviceCSV2_LineStructure.Replace("KOD", supplierLines.Rows[i][0].ToString()).Replace("ILOSC", ilosc_f2) + Environment.NewLine
                                                               , Encoding.GetEncoding(1250));
                                            }
                                        }

                                        if (File.Exists(varRemoteFileName))
                                        {
                                            try
                                            {
                                                // A second timestamped copy of the new file is kept,
                                                // so Kopie_plikow holds both the replaced file and
                                                // the file just written.
                                                String newfilename2 = Config.MobilePCInsoftEDIPath + "Kopie_plikow\\" +
                                                    Path.GetFileNameWithoutExtension(varCsvFilename) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(varCsvFilename);


                                                // Any failure of the copy is ignored, for example a
                                                // destination name already taken within the same
                                                // millisecond, and does not stop the flag update.
                                                File.Copy(varRemoteFileName, newfilename2);

                                                
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                    // oznacz dokument jako pobrany
                                    var updateResult = jm_ediServiceSQLite.SQLite_SQL_Execute("UPDATE DocTable1 SET DocDoEksportu = 0 where DocId = {0}", currentdoc.ToString());
                                    // The flag clear runs once per supplier file, so the counter
                                    // counts files, not documents; a failed update only logs and
                                    // leaves the document flagged for the next run.
                                    if (updateResult.MessageM != null && updateResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                                    {
                                        lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Błąd update";
                                    }
                                    else
                                    {
                                        CylaVanFrmMain.Par10_pobranych_plikow++;
                                    }
                                }
                            }
                        }
                    }

                    //Wyślij informacje o pliku do terminala
                    if (CylaVanFrmMain.Par10_pobranych_plikow > 0) 
                    {
                        // Files were written, so the terminal database with its cleared flags is
                        // sent back, except in test mode, and that transfer's result becomes this
                        // method's result.
                        lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Pobrano plików: " + CylaVanFrmMain.Par10_pobranych_plikow.ToString();
                        GC.Collect();
                        if (!CylaVanFrmMain.tryb_testowy)
                        {
                            result = CopySQLBaseToAndroidBaseFormDevice();
                        }
                    }
                }
                else
                {
                    // Reached both when nothing is flagged and when the document query failed, in
                    // which case result already holds its error text.
                    lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Brak zaznaczonych dokumentów do eksportu na terminalu. ";
                }

            }
            catch (Exception ex)
            {
                // Example: a failed write returns "Błąd: Próba zapisu pliku: <path>" followed by
                // the exception message on a new line.
                result = "Błąd: " + step + "\n" + ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Device list entries carry display prefixes; removing them leaves the raw value, e.g.
        /// "Urządzenie: X" becomes "X".
        /// </summary>
        public String GetOnlyRealText(String par)
        {
            return par.Replace("Plik: JMobileInwDatabase3.5v4.db = ", "")
                .Replace("Urządzenie: ", "")
                .Replace("Katalog: Download = ", "");
        }

        /// <summary>
        /// Replaces the terminal's database with the local copy in three MTP steps: delete the old
        /// file, upload the new one, then upload a status file. Each step runs only if the previous
        /// one returned an empty string. Returns an empty string on success or the first failing
        /// step's text.
        /// </summary>
        public string CopySQLBaseToAndroidBaseFormDevice()
        {
            string result = "";
            try
            {
                CylaVanFrmMain.my_label.Text += CylaVanFrmMain.GetTimeNow() + "Przesyłanie danych do terminala. Czekaj...";
                // DoEvents lets the label repaint before the blocking MTP calls start.
                Application.DoEvents();

                String currentStep = "";

                // Both files live next to the executable; the status file is rewritten on each run
                // before it is uploaded.
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "JMobileInwDatabase3.5v4.db";
                string statusfilepath = AppDomain.CurrentDomain.BaseDirectory + "StatusPC5.txt";
                // With no local database nothing is transferred, result stays empty and the run is
                // still logged as copied.
                if (File.Exists(filepath))
                {
                    currentStep = "Usuwanie pliku z terminala - start.";

                    JMTP_Device device = new JMTP_Device();

                    // Entry 3 of the device list identifies the base file to delete, entry 0 is
                    // passed to every MTP call and entry 2 is the transfer's third argument.
                    PortableDeviceFile baseFile = new PortableDeviceFile(GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[3]), "JMobileInwDatabase3.5v4.db", true, "");

                    // A failed delete returns non-empty text, which skips both uploads and the
                    // notification.
                    result = device.MTP_DeleteFile(GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[0]), baseFile);


                    if (result == "")
                    {
                        currentStep = "Kopiowanie pliku na terminal.";
                        result = device.MTP_TransferContentToDevice(GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[0]),
                                                                    filepath,
                                                                    GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[2]));
                    }
                    if (result == "")
                    {
                        // The status file contains the last step text, "Kopiowanie pliku na
                        // terminal.", written only after the database upload succeeded.
                        File.WriteAllText(statusfilepath, currentStep);
                        result = device.MTP_TransferContentToDevice(GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[0]),
                                                                    statusfilepath,
                                                                    GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[2]));
                    }
                    if (result == "")
                    {
                        // The message depends on the shared counters: documents received takes
                        // priority, then goods sent with a pointer to the log file, then goods
                        // sent without one.
                        if (CylaVanFrmMain.Par10_pobranych_plikow > 0)
                        {
                            CylaVanFrmMain.TerminalInfo("Uwaga: ", "Odebrano dokumenty z terminala. \nIlość dokumentów: " + CylaVanFrmMain.Par10_pobranych_plikow.ToString(), ToolTipIcon.Info);
                        }
                        else if (Config.MobileUpdateOKQty > 0)
                        {
                            CylaVanFrmMain.TerminalInfo("Uwaga: ", "Wysłano towary do terminala. \nPrawidłowe: " + Config.MobileUpdateOKQty.ToString() + ", Błędne: " + Config.MobileUpdateNOQty.ToString() + "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Info);
                        }
                        else
                        {
                            CylaVanFrmMain.TerminalInfo("Uwaga: ", "Wysłano towary do terminala. \nPrawidłowe: " + Config.MobileUpdateOKQty.ToString() + ", Błędne: " + Config.MobileUpdateNOQty.ToString(), ToolTipIcon.Info);
                        }
                    }

                }
                // Logged only when every attempted step succeeded or nothing needed sending.
                if (result == "") lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Skopiowano bazę do terminala.";
            }
            catch (Exception ex)
            {
                // Any exception collapses to one fixed text with the exception message in
                // parentheses.
                result = "Błąd: " + "GetBaseFormDevice" + " (" + ex.Message + ")";
            }
            return result;
        }

        /// <summary>
        /// Downloads each listed photo into the photo folder and then deletes it from the device;
        /// a photo whose download failed stays on the device and counts as an error.
        /// </summary>
        public string GetAndroidFilesFromDevice(String my_device, List<MTP_MyGoodDeviceAndPhotos.MyPhotos> my_files)
        {
            // Stays empty on success; set only when the folder is missing or an exception occurs.
            string result = "";

            JMTP_Device device;

            try
            {
                if (!Directory.Exists(Config.MobilePCInsoftEDIPath_Photos))
                {
                    Directory.CreateDirectory(Config.MobilePCInsoftEDIPath_Photos);
                }

                // Checked again after the create call, so a folder that still does not exist is
                // reported to the user and returned as an error.
                if (!Directory.Exists(Config.MobilePCInsoftEDIPath_Photos))
                {
                    result = "Katalog zapisu pliku nie istnieje: " + Config.MobilePCInsoftEDIPath_Photos + "\nWprowadź właściwą ścieżkę.";
                    CylaVanFrmMain.TerminalInfo("Uwaga: ", "Odbieranie zdjęć: " + result, ToolTipIcon.Error);
                    return result;
                }

                lab_info.Text += CylaVanFrmMain.GetTimeNow() + "Pobieranie zdjęć (" + my_files.Count().ToString() + ") z terminala. Czekaj...";
                Application.DoEvents();

                device = new JMTP_Device();

                // The shared counters are reset here, so their previous meaning (goods sent) is
                // replaced by photo results for later notifications.
                Config.MobileUpdateOKQty = 0;
                Config.MobileUpdateNOQty = 0;
                //pobierz zdjęcia
                foreach (MTP_MyGoodDeviceAndPhotos.MyPhotos photofile in my_files)
                {
                    PortableDeviceFile photoFile = new PortableDeviceFile(photofile.my_photo_file_Id, photofile.my_photo_file_name, true, "");
                    // Each photo is downloaded into the photo folder on the device from entry 0 of
                    // the device list; an empty return means success.
                    string downloaded = device.MTP_DownloadFile(GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[0]), photoFile, Config.MobilePCInsoftEDIPath_Photos);

                    // A fresh file object is built for the delete call rather than reusing the one
                    // passed to the download.
                    photoFile = new PortableDeviceFile(photofile.my_photo_file_Id, photofile.my_photo_file_name, true, "");
                    // The && short-circuit means the delete is attempted only after a successful
                    // download, so a failed download never removes the device copy.
                    if (downloaded == "" && device.MTP_DeleteFile(GetOnlyRealText(CylaVanFrmMain.myGoodDevice.list_devices[0]), photoFile) == "")
                    {
                        Config.MobileUpdateOKQty++;
                    }
                    else
                    {
                        Config.MobileUpdateNOQty++;
                    }
                }

                String msg = "Odebrano zdjęcia z terminala. \nPrawidłowe: " + Config.MobileUpdateOKQty.ToString() + ", Błędne: " + Config.MobileUpdateNOQty.ToString();

                // Any failure turns the notification into a warning that points to the log file.
                if (Config.MobileUpdateNOQty > 0)
                {
                    CylaVanFrmMain.TerminalInfo("Uwaga: ", msg + "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Warning);
                }
                else
                {
                    CylaVanFrmMain.TerminalInfo("Uwaga: ", msg, ToolTipIcon.Info);
                }
                lab_info.Text += CylaVanFrmMain.GetTimeNow() + msg;
            }
            catch (Exception ex)
            {
                // An exception stops the loop, leaving the counters at the partial totals reached
                // so far.
                result = "Błąd: podczas pobierania zdjęć z terminala Android" + " (" + ex.Message + ")";
                CylaVanFrmMain.TerminalInfo("Uwaga: ", "Odbieranie zdjęć: " + result, ToolTipIcon.Error);
            }

            return result;
        }

        #endregion

    }


}
