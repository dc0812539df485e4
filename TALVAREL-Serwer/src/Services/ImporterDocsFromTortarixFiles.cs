/*
 * Imports tab-separated document files into the SQLite database. Each file becomes one DocTable1
 * header row plus Table2 position rows, and barcodes missing from Table1 are added there as
 * products. GetDocsFromFilesAndInsertToBase gets the file list from GetFiles, then sends each file
 * through GetDocFromFileAndInsertToBase. That method parses the file, builds the header with
 * SetDocHead and writes everything in one transaction with Save. The counters DocOK, DocNOOK and
 * ProductUpdateOrInsert are instance fields shared by these calls and are not reset in this class,
 * so reusing an instance adds to earlier totals. If at least one document is saved, a finishing
 * call to JM_EDIServiceSQLite follows, and outside test mode the database is copied to the device.
 */
using JCsvParseFieldNo.Models;
using JCsvParseFieldNo.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace Services
{
    public class ImporterDocsFromTortarixFiles : IImporterDocsFromTortarixFiles
    {
        /// <summary>
        /// Main form given to the constructor. While it is null, GetFiles never shows a dialog and
        /// scans the directory instead.
        /// </summary>
        private CylaVan.CylaVanFrmMain cylaVan;       
        
        /// <summary>
        /// Documents whose Save ended without an exception message. Any value above zero triggers
        /// the finishing step.
        /// </summary>
        private int DocOK = 0;
        /// <summary>
        /// Documents whose Save caught an SQLiteException.
        /// </summary>
        private int DocNOOK = 0;
        /// <summary>
        /// Products added to Table1 across all files. Save restores it to its earlier value when a
        /// document is rolled back.
        /// </summary>
        private int ProductUpdateOrInsert = 0;

        /// <summary>
        /// One filter string is used both by the dialog and by the directory scan in command mode.
        /// </summary>
        private string fileFilter = "All Docs Files|*_EXP.txt;*Produkty*.txt;*produkty*.txt";
        /// <summary>
        /// Read from Config once, when the instance is built.
        /// </summary>
        private string initialDirectory = Models.Config.MobilePCInsoftEDIPath_PcToDevice;

        public ImporterDocsFromTortarixFiles(CylaVan.CylaVanFrmMain cylaVanFrm)
        {
            if (cylaVanFrm != null)
            {
                cylaVan = cylaVanFrm;
            }
        }

        private List<string> GetFiles()
        {
            List<string> files = new List<string>();

            OpenFileDialog dialog = new OpenFileDialog
            {
                Multiselect = true,
                InitialDirectory = initialDirectory,
                Filter = fileFilter
            };

            // With no form, or with the form in command mode, no dialog is opened.
            // ImportFilesService receives the same directory and filter that the dialog would have
            // used.
            if (cylaVan == null || cylaVan.IsCommandMode())
            {
                ImportFilesService importFilesService = new ImportFilesService();

                files = importFilesService.GetFiles(dialog.InitialDirectory, dialog.Filter);


                return files;
            }

            // The dialog result is not checked. Only FileNames decides what gets imported.
            dialog.ShowDialog();

            if (dialog.FileNames.Length > 0)
            {
                foreach (string file in dialog.FileNames)
                {
                    files.Add(file);
                }
            }

            return files;
        }

        /// <summary>
        /// Writes one document inside one transaction and records any SQLiteException in
        /// document.Exception instead of throwing it. Positions are merged by barcode within the
        /// document. Example: a file with code A qty 2 and then code A qty 3 gives one Table2 row
        /// with IloscZad 5, and InsertedPosition ends at 1.
        /// </summary>
        private InventoryDocument Save(InventoryDocument document)
        {
            
            SQLiteConnection connection = new SQLiteConnection(Models.Config.ConnectionStringSQLite);
            SQLiteTransaction transaction = null;
            // Snapshot so that a rollback also undoes this document's share of the product
            // counter.
            int productsBefore = ProductUpdateOrInsert;

            using (connection)
            {
                try
                {
                    connection.Open();



                    // Header, positions and new products share this transaction, so a rollback
                    // removes them all together.
                    transaction = connection.BeginTransaction();

                    SQLiteCommand command = connection.CreateCommand();

                    command.Parameters.AddWithValue("DocOpis", document.DocOpis);
                    command.Parameters.AddWithValue("DocTyp", document.DocType);
                    command.CommandText = @"INSERT INTO DocTable1 (DocOpis, DocTyp) VALUES (@DocOpis, @DocTyp)";
                    command.ExecuteNonQuery();

                    // Reads the id of the header row just inserted on this connection. Every
                    // Table2 row below is tied to that id.
                    command.CommandText = "SELECT last_insert_rowid()";
                    var docId = command.ExecuteScalar();

                    foreach (Doc position in document.Positions)
                    {
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@DocId1", docId);
                        command.Parameters.AddWithValue("@KodKreskowy1", position.FullCode);
                        // The document id is new, so this can only find a row inserted earlier in
                        // this same loop. That is how duplicate barcodes are merged.
                        command.CommandText = "SELECT IloscZad from Table2 where DocId1 = @DocId1 and KodKreskowy1 = @KodKreskowy1";
                        var storedQty = command.ExecuteScalar();

                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@KodKreskowy", position.FullCode);
                        // The lookup runs for each position, so a product inserted for an earlier
                        // position is found here and not inserted twice.
                        command.CommandText = "SELECT Nazwa from Table1 where KodKreskowy = @KodKreskowy";
                        var productName = command.ExecuteScalar();
                        
                        // A null result means no row exists yet. DBNull means a row exists whose
                        // IloscZad is NULL.
                        if (storedQty == null)
                        {
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@KodKreskowy1", position.FullCode);
                            command.Parameters.AddWithValue("@IloscZad", position.QtyPreset);
                            command.Parameters.AddWithValue("@Ilosc", 0);
                            command.Parameters.AddWithValue("@DocId1", docId);                            
                            command.CommandText = @"INSERT INTO Table2 (KodKreskowy1, IloscZad, DocId1, Ilosc) VALUES (@KodKreskowy1, @IloscZad, @DocId1, @Ilosc)";
                            command.ExecuteNonQuery();           

                           
                            document.InsertedPosition++;
                        }
                        else
                        {
                            // A NULL stored quantity counts as 0. Example: stored 2 plus preset 3
                            // gives 5.
                            float? qtyPreset = position.QtyPreset + (storedQty == DBNull.Value ? 0 : Convert.ToSingle(storedQty));

                            command.Parameters.Clear();                            
                            command.Parameters.AddWithValue("@KodKreskowy1", position.FullCode);
                            command.Parameters.AddWithValue("@IloscZad", qtyPreset);                           
                            command.Parameters.AddWithValue("@DocId1", docId);
                            command.CommandText = @"UPDATE Table2 Set IloscZad = @IloscZad where (KodKreskowy1 = @KodKreskowy1 and DocId1 = @DocId1)";
                            command.ExecuteNonQuery();
                        }

                        // A product is added only when its barcode is unknown and the file gives a
                        // name. SizeName is stored as Indeks.
                        if (productName == null)
                        {
                            if (position.Name != null)
                            {
                                command.Parameters.Clear();
                                command.Parameters.AddWithValue("@KodKreskowy", position.FullCode);
                                command.Parameters.AddWithValue("@Nazwa", position.Name);
                                command.Parameters.AddWithValue("@Indeks", position.SizeName);
                                command.CommandText = "INSERT INTO Table1 (KodKreskowy, Nazwa, Indeks) VALUES (@KodKreskowy, @Nazwa, @Indeks)";
                                command.ExecuteNonQuery();
                                ProductUpdateOrInsert++;
                            }
                        }
                    }

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (SQLiteException e)
                {
                    // Only SQLiteException is caught here. Exceptions of any other type leave Save
                    // and reach the caller.
                    document.Exception = e.Message;
                    ProductUpdateOrInsert = productsBefore;

                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                }
                finally
                {
                    if (transaction != null)
                    {
                        // The transaction is disposed here, and the connection is disposed by the
                        // enclosing using block.
                        transaction.Dispose();
                    }
                }
            }

            return document;
        }

        /// <summary>
        /// Counts header rows in DocTable1. It returns 0 if opening the connection or running the
        /// query throws an SQLiteException.
        /// </summary>
        private int GetDocsCount()
        {
            int count = 0;
            
            SQLiteConnection connection = new SQLiteConnection(Models.Config.ConnectionStringSQLite);
            using (connection)
            {
                try
                {
                    connection.Open();

                    SQLiteCommand command = connection.CreateCommand();
                    command.CommandText = "SELECT Count(*) from DocTable1";
                    
                    count = Convert.ToInt32(command.ExecuteScalar());
                }
                catch (SQLiteException)
                {
                    return count;
                }
            }

            return count;
        }

        /// <summary>
        /// The type is chosen by the first substring found in the base name, tested in the order
        /// IN, MM, AW, with case-sensitive matching. Example: "MM_0012_EXP.txt" gives V-DOS and
        /// description "MM_0012". A name containing both IN and MM gets V-INW.
        /// </summary>
        private InventoryDocument SetDocHead(string fileName)
        {
            InventoryDocument document = new InventoryDocument();

            string baseName = Path.GetFileNameWithoutExtension(fileName);

            if (baseName.Contains("IN"))
            {
                document.DocType = "V-INW";
            }
            else if(baseName.Contains("MM"))
            {
                document.DocType = "V-DOS";
            }
            else if (baseName.Contains("AW"))
            {
                document.DocType = "V-WYS";
            }
            else
            {
                document.DocType = "V-WER";
            }

            if (document.DocType != "V-WER")
            {
                document.DocOpis = baseName.Replace("_EXP", "");
            }
            else
            {
                // Other files are numbered from the current header count. Example: with 7 headers
                // stored, the description is "WS_0008".
                int numDoc = this.GetDocsCount() + 1;
                document.DocOpis = "WS_" + numDoc.ToString("D4");
            }

            return document;
        }

        private string GetDocFromFileAndInsertToBase(string fileName)
        {

            // Columns are matched to properties of Doc through their Index attributes.
            string separator = "\t";
           
            var docs_list = new ListFromFile<Doc>(fileName, separator);
            var positions = docs_list.GetList();

            InventoryDocument document = this.SetDocHead(fileName);
            

            document.Positions = positions;

            document = Save(document);


            if (string.IsNullOrEmpty(document.Exception))
            {
                DocOK++;
                
                // "Złączonych" is the number of lines merged into existing rows. Example: 10 lines
                // with 8 inserted rows gives 2.
                return string.Format("Dokument: {0}, W pliku: {1}, Na dokumencie: {2}, Złączonych: {3}", document.DocOpis, document.Positions.Count, document.InsertedPosition, document.Positions.Count - document.InsertedPosition);
            }
            else
            {
                DocNOOK++;
                
                return "Dokument: " + document.DocOpis + ", Błąd: " + document.Exception;
            }
        }

        /// <summary>
        /// Label text and tray notices are produced only when both lab_info and cylaVan are passed.
        /// This cylaVan parameter hides the field set by the constructor, while GetFiles still
        /// reads the field.
        /// </summary>
        public string GetDocsFromFilesAndInsertToBase(bool tryb_testowy, Label lab_info = null, CylaVan.CylaVanFrmMain cylaVan = null)
        {
            string result = string.Empty;

            bool showInfoOnGUI = false;
            if(lab_info != null && cylaVan != null)
            {
                showInfoOnGUI = true;
            }

            List<string> files = this.GetFiles();

            // An empty file list ends the run before any database work is done.
            if (files?.Count < 1)
            {
                result = "Brak plików do importu";
                if (showInfoOnGUI)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;
                }
                return result;
            }

            foreach (string file in files)
            {
                string docInfo = GetDocFromFileAndInsertToBase(file);
                if (showInfoOnGUI)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + docInfo;
                }                
            }

            if (DocOK > 0)
            {
                int kod_operacji = 1;
                // Overwrites the global connection string with the mobile base path. Every later
                // Save in this process reads it from Config.ConnectionStringSQLite.
                Models.Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite);


                UnitOfWorkSQLite unitOfWorkSQLite = new UnitOfWorkSQLite();


                Services.JM_EDIServiceSQLite ediServiceSQLite = new Services.JM_EDIServiceSQLite();

                DataTable kody = null;
                DataTable towary = null;
                Models.IResult<int> finishResult = ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(false, false, true, towary, kody, 0, 0, "", kod_operacji);
                // A null MessageM, or a message of type Success, counts as success and leaves
                // result empty.
                if (finishResult.MessageM != null && finishResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    result = finishResult.MessageM.Text;
                    if (showInfoOnGUI)
                    {
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + finishResult.MessageM.Text;
                    }
                }
                else
                {
                    result = "";
                }

                GC.Collect();
            }

            // The copy runs only without an error, outside test mode, and with GUI access.
            // Whatever string it returns is treated below as error text unless it is empty.
            if(result == "" && !tryb_testowy && showInfoOnGUI)
            {
                result = cylaVan.CopySQLBaseToAndroidBaseFormDevice();
            }

            if (result != "")
            {
                if (showInfoOnGUI)
                {
                    cylaVan.TerminalInfoNoStatic("Uwaga: ", "Błąd podczas ładowania dokumentów ! \n" + result+"\nSzczegóły w pliku "+Models.Config.LogFileName +".", ToolTipIcon.Error);
                }
                HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd podczas ładowania towarów z dokumentów -> " + result});
            }

            // This path is also reached when no document was saved, because result starts empty.
            // The tray icon then depends on the counters: Warning for mixed results, Error when
            // all failed, Info when all succeeded, and no notice when both counters are zero.
            if (result == "")
            {

                result = string.Format("Zapisano dokumentów: {0}, Błędnych dokumentów: {1}, Zaktualizowanych produktów: {2}", DocOK, DocNOOK, ProductUpdateOrInsert);
                Models.Config.MobileUpdateOKQty = DocOK;

                if(DocNOOK > 0 && DocOK > 0)
                {
                    if (showInfoOnGUI)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Warning);
                    }
                }

                if(DocNOOK > 0 && DocOK == 0)
                {
                    if (showInfoOnGUI)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Error);
                    }
                }

                if (DocNOOK == 0 && DocOK > 0)
                {
                    if (showInfoOnGUI)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Info);
                    }
                }

                if (showInfoOnGUI)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;
                }
                HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Podsumowanie ładowania dokumentów -> " + result });
            }            

            return result;
        }
    }
    
    /// <summary>
    /// Row of a tab-separated file, with columns chosen by the Index attributes. FullCode is always
    /// computed from Code and SizeCode.
    /// </summary>
    public class ProductInfo
    {
        [Index(0)]
        public string FullCode
        {
            get
            {
                // Example: Code "123" with SizeCode "04" gives "12304". A null part is treated as
                // empty.
                return this.Code + this.SizeCode;
            }
            set
            {
                value = this.Code + this.SizeCode;
            }
        }

        [Index(2)]
        public string Name { get; set; }

        [Index(1)]
        public string Code { get; set; }

        [Index(3)]
        public string SizeCode { get; set; }

        [Index(4)]
        public string SizeName { get; set; }

        [Index(0)]
        public float? QtyStock { get; set; }

        [Index(0)]
        public float? PricePurchase { get; set; }

        [Index(0)]
        public float? PriceSell { get; set; }

    }

    /// <summary>
    /// Adds the preset quantity from column 5. Save adds it up per barcode into IloscZad.
    /// </summary>
    public class Doc : ProductInfo
    {        
        [Index(5)]
        public float? QtyPreset { get; set; }

    }

    /// <summary>
    /// One imported file. InsertedPosition counts the distinct new Table2 rows, and Exception stays
    /// null on success.
    /// </summary>
    public class InventoryDocument
    {
        /// <summary>
        /// Filled from the parsed file before Save runs. Save walks through it in file order.
        /// </summary>
        public List<Doc> Positions;

        /// <summary>
        /// Written to DocTable1 as DocOpis and shown in the result messages.
        /// </summary>
        public string DocOpis;

        public string DocType;

        public string Exception;

        public int InsertedPosition;
    }
}
