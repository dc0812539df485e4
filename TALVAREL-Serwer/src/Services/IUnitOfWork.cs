using System.Data;
using System.Data.SqlClient;

namespace Services
{
    /// <summary>
    /// Interfejs kontrola transakcji bazy SQL Serwer
    /// </summary>
    public interface IUnitOfWork
    {
        /// <summary>
        /// Transakcja.
        /// </summary>
        SqlTransaction SqlTransaction { get; }

        /// <summary>
        /// Główna wiadomość z zapytania SQL
        /// </summary>
        string InfoMessage { get; }

        /// <summary>
        /// Event for SqlConnection.InfoMessage.
        /// </summary>
        void AddSqlEventInfoMessage();

        /// <summary>
        /// Remove event for SqlConnection.InfoMessage.
        /// </summary>
        void RemoveSqlEventInfoMessage();

        /// <summary>
        /// Połaćzenie do bazy danych SQlServer.
        /// </summary>
        SqlConnection _sqlConnect { get; }

        /// <summary>
        /// Start transakcji bazy danych SQlServer.
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// Podtwiedzenie transakcji bazy danych SQlServer.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Anulowanie transakcji bazy danych SQlServer.
        /// </summary>
        void RollbackTransaction();

        /// <summary>
        /// Otwarcie połączenia z SQL baza danych SQlServer.
        /// </summary>
        void OpenSqlConnect();

        /// <summary>
        /// Zamknięcie połączenia z SQL baza danych SQlServer.
        /// </summary>
        void CloseSqlConnect();

        /// <summary>
        /// Pobranie tabeli zapytania dla typu klasy string.
        /// </summary>
        /// <param name="select">Zapytanie SQl</param>
        /// <returns></returns>
        DataTable GetTableSelectItems(string select);

        /// <summary>
        /// Pobranie tabeli zapytania dla typu klasy SQlCommand.
        /// </summary>
        /// <param name="sqlCommand">Zapytanie SQl</param>
        /// <returns></returns>
        DataTable GetTableSelectItems(SqlCommand sqlCommand);

        /// <summary>
        /// Pobranie wyliczenia z zapytania o typu klasu SQLCommand
        /// </summary>
        /// <returns></returns>
        object GetScalarValue(SqlCommand sqlCommand);

        /// <summary>
        /// Testuje połączenie z SQL serwerem na domyślnym stringu z SQLClientSettings.config
        /// </summary>
        bool TestConnectionString();

        /// <summary>
        /// Testuje połączenie z SQL serwerem na przyjętej stringu
        /// </summary>
        /// <param name="connectionString">Wyszukiwane dane konkretnego pola ze connection string, w tym zapytaniu Password</param>
        string TestConnectionString(string connectionString);
    }
}
