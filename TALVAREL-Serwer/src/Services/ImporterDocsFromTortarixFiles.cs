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
    /// <summary>
    /// Imports stock documents from tab-separated files into DocTable1 and Table2. Each file
    /// becomes one document in its own transaction.
    /// </summary>
    public class ImporterDocsFromTortarixFiles : IImporterDocsFromTortarixFiles
    {
        private CylaVan.CylaVanFrmMain cylaVan;       
        
        private int DocOK = 0;
        private int DocNOOK = 0;
        private int ProductUpdateOrInsert = 0;

        private string fileFilter = "All Docs Files|*_EXP.txt;*Produkty*.txt;*produkty*.txt";
        private string initialDirectory = Models.Config.MobilePCInsoftEDIPath_PcToDevice;

        public ImporterDocsFromTortarixFiles(CylaVan.CylaVanFrmMain cylaVanFrm)
        {
            if (cylaVanFrm != null)
            {
                cylaVan = cylaVanFrm;
            }
        }

        /// <summary>
        /// In command mode, files are listed by ImportFilesService from the same folder and filter
        /// with no dialog shown; otherwise the user picks them. Cancelling the dialog gives an
        /// empty list.
        /// </summary>
        private List<string> GetFiles()
        {
            List<string> files = new List<string>();

            OpenFileDialog dialog = new OpenFileDialog
            {
                Multiselect = true,
                InitialDirectory = initialDirectory,
                Filter = fileFilter
            };

            if (cylaVan == null || cylaVan.IsCommandMode())
            {
                ImportFilesService importFilesService = new ImportFilesService();

                files = importFilesService.GetFiles(dialog.InitialDirectory, dialog.Filter);


                return files;
            }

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
        /// Writes the header and all positions of one document. Any SQLiteException rolls back the
        /// whole document, including products added to Table1, and is reported through
        /// document.Exception.
        /// </summary>
        private InventoryDocument Save(InventoryDocument document)
        {
            string result = string.Empty;
            
            SQLiteConnection conn = new SQLiteConnection(Models.Config.ConnectionStringSQLite);
            SQLiteTransaction myTransaction = null;
            int productsBefore = ProductUpdateOrInsert;

            using (conn)
            {
                try
                {
                    conn.Open();



                    myTransaction = conn.BeginTransaction();

                    SQLiteCommand myCommand = conn.CreateCommand();

                    myCommand.Parameters.AddWithValue("DocOpis", document.DocOpis);
                    myCommand.Parameters.AddWithValue("DocTyp", document.DocType);
                    myCommand.CommandText = string.Format(@"INSERT INTO DocTable1 (DocOpis, DocTyp) VALUES (@DocOpis, @DocTyp)");
                    myCommand.ExecuteNonQuery();

                    // The new header id must be read on this connection, right after the insert,
                    // before anything else inserts a row.
                    myCommand.CommandText = "SELECT last_insert_rowid()";
                    var docId = myCommand.ExecuteScalar();

                    foreach (Doc position in document.Positions)
                    {
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.AddWithValue("@DocId1", docId);
                        myCommand.Parameters.AddWithValue("@KodKreskowy1", position.FullCode);
                        myCommand.CommandText = "SELECT IloscZad from Table2 where DocId1 = @DocId1 and KodKreskowy1 = @KodKreskowy1";
                        var qty = myCommand.ExecuteScalar();

                        myCommand.Parameters.Clear();
                        myCommand.Parameters.AddWithValue("@KodKreskowy", position.FullCode);
                        myCommand.CommandText = "SELECT Nazwa from Table1 where KodKreskowy = @KodKreskowy";
                        var prod = myCommand.ExecuteScalar();
                        
                        // A code repeated within one file is merged into one Table2 row by adding
                        // up quantities. Example: lines with 3 and 2 of the same code give
                        // IloscZad 5 and count one inserted position.
                        if (qty == null)
                        {
                            myCommand.Parameters.Clear();
                            myCommand.Parameters.AddWithValue("@KodKreskowy1", position.FullCode);
                            myCommand.Parameters.AddWithValue("@IloscZad", position.QtyPreset);
                            // Ilosc starts at 0 for each new position.
                            myCommand.Parameters.AddWithValue("@Ilosc", 0);
                            myCommand.Parameters.AddWithValue("@DocId1", docId);                            
                            myCommand.CommandText = @"INSERT INTO Table2 (KodKreskowy1, IloscZad, DocId1, Ilosc) VALUES (@KodKreskowy1, @IloscZad, @DocId1, @Ilosc)";
                            myCommand.ExecuteNonQuery();           

                           
                            document.IsertedPosition++;
                        }
                        else
                        {
                            float? qtyPreset = position.QtyPreset + (qty == DBNull.Value ? 0 : (float)Convert.ChangeType(qty, typeof(System.Single))); ;

                            myCommand.Parameters.Clear();                            
                            myCommand.Parameters.AddWithValue("@KodKreskowy1", position.FullCode);
                            myCommand.Parameters.AddWithValue("@IloscZad", qtyPreset);                           
                            myCommand.Parameters.AddWithValue("@DocId1", docId);
                            myCommand.CommandText = @"UPDATE Table2 Set IloscZad = @IloscZad where (KodKreskowy1 = @KodKreskowy1 and DocId1 = @DocId1)";
                            myCommand.ExecuteNonQuery();
                        }

                        // Codes unknown in Table1 are added with name and size name only, and only
                        // when the file gives a name.
                        if (prod == null)
                        {
                            if (position.Name != null)
                            {
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.AddWithValue("@KodKreskowy", position.FullCode);
                                myCommand.Parameters.AddWithValue("@Nazwa", position.Name);
                                myCommand.Parameters.AddWithValue("@Indeks", position.SizeName);
                                myCommand.CommandText = "INSERT INTO Table1 (KodKreskowy, Nazwa, Indeks) VALUES (@KodKreskowy, @Nazwa, @Indeks)";
                                myCommand.ExecuteNonQuery();
                                ProductUpdateOrInsert++;
                            }
                        }
                    }

                    if (myTransaction != null)
                    {
                        myTransaction.Commit();
                    }
                }
                catch (SQLiteException e)
                {
                    document.Exception = e.Message;
                    ProductUpdateOrInsert = productsBefore;

                    if (myTransaction != null)
                    {
                        myTransaction.Rollback();
                    }
                }
                finally
                {
                    if (myTransaction != null)
                    {
                        myTransaction.Dispose();
                    }
                }
            }

            return document;
        }

        /// <summary>
        /// Number of documents already in DocTable1, or 0 if the query fails.
        /// </summary>
        private int GetDocsCount()
        {
            int count = 0;
            
            SQLiteConnection conn = new SQLiteConnection(Models.Config.ConnectionStringSQLite);
            using (conn)
            {
                try
                {
                    conn.Open();

                    SQLiteCommand myCommand = conn.CreateCommand();
                    myCommand.CommandText = "SELECT Count(*) from DocTable1";
                    
                    count = (int)Convert.ChangeType(myCommand.ExecuteScalar(), typeof(System.Int32));
                }
                catch (SQLiteException)
                {
                    return count;
                }
            }

            return count;
        }

        /// <summary>
        /// Builds the document type and description from the file name. The order of the checks
        /// decides ties: a name containing both "IN" and "MM" becomes V-INW.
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
                // Documents without a type marker are numbered after the existing ones. Example: 7
                // documents in the table give "WS_0008".
                int numDoc = this.GetDocsCount() + 1;
                document.DocOpis = "WS_" + numDoc.ToString("D4");
            }

            return document;
        }

        private string GetDocFromFileAndInsertToBase(string fileName)
        {
            string result = string.Empty;

            string separator = "\t";
           
            var docs_list = new ListFromFile<Doc>(fileName, separator);
            var positions = docs_list.GetList();

            InventoryDocument document = this.SetDocHead(fileName);
            

            document.Positions = positions;

            document = Save(document);


            if (string.IsNullOrEmpty(document.Exception))
            {
                DocOK++;
                
                // Złączonych is the number of file lines merged into an existing position.
                // Example: 10 lines with 8 inserted gives 2.
                return string.Format("Dokument: {0}, W pliku: {1}, Na dokumencie: {2}, Złączonych: {3}", document.DocOpis, document.Positions.Count, document.IsertedPosition, document.Positions.Count - document.IsertedPosition);
            }
            else
            {
                DocNOOK++;
                
                return "Dokument: " + document.DocOpis + ", Błąd: " + document.Exception;
            }
        }

        public string GetDocsFromFilesAndInsertToBase(bool tryb_testowy, Label lab_info = null, CylaVan.CylaVanFrmMain cylaVan = null)
        {
            string result = string.Empty;

            bool Agent = false;
            if(lab_info != null && cylaVan != null)
            {
                Agent = true;
            }

            List<string> Files = this.GetFiles();

            if (Files?.Count < 1)
            {
                result = "Brak plików do importu";
                if (Agent)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;
                }
                return result;
            }

            foreach (string Doc in Files)
            {
                string docInfo = GetDocFromFileAndInsertToBase(Doc);
                if (Agent)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + docInfo;
                }                
            }

            // The finishing call runs only if at least one document was saved.
            if (DocOK > 0)
            {
                int aso_num4 = 1;
                Models.Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite);


                UnitOfWorkSQLite sqlTransactionSQLite = new UnitOfWorkSQLite();


                Services.JM_EDIServiceSQLite SQLiteService = new Services.JM_EDIServiceSQLite();

                DataTable DataTableComparison = null;
                DataTable tableCheckerTowaryDostawyDetails = null;
                Models.IResult<int> result_operation = SQLiteService.SQLite_SaveTowaryOnlyStartOrFinish(false, false, true, tableCheckerTowaryDostawyDetails, DataTableComparison, 0, 0, "", aso_num4);
                if (result_operation.MessageM != null && result_operation.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    result = result_operation.MessageM.Text;
                    if (Agent)
                    {
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result_operation.MessageM.Text;
                    }
                }
                else
                {
                    result = "";
                }

                GC.Collect();
            }

            // Same condition as the product import: no error, test mode off and UI objects given.
            if(result == "" && !tryb_testowy & Agent)
            {
                result = cylaVan.CopySQLBaseToAndroidBaseFormDevice();
            }

            if (result != "")
            {
                if (Agent)
                {
                    cylaVan.TerminalInfoNoStatic("Uwaga: ", "Błąd podczas ładowania dokumentów ! \n" + result+"\nSzczegóły w pliku "+Models.Config.LogFileName +".", ToolTipIcon.Error);
                }
                HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd podczas ładowania towarów z dokumentów -> " + result});
            }

            if (result == "")
            {

                result = string.Format("Zapisano dokumentów: {0}, Błędnych dokumentów: {1}, Zaktualizowanych produktów: {2}", DocOK, DocNOOK, ProductUpdateOrInsert);
                Models.Config.MobileUpdateOKQty = DocOK;

                // Tray icon by outcome: warning for mixed results, error when all documents
                // failed, info when all succeeded. Nothing is shown if there were no documents.
                if(DocNOOK > 0 && DocOK > 0)
                {
                    if (Agent)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Warning);
                    }
                }

                if(DocNOOK > 0 && DocOK == 0)
                {
                    if (Agent)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Error);
                    }
                }

                if (DocNOOK == 0 && DocOK > 0)
                {
                    if (Agent)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Info);
                    }
                }

                if (Agent)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;
                }
                HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Podsumowanie ładowania dokumentów -> " + result });
            }            

            return result;
        }
    }
    
    public class ProductInfo
    {
        [Index(0)]
        public string FullCode
        {
            get
            {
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
    /// One file line; column 5 holds the preset quantity that is added up into IloscZad.
    /// </summary>
    public class Doc : ProductInfo
    {        
        [Index(5)]
        public float? QtyPreset { get; set; }

    }

    /// <summary>
    /// One imported file. IsertedPosition counts the distinct new Table2 rows, and Exception stays
    /// null on success.
    /// </summary>
    public class InventoryDocument
    {
        public List<Doc> Positions;

        public string DocOpis;

        public string DocType;

        public string Exception;

        public int IsertedPosition;
    }
}
