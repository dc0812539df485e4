using System.Data;
using System.Data.SQLite;

namespace Services
{
    /// <summary>
    /// Interfejs kontrola transakcji bazy SQLite
    /// </summary>
    public interface IUnitOfWorkSQLite
    {
        /// <summary>
        /// Transakcja.
        /// </summary>
        SQLiteTransaction SqlTransaction { get; }

        /// <summary>
        /// Główna wiadomość z zapytania SQL
        /// </summary>
        string InfoMessage { get; }

        /// <summary>
        /// Połaćzenie do bazy danych SQLite.
        /// </summary>
        SQLiteConnection _sqlConnect { get; }

        /// <summary>
        /// Start transakcji bazy danych SQLite.
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// Podtwiedzenie transakcji bazy danych SQLite.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Anulowanie transakcji bazy danych SQLite.
        /// </summary>
        void RollbackTransaction();

        /// <summary>
        /// Otwarcie połączenia z bazą danych SQLite.
        /// </summary>
        void OpenSqlConnect();

        /// <summary>
        /// Zamknięcie połączenia z bazą danych SQLite.
        /// </summary>
        void CloseSqlConnect();

        /// <summary>
        /// Pobranie tabeli zapytania dla typu klasy SQLiteCommand.
        /// </summary>
        /// <param name="sqlCommand">Zapytanie SQl</param>
        /// <returns></returns>
        DataTable GetTableSelectItems(SQLiteCommand sqlCommand);

        /// <summary>
        /// Wykonywanie zapytania przyjmującego składowania SQLiteCommand
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        int GetExecuteNonQuery(SQLiteCommand sqlCommand);
    }
}
