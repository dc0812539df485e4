/*
 * Loads the product catalogue from a Winshop SQL Server database and saves it into a SQLite
 * database. GetProductsFromWinshopMSSQLFull runs zapytanie_SQL through JM_EDIService.
 * TryConvertWinshopMSSQLDataToJRetailProductDataTable turns each returned row into a product table
 * row, and the table is passed to JM_EDIServiceSQLite for saving. Rows that fail to convert are
 * logged and skipped instead of stopping the run. Progress goes to an optional WinForms label, and
 * the method returns an empty string on success or the error text of the stage that failed.
 */
using CylaVan;
using Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace Services
{
    public class ImporterFromWinshopMSSQL : IImporterFromWinshopMSSQL
    {
        /// <summary>
        /// The left joins followed by the barcode filter drop products without a barcode, and a
        /// product with several barcodes or article rows appears once per combination. The aliases
        /// are the column names the mapping methods read.
        /// </summary>
        public string zapytanie_SQL = $@"
SELECT
codebarre.CB_CODEBARRE as KodKreskowy, 
produits.PROD_LIBELLE as Nazwa, 
articles.ART_PV1 as Cena1,
articles.ART_PV2 as Cena2,
articles.ART_PV3 as Cena3, 
fournisseur.FOUR_NOM as Dostawca, 
produits.PROD_REFERENCE as Referencja,
produits.PROD_POIDS as Waga, 
produits.PROD_VOL as Pojemnosc
FROM WINSHOP.dbo.PRODUITS AS produits LEFT OUTER JOIN
WINSHOP.dbo.ARTICLES AS articles ON produits.PROD_ID = articles.PROD_ID LEFT OUTER JOIN
WINSHOP.dbo.FOURNISSEUR AS fournisseur ON produits.FOUR_ID = fournisseur.FOUR_ID LEFT OUTER JOIN
WINSHOP.dbo.CODEBARRE AS codebarre ON produits.PROD_ID = codebarre.PROD_ID
WHERE (codebarre.CB_CODEBARRE IS NOT NULL)
";
        /// <summary>
        /// Unboxing casts need each value to be exactly a string or a float; a DBNull or another
        /// numeric type throws, and TryReadMSSQLDataToModelList catches that per row.
        /// </summary>
        protected virtual WinshopMSSQLRecordModel MapFromWinshopDataTableRowToWinshopModel(DataRow dataRowWinshop)
        {
            return new WinshopMSSQLRecordModel
            {
                KodKreskowy = (string)dataRowWinshop["KodKreskowy"],
                Nazwa = (string)dataRowWinshop["Nazwa"],
                Cena1 = (float)dataRowWinshop["Cena1"],
                Cena2 = (float)dataRowWinshop["Cena2"],
                Cena3 = (float)dataRowWinshop["Cena3"],
                Dostawca = (string)dataRowWinshop["Dostawca"],
                Referencja = (string)dataRowWinshop["Referencja"],
                Waga = (float)dataRowWinshop["Waga"],
                Pojemnosc = (float)dataRowWinshop["Pojemnosc"]
            };
        }

        /// <summary>
        /// Only barcode, name, first price, supplier and reference are taken, and CenaPC and
        /// IloscPC stay 0. A NULL name, supplier or reference makes its string cast throw, so the
        /// caller logs and skips that row.
        /// </summary>
        protected virtual Models.JRetailProduct MapFromWinshopDataTableRowToJRetailProductModel(DataRow dataRowWinshop)
        {
            Models.JRetailProduct jretailProduct = new Models.JRetailProduct();
            jretailProduct.KodKreskowy = (string)dataRowWinshop["KodKreskowy"];
            jretailProduct.Nazwa = (string)dataRowWinshop["Nazwa"];
            // Going through ToString accepts any numeric column type, but parsing follows the
            // current culture, and a NULL price becomes an empty string that float.Parse rejects.
            jretailProduct.CenaPC2 = float.Parse( dataRowWinshop["Cena1"].ToString());
            jretailProduct.Indeks = (string)dataRowWinshop["Dostawca"];
            jretailProduct.Jednostka = (string)dataRowWinshop["Referencja"];
            // The unit price label is set only when exactly one of volume and weight is positive;
            // when both or neither are, CenaZaJednostke stays null. A missing value counts as 0.
            float pojemnosc = dataRowWinshop["Pojemnosc"] == DBNull.Value ? 0 : float.Parse(dataRowWinshop["Pojemnosc"].ToString());
            float waga = dataRowWinshop["Waga"] == DBNull.Value ? 0 : float.Parse(dataRowWinshop["Waga"].ToString());
            if (pojemnosc > 0 && waga == 0) 
            {
                // Example: CenaPC2 12.5, Pojemnosc 500, Waga 0 gives "12.50zł/500ml" under a
                // culture with a period as decimal separator; N2 and N0 follow the current
                // culture, so separators and digit grouping change with it.
                jretailProduct.CenaZaJednostke = jretailProduct.CenaPC2.ToString("N2") + "zł/" + pojemnosc.ToString("N0") + "ml";
            }else if (pojemnosc == 0 && waga > 0) 
            {
                jretailProduct.CenaZaJednostke = jretailProduct.CenaPC2.ToString("N2") + "zł/" + waga.ToString("N0") + "g";
            }
            return jretailProduct;
        }

        /// <summary>
        /// Collects typed records, logging and skipping each row whose conversion throws.
        /// </summary>
        protected virtual List<WinshopMSSQLRecordModel> TryReadMSSQLDataToModelList(DataTable dTableWinshopModel)
        {
            List<WinshopMSSQLRecordModel> winshopModelList = new List<WinshopMSSQLRecordModel>();
            foreach (DataRow winshopRow in dTableWinshopModel.Rows)
            {
                try
                {
                    winshopModelList.Add(MapFromWinshopDataTableRowToWinshopModel(winshopRow));
                }
                catch (Exception e)
                {
                    HelperMethodsService.SaveLog(new Logs { LOG_Description = $"Błąd czytania rekordu -> {e.Message}" });
                }
            }
            return winshopModelList;
        }

        protected virtual DataTable TryConvertWinshopMSSQLDataToJRetailProductDataTable(DataTable dTableWinshopModel)
        {
            DataTable jRetailDataTable = new JRetailProductDataTable().jRetailProducts;
            foreach (DataRow winshopRow in dTableWinshopModel.Rows)
            {
                try
                {
                    Models.JRetailProduct jRetailProduct = MapFromWinshopDataTableRowToJRetailProductModel(winshopRow);
                    // Values are added by position, so their order must match the columns of the
                    // JRetailProductDataTable table; it is the same ten-value order the Excel
                    // importer uses.
                    jRetailDataTable.Rows.Add(new
                    object[] { jRetailProduct.KodKreskowy, jRetailProduct.Nazwa, jRetailProduct.CenaPC, jRetailProduct.CenaPC2,
                    jRetailProduct.IloscPC, jRetailProduct.Indeks, jRetailProduct.Jednostka, jRetailProduct.CenaZaJednostke,
                    jRetailProduct.Gramatura, jRetailProduct.Dzielnik});
                }
                catch (Exception e)
                {
                    HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = $"Błąd czytania rekordu -> {e.Message}" });
                }
            }
            return jRetailDataTable;
        }

        /// <summary>
        /// lab_info and cylaVan take effect only together: without both, nothing is shown and the
        /// final copy to the device is skipped, as it is in testing mode.
        /// </summary>
        public string GetProductsFromWinshopMSSQLFull(bool tryb_testowy, System.Windows.Forms.Label lab_info = null, CylaVanFrmMain cylaVan = null)
        {
            bool showOnInfoGUI = false;
            if (lab_info != null && cylaVan != null)
            {
                showOnInfoGUI = true;
            }

            string error = "";
            JM_EDIService jM_EDIService = new JM_EDIService($"Server={Models.Config.Server};" + $"Database={Models.Config.Database};" + $"User Id={Models.Config.UserId};" + $"Password={Models.Config.PasswordDB};");
            if (showOnInfoGUI)
            {
                lab_info.Text += $"{cylaVan.GetTimeNowNoStatic()}Pobieranie towarów z Winshop";
            }

            DataTable jRetailProductsDataTable;
            Models.IResult<DataTable> importResult_mssql = jM_EDIService.FT_DGV_GetUniversal("", zapytanie_SQL);
            // A null MessageM counts as success; any other non-Success type leaves the table null,
            // so the SQLite save is skipped.
            if (importResult_mssql.MessageM != null && importResult_mssql.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
            {
                jRetailProductsDataTable = null;
                if (showOnInfoGUI) { lab_info.Text += $"{cylaVan.GetTimeNowNoStatic()}Błąd pobrania towarów z MS SQL: {importResult_mssql.MessageM.Text}"; }
                error = importResult_mssql.MessageM.Text;
            }
            else
            {
                jRetailProductsDataTable = TryConvertWinshopMSSQLDataToJRetailProductDataTable(importResult_mssql.Item);
                if (showOnInfoGUI) { lab_info.Text +=  $"{cylaVan.GetTimeNowNoStatic()}Znaleziono towarów: {jRetailProductsDataTable.Rows.Count}"; }
            }

            if (jRetailProductsDataTable != null)
            {
                int kod_operacji = 1;
                // Writes the SQLite path into the shared static configuration, so any later code
                // reading that setting sees it too.
                Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                UnitOfWorkSQLite unitOfWorkSQLite = new UnitOfWorkSQLite();
                JM_EDIServiceSQLite jM_EDIServiceSQLite = new JM_EDIServiceSQLite();
                DataTable tab_dbf = null;
                bool isWinshopFormat = true;

                // Saves the whole table with operation code 1 and the Winshop-format flag, passing
                // null for the DBF table and zeros and an empty string for the remaining
                // parameters.
                Models.IResult<int> importResult_sqlite = jM_EDIServiceSQLite.SQLite_SaveTowary(jRetailProductsDataTable, tab_dbf, 0, 0, "", kod_operacji, isWinshopFormat);
                if (importResult_sqlite.MessageM != null && importResult_sqlite.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    error = importResult_sqlite.MessageM.Text;
                    if (showOnInfoGUI) { lab_info.Text += $"{cylaVan.GetTimeNowNoStatic()}{importResult_sqlite.MessageM.Text}"; }
                }

                // The saved and rejected counts shown are read from static configuration after the
                // save.
                if (showOnInfoGUI) { lab_info.Text += $"{cylaVan.GetTimeNowNoStatic()}Zapisano rekordów do SQLite: {Models.Config.MobileUpdateOKQty}"; }
                if (showOnInfoGUI) { lab_info.Text += $"{cylaVan.GetTimeNowNoStatic()}Błędnych rekordów do SQLite: {Models.Config.MobileUpdateNOQty}"; }
                GC.Collect();
            }

            // The copy to the device runs only when every earlier stage succeeded, testing mode is
            // off and the form is available; its returned text becomes the result, where empty
            // means success.
            if (error == "" && ! tryb_testowy && showOnInfoGUI)
            {
                error = cylaVan.CopySQLBaseToAndroidBaseFormDevice();
            }
            // Every error is logged; the tooltip appears only when the form is available.
            if (error != "") 
            {
                if (showOnInfoGUI) cylaVan.TerminalInfoNoStatic("Uwaga: ", "Błąd podczas ładowania towarów z Winshop ! \n" + error + "\nSzczegóły w pliku " + Models.Config.LogFileName + ".", System.Windows.Forms.ToolTipIcon.Error);
                HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = $"Błąd podczas ładowania towarów z Winshop -> {error}" });
            }
            return error;
        }
    }
}
