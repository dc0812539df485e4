using System.Windows.Forms;

namespace Services
{
    /// <summary>
    /// Interfejs do metody pobierającej produkty z bazy KC_FIRMA
    /// </summary>
    public interface IImporterProductsFormKCFirmaBase
    {
        /// <summary>
        /// Metoda oferuje fabryka do wybrania metody importu produktów i ew wysyłania informacji zwrotnych
        /// </summary>
        string GetProductsFromFileBaseAndInsertToBase(bool tryb_testowy, Label lab_info, CylaVan.CylaVanFrmMain cylaVan);
    }
}
