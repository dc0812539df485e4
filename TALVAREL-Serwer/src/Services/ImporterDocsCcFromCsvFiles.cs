/*
 * Imports CSV files as documents into the local SQLite base, one document per file.
 * GetDocsFromFilesAndInsertToBase gets the file list from GetFiles, then runs
 * GetDocFromFileAndInsertToBase for each file. That method parses rows with ListFromFile, using
 * column numbers taken from Config, and hands the document to Save. Save writes the header,
 * positions and unknown products in one transaction. The counters DocOK, DocNOOK and
 * ProductUpdateOrInsert are shared by these methods and never reset, so a second call on the same
 * instance adds to the earlier totals. After at least one document is saved, the entry method
 * points Config.ConnectionStringSQLite at the mobile base and runs a follow-up save; an empty
 * result string means no error at each later step.
 */
using Services;
using JCsvParseFieldNo.Models;
using JCsvParseFieldNo.Services;
using CylaVan;
using Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace Services
{
    /// <summary>
    /// One instance keeps running totals over every file it imports.
    /// </summary>
    public class ImporterDocsCcFromCsvFiles : IImporterDocsCcFromCsvFiles
    {
        /// <summary>
        /// Null when the constructor got no form, and then GetFiles works as in command mode.
        /// </summary>
        private CylaVanFrmMain cylaVan;
        /// <summary>
        /// Documents saved without an exception.
        /// </summary>
        private int DocOK = 0;
        /// <summary>
        /// Documents rejected for parse errors, no rows, an SQLite error or an unknown reason.
        /// </summary>
        private int DocNOOK = 0;
        /// <summary>
        /// Counts only products newly inserted into Table1, and Save restores it when a document's
        /// transaction fails.
        /// </summary>
        private int ProductUpdateOrInsert = 0;
        /// <summary>
        /// Overwritten from Config for each file before Save reads it, so a value set from outside
        /// does not last into an import.
        /// </summary>
        public bool CombinationOfSameItems = false;
        /// <summary>
        /// Both fields are read from Config when the instance is built, so later changes to Config
        /// do not reach this instance.
        /// </summary>
        private string fileFilter = Config.ParCC_CSV1_DefaultFilter;
        private string initialDirectory = Config.MobilePCInsoftEDIPath_PcToDevice;

        /// <summary>
        /// With a null form the field stays null, and GetFiles takes the files as in command mode.
        /// </summary>
        public ImporterDocsCcFromCsvFiles(CylaVanFrmMain cylaVanFrm)
        {
            if (cylaVanFrm != null)
                cylaVan = cylaVanFrm;
        }

        /// <summary>
        /// In command mode, or with no form, the dialog is never shown and only carries the
        /// directory and filter to ImportFilesService. Otherwise the dialog's result is ignored.
        /// </summary>
        private List<string> GetFiles()
        {
            var ret = new List<string>();

            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Multiselect = true;

            openFileDialog1.InitialDirectory = initialDirectory;
            openFileDialog1.Filter = fileFilter;

            if (cylaVan == null || cylaVan.IsCommandMode() == true)
            {
                ImportFilesService importFilesService = new ImportFilesService();
                ret = importFilesService.GetFiles(openFileDialog1.InitialDirectory, openFileDialog1.Filter);
                return ret;
            }
            else
            {
                openFileDialog1.ShowDialog();
            }

            // A cancelled dialog leaves FileNames empty, so the list comes back empty and the
            // caller reports no files.
            if (openFileDialog1.FileNames.Length != 0)
            {
                foreach (var item in openFileDialog1.FileNames)
                {
                    ret.Add(item);
                }
            }

            return ret;
        }

        /// <summary>
        /// Adds the CreatedAt and DocIsCC columns to DocTable1 when they are missing, so the INSERT
        /// in Save, which names DocIsCC, works on older bases. It runs again on every Save, and
        /// only the missing columns are added.
        /// </summary>
        private void UpdateBaseSQLite(SQLiteConnection connection)
        {
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = "pragma table_info('DocTable1')";
            DataTable table = new DataTable();
            using (var adapter = new SQLiteDataAdapter(command))
            {
                adapter.Fill(table);
            }
            if (table != null)
            {
                var rows = table.Select("name = 'CreatedAt'");
                if (rows?.Length == 0)
                {
                    var command2 = connection.CreateCommand();

                    // ALTER TABLE cannot add a column with the default CURRENT_TIMESTAMP, nor a NOT
                    // NULL column without a constant default, so the added column takes nulls.
                    command2.CommandText = "alter table DocTable1 add column CreatedAt TIMESTAMP";
                    command2.ExecuteNonQuery();
                }

                var rows2 = table.Select("name = 'DocIsCC'");
                if (rows2?.Length == 0)
                {
                    var command3 = connection.CreateCommand();

                    // Existing rows get 0 through the default, and new rows that leave DocIsCC out
                    // also get 0.
                    command3.CommandText = "ALTER TABLE DocTable1 ADD COLUMN DocIsCC INTEGER DEFAULT 0";
                    command3.ExecuteNonQuery();
                }
            }
            // Closed here because Save opens the same connection again right after this call.
            connection.Close();
        }
        /// <summary>
        /// Saves one document in one transaction. The header row comes first, then each position is
        /// inserted into Table2, or merged into the same barcode's row in this document. A product
        /// whose barcode is not yet in Table1 is added there. An SQLiteException, including one
        /// from UpdateBaseSQLite, is stored in document.Exception instead of being thrown.
        /// </summary>
        private InventoryDocument_CCCSV Save(InventoryDocument_CCCSV document)
        {
            using (var connection = new SQLiteConnection(Config.ConnectionStringSQLite))
            {
                SQLiteTransaction transaction = null;
                // Snapshot so a rolled-back document does not leave its products counted.
                int productsBefore = ProductUpdateOrInsert;
                try
                {
                    UpdateBaseSQLite(connection);
                    connection.Open();
                    // SQLite has one transaction per connection, so every command run on this
                    // connection until Commit falls inside it.
                    transaction = connection.BeginTransaction();

                    var command = connection.CreateCommand();

                    command.Parameters.AddWithValue("DocOpis", document.DocOpis);
                    command.Parameters.AddWithValue("DocTyp", document.DocType);
                    command.Parameters.AddWithValue("DocIsCC", document.DocIsCC);
                    command.CommandText = "INSERT INTO DocTable1 (DocOpis, DocTyp, DocIsCC) VALUES (@DocOpis, @DocTyp, @DocIsCC)";
                    command.ExecuteNonQuery();
                    // last_insert_rowid is per connection, so it gives the id of the header row
                    // just inserted.
                    command.CommandText = "SELECT last_insert_rowid()";
                    var newDocId = command.ExecuteScalar();

                    foreach (var item in document.Positions)
                    {
                        // The one command object is reused for every statement, so old parameters
                        // must be cleared first.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@DocId1", newDocId);
                        // The lookup uses an empty string for a null barcode, while the insert
                        // below binds the barcode as it is.
                        command.Parameters.AddWithValue("@KodKreskowy1", item.Barcode ?? string.Empty);
                        command.CommandText = "SELECT IloscZad from Table2 where DocId1 = @DocId1 and KodKreskowy1 = @KodKreskowy1";
                        // Null when no row with this barcode exists yet in this new document;
                        // DBNull when a row exists but its IloscZad is null. Only earlier
                        // positions of the same file can have made such a row.
                        var qtyPreset = command.ExecuteScalar();
                        command.CommandText = "SELECT Nazwa from Table1 where KodKreskowy = @KodKreskowy1";
                        // Null when the barcode is not in Table1.
                        var productName = command.ExecuteScalar();
                        // With merging off, a repeated barcode gets its own row each time.
                        if (qtyPreset == null || (CombinationOfSameItems == false))
                        {
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@KodKreskowy1", item.Barcode);
                            command.Parameters.AddWithValue("@IloscZad", item.QtyPreset);
                            command.Parameters.AddWithValue("@Ilosc", 0);
                            command.Parameters.AddWithValue("@DocId1", newDocId);
                            command.CommandText = "INSERT INTO Table2 (KodKreskowy1, IloscZad, DocId1, Ilosc) VALUES (@KodKreskowy1, @IloscZad, @DocId1, @Ilosc)";
                            command.ExecuteNonQuery();
                            // Counts created rows, so the merged positions are Positions.Count
                            // minus this value: for example 5 positions with 2 repeats give 3
                            // inserted and 2 merged.
                            document.InsertedPosition++;
                        }
                        else
                        {
                            // A null stored quantity counts as 0. A null quantity in the file
                            // stores null and replaces the earlier sum. For example, 2 already
                            // stored plus 3 in the file gives 5.
                            var qtyPresetDb = qtyPreset == DBNull.Value ? 0 : Convert.ToSingle(qtyPreset);
                            var qtyPresetSum = (item.QtyPreset is null) ? (float?)null : item.QtyPreset + qtyPresetDb;
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@KodKreskowy1", item.Barcode);
                            command.Parameters.AddWithValue("@IloscZad", qtyPresetSum);
                            command.Parameters.AddWithValue("@DocId1", newDocId);
                            // With merging on there is only one row per barcode in the document,
                            // so this updates just that row.
                            command.CommandText = "UPDATE Table2 Set IloscZad = @IloscZad where (KodKreskowy1 = @KodKreskowy1 and DocId1 = @DocId1)";
                            command.ExecuteNonQuery();
                        }

                        // Products already in Table1 are left unchanged. A position without a name
                        // adds no product.
                        if (productName == null && item.Name != null)
                        {
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@KodKreskowy", item.Barcode);
                            command.Parameters.AddWithValue("@Nazwa", item.Name);
                            // Nullable floats become decimals, and null becomes DBNull so the
                            // column stores null.
                            command.Parameters.AddWithValue("@CenaPC", (item.PricePurchase is null) ? DBNull.Value : (object)Convert.ToDecimal(item.PricePurchase));
                            command.Parameters.AddWithValue("@CenaPC2", (item.PriceSell is null) ? DBNull.Value : (object)Convert.ToDecimal(item.PriceSell));
                            command.Parameters.AddWithValue("@IloscPC", (item.QtyStock is null) ? DBNull.Value : (object)Convert.ToDecimal(item.QtyStock));
                            command.Parameters.AddWithValue("@Indeks", item.Index);
                            command.Parameters.AddWithValue("@Jednostka", item.Unit);
                            command.Parameters.AddWithValue("@CenaZaJednostke", item.PricePerUnit);
                            command.Parameters.AddWithValue("@Dzielnik", (item.Divisor is null) ? DBNull.Value : (object)Convert.ToDecimal(item.Divisor));
                            command.CommandText = "INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka, @CenaZaJednostke, @Dzielnik)";
                            command.ExecuteNonQuery();
                            ProductUpdateOrInsert++;
                        }
                    }
                    if (transaction != null)
                        transaction.Commit();
                }
                catch (SQLiteException e)
                {
                    // Only SQLite errors are caught; other exceptions, such as from Convert, leave
                    // Save after the finally block and the using have run.
                    document.Exception = e.Message;
                    ProductUpdateOrInsert = productsBefore;
                    if (transaction != null)
                        transaction.Rollback();
                }
                finally
                {
                    transaction?.Dispose();
                }
            }
            return document;
        }

        /// <summary>
        /// An SQLiteException, such as a missing table, leaves the result at 0, so 0 stands for
        /// both an empty table and a failure.
        /// </summary>
        private int GetDocsCount()
        {
            var ret = 0;
            using (var connection = new SQLiteConnection(Config.ConnectionStringSQLite))
            {
                try
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "SELECT Count(*) from DocTable1";
                    ret = Convert.ToInt32(command.ExecuteScalar());
                }
                catch (SQLiteException)
                {

                }
            }
            return ret;
        }
        /// <summary>
        /// The description is the file name without extension: "C:\in\order_12.csv" gives
        /// "order_12". The type falls back to "STD" when the Config value is null or empty.
        /// </summary>
        private InventoryDocument_CCCSV SetDocHead(string fileName)
        {
            var doc = new InventoryDocument_CCCSV();
            string fileNameOut = Path.GetFileNameWithoutExtension(fileName);
            doc.DocOpis = fileNameOut;
            doc.DocType = !string.IsNullOrEmpty(Config.ParCC_CSV5_DefaultDocType) ? Config.ParCC_CSV5_DefaultDocType : "STD";
            return doc;
        }
        /// <summary>
        /// Parses one file and saves it, then returns a status line. Every return raises exactly
        /// one of DocOK or DocNOOK. Parse errors are checked before an empty list, so a file with
        /// any error is never saved, even when some rows parsed.
        /// </summary>
        private string GetDocFromFileAndInsertToBase(string fileName)
        {

            string fieldSeparator = Config.ParCC_CSV2_SplitChar;

            var csvParse = new ListFromFile<Doc_CCCSV>(FieldsInFileDefine_CCCsv(), fileName, fieldSeparator);
            // A header row is skipped only when the Config value is exactly "1".
            csvParse.IsHeaderLine = !string.IsNullOrEmpty(Config.ParCC_CSV4_HeadRow) && Config.ParCC_CSV4_HeadRow == "1";
            csvParse.CharTrim = Config.ParCC_CSV3_CharTrim;
            CombinationOfSameItems = Config.ParCC_CSV6_CombinationOfSameItems;
            var docs = csvParse.GetList();
            var doc = SetDocHead(fileName);
            doc.Positions = docs;
            doc.DocIsCC = 1;
            if (csvParse != null && csvParse.Errors.Count == 0 && docs?.Count > 0)
            {
                doc = Save(doc);
                if (string.IsNullOrEmpty(doc.Exception))
                {
                    DocOK++;
                    // A static count on the form class, raised once for each saved document.
                    CylaVanFrmMain.Par10_pobranych_plikow++;
                    // For 10 rows in the file and 7 inserted positions, the line reports 3 merged.
                    return string.Format("Dokument: {0}, W pliku: {1}, Na dokumencie: {2}, Złączonych: {3}", doc.DocOpis, doc.Positions.Count, doc.InsertedPosition, (doc.Positions.Count - doc.InsertedPosition));
                }
                else
                {
                    DocNOOK++;
                    return "Dokument: " + doc.DocOpis + ", Błąd: " + doc.Exception;
                }
            }
            else if (csvParse != null && csvParse.Errors.Count > 0)
            {
                DocNOOK++;
                // Each parse error is logged separately, and the returned line gives only their
                // count.
                foreach (var item in csvParse?.Errors)
                {
                    HelperMethodsService.SaveLog(new Models.Logs() { LOG_Description = "Błąd przetwarzania pliku CSV C&C " + doc.DocOpis + " -> " + item });
                }
                return string.Format("Dokument: {0}, Błędów w przetwarzaniu pliku: {1}, szczegóły w logu.", doc.DocOpis, csvParse?.Errors.Count);
            }
            else if (docs?.Count == 0)
            {
                DocNOOK++;
                return "Dokument: " + doc.DocOpis + ", Błąd: Brak pozycji na dokumencie";
            }
            else
            {
                // Reached when the parser returned a null list and no errors.
                DocNOOK++;
                return "Dokument: " + doc.DocOpis + ", Błąd: nieokreślony";
            }
        }
        /// <summary>
        /// The cylaVan parameter hides the field: label output, balloons and the copy use the
        /// parameter, while GetFiles decides the mode from the field set in the constructor. GUI
        /// output needs both the label and the form.
        /// </summary>
        public string GetDocsFromFilesAndInsertToBase(bool tryb_testowy, Label lab_info = null, CylaVanFrmMain cylaVan = null)
        {
            var result = string.Empty;
            bool showInfoOnGUI = false;
            if (lab_info != null && cylaVan != null)
                showInfoOnGUI = true;

            var files = GetFiles();
            // Returns before any file is read, so the counters stay unchanged.
            if (files?.Count < 1)
            {
                result = "Brak plików do importu";

                if (showInfoOnGUI)
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;

                return result;
            }

            foreach (var file in files)
            {
                var docInfo = GetDocFromFileAndInsertToBase(file);
                if (showInfoOnGUI)
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + docInfo;
            }

            // Still runs when some files failed, as long as one document was saved. When none were
            // saved, the result stays empty and the copy step and summary still run.
            if (DocOK > 0)
            {
                int kod_operacji = 1;

                // Changes the shared Config value for every later user, including later Save
                // calls. A path P and file F give "Data Source =PF;Version=3".
                Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", (Config.MobilePCPath + Config.MobileBaseFileSQLite));

                var unitOfWork = new UnitOfWorkSQLite();
                var ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable dtInput = null, dtTowKrt = null;
                var ret = ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(false, false, true, dtTowKrt, dtInput, 0, 0, "", kod_operacji);
                // A null MessageM counts as success.
                if (ret.MessageM != null && ret.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    result = ret.MessageM.Text;
                    if (showInfoOnGUI)
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + ret.MessageM.Text;
                }
                else
                {
                    result = "";

                }
                GC.Collect();
            }

            // Copies only in GUI mode outside test mode and after no earlier error. A non-empty
            // return is then handled as an error message.
            if (result == "" && !tryb_testowy && showInfoOnGUI == true)
            {
                result = cylaVan.CopySQLBaseToAndroidBaseFormDevice();
            }

            // On error the summary is not built, and the error text is what the caller gets back.
            if (result != "")
            {
                if (showInfoOnGUI == true)
                {
                    cylaVan.TerminalInfoNoStatic("Uwaga: ", "Błąd podczas ładowania dokumentów ! \n" + result +
                   "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Error);
                }
                HelperMethodsService.SaveLog(new Models.Logs() { LOG_Description = "Błąd podczas ładowania towarów z dokumentów -> " + result });
            }

            if (result == "")
            {
                result = string.Format("Zapisano dokumentów: {0}, Błędnych dokumentów: {1}, Zaktualizowanych produktów: {2}", DocOK, DocNOOK, ProductUpdateOrInsert);

                // Each processed file raises one of the two counters, so in a first call the three
                // checks pick a warning, error or info icon for mixed, all-failed and all-saved
                // runs.
                if (DocNOOK > 0 && DocOK > 0)
                {
                    if (showInfoOnGUI == true)
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Warning);
                }

                if (DocNOOK > 0 && DocOK == 0)
                {
                    if (showInfoOnGUI == true)
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Error);
                }

                if (DocNOOK == 0 && DocOK > 0)
                {
                    if (showInfoOnGUI == true)
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Info);
                }

                if (showInfoOnGUI)
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;

                // Logged even without a GUI.
                HelperMethodsService.SaveLog(new Models.Logs() { LOG_Description = "Podsumowanie ładowania dokumentów -> " + result });
            }

            return result;
        }
        /// <summary>
        /// Maps each property name of Doc_CCCSV to a column number from Config, with a divisor for
        /// some numeric fields. int.Parse throws FormatException on a non-numeric Config value, and
        /// since this runs before parsing, that error stops the import.
        /// </summary>
        private static List<FieldInFile> FieldsInFileDefine_CCCsv()
        {
            return new FieldsInFile
            {
                Fields = {
            new FieldInFile { Name = "Barcode", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col1_Barcode) },
            new FieldInFile { Name = "Name", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col2_Name) },
            new FieldInFile { Name = "PricePurchase", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col3_CenaZakupuNetto), Divisor = int.Parse(Config.ParCC_CSV_Col3_Dzielnik) },
            new FieldInFile { Name = "PriceSell", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col4_CenaBruttoSprzedazy), Divisor = int.Parse(Config.ParCC_CSV_Col4_Dzielnik) },
            new FieldInFile { Name = "QtyStock", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col41_IloscPC), Divisor = int.Parse(Config.ParCC_CSV_Col41_Dzielnik) },
            new FieldInFile { Name = "Index", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col5_Indeks) },
            new FieldInFile { Name = "Unit", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col6_Jednostka) },
            new FieldInFile { Name = "PricePerUnit", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col7_CenaZaJednostke) },
            new FieldInFile { Name = "Divisor", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col9_DzielnikCenyJednostkowej), Divisor = int.Parse(Config.ParCC_CSV_Col9_DzielnikDzielnik) },
            new FieldInFile { Name = "QtyPreset", FieldNoInFile = int.Parse(Config.ParCC_CSV_Col11_IloscZad),Divisor = int.Parse(Config.ParCC_CSV_Col11_Dzielnik) }
                }
            }.Fields;
        }
    }
    /// <summary>
    /// The parser fills these properties from the fields defined in FieldsInFileDefine_CCCsv, which
    /// use the same names.
    /// </summary>
    public class ProductInfo_CCCSV
    {
        [Index(0)]
        public string Name { get; set; }
        [Index(0)]
        public string Index { get; set; }
        [Index(0)]
        public string Unit { get; set; }
        [Index(0)]
        public string PricePerUnit { get; set; }
        [Index(0)]
        public string Barcode { get; set; }
        /// <summary>
        /// Null when the file gives no value, which Save stores as a database null.
        /// </summary>
        [Index(0)]
        public float? QtyStock { get; set; }
        [Index(0)]
        public float? PricePurchase { get; set; }
        [Index(0)]
        public float? PriceSell { get; set; }
        [Index(0)]
        public float? Divisor { get; set; }
    }
    /// <summary>
    /// Adds the quantity that Save writes into IloscZad, or adds to it when merging.
    /// </summary>
    public class Doc_CCCSV : ProductInfo_CCCSV
    {
        [Index(0)]
        public float? QtyPreset { get; set; }
    }
    /// <summary>
    /// Carries data into Save and results out: Exception stays empty on success, and
    /// InsertedPosition counts the rows created in Table2.
    /// </summary>
    public class InventoryDocument_CCCSV
    {
        public List<Doc_CCCSV> Positions;
        public string DocOpis;
        public string DocType;
        /// <summary>
        /// Set to 1 by the CSV import before Save.
        /// </summary>
        public int DocIsCC;
        public string Exception;
        public int InsertedPosition;
    }
}
