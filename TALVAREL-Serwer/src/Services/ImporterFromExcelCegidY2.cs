/*
 * Imports a product list from one named sheet of an Excel workbook and returns it as a ten-column
 * DataTable with a status message. GetProductsFromExcel runs the pipeline. ReadSheetFromExcelFile
 * opens the workbook, and TryReadSheetDataToModelList turns its rows into
 * SelratorY2ExcelRecordModel string records. Two mapping passes convert those to SelratorProduct
 * and then to JRetailProduct, and MapJretailModelsOnDataTable writes the result into the DataTable
 * property. Each step records problems by appending to the shared ErrorList instead of throwing,
 * and the orchestrator checks ErrorDuringProcessing after each stage to stop early.
 * GetLocalErrorMessages folds that list into the single message returned with the result.
 */
using Models;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Services
{
    /// <summary>
    /// Instances keep the path, sheet title, error list and intermediate lists in fields, and each
    /// GetProductsFromExcel call overwrites them, so the public lists reflect only the latest
    /// import that reached them.
    /// </summary>
    public class ImporterFromExcelCegidY2 : ImportFromExcelCegidY2
    {

        /// <summary>
        /// Set by the second constructor or the GetProductsFromExcel overloads; while it is null or
        /// blank, the parameterless GetProductsFromExcel returns an error result without reading
        /// anything.
        /// </summary>
        private string _pathToExcelFile;

        /// <summary>
        /// Name passed to GetSheet; the default applies with the parameterless constructor and the
        /// path-only overload, and otherwise the last title set by a constructor or overload is
        /// kept.
        /// </summary>
        private string _sheetTitle = "Page 1";

        /// <summary>
        /// Output table; PrepareJRetailProductDataTable replaces it with a new empty instance, and
        /// MapJretailModelsOnDataTable appends rows to whichever instance is current.
        /// </summary>
        public DataTable DataTable { get; private set; }

        /// <summary>
        /// On an early return these lists keep whatever the last stage that ran assigned, which can
        /// be data from a previous import.
        /// </summary>
        public List<JRetailProduct> JretailProductList { get; private set; }

        public List<SelratorProduct> SelratorProductList { get; private set; }

        public List<SelratorY2ExcelRecordModel> SelratorExcelRecordsList { get; private set; }

        /// <summary>
        /// Becomes true only once the DataTable mapping has run; it is reset to false before
        /// reading, but the missing-path return leaves the previous value in place.
        /// </summary>
        public bool ProcessingFinished { get; private set; }

        public List<MessageM> ErrorList { get; private set; }

        /// <summary>
        /// Any entry, including a warning for a single row without a barcode, makes this true, and
        /// GetProductsFromExcel treats that as failure.
        /// </summary>
        public bool ErrorDuringProcessing { get => ErrorList.Count > 0; }

        /// <summary>
        /// Building the table here means DataTable is never null, even before the first import.
        /// </summary>
        public ImporterFromExcelCegidY2()
        {
            ErrorList = new List<MessageM>();
            // PrepareJRetailProductDataTable already assigns the property itself, so this stores
            // the same instance again.
            DataTable = PrepareJRetailProductDataTable();
        }

        /// <summary>
        /// Validates both arguments up front and throws a plain Exception, unlike the overloads
        /// below, which throw ArgumentNullException; whitespace-only values count as missing.
        /// </summary>
        public ImporterFromExcelCegidY2(string pathToExcelFile, string sheetTitle) : this()
        {
            if (string.IsNullOrWhiteSpace(pathToExcelFile))
            {
                throw new Exception("Argument cannot be null or empty string pathToExcelFile");
            }

            if (string.IsNullOrWhiteSpace(sheetTitle))
            {
                throw new Exception("Argument cannot be null or empty string sheetTitle");
            }

            _pathToExcelFile = pathToExcelFile;
            _sheetTitle = sheetTitle;
        }

        /// <summary>
        /// The returned Item depends on how far processing got. It is a fresh empty ten-column
        /// table when no path is set and a column-less DataTable when the file or sheet cannot be
        /// read. It is null when no rows survive or any error was recorded, and it is the filled
        /// table on success. Exceptions from later stages are caught and returned as an
        /// Exception-type message instead of propagating.
        /// </summary>
        public virtual IResult<DataTable> GetProductsFromExcel()
        {
            // Each import starts with no errors and an empty table.
            ErrorList.Clear();
            // Needed because MapJretailModelsOnDataTable appends to the current table; without the
            // reset, a second import on the same instance would return the rows of both files.
            PrepareJRetailProductDataTable();
            if (string.IsNullOrWhiteSpace(_pathToExcelFile))
            {
                ErrorList.Add(new MessageM("Path to excel file not set during parser init.", TypeMessageEnum.Message));
                // Builds another empty table for the result.
                return new Result<DataTable> { Item = PrepareJRetailProductDataTable(), MessageM = GetLocalErrorMessages() };
            }

            ProcessingFinished = false;

            // reading excel file into model objects
            try
            {
                ISheet sheetFromExcel = ReadSheetFromExcelFile();

                // The Item on this path is a new DataTable with no columns, not the prepared
                // product table.
                if (ErrorDuringProcessing || sheetFromExcel == null)
                {
                    return new Result<DataTable> { Item = new DataTable(), MessageM = GetLocalErrorMessages() };
                }

                SelratorExcelRecordsList = TryReadSheetDataToModelList(sheetFromExcel);

                // A single row with a missing barcode adds an error, so this returns a null Item
                // even when other rows were read; the message then lists those row warnings.
                if (ErrorDuringProcessing || SelratorExcelRecordsList.Count == 0)
                {
                    return new Result<DataTable> { Item = null, MessageM = GetLocalErrorMessages() };
                }

                // The three mapping passes run only after a clean read, and each keeps the order
                // of the rows in the sheet.
                SelratorProductList = MapExcelRecordsToSelratorModels(SelratorExcelRecordsList);

                JretailProductList = MapSelratorToJRetailModels(SelratorProductList);

                DataTable resultDataTable = MapJretailModelsOnDataTable(JretailProductList);
                ProcessingFinished = true;

                return new Result<DataTable> { Item = resultDataTable, MessageM = GetLocalErrorMessages() };
            }
            catch (Exception e)
            {
                // Only the exception text and stack trace are returned here; entries already in
                // ErrorList are not included, and ProcessingFinished stays false.
                return new Result<DataTable>
                { 
                    Item = null,
                    MessageM = new MessageM
                    {
                        TypeMessage = TypeMessageEnum.Exception,
                        Text = $"General exception at excel file processing. Exception message: {e.Message}, Stack trace: {e.StackTrace}"
                    }
                };
            }            
        }

        /// <summary>
        /// Stores the path and reuses the current sheet title, so a title set by an earlier call or
        /// constructor carries over; a blank path throws before any state changes.
        /// </summary>
        public IResult<DataTable> GetProductsFromExcel(string pathToFile)
        {
            if (string.IsNullOrWhiteSpace(pathToFile)) { throw new ArgumentNullException(nameof(pathToFile)); }
            _pathToExcelFile = pathToFile;
            return GetProductsFromExcel();
        }

        /// <summary>
        /// Both values are checked before either field is written, so a rejected call leaves the
        /// previous path and title in place.
        /// </summary>
        public IResult<DataTable> GetProductsFromExcel(string pathToFile, string sheetName)
        {
            if (string.IsNullOrWhiteSpace(pathToFile)) { throw new ArgumentNullException(nameof(pathToFile)); }
            if (string.IsNullOrWhiteSpace(sheetName)) { throw new ArgumentNullException(nameof(sheetName)); }
            _sheetTitle = sheetName;
            _pathToExcelFile = pathToFile;
            return GetProductsFromExcel();
        }

        /// <summary>
        /// Returns the named sheet, or null with an entry in ErrorList; both the file open and the
        /// workbook creation sit inside try blocks, so failures are recorded rather than thrown.
        /// </summary>
        protected virtual ISheet ReadSheetFromExcelFile()
        {
            ISheet sheet = null;
            
            try
            {
                IWorkbook workbook;

                using (var stream = new FileStream(_pathToExcelFile, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // The extension alone picks the parser; ToLower lets ".XLSX" match, while
                        // a file with no extension or any other one is rejected as a bad format.
                        string fileExtension = Path.GetExtension(_pathToExcelFile).ToLower();

                        if (fileExtension.Equals(".xlsx") || fileExtension.Equals(".xlsm"))
                        {
                            // XSSF reads the OOXML formats (.xlsx, .xlsm), HSSF the older binary
                            // .xls format.
                            workbook = new XSSFWorkbook(stream);
                        }
                        else if (fileExtension.Equals(".xls"))
                        {
                            workbook = new HSSFWorkbook(stream);
                        }
                        else
                        {
                            ErrorList.Add(new MessageM($"Zły format pliku \"{_pathToExcelFile}\".", TypeMessageEnum.Message));
                            return sheet;
                        }
                    }
                    catch (Exception e)
                    {
                        // Covers failures while the stream is parsed into a workbook, such as a
                        // corrupt file; TypeMessage is left at its default here.
                        ErrorList.Add(new MessageM
                        {
                            Text = $"Problem z dostępem do pliku: {e.Message}"
                        });
                        return sheet;
                    }
                }

                // The lookup runs after the stream is disposed, on the workbook already built from
                // it; GetSheet matches by name and returns null when the sheet is absent.
                sheet = workbook.GetSheet(_sheetTitle);

                if (sheet == null)
                {
                    ErrorList.Add(new MessageM($"Brak arkusza \"{_sheetTitle}\" w pliku. {_pathToExcelFile}", TypeMessageEnum.Exception));
                    return sheet;
                }
            }
            catch (Exception e)
            {
                // Reached when the FileStream constructor fails, for example on a missing file or
                // one locked by another process, since that call sits outside the inner try.
                ErrorList.Add(new MessageM($"Przetwarzanie arkusza pliku nie powiodło się z powodu wyjątku: {e.Message}", TypeMessageEnum.Message));
                return sheet;
            }

            return sheet;
        }

        /// <summary>
        /// Reads data rows below the header until two consecutive empty rows are met, skipping rows
        /// without a barcode in column C; a null sheet throws, unlike the other steps, which record
        /// errors.
        /// </summary>
        protected virtual List<SelratorY2ExcelRecordModel> TryReadSheetDataToModelList(ISheet sheet)
        {
            // The cell's text is read, so a barcode stored as a number is accepted too.
            bool isCellContentMissing(ICell cell)
            {
                if (cell == null || string.IsNullOrWhiteSpace(cell.ToString()))
                {
                    return true;
                }
                return false;
            }
            // Column A decides whether a row is empty; unlike the barcode check, this tests the
            // cell type, so a numeric or formula cell in column A always counts as content.
            bool IsEmptyRowLoading(ICell cell)
            {
                if (cell == null || cell.CellType == CellType.Blank || (cell.CellType == CellType.String && string.IsNullOrWhiteSpace(cell.StringCellValue)))
                {
                    return true;
                }
                return false;
            }

            if (sheet == null) { throw new ArgumentNullException(nameof(sheet)); }

            List<SelratorY2ExcelRecordModel> selratorRecordsList = new List<SelratorY2ExcelRecordModel>();
            // Starting at 2 lets the do-while body run once; if row 1 is empty the counter becomes
            // 3 and the loop ends at once, so data must begin directly under the header.
            int rowEmptyCounter = 2;

            // Row 0 is treated as the header and never read.
            int rowCounter = 1;
            string lastProcessedRow = "";
            do
            {
                // Trace: rows 1-2 filled, row 3 empty, row 4 filled, rows 5-6 empty. Row 3 sets
                // the counter to 1 and row 4 resets it to 0. Rows 5 and 6 raise it to 2 and end
                // the loop, so rows 1, 2 and 4 are read and a single blank line inside the data is
                // tolerated.
                if (sheet.GetRow(rowCounter) == null || (IsEmptyRowLoading(sheet.GetRow(rowCounter).GetCell(0))))
                {
                    rowEmptyCounter++;
                    rowCounter++;
                }
                else
                {
                    // Any row with content in column A resets the gap count, including rows later
                    // rejected for a missing barcode.
                    rowEmptyCounter = 0;

                    ICell barcodeCell = sheet.GetRow(rowCounter).GetCell(2);
                    if (isCellContentMissing(barcodeCell))
                    {
                        // The message gives the zero-based row index and the barcode of the last
                        // accepted row, so the rejected row can be located in the sheet.
                        this.ErrorList.Add(new MessageM($"Missing barcode in record: {rowCounter}. Dropping record parsing. Last processed item before failed record: {lastProcessedRow}", TypeMessageEnum.Message));
                        rowCounter++;
                    }
                    else
                    {
                        lastProcessedRow = barcodeCell.ToString();
                        SelratorY2ExcelRecordModel selratorExcelRecord = MapExcelRecordToRecordModel(sheet, rowCounter);
                        selratorRecordsList.Add(selratorExcelRecord);
                        rowCounter++;
                    }
                }
            } while (rowEmptyCounter < 2);

            if (selratorRecordsList.Count == 0)
            {
                // This error makes GetProductsFromExcel return a null Item even though the sheet
                // was opened successfully.
                ErrorList.Add(new MessageM("Arkusz " + _sheetTitle + " w pliku excel " + _pathToExcelFile + " nie zawiera danych o produktach", TypeMessageEnum.Message));
            }

            return selratorRecordsList;
        }

        /// <summary>
        /// Copies columns A to O (indexes 0-14) as text, one property per column; absent cells
        /// become null, while the row itself is assumed to exist, as the caller has checked.
        /// </summary>
        protected virtual SelratorY2ExcelRecordModel MapExcelRecordToRecordModel(ISheet sheet, int rowCounter)
        {
            return new SelratorY2ExcelRecordModel
            {
                _00_Sklep = sheet.GetRow(rowCounter).GetCell(0)?.ToString(),
                _01_OpisPrzedmiotu = sheet.GetRow(rowCounter).GetCell(1)?.ToString(),
                _02_KodKreskowyArtykulu = sheet.GetRow(rowCounter).GetCell(2)?.ToString(),
                _03_Group = sheet.GetRow(rowCounter).GetCell(3)?.ToString(),
                _04_Dostawca = sheet.GetRow(rowCounter).GetCell(4)?.ToString(),
                _05_Category = sheet.GetRow(rowCounter).GetCell(5)?.ToString(),
                _06_Kolekcja = sheet.GetRow(rowCounter).GetCell(6)?.ToString(),
                _07_Rozmiar1 = sheet.GetRow(rowCounter).GetCell(7)?.ToString(),
                _08_ZakNetto = sheet.GetRow(rowCounter).GetCell(8)?.ToString(),
                _09_CenaJednBrutto = sheet.GetRow(rowCounter).GetCell(9)?.ToString(),
                _10_SprzedaneIlosc = sheet.GetRow(rowCounter).GetCell(10)?.ToString(),
                _11_NaStanie = sheet.GetRow(rowCounter).GetCell(11)?.ToString(),
                _12_MagCZ = sheet.GetRow(rowCounter).GetCell(12)?.ToString(),
                _13_ProcentSellOut = sheet.GetRow(rowCounter).GetCell(13)?.ToString(),
                _14_ProcentNaStanie = sheet.GetRow(rowCounter).GetCell(14)?.ToString()
            };
        }

        /// <summary>
        /// Combines the workbook opening of ReadSheetFromExcelFile and the row loop of
        /// TryReadSheetDataToModelList in one method. It differs in three ways: each failure
        /// returns an empty list instead of null, workbook parse errors go through ExceptionService
        /// with Exception type, and no error is added when the sheet has no rows.
        /// </summary>
        [Obsolete]
        protected virtual List<SelratorY2ExcelRecordModel> ReadCegidExcelFileToListOfRecords()
        {
            bool isCellContentMissing(ICell cell)
            {
                if (cell == null || string.IsNullOrWhiteSpace(cell.ToString()))
                {
                    return true;
                }
                return false;
            }

            bool IsEmptyRowLoading(ICell cell)
            {
                if (cell == null || cell.CellType == CellType.Blank || (cell.CellType == CellType.String && string.IsNullOrWhiteSpace(cell.StringCellValue)))
                {
                    return true;
                }
                return false;
            }

            ISheet sheet;

            var selratorRecordsList = new List<SelratorY2ExcelRecordModel>();

            try
            {
                IWorkbook workbook;
                using (var stream = new FileStream(_pathToExcelFile, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        string fileExtension = Path.GetExtension(_pathToExcelFile).ToLower();
                        if (fileExtension.Equals(".xlsx") || fileExtension.Equals(".xlsm"))
                        {
                            workbook = new XSSFWorkbook(stream);
                        }
                        else if (fileExtension.Equals(".xls"))
                        {
                            workbook = new HSSFWorkbook(stream);
                        }
                        else
                        {
                            ErrorList.Add(new MessageM($"Zły format pliku \"{_pathToExcelFile}\".", TypeMessageEnum.Message));
                            return selratorRecordsList;
                        }
                    }
                    catch (Exception e)
                    {
                        ErrorList.Add(new MessageM(ExceptionService.GetException(e, "ImportFromExcelCegidY2", LogTypeEnum.Exception), TypeMessageEnum.Exception));
                        return selratorRecordsList;
                    }
                }

                sheet = workbook.GetSheet(_sheetTitle);

                if (sheet == null)
                {
                    ErrorList.Add(new MessageM($"Brak arkusza \"{_sheetTitle}\" w pliku. {_pathToExcelFile}", TypeMessageEnum.Exception));
                    return selratorRecordsList;
                }
            }
            catch (Exception e)
            {
                ErrorList.Add(
                    new MessageM(
                        $"Przetwarzanie arkusza pliku nie powiodło się z powodu wyjątku: {e.Message}, Stos wywołań: {e.StackTrace}",
                        TypeMessageEnum.Message)
                    );
                return selratorRecordsList;
            }

            // Same stopping rule as TryReadSheetDataToModelList: the loop ends after two
            // consecutive rows whose column A is empty.
            int rowEmptyCounter = 2;

            int rowCounter = 1;
            string lastProcessedRow = "";
            do
            {
                if (sheet.GetRow(rowCounter) == null || (IsEmptyRowLoading(sheet.GetRow(rowCounter).GetCell(0))))
                {
                    rowEmptyCounter++;
                    rowCounter++;
                }
                else
                {
                    rowEmptyCounter = 0;

                    ICell barcodeCell = sheet.GetRow(rowCounter).GetCell(2);
                    if (isCellContentMissing(barcodeCell))
                    {
                        this.ErrorList.Add(new MessageM($"Missing barcode in record: {rowCounter}. Dropping record parsing. Last processed item before failed record: {lastProcessedRow}", TypeMessageEnum.Message));
                        rowCounter++;
                    }
                    else
                    {
                        lastProcessedRow = barcodeCell.ToString();
                        var selratorExcelRecord = new SelratorY2ExcelRecordModel();
                        selratorExcelRecord._00_Sklep = sheet.GetRow(rowCounter).GetCell(0)?.ToString();
                        selratorExcelRecord._01_OpisPrzedmiotu = sheet.GetRow(rowCounter).GetCell(1)?.ToString();
                        selratorExcelRecord._02_KodKreskowyArtykulu = sheet.GetRow(rowCounter).GetCell(2)?.ToString();
                        selratorExcelRecord._03_Group = sheet.GetRow(rowCounter).GetCell(3)?.ToString();
                        selratorExcelRecord._04_Dostawca = sheet.GetRow(rowCounter).GetCell(4)?.ToString();
                        selratorExcelRecord._05_Category = sheet.GetRow(rowCounter).GetCell(5)?.ToString();
                        selratorExcelRecord._06_Kolekcja = sheet.GetRow(rowCounter).GetCell(6)?.ToString();
                        selratorExcelRecord._07_Rozmiar1 = sheet.GetRow(rowCounter).GetCell(7)?.ToString();
                        selratorExcelRecord._08_ZakNetto = sheet.GetRow(rowCounter).GetCell(8)?.ToString();
                        selratorExcelRecord._09_CenaJednBrutto = sheet.GetRow(rowCounter).GetCell(9)?.ToString();
                        selratorExcelRecord._10_SprzedaneIlosc = sheet.GetRow(rowCounter).GetCell(10)?.ToString();
                        selratorExcelRecord._11_NaStanie = sheet.GetRow(rowCounter).GetCell(11)?.ToString();
                        selratorExcelRecord._12_MagCZ = sheet.GetRow(rowCounter).GetCell(12)?.ToString();
                        selratorExcelRecord._13_ProcentSellOut = sheet.GetRow(rowCounter).GetCell(13)?.ToString();
                        selratorExcelRecord._14_ProcentNaStanie = sheet.GetRow(rowCounter).GetCell(14)?.ToString();
                        selratorRecordsList.Add(selratorExcelRecord);
                        rowCounter++;
                    }
                }
            } while (rowEmptyCounter < 2);

            return selratorRecordsList;
        }

        /// <summary>
        /// Appends to the DataTable property, not to a new table, so the result relies on the reset
        /// at the start of GetProductsFromExcel. Values are added by position and must follow the
        /// column order of PrepareJRetailProductDataTable. For Excel input, CenaZaJednostke and
        /// Gramatura stay null and Dzielnik stays 0, because no earlier step sets them.
        /// </summary>
        protected DataTable MapJretailModelsOnDataTable(List<JRetailProduct> jretailProductList)
        {
            if (jretailProductList == null) { throw new ArgumentNullException(nameof(jretailProductList)); }

            foreach (var item in jretailProductList)
            {
                // KodKreskowy rejects null, which holds here because the reader drops rows without
                // a barcode.
                DataTable.Rows.Add(new
                object[] { item.KodKreskowy, item.Nazwa, item.CenaPC, item.CenaPC2,
                    item.IloscPC, item.Indeks, item.Jednostka, item.CenaZaJednostke,
                    item.Gramatura, item.Dzielnik});
            }
            return DataTable;
        }

        /// <summary>
        /// Produces exactly one output per input, in the same order.
        /// </summary>
        protected List<JRetailProduct> MapSelratorToJRetailModels(List<SelratorProduct> selratorProductList)
        {
            if (selratorProductList == null) { throw new ArgumentNullException(nameof(selratorProductList)); }

            List<JRetailProduct> jRetailProductModelList = new List<JRetailProduct>();
            foreach (var selratorProduct in selratorProductList)
            {
                jRetailProductModelList.Add(MapSingleSelratorToJRetailProduct(selratorProduct));
            }
            return jRetailProductModelList;
        }

        protected List<SelratorProduct> MapExcelRecordsToSelratorModels(List<SelratorY2ExcelRecordModel> excelSelratorProductList)
        {
            if (excelSelratorProductList == null) { throw new ArgumentNullException(nameof(excelSelratorProductList)); }

            List<SelratorProduct> selratorProductModelList = new List<SelratorProduct>();
            foreach (var product in excelSelratorProductList)
            {
                selratorProductModelList.Add(MapSingleExcelRecordToSelratorModel(product));
            }
            return selratorProductModelList;
        }

        /// <summary>
        /// Carries forward barcode, description, size, collection and supplier text plus three
        /// numbers; the record's other columns go no further.
        /// </summary>
        protected virtual SelratorProduct MapSingleExcelRecordToSelratorModel(SelratorY2ExcelRecordModel excelRecord)
        {
            if (excelRecord == null) { throw new ArgumentNullException(nameof(excelRecord)); }

            SelratorProduct selratorProductModel = new SelratorProduct();
            selratorProductModel.KodKreskowy = excelRecord._02_KodKreskowyArtykulu;
            selratorProductModel.Nazwa = excelRecord._01_OpisPrzedmiotu;
            selratorProductModel.Rozmiar = excelRecord._07_Rozmiar1;
            selratorProductModel.Kolekcja = excelRecord._06_Kolekcja;
            selratorProductModel.Dostawca = excelRecord._04_Dostawca;
            // float.TryParse follows the current culture's number format and sets the field to 0
            // when parsing fails, so an empty or unparsable cell becomes 0 without any error.
            // Passing these by out works because they are public fields, not properties.
            float.TryParse(excelRecord._08_ZakNetto, out selratorProductModel.CenaPC);
            float.TryParse(excelRecord._09_CenaJednBrutto, out selratorProductModel.CenaPC2);
            float.TryParse(excelRecord._11_NaStanie, out selratorProductModel.IloscPC);

            return selratorProductModel;
        }

        /// <summary>
        /// Supplier goes into Indeks and size into Jednostka; Kolekcja is dropped, and
        /// CenaZaJednostke, Gramatura and Dzielnik keep their defaults.
        /// </summary>
        protected virtual JRetailProduct MapSingleSelratorToJRetailProduct(SelratorProduct selratorProduct)
        {
            if (selratorProduct == null) { throw new ArgumentNullException(nameof(selratorProduct)); }

            return new JRetailProduct
            {
                KodKreskowy = selratorProduct.KodKreskowy,
                Nazwa = selratorProduct.Nazwa,
                IloscPC = selratorProduct.IloscPC,
                CenaPC = selratorProduct.CenaPC,
                CenaPC2 = selratorProduct.CenaPC2,
                Indeks = selratorProduct.Dostawca,
                Jednostka = selratorProduct.Rozmiar
            };
        }

        /// <summary>
        /// Builds a new ten-column table, stores it in the DataTable property as a side effect and
        /// returns that same instance; MapJretailModelsOnDataTable relies on the column order
        /// defined here.
        /// </summary>
        protected virtual DataTable PrepareJRetailProductDataTable()
        {
            DataColumn dCol;

            DataTable = new DataTable("table_products");

            dCol = new DataColumn();
            dCol.ColumnName = "KodKreskowy";
            dCol.DataType = System.Type.GetType("System.String");
            // Barcode is the only column that rejects null.
            dCol.AllowDBNull = false;
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "Nazwa";
            dCol.DataType = System.Type.GetType("System.String");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "CenaPC";
            dCol.DataType = System.Type.GetType("System.Single");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "CenaPC2";
            dCol.DataType = System.Type.GetType("System.Single");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "IloscPC";
            dCol.DataType = System.Type.GetType("System.Single");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "Indeks";
            dCol.DataType = System.Type.GetType("System.String");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "Jednostka";
            dCol.DataType = System.Type.GetType("System.String");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "CenaZaJednostke";
            dCol.DataType = System.Type.GetType("System.String");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "Gramatura";
            dCol.DataType = System.Type.GetType("System.String");
            DataTable.Columns.Add(dCol);
            dCol = new DataColumn();
            dCol.ColumnName = "Dzielnik";
            dCol.DataType = System.Type.GetType("System.Single");
            DataTable.Columns.Add(dCol);

            return DataTable;
        }

        /// <summary>
        /// Returns Success with no text when ErrorList is empty; otherwise it joins every entry's
        /// text with CRLF and types the result as Message, even when single entries were typed
        /// Exception.
        /// </summary>
        protected MessageM GetLocalErrorMessages()
        {
            if (!ErrorDuringProcessing)
            {
                return new MessageM { TypeMessage = TypeMessageEnum.Success };
            }

            string messageString = string.Empty;
            foreach (MessageM e in ErrorList)
            {
                messageString += e.Text + "\r\n";
            }

            return new MessageM { Text = messageString, TypeMessage = TypeMessageEnum.Message };
        }

        /// <summary>
        /// One record per sheet row, each value kept as cell text; the numeric prefix of each name
        /// is the zero-based column index read by MapExcelRecordToRecordModel.
        /// </summary>
        public class SelratorY2ExcelRecordModel
        {
            public string _00_Sklep { get; set; }
            public string _01_OpisPrzedmiotu { get; set; }
            public string _02_KodKreskowyArtykulu { get; set; }
            public string _03_Group { get; set; }
            public string _04_Dostawca { get; set; }
            public string _05_Category { get; set; }
            public string _06_Kolekcja { get; set; }
            public string _07_Rozmiar1 { get; set; }
            public string _08_ZakNetto { get; set; }
            public string _09_CenaJednBrutto { get; set; }
            public string _10_SprzedaneIlosc { get; set; }
            public string _11_NaStanie { get; set; }
            public string _12_MagCZ { get; set; }
            public string _13_ProcentSellOut { get; set; }
            public string _14_ProcentNaStanie { get; set; }
        }

        /// <summary>
        /// Extends the product with supplier, size and collection, so the second mapping pass can
        /// decide which of them reach the output.
        /// </summary>
        public class SelratorProduct : JRetailProduct
        {
            public string Dostawca;
            public string Rozmiar;
            public string Kolekcja;
        }

        /// <summary>
        /// Public fields let float.TryParse write CenaPC, CenaPC2 and IloscPC by out. Inside this
        /// class, JRetailProduct means this nested type, while ImporterFromWinshopMSSQL uses
        /// Models.JRetailProduct.
        /// </summary>
        public class JRetailProduct
        {
            public string KodKreskowy;
            public string Nazwa;
            public float CenaPC;
            public float CenaPC2;
            public float IloscPC;
            public string Indeks;
            public string Jednostka;
            public string CenaZaJednostke;
            public string Gramatura;
            public float Dzielnik;
        }
    }
}
