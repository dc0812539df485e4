using System.Data;
using System.Data.SqlServerCe;

namespace Services
{
    /// <summary>
    /// Interfejs kontrola transakcji bazy SQL CE
    /// </summary>
    public interface IUnitOfWorkSDF
    {
        /// <summary>
        /// Transakcja.
        /// </summary>
        SqlCeTransaction SqlTransaction { get; }

        /// <summary>
        /// Główna wiadomość z zapytania SQL
        /// </summary>
        string InfoMessage { get; }

        /// <summary>
        /// Event for SqlCeConnection.InfoMessage.
        /// </summary>
        void AddSqlEventInfoMessage();

        /// <summary>
        /// Remove event for SqlCeConnection.InfoMessage.
        /// </summary>
        void RemoveSqlEventInfoMessage();

        /// <summary>
        /// Połaćzenie do bazy danych SQlServerCe.
        /// </summary>
        SqlCeConnection _sqlConnect { get; }

        /// <summary>
        /// Start transakcji bazy danych SQlServerCE.
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// Podtwiedzenie transakcji bazy danych SQlServerCE.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Anulowanie transakcji bazy danych SQlServerCe.
        /// </summary>
        void RollbackTransaction();

        /// <summary>
        /// Otwarcie połączenia z SQL baza danych SQlServerCe.
        /// </summary>
        void OpenSqlConnect();

        /// <summary>
        /// Zamknięcie połączenia z SQL baza danych SQlServerCe.
        /// </summary>
        void CloseSqlConnect();

        /// <summary>
        /// Pobranie tabeli zapytania dla typu klasy string.
        /// </summary>
        /// <param name="select">Zapytanie SQl</param>
        /// <returns></returns>
        DataTable GetTableSelectItems(string select);

        /// <summary>
        /// Pobranie tabeli zapytania dla typu klasy SqlCeCommand.
        /// </summary>
        /// <param name="sqlCommand">Zapytanie SQl</param>
        /// <returns></returns>
        DataTable GetTableSelectItems(SqlCeCommand sqlCommand);

        /// <summary>
        /// Pobranie wyliczenia z zapytania o typu klasy SQlCeCommand.
        /// </summary>
        /// <param name="sqlCommand">Zapytanie SQl</param>
        /// <returns></returns>
        object GetScalarValue(SqlCeCommand sqlCommand);

        /// <summary>
        /// Wykonuje zapytanie i zwraca wynik liczbowy.
        /// </summary>
        int GetExecuteNonQuery(SqlCeCommand sqlCommand);

        /// <summary>
        /// Testuje połączenie z bazą *.SDF SQL.
        /// </summary>
        bool TestConnectionString();
    }
}
