using System.Windows.Forms;

namespace Services
{
    /// <summary>
    /// Interfejs do metod związanych z import dokumentów z plików z bazy Winshop MSSQL
    /// </summary>
    public interface IImporterFromWinshopMSSQL
    {
        /// <summary>
        /// Metoda pobierająca produkty oferowane poprzez konkretną bazę danych SQL Serwer do bazy programu.
        /// </summary>
        string GetProductsFromWinshopMSSQLFull(bool tryb_testowy, Label lab_info, CylaVan.CylaVanFrmMain cylaVan);
    }
}
