using System.Data;
using Models;

namespace Services
{
    /// <summary>
    /// Interfejs dla serwisu JM_EDIService
    /// </summary>
    public interface IJM_EDIService
    {
        /// <summary>
        /// Metoda oferuje pobranie uniwersalnego DataTable dla Data Grid View
        /// </summary>
        /// <param name="par1">string, pierwszy parametr</param>
        /// <param name="sql_zapytanie">string, zapytanie</param>
        /// <returns></returns>
        IResult<DataTable> FT_DGV_GetUniversal(string par1, string sql_zapytanie);

        /// <summary>
        /// Metoda oferuje pobranie DataTable dla nagłówka o wskazanym id
        /// </summary>
        /// <param name="id">int, id nagłówka</param>
        /// <returns></returns>
        IResult<DataTable> FT_EDI_DokNag(int id);

        /// <summary>
        /// Metoda oferuje pobranie DataTable dla poziomu o wskazanym id
        /// </summary>
        /// <param name="id">int, id poziomu</param>
        /// <returns></returns>
        IResult<DataTable> FT_EDI_DokPoz(int id);
    }
}
