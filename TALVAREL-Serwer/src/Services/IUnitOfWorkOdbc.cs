using System.Data;
using System.Data.Odbc;

namespace Services
{
    /// <summary>
    /// Interfejs kontrola transakcji bazy ODBC
    /// </summary>
    public interface IUnitOfWorkOdbc
    {
        /// <summary>
        /// Transakcja.
        /// </summary>
        OdbcTransaction SqlTransaction { get; }

        /// <summary>
        /// Główna wiadomość z zapytania SQL
        /// </summary>
        string InfoMessage { get; }

        /// <summary>
        /// Event for OdbcConnection.InfoMessage.
        /// </summary>
        void AddSqlEventInfoMessage();

        /// <summary>
        /// Remove event for OdbcConnection.InfoMessage.
        /// </summary>
        void RemoveSqlEventInfoMessage();

        /// <summary>
        /// Połaćzenie do bazy danych ODBC.
        /// </summary>
        OdbcConnection _sqlConnect { get; }

        /// <summary>
        /// Start transakcji bazy danych ODBC.
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// Podtwiedzenie transakcji bazy danych ODBC.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Anulowanie transakcji bazy danych ODBC.
        /// </summary>
        void RollbackTransaction();

        /// <summary>
        /// Otwarcie połączenia z bazą danych ODBC.
        /// </summary>
        void OpenSqlConnect();

        /// <summary>
        /// Zamknięcie połączenia z bazą danych ODBC.
        /// </summary>
        void CloseSqlConnect();

        /// <summary>
        /// Pobranie tabeli zapytania dla typu klasy string.
        /// </summary>
        /// <param name="select">Zapytanie SQl</param>
        /// <returns></returns>
        DataTable GetTableSelectItems(string select);

        /// <summary>
        /// Pobranie tabeli zapytania dla typu klasy OdbcCommand.
        /// </summary>
        /// <param name="sqlCommand">Zapytanie SQl</param>
        /// <returns></returns>
        DataTable GetTableSelectItems(OdbcCommand sqlCommand);

        /// <summary>
        /// Pobranie wyliczenia z zapytania o typu klasy OdbcCommand
        /// </summary>
        /// <returns></returns>
        object GetScalarValue(OdbcCommand sqlCommand);

        /// <summary>
        /// Testuje połączenie z bazą danych na domyślnym stringu połączenia.
        /// </summary>
        bool TestConnectionString();

        /// <summary>
        /// Testuje połączenie z bazą danych na przyjętej stringu
        /// </summary>
        /// <param name="connectionString">Wyszukiwane dane konkretnego pola ze connection string, w tym zapytaniu Password</param>
        string TestConnectionString(string connectionString);
    }
}
