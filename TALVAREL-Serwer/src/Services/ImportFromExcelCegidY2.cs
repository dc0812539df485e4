/*
 * Reads product rows from the sheet named "Page 1" of an Excel workbook into a DataTable and
 * returns it inside a result object. GetProductsFromExcel chooses the NPOI workbook class from the
 * file extension and builds a ten-column table. It then walks the rows from index 1, reading fixed
 * column positions into a Product and copying it into the table. IsEmptyRowLoading decides which
 * rows count as empty, and loading stops after two consecutive empty rows. Failures come back as a
 * message on the result instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Models;
using NPOI.XSSF.Model;
using NPOI.Util;

namespace Services
{
    public class ImportFromExcelCegidY2: IImportFromExcelCegidY2
    {
        /// <summary>
        /// Returns an error text when a required cell is missing or prints as an empty string, and
        /// null otherwise; a missing optional cell also yields null.
        /// </summary>
        string IsValidationString(ICell cell, bool isRequired)
        {
            if (!isRequired && cell == null)
            {
                return null;
            }
            else
            {

                if (isRequired)
                {
                    if (cell == null || String.IsNullOrEmpty(cell.ToString()))
                    {
                        return "Komórka nie może być pusta.";
                    }
                }

                return null;
            }

        }
        /// <summary>
        /// A row's key cell counts as empty only if it is missing, blank, or a string cell with
        /// empty text; numeric and formula cells never count as empty here.
        /// </summary>
        bool IsEmptyRowLoading(ICell cell)
        {
            if (cell == null)
            {
                return true;
            }
            if (cell.CellType == CellType.Blank)
            {
                return true;
            }
            if (cell.CellType == CellType.String && string.IsNullOrEmpty(cell.StringCellValue))
            {
                return true;
            }
            return false;
        }
        class ProductInExcel
        {
         
            public string KodKreskowy = "Kod kreskowy artykułu";
           
        }
        /// <summary>
        /// Holds one row's parsed values before they are copied into the table; its fields match
        /// the first seven table columns in order.
        /// </summary>
        class Product
        {
            public string KodKreskowy;
            public string Nazwa;    
            public float CenaPC;
            public float CenaPC2;
            public float IloscPC;
            public string Indeks;
            public string Jednostka;
            
        }
        public IResult<DataTable> GetProductsFromExcel( string filePathFull)
        {

            // On any failure Item stays unset and MessageM carries the reason, so callers must
            // check the message before using Item.
            IResult<DataTable> result = new Result<DataTable>();
            int iRow;
            string sTabName;
            const int STOP_LOAD_ROW_COUNT = 2;
            // Starting at the stop value means the loop ends at once if the first data row is
            // empty. For example, an empty row at index 1 raises the count from 2 to 3, and an
            // empty table is returned.
            int emptyRowCount = STOP_LOAD_ROW_COUNT;
            string isValid = string.Empty;
            DataTable dt;
            DataColumn col;


            try
            {
                // Index 0 is skipped as the header row, so reading starts on the sheet's second
                // row.
                iRow = 1;
                sTabName = "Page 1";
                IWorkbook book;
                using (FileStream stream = new FileStream(filePathFull, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // The extension is lower-cased, so ".XLSX" works too; .xlsx and .xlsm use
                        // XSSF, .xls uses HSSF, and any other extension returns a message without
                        // parsing.
                        string fileExt = Path.GetExtension(filePathFull).ToLower();
                        if (fileExt.Equals(".xlsx"))
                        {
                            book = new XSSFWorkbook(stream);
                        }
                        else if (fileExt.Equals(".xls"))
                        {
                            book = new HSSFWorkbook(stream);
                        }
                        else if (fileExt.Equals(".xlsm"))
                        {
                            book = new XSSFWorkbook(stream);
                        }
                        else
                        {
                            result.MessageM = new MessageM(String.Format("Zły format pliku \"{0}\".", filePathFull), TypeMessageEnum.Message);
                            return result;
                        }

                    }
                    catch (Exception exc)
                    {
                        // Errors while building the workbook, such as a damaged file, are logged
                        // with this class's label and returned as an exception message.
                        result.MessageM = new MessageM(ExceptionService.GetException(exc, "ImportFromExcelCegidY2", LogTypeEnum.Exception, null), TypeMessageEnum.Exception);
                        return result;
                    }

                }
                // The sheet is looked up by exact name; a workbook without a sheet called "Page 1"
                // gives null, which is handled below.
                ISheet sheet = book.GetSheet(sTabName);

                if (sheet == null)
                {
                    result.MessageM = new MessageM(String.Format("Brak arkusza \"{0}\" w pliku. {1}", sTabName, filePathFull), TypeMessageEnum.Message);
                    return result;
                }

                // The order in which columns are added here fixes the positional order that
                // dt.Rows.Add relies on; only KodKreskowy rejects DBNull.
                dt = new DataTable("table_products");
                col = new DataColumn();
                col.ColumnName = "KodKreskowy";
                col.DataType = typeof(string);
                col.AllowDBNull = false;
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "Nazwa";
                col.DataType = typeof(string);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "CenaPC";
                col.DataType = typeof(float);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "CenaPC2";
                col.DataType = typeof(float);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "IloscPC";
                col.DataType = typeof(float);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "Indeks";
                col.DataType = typeof(string);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "Jednostka";
                col.DataType = typeof(string);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "CenaZaJednostke";
                col.DataType = typeof(string);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "Gramatura";
                col.DataType = typeof(string);
                dt.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "Dzielnik";
                col.DataType = typeof(float);
                dt.Columns.Add(col);

                do
                {
                    Product product = new Product();
                    // Only the first cell (column A) decides whether a row is empty; the other
                    // columns are not checked.
                    if (sheet.GetRow(iRow)==null || IsEmptyRowLoading(sheet.GetRow(iRow).GetCell(0)))
                    {
                        emptyRowCount++;
                        iRow++;
                       
    
                    }
                    else
                    {
                        // The reset means only consecutive empty rows stop loading. Empty rows at
                        // 5 and 6 give counts 1 and 2 and end the loop, while a filled row at 6
                        // sets the count back to 0.
                        emptyRowCount = 0;
                        ICell cellKodKreskowy = sheet.GetRow(iRow).GetCell(2);
                        // If this cell or any of the three numeric cells is missing, an exception
                        // reaches the outer catch, and the whole import returns an error instead
                        // of skipping the row.
                        product.KodKreskowy = cellKodKreskowy.ToString();
                        ICell cellNazwa = sheet.GetRow(iRow).GetCell(1);
                        ICell cellIndexTowar = sheet.GetRow(iRow).GetCell(4);
                        ICell cellIloscPC = sheet.GetRow(iRow).GetCell(11);
                        ICell cellCenaPC = sheet.GetRow(iRow).GetCell(8);
                        ICell cellCenaPC2 = sheet.GetRow(iRow).GetCell(9);
                        ICell cellJednostka = sheet.GetRow(iRow).GetCell(7);
                        product.Nazwa = (cellNazwa != null) ? cellNazwa.ToString() : null;
                        // float.Parse uses the current culture, so the cell text must use its
                        // decimal separator; text that is not a number throws and ends the import.
                        product.IloscPC = float.Parse(cellIloscPC.ToString());
                        product.CenaPC = float.Parse(cellCenaPC.ToString());
                        product.CenaPC2 = float.Parse(cellCenaPC2.ToString());
                        product.Indeks= (cellIndexTowar != null) ? cellIndexTowar.ToString() : null;
                        product.Jednostka = (cellJednostka != null) ? cellJednostka.ToString() : null;
                        // Values are matched to the columns by position, so the order of the
                        // arguments must follow the order the columns were added. The last three
                        // columns get no value and stay DBNull.
                        dt.Rows.Add(product.KodKreskowy, product.Nazwa, product.CenaPC, product.CenaPC2, product.IloscPC, product.Indeks, product.Jednostka);
                        iRow++;
                    }
                }
                while (emptyRowCount < STOP_LOAD_ROW_COUNT);
                // This is reached only after the stop condition is met, and the table may contain
                // no rows.
                result.Item = dt;
                return result;


            }
            catch (Exception exc)
            {
                // Other failures, including parse errors and missing cells, return an exception
                // message with no table.
                result.MessageM = new MessageM(ExceptionService.GetException(exc, null, LogTypeEnum.Exception, null), TypeMessageEnum.Exception);
                return result;
            }


        }
    }
}
