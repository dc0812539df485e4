using System.Data;
using Models;

namespace Services
{
    /// <summary>
    /// Interfejs dla serwisu JM_EDIService
    /// </summary>
    public interface IJM_EDIServiceSDF
    {
        /// <summary>
        /// Metoda oferuje pobranie DataTable dla wskazanego zapytania SQL dla bazy *.SDF.
        /// </summary>
        /// <param name="sql">string, zapytanie sql</param>
        /// <param name="par1">string, parametr dodatkowy</param>
        IResult<DataTable> SDF_SQL_Table(string sql, string par1);

        /// <summary>
        /// Metoda oferuje wykonanie wskazanego zapytania SQL dla bazy *.SDF.
        /// </summary>
        /// <param name="sql">string, zapytanie sql</param>
        /// <param name="par1">string, parametr dodatkowy</param>
        IResult<int> SDF_SQL_Execute(string sql, string par1);
    }
}
