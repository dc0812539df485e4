using System.Data;
using Models;

namespace Services
{
    /// <summary>
    /// Serwis do obsługi importu towarów z Excela do bazy danych.
    /// </summary>
    public interface IImportFromExcelCegidY2
    {
        /// <summary>
        /// Pobiera towary z wskazanego pliku Excela do bazy danych.
        /// </summary>
        /// <param name="filePathFull">Pełna ścieżka do pliku Excela.</param>
        IResult<DataTable> GetProductsFromExcel(string filePathFull);
    }
}
