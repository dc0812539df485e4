/*
 * Imports inventory documents from EDI files into the local SQLite database, then pushes products
 * to the mobile database. GetDocsFromFilesAndInsertToBase gets the file list, and
 * GetDocFromFileAndInsertToBase parses each file into Doc_CCEDI rows using the three-field map
 * from FieldsInFileDefine_CCEDI. It then wraps them in an InventoryDocument_CCEDI and has Save
 * write them in one transaction per file. The DocOK, DocNOOK and ProductUpdateOrInsert counters
 * live on the instance and add up across files to build the final summary. After at least one
 * saved document, the global connection string is switched to the mobile base and a product sync
 * runs.
 */
using JEdiParse.Models;
using JEdiParse.Services;
using CylaVan;
using Models;
using Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Services
{
    /// <summary>
    /// Each instance counts across all files it imports, and nothing in this class resets the
    /// counters, so a second import on the same instance adds to the earlier totals.
    /// </summary>
    public class ImporterDocsCcFromEdiFiles : IImporterDocsCcFromEdiFiles
    {
        /// <summary>
        /// Stays null when the constructor gets null, and GetFiles then scans the directory instead
        /// of showing a dialog.
        /// </summary>
        private CylaVanFrmMain cylaVan;
        private string fileFilter = Config.ParCC_EDI1_DefaultFilter;
        private string initialDirectory = Config.MobilePCInsoftEDIPath_PcToDevice;
        private int DocOK = 0;
        private int DocNOOK = 0;
        private int ProductUpdateOrInsert = 0;
        /// <summary>
        /// Overwritten from Config.ParCC_EDI6_CombinationOfSameItems before each file is saved, so
        /// a value set from outside does not survive into Save.
        /// </summary>
        public bool CombinationOfSameItems = false;

        public ImporterDocsCcFromEdiFiles(CylaVanFrmMain cylaVanFrm)
        {
            if (cylaVanFrm != null)
            {
                cylaVan = cylaVanFrm;
            }
        }

        /// <summary>
        /// Returns an empty list when the dialog is cancelled, because FileNames is then an empty
        /// array.
        /// </summary>
        private List<string> GetFiles()
        {
            List<string> files = new List<string>();
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            ofd.InitialDirectory = initialDirectory;
            ofd.Filter = fileFilter;
            // Without a form, or in command mode, no dialog can be shown, so ImportFilesService
            // lists the files from the same directory and filter.
            if (cylaVan == null || cylaVan.IsCommandMode())
            {
                ImportFilesService importFilesService = new ImportFilesService();
                files = importFilesService.GetFiles(ofd.InitialDirectory, ofd.Filter);

                return files;
            }
            else
            {
                ofd.ShowDialog();
                if (ofd.FileNames.Length > 0)
                {
                    foreach (string file in ofd.FileNames)
                    {
                        files.Add(file);
                    }
                }

                return files;
            }
        }

        // dla base
        private void UpdateBaseSQLite(SQLiteConnection connection)
        {
            // Opens and closes the connection itself, which is why Save has to open it again
            // before starting the transaction.
            connection.Open();
            SQLiteCommand cmd = connection.CreateCommand();
            cmd.CommandText = "pragma table_info('DocTable1')";
            DataTable table = new DataTable();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                adapter.Fill(table);
            }
            if (table != null)
            {
                // CreatedAt is added without a default, so existing rows get NULL in it.
                if (table.Select("name = 'CreatedAt'")?.Length == 0)
                {
                    cmd = connection.CreateCommand();
                    // ALTER TABLE cannot add a column with the default CURRENT_TIMESTAMP.
                    cmd.CommandText = "alter table DocTable1 add column CreatedAt TIMESTAMP";
                    cmd.ExecuteNonQuery();
                }
                if (table.Select("name = 'DocIsCC'")?.Length == 0)
                {
                    cmd = connection.CreateCommand();
                    // The default 0 makes documents that were already stored read as non-CC.
                    cmd.CommandText = "ALTER TABLE DocTable1 ADD COLUMN DocIsCC INTEGER default 0";
                    cmd.ExecuteNonQuery();
                }
            }
            connection.Close();
        }

        /// <summary>
        /// Writes the header row, reads its new id, then handles each position in two parts. The
        /// Table2 row is inserted, or merged into an earlier one, and a Table1 product is added if
        /// the barcode is unknown. Failures are reported through document.Exception rather than
        /// thrown, but only for SQLiteException.
        /// </summary>
        private InventoryDocument_CCEDI Save(InventoryDocument_CCEDI document)
        {
            using (SQLiteConnection connection = new SQLiteConnection(Config.ConnectionStringSQLite))
            {
                SQLiteTransaction transaction = null;
                // Kept so a rolled-back document does not leave its product inserts in the shared
                // counter.
                int productsBefore = ProductUpdateOrInsert;
                try
                {
                    UpdateBaseSQLite(connection);

                    connection.Open();
                    transaction = connection.BeginTransaction();
                    SQLiteCommand cmd = connection.CreateCommand();

                    cmd.Parameters.AddWithValue("DocOpis", document.DocOpis);
                    cmd.Parameters.AddWithValue("DocTyp", document.DocType);
                    cmd.Parameters.AddWithValue("DocIsCC", document.DocIsCC);
                    cmd.CommandText = "INSERT INTO DocTable1 (DocOpis, DocTyp, DocIsCC) VALUES (@DocOpis, @DocTyp, @DocIsCC)";
                    cmd.ExecuteNonQuery();

                    // last_insert_rowid is per connection, so it has to run on this connection
                    // right after the header insert.
                    cmd.CommandText = "SELECT last_insert_rowid()";
                    object newDocId = cmd.ExecuteScalar();

                    foreach (Doc_CCEDI position in document.Positions)
                    {
                        // Clears the header parameters and the previous position's parameters that
                        // are still attached to the reused command.
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@DocId1", newDocId);
                        cmd.Parameters.AddWithValue("@KodKreskowy1", position.Barcode);
                        // The document was created in this transaction, so a hit here can only be
                        // an earlier position of the same file with the same barcode.
                        cmd.CommandText = "SELECT IloscZad from Table2 where DocId1 = @DocId1 and KodKreskowy1 = @KodKreskowy1";
                        object qtyPreset = cmd.ExecuteScalar();

                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@KodKreskowy", position.Barcode);
                        cmd.CommandText = "SELECT Nazwa from Table1 where KodKreskowy = @KodKreskowy";
                        object productName = cmd.ExecuteScalar();

                        // Table2
                        float? qtyPresetTmp = 0;
                        // Example: positions A with 2 and then A with 3. With combining off, two
                        // rows are inserted and InsertedPosition ends at 2. With it on, the first
                        // is inserted with 2 and the second updates it to 5, so InsertedPosition
                        // ends at 1.
                        if (qtyPreset == null || !CombinationOfSameItems)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@KodKreskowy1", position.Barcode);
                            cmd.Parameters.AddWithValue("@IloscZad", position.QtyPreset);
                            cmd.Parameters.AddWithValue("@Ilosc", 0);
                            cmd.Parameters.AddWithValue("@DocId1", newDocId);

                            cmd.CommandText = "INSERT INTO Table2 (KodKreskowy1, IloscZad, DocId1, Ilosc) VALUES (@KodKreskowy1, @IloscZad, @DocId1, @Ilosc)";
                            cmd.ExecuteNonQuery();
                            document.InsertedPosition++;
                        }
                        else if (qtyPreset != null && CombinationOfSameItems)
                        {
                            float? qtyPresetFile = position.QtyPreset;
                            // A stored NULL counts as 0 for the sum.
                            float qtyPresetDb = qtyPreset == DBNull.Value ? 0 : Convert.ToSingle(qtyPreset);
                            // If the file quantity is null, the nullable sum is null and the row's
                            // IloscZad is set to NULL.
                            float? qtyPresetSum = (qtyPresetFile + qtyPresetDb);
                            qtyPresetTmp = (qtyPresetSum == null ? (float?)null : qtyPresetSum);

                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@KodKreskowy1", position.Barcode);
                            cmd.Parameters.AddWithValue("@IloscZad", qtyPresetTmp);
                            cmd.Parameters.AddWithValue("@DocId1", newDocId);

                            cmd.CommandText = "UPDATE Table2 Set IloscZad = @IloscZad where (KodKreskowy1 = @KodKreskowy1 and DocId1 = @DocId1)";
                            cmd.ExecuteNonQuery();
                        }

                        // Table1
                        if (productName == null && position.Name != null)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@KodKreskowy", position.Barcode);
                            cmd.Parameters.AddWithValue("@Nazwa", position.Name);
                            // Nullable floats become decimals, or DBNull when missing, so the
                            // column gets NULL rather than 0.
                            cmd.Parameters.AddWithValue("@CenaPC", (position.PricePurchase == null ? DBNull.Value : (object)Convert.ToDecimal(position.PricePurchase)));
                            cmd.Parameters.AddWithValue("@CenaPC2", (position.PriceSell == null ? DBNull.Value : (object)Convert.ToDecimal(position.PriceSell)));
                            cmd.Parameters.AddWithValue("@IloscPC", (position.QtyStock == null ? DBNull.Value : (object)Convert.ToDecimal(position.QtyStock)));
                            cmd.Parameters.AddWithValue("@Indeks", position.Index);
                            cmd.Parameters.AddWithValue("@Jednostka", position.Unit);
                            cmd.Parameters.AddWithValue("@CenaZaJednostke", position.PricePerUnit);
                            cmd.Parameters.AddWithValue("@Dzielnik", (position.Divisor == null ? DBNull.Value : (object)Convert.ToDecimal(position.Divisor)));

                            cmd.CommandText = "INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka, @CenaZaJednostke, @Dzielnik)";
                            cmd.ExecuteNonQuery();
                            ProductUpdateOrInsert++;
                        }
                    }

                    transaction?.Commit();
                }
                catch (SQLiteException ex)
                {
                    document.Exception = ex.Message;
                    ProductUpdateOrInsert = productsBefore;
                    transaction?.Rollback();
                }
                finally
                {
                    transaction?.Dispose();
                }
            }
            return document;
        }

        /// <summary>
        /// A database error gives 0, the same as an empty table.
        /// </summary>
        private int GetDocsCount()
        {
            int count = 0;
            using (SQLiteConnection connection = new SQLiteConnection(Config.ConnectionStringSQLite))
            {
                try
                {
                    connection.Open();
                    SQLiteCommand cmd = connection.CreateCommand();
                    cmd.CommandText = "SELECT Count(*) from DocTable1";
                    count = Convert.ToInt32(cmd.ExecuteScalar());
                }
                catch (SQLiteException)
                {
                }
            }
            return count;
        }

        private InventoryDocument_CCEDI SetDocHead(string fileName)
        {
            InventoryDocument_CCEDI document = new InventoryDocument_CCEDI();

            // Example: "C:\in\ord123.txt" gives the description "ord123".
            string docName = Path.GetFileNameWithoutExtension(fileName);
            document.DocOpis = docName;
            // Falls back to "STD" when the configured type is null or empty.
            document.DocType = !String.IsNullOrEmpty(Config.ParCC_EDI5_DefaultDocType) ? Config.ParCC_EDI5_DefaultDocType : "STD";
            return document;
        }

        private string GetDocFromFileAndInsertToBase(string fileName)
        {
            string fieldSeparator = string.Empty;
            ListFromFile<Doc_CCEDI> fromFile = new ListFromFile<Doc_CCEDI>(FieldsInFileDefine_CCEDI(), fileName, fieldSeparator);

            // Read for each file, so a config change between files takes effect on the next file.
            CombinationOfSameItems = Config.ParCC_EDI6_CombinationOfSameItems;

            List<Doc_CCEDI> listObjFromFile = fromFile.GetList();
            InventoryDocument_CCEDI document = SetDocHead(fileName);

            document.Positions = listObjFromFile;
            document.DocIsCC = 1;

            // Saves only when parsing reported no errors and produced at least one row, so a
            // partly broken file writes nothing.
            if (fromFile != null && fromFile.Errors.Count == 0 && listObjFromFile?.Count > 0)
            {
                document = Save(document);
                if (string.IsNullOrEmpty(document.Exception))
                {
                    DocOK++;
                    CylaVanFrmMain.Par10_pobranych_plikow++;
                    // The merged count is the file's positions minus inserted rows. Example: 5
                    // positions with 3 inserted gives 2 merged.
                    return string.Format("Dokument: {0}, W pliku: {1}, Na dokumencie: {2}, Złączonych: {3}", document.DocOpis, document.Positions.Count, document.InsertedPosition, (document.Positions.Count - document.InsertedPosition));
                }
                else
                {
                    DocNOOK++;
                    return "Dokument: " + document.DocOpis + ", Błąd: " + document.Exception;
                }
            }
            else if (fromFile != null && fromFile.Errors.Count > 0)
            {
                DocNOOK++;

                // Each parse error gets its own log entry, and the returned line only gives the
                // count.
                foreach (string item in fromFile?.Errors)
                {
                    HelperMethodsService.SaveLog(new Logs
                    {
                        LOG_Description = "Błąd przetwarzania pliku CSV C&C " + document.DocOpis + " -> " + item
                    });
                }
                return string.Format("Dokument: {0}, Błędów w przetwarzaniu pliku: {1}, szczegóły w logu.", document.DocOpis, fromFile?.Errors.Count);
            }
            else if (listObjFromFile?.Count == 0)
            {
                DocNOOK++;
                return "Dokument: " + document.DocOpis + ", Błąd: Brak pozycji na dokumencie";
            }
            else
            {
                // Reached when the parsed list is null without any recorded errors.
                DocNOOK++;
                return "Dokument: " + document.DocOpis + ", Błąd: nieokreślony";
            }
        }

        /// <summary>
        /// The return value is either a summary of counts or an error text from the product sync or
        /// the device copy.
        /// </summary>
        public string GetDocsFromFilesAndInsertToBase(bool tryb_testowy, Label lab_info = null, CylaVanFrmMain cylaVan = null)
        {
            string result = string.Empty;
            bool showInfoOnGUI = false;

            // GUI output needs both the label and the form. The form used here is the parameter,
            // which may differ from the constructor's field.
            if (lab_info != null && cylaVan != null)
            {
                showInfoOnGUI = true;
            }

            List<string> filesForImport = GetFiles();
            if (filesForImport?.Count < 1)
            {
                result = "Brak plików do importu";
                if (showInfoOnGUI) lab_info.Text += cylaVan.GetTimeNowNoStatic() + result;
                return result;
            }

            foreach (string item in filesForImport)
            {
                string docInfo = GetDocFromFileAndInsertToBase(item);
                if (showInfoOnGUI) lab_info.Text += cylaVan.GetTimeNowNoStatic() + docInfo;
            }

            // The product sync runs only if at least one document was saved. With none saved,
            // result stays empty and the summary below still reports the failures.
            if (DocOK > 0)
            {
                // kopiowanie towarów do android baz
                int kod_operacji = 1;
                // Changes the global connection string, so any later Save in this process writes
                // to the mobile base file.
                Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);
                UnitOfWorkSQLite unitOfWorkSQLite = new UnitOfWorkSQLite();
                JM_EDIServiceSQLite jM_EDIServiceSQLite = new JM_EDIServiceSQLite();

                // dla ili na dokumencie jest bezpieczniej załadować wszystkie towary jednym wywolaniem bez doładowywania
                DataTable kody = null;
                DataTable towary = null;
                IResult<int> finishResult = jM_EDIServiceSQLite
                    .SQLite_SaveTowaryOnlyStartOrFinish(false, false, true, towary, kody, 0, 0, "", kod_operacji);

                // A non-success message becomes the result, which skips the device copy and sends
                // the run to the error branch below.
                if (finishResult.MessageM != null && (finishResult.MessageM.TypeMessage != TypeMessageEnum.Success))
                {
                    result = finishResult.MessageM.Text;
                    if (showInfoOnGUI) lab_info.Text += cylaVan.GetTimeNowNoStatic() + finishResult.MessageM.Text;
                }
                else
                {
                    result = "";
                }

                GC.Collect();
            }

            // kopiowanie bazy na android base
            if (result == "" && !tryb_testowy && showInfoOnGUI) result = cylaVan.CopySQLBaseToAndroidBaseFormDevice();

            // A non-empty result at this point comes from the sync or the device copy, not from
            // individual documents.
            if (result != "")
            {
                if (showInfoOnGUI) cylaVan.TerminalInfoNoStatic("Uwaga: ", "Błąd podczas ładowania dokumentów ! \n" + result + "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Error);
                HelperMethodsService.SaveLog(new Logs
                {
                    LOG_Description = "Błąd podczas ładowania towarów z dokumentów -> " + result
                });
            }

            if (result == "")
            {
                result = string.Format("Zapisano dokumentów: {0}, Błędnych dokumentów: {1}, Zaktualizowanych produktów: {2}", DocOK, DocNOOK, ProductUpdateOrInsert);

                // The icon follows the outcome: warning for mixed results, error when all failed,
                // info when all succeeded. Each file adds to exactly one counter, so with at least
                // one file one of these three branches applies.
                if (DocNOOK > 0 && DocOK > 0)
                {
                    if (showInfoOnGUI) cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Warning);
                }
                if (DocNOOK > 0 && DocOK == 0)
                {
                    if (showInfoOnGUI) cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Error);
                }
                if (DocNOOK == 0 && DocOK > 0)
                {
                    if (showInfoOnGUI) cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Info);
                }

                if (showInfoOnGUI) lab_info.Text += cylaVan.GetTimeNowNoStatic() + result;
                HelperMethodsService.SaveLog(new Logs
                {
                    LOG_Description = "Podsumowanie ładowania dokumentów -> " + result
                });
            }

            return result;
        }

        /// <summary>
        /// Maps the Doc_CCEDI property names to the EDI column names, and only these three fields
        /// are mapped.
        /// </summary>
        static List<FieldInFile> FieldsInFileDefine_CCEDI()
        {
            FieldsInFile fieldInFile = new FieldsInFile()
            {
                Fields = new List<FieldInFile>
                {
                    new FieldInFile{Name="Barcode", EdiName = "Kod"},
                    new FieldInFile{Name="Name", EdiName = "Nazwa"},
                    new FieldInFile{Name="QtyPreset", EdiName = "Ilosc"}
                }
            };
            return fieldInFile.Fields;
        }
    }

    /// <summary>
    /// Product data for one file row. Its nullable floats become decimals or NULL when Save inserts
    /// a Table1 row.
    /// </summary>
    public class ProductInfo_CCEDI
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
    /// QtyPreset is stored as IloscZad in Table2, and it is the value summed when same-barcode
    /// positions are merged.
    /// </summary>
    public class Doc_CCEDI : ProductInfo_CCEDI
    {
        [Index(0)]
        public float? QtyPreset { get; set; }
    }

    /// <summary>
    /// Exception holds a SQLite error message and counts as success when null or empty.
    /// InsertedPosition counts Table2 inserts only, not merges.
    /// </summary>
    public class InventoryDocument_CCEDI
    {
        public List<Doc_CCEDI> Positions;
        public string DocOpis;
        public string DocType;
        public int DocIsCC;
        public string Exception;
        public int InsertedPosition;
    }
}
