/*
 * Loads the full product list from an MS SQL table function into the local SQLite base.
 * GetProductsFromEwidSTMSSQLFull reads all rows through JM_EDIService and maps each row into a
 * JRetailProduct, adding it to a DataTable. Rows that fail to map are logged and skipped. The
 * table is then saved with SQLite_SaveTowary and, in GUI non-test mode, copied to the device. The
 * method returns an empty string on success, otherwise the error text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CylaVan;
using Models;

namespace Services
{
    public class ImporterFromEwidSTMSSQL : IImporterFromEwidSTMSSQL
    {
        /// <summary>
        /// Mapping reads columns by name, so the function must return K_ID, K_KOD_KRESKOWY,
        /// K_NAZWA, K_ILOSC, K_NR_INWENT, K_LOKALIZACJA, WYDZIAL and OSOBA.
        /// </summary>
        private string zapytanie_SQL = @"
select * from [dbo].[FT_JR_KARTOTEKA]()
";
        /// <summary>
        /// The direct casts throw InvalidCastException on DBNull or on another column type, so K_ID
        /// must be bigint and K_ILOSC decimal. Callers catch the exception per row.
        /// </summary>
        protected virtual EwidSTMSSQLRecordModel MapFromEwidSTDataTableRowToEwidSTModel(DataRow dataRowEwidST)
        {
            EwidSTMSSQLRecordModel ewidSTMSSQL = new EwidSTMSSQLRecordModel()
            {
                K_ID = (long)dataRowEwidST["K_ID"],
                K_KOD_KRESKOWY = (string)dataRowEwidST["K_KOD_KRESKOWY"],
                K_NAZWA = (string)dataRowEwidST["K_NAZWA"],
                K_ILOSC = (decimal)dataRowEwidST["K_ILOSC"],
                K_NR_INWENT = (string)dataRowEwidST["K_NR_INWENT"],
                K_LOKALIZACJA = (string)dataRowEwidST["K_LOKALIZACJA"],
                WYDZIAL = (string)dataRowEwidST["WYDZIAL"],
                OSOBA = (string)dataRowEwidST["OSOBA"],
            };

            return ewidSTMSSQL;
        }

        /// <summary>
        /// Source columns go into fields of other names: WYDZIAL into Jednostka, K_LOKALIZACJA into
        /// CenaZaJednostke, and OSOBA into Indeks. Prices and Dzielnik keep their defaults. The
        /// quantity goes through ToString and float.Parse with the same culture, so 12.5 comes back
        /// as 12.5.
        /// </summary>
        protected virtual JRetailProduct MapFromEwidSTDataTableRowToJRetailProductModel(DataRow dataRowEwidST)
        {

            JRetailProduct jRetailProduct = new JRetailProduct()
            {
                KodKreskowy = (string)dataRowEwidST["K_KOD_KRESKOWY"],
                Nazwa = (string)dataRowEwidST["K_NAZWA"],
                Jednostka = (string)dataRowEwidST["WYDZIAL"],
                CenaZaJednostke = (string)dataRowEwidST["K_LOKALIZACJA"],
                Indeks = (string)dataRowEwidST["OSOBA"],
                IloscPC = float.Parse(dataRowEwidST["K_ILOSC"].ToString())
            };

            return jRetailProduct;
        }

        /// <summary>
        /// A row that fails to map is logged and left out, so the list can be shorter than the
        /// table.
        /// </summary>
        protected virtual List<EwidSTMSSQLRecordModel> TryReadMSSQLDataToModelList(DataTable dTableEwidSTModel)
        {
            var ewidSTList = new List<EwidSTMSSQLRecordModel>();
            foreach (DataRow item in dTableEwidSTModel.Rows)
            {
                try
                {
                    ewidSTList.Add(MapFromEwidSTDataTableRowToEwidSTModel(item));
                }
                catch (Exception ex)
                {
                    HelperMethodsService.SaveLog(new Models.Logs() { LOG_Description = "Błąd czytania rekordu -> " + ex.Message });
                }
            }
            return ewidSTList;
        }

        /// <summary>
        /// Rows.Add takes the values by position, so their order must match the column order of the
        /// jRetailProducts table.
        /// </summary>
        protected virtual DataTable TryConvertEwidSTMSSQLDataToJRetailProductDataTable(DataTable dTableEwidSTModel)
        {
            var jRetailProductTable = new JRetailProductDataTable().jRetailProducts;

            foreach (DataRow item in dTableEwidSTModel.Rows)
            {
                try
                {
                    var jRetailProduct = MapFromEwidSTDataTableRowToJRetailProductModel(item);
                    jRetailProductTable.Rows.Add
                        (
                            jRetailProduct.KodKreskowy,
                            jRetailProduct.Nazwa,
                            jRetailProduct.CenaPC,
                            jRetailProduct.CenaPC2,
                            jRetailProduct.IloscPC,
                            jRetailProduct.Indeks,
                            jRetailProduct.Jednostka,
                            jRetailProduct.CenaZaJednostke,
                            jRetailProduct.Gramatura,
                            jRetailProduct.Dzielnik
                               );
                }
                catch (Exception ex)
                {
                    // A failed row is logged and skipped, and the rest still load.
                    HelperMethodsService.SaveLog(new Models.Logs() { LOG_Description = "Błąd czytania rekordu -> " + ex.Message });
                }
            }
            return jRetailProductTable;
        }
        /// <summary>
        /// GUI output needs both the label and the form. The first error met, from reading, saving
        /// or copying, becomes the returned result.
        /// </summary>
        public string GetProductsFromEwidSTMSSQLFull(bool tryb_testowy, Label lab_info = null, CylaVanFrmMain cylaVan = null)
        {
            bool showOnInfoGUI = false;
            if (lab_info != null && cylaVan != null)
                showOnInfoGUI = true;

            string result = "";
            var ediService = new JM_EDIService(string.Format(@"Server={0};Database={1};User Id={2};Password={3};", Config.Server, Config.Database, Config.UserId, Config.PasswordDB));

            if (showOnInfoGUI == true)
                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Pobieranie towarów z EwidST";

            var readResult = ediService.FT_DGV_GetUniversal("", zapytanie_SQL);
            DataTable dataTableEwidSTModel;
            // A null MessageM counts as success. On failure the table stays null, so nothing is
            // saved.
            if (readResult.MessageM != null && readResult.MessageM.TypeMessage != TypeMessageEnum.Success)
            {
                dataTableEwidSTModel = null;
                if (showOnInfoGUI == true)
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Błąd pobrania towarów z MS SQL: " + readResult.MessageM.Text;
                result = readResult.MessageM.Text;
            }
            else
            {
                dataTableEwidSTModel = TryConvertEwidSTMSSQLDataToJRetailProductDataTable(readResult.Item);
                if (showOnInfoGUI == true)
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Znaleziono towarów: " + dataTableEwidSTModel.Rows.Count.ToString();
            }

            if (dataTableEwidSTModel != null)
            {
                int kod_operacji = 1;

                // Changes the shared Config value for every later user of the SQLite connection.
                Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", (Config.MobilePCPath + Config.MobileBaseFileSQLite));

                var unitOfWork = new UnitOfWorkSQLite();
                var ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable dtInput = null;

                var saveResult = ediServiceSQLite.SQLite_SaveTowary(dataTableEwidSTModel, dtInput, 0, 0, "", kod_operacji, true);
                if (saveResult.MessageM != null && saveResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    result = saveResult.MessageM.Text;
                    if (showOnInfoGUI == true)
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + saveResult.MessageM.Text;
                }
                // Both counts are read from Config after the save.
                if (showOnInfoGUI == true)
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Zapisano rekordów do SQLite: " + Config.MobileUpdateOKQty.ToString();
                if (showOnInfoGUI == true)
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Błędnych rekordów do SQLite: " + Config.MobileUpdateNOQty.ToString();
                GC.Collect();
            }

            // The copy runs only when nothing failed so far, in GUI mode outside test mode. A
            // non-empty return is then handled as an error.
            if (result == "" && !tryb_testowy && showOnInfoGUI == true)
            {
                result = cylaVan.CopySQLBaseToAndroidBaseFormDevice();
            }

            if (result != "")
            {
                if (showOnInfoGUI == true)
                {
                    cylaVan.TerminalInfoNoStatic("Uwaga: ", "Błąd podczas ładowania towarów z EwidST ! \n" + result +
                   "\nSzczegóły w pliku " + Config.LogFileName + ".", ToolTipIcon.Error);
                }
                HelperMethodsService.SaveLog(new Models.Logs() { LOG_Description = "Błąd podczas ładowania towarów z EwidST -> " + result });
            }

            return result;
        }
    }
    /// <summary>
    /// One row of the table function, filled by MapFromEwidSTDataTableRowToEwidSTModel.
    /// </summary>
    public class EwidSTMSSQLRecordModel
    {
        public long K_ID { get; set; }
        public string K_KOD_KRESKOWY { get; set; }
        public string K_NR_INWENT { get; set; }
        public string K_NAZWA { get; set; }
        public decimal K_ILOSC { get; set; }
        public string K_LOKALIZACJA { get; set; }
        public string WYDZIAL { get; set; }
        public string OSOBA { get; set; }
    }
}
