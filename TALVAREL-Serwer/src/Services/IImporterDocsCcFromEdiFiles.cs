using System.Windows.Forms;

namespace Services
{
    /// <summary>
    /// Interfejs do metod związanych z import dokumentów z plików EDI produkowanych poprzez Cognex
    /// </summary>
    public interface IImporterDocsCcFromEdiFiles
    {
        /// <summary>
        /// Metoda oferuje fabryka do wybrania metody importu dokumentów i ew wysyłania informacji zwrotnych
        /// </summary>
        string GetDocsFromFilesAndInsertToBase(bool tryb_testowy, Label lab_info, CylaVan.CylaVanFrmMain cylaVan);
    }
}
