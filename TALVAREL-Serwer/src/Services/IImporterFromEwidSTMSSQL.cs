using System.Windows.Forms;

namespace Services
{
    /// <summary>
    /// Interfejs do metod związanych z import dokumentów z plików z bazy EWID STM SSQL
    /// </summary>
    public interface IImporterFromEwidSTMSSQL
    {
        /// <summary>
        /// Metoda pobierająca produkty oferowane poprzez konkretną bazę danych SQL Serwer do bazy programu.
        /// </summary>
        string GetProductsFromEwidSTMSSQLFull(bool tryb_testowy, Label lab_info, CylaVan.CylaVanFrmMain cylaVan);
    }
}
