/*
 * Enumerations whose numbers serve as setting values: the product import source, the document
 * export format, the Click & Collect source and the index of each settings page. The tests pass
 * the same numbers as settings; for example, C7 = 10 picks TXT_Length and C21 = 2 picks Edi_Files.
 * A member's number therefore must not change. The Description texts are the captions the
 * navigation tests choose in the combo boxes, such as "Plik CSV".
 */
using System.ComponentModel;

namespace Models
{
    /// <summary>
    /// System, z którego towary są wysyłane do terminala (Config.ParametrSystemMagazynowyNo).
    /// </summary>
    public enum SystemImportProductsEnum
    {
        [Description("PC-Market 7")]
        PcM7SQL = 0,
        [Description("RMS (MySQL)")]
        RMS_MySQL = 1,
        [Description("Plik CSV")]
        CSV8 = 2,
        [Description("Subiekt GT")]
        SubiektGT = 3,
        /// <summary>
        /// No member has the value 4, so a number is not the member's position in the list.
        /// </summary>
        [Description("Cegid Y2 (Excel)")]
        EWID_Cegid = 5,
        [Description("Winshop (SQL Server)")]
        Winshop_MSSQL12 = 6,
        [Description("Pliki Tortarix")]
        Tortarix_Files = 7,
        [Description("Baza KC-Firma")]
        KC_Firma_Base = 8,
        [Description("EwidST (SQL Server)")]
        EWID_SQLite = 9,
        [Description("Plik tekstowy o stałej szerokości")]
        TXT_Length = 10,
        [Description("YAPOS")]
        YAPOS = 11
    }

    /// <summary>
    /// Format dokumentów pobieranych z terminala (Config.ParametrSystemMagazynowyNoFileFromDevice).
    /// </summary>
    public enum SystemExportDocumentsEnum
    {
        [Description("Plik EDI")]
        EDI_ORDER = 0,
        [Description("Plik CSV")]
        CSV = 1,
        [Description("Plik Cegid Y2")]
        CegidY2 = 2,
        [Description("Plik Winshop")]
        WinshopFileTXT = 3,
        [Description("EwidST (SQL Server)")]
        EwidSymfoniaTXT = 4
    }

    /// <summary>
    /// Ten sam parametr co <see cref="SystemExportDocumentsEnum"/>, wartość w wartość.
    /// </summary>
    public enum SystemFileFromDeviceEnum
    {
        /// <summary>
        /// Each member copies its number from SystemExportDocumentsEnum, so a cast from one enum to
        /// the other keeps the meaning; for example, Winshop is 3, just as WinshopFileTXT is 3.
        /// </summary>
        EDI = SystemExportDocumentsEnum.EDI_ORDER,
        CSV = SystemExportDocumentsEnum.CSV,
        CegidY2 = SystemExportDocumentsEnum.CegidY2,
        Winshop = SystemExportDocumentsEnum.WinshopFileTXT,
        EwidSymfoniaTXT = SystemExportDocumentsEnum.EwidSymfoniaTXT
    }

    /// <summary>
    /// Źródło dokumentów Click &amp; Collect (Config.ParametrSystemMagazynowyDocCCToDevice).
    /// </summary>
    public enum SystemImportDocumentsCCEnum
    {
        /// <summary>
        /// The tests choose the other two by setting C21 to 1 for CSV files and 2 for EDI files.
        /// </summary>
        [Description("Brak")]
        None = 0,
        [Description("Pliki CSV")]
        CSV_Files = 1,
        [Description("Pliki EDI")]
        Edi_Files = 2
    }

    /// <summary>
    /// Indeksy stron ustawień w tabControl1 (TabPageShow).
    /// </summary>
    public enum ParEnum_tab
    {
        /// <summary>
        /// Each value is one less than the number in the matching page name: ParSQL = 2 goes with
        /// tPage3_ParSql, and ParTextLength = 12 goes with tPage13_ParImpTextLength.
        /// </summary>
        Main = 0,
        ParMain = 1,
        ParSQL = 2,
        ParCSV = 3,
        ParDocTypes = 4,
        ParDocFromDeviceCSV = 5,
        ParCegidY2 = 6,
        ParDocForWinshop = 7,
        ParBaseFile = 8,
        ParCCCsv = 9,
        ParCCEdi = 10,
        ParDocFromDeviceEDI = 11,
        ParTextLength = 12
    }
}
