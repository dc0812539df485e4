using Models;
using System;
using System.Data;
using System.Data.Odbc;

namespace Services
{
    /// <summary>
    /// Klasa operacji SQL
    /// </summary>
    public class UnitOfWorkOdbc : IUnitOfWorkOdbc
    {
        public static bool IsConnectDB;

        public static bool IsConnectDatabase = true;

        private OdbcConnection sqlConnection;

        private OdbcTransaction sqlTransaction;

        private string _InfoMessage;

        /// <summary>
        /// Otwarte połączenie klasy <see cref="UnitOfWorkOdbc"/>
        /// </summary>
        /// <param name="pConnectionString">Ustawiona nowa ścieżka SQL</param>
        public UnitOfWorkOdbc(string pConnectionString = null)
        {
            if (!string.IsNullOrEmpty(pConnectionString))
            {
                this.sqlConnection = new OdbcConnection(pConnectionString);
            }
            else
            {
                if (!string.IsNullOrEmpty(Config.ConnectionString))
                {
                    this.sqlConnection = new OdbcConnection(Config.ConnectionString);
                }
            }
        }

        /// <summary>
        /// Otwarte połączenie klasy <see cref="UnitOfWorkOdbc"/>
        /// </summary>
        public UnitOfWorkOdbc()
        {

            if (!string.IsNullOrEmpty(Config.ConnectionString))
            {
                this.sqlConnection = new OdbcConnection(Config.ConnectionString);
            }
        }

        /// <summary>
        /// Dodaje zdażenie dla informacji z serwera danych
        /// </summary>
        public void AddSqlEventInfoMessage()
        {
        }

        /// <summary>
        /// Usuwa zdażenie dla informacji z serwera danych
        /// </summary>
        public void RemoveSqlEventInfoMessage()
        {
        }

        /// <summary>
        /// Połączenie z bazą danych
        /// </summary>
        public OdbcConnection _sqlConnect
        {
            get { return this.sqlConnection; }
        }

        /// <summary>
        /// Otwiera połączenie z bazą danych
        /// </summary>
        public void OpenSqlConnect()
        {
            try
            {
                if ((IsConnectDB && this.sqlConnection.State == System.Data.ConnectionState.Closed))
                {
                    this.sqlConnection.Open();

                    UnitOfWorkOdbc.IsConnectDatabase = true;
                }
            }
            catch (System.Exception ex)
            {
                UnitOfWorkOdbc.IsConnectDatabase = false;

                throw ex;
            }
        }

        /// <summary>
        /// Zamyka połączenie z bazą danych
        /// </summary>
        public void CloseSqlConnect()
        {
            if (IsConnectDB && this.sqlConnection.State == System.Data.ConnectionState.Open)
            {
                this.sqlConnection.Close();

                UnitOfWorkOdbc.IsConnectDatabase = true;
            }
        }

        /// <summary>
        /// Informacja z bazy danych
        /// </summary>
        public string InfoMessage
        {
            get { return _InfoMessage; }
        }

        /// <summary>
        /// Transakcja bazy danych
        /// </summary>
        public OdbcTransaction SqlTransaction
        {
            get { return this.sqlTransaction; }
        }

        /// <summary>
        /// Otwiera i tworzy transakcję bazy danych
        /// </summary>
        public void BeginTransaction()
        {
            this.sqlTransaction = this.sqlConnection.BeginTransaction();
        }

        /// <summary>
        /// Zatwierdza utworzoną transakcję bazy danych
        /// </summary>
        public void CommitTransaction()
        {
            if (this.sqlTransaction != null)
            {
                this.sqlTransaction.Commit();
            }
        }

        /// <summary>
        /// Wycofuje utworzoną transakcję bazy danych
        /// </summary>
        public void RollbackTransaction()
        {
            if (this.sqlTransaction != null)
            {
                this.sqlTransaction.Rollback();
            }
        }

        /// <summary>
        /// GET - Pobieranie danych za pomocą kwerendy ODBC
        /// </summary>
        /// <param name="sqlCommand">SELECT</param>
        /// <returns>Zwraca SELECT</returns>
        public DataTable GetTableSelectItems(OdbcCommand sqlCommand)
        {
            var result = new DataTable();
            try
            {
                OpenSqlConnect();
                using (var da = new OdbcDataAdapter(sqlCommand))
                {
                    da.Fill(result);
                }
                return result;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseSqlConnect();
            }
        }

        /// <summary>
        /// GET - Pobieranie danych za pomocą kwerendy ODBC
        /// </summary>
        /// <param name="select">SELECT</param>
        /// <returns>Zwraca SELECT</returns>
        public DataTable GetTableSelectItems(string select)
        {
            var result = new DataTable();
            try
            {
                OpenSqlConnect();
                using (var da = new OdbcDataAdapter(select, this.sqlConnection))
                {
                    da.Fill(result);
                }
                return result;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseSqlConnect();
            }
        }

        /// <summary>
        /// Get - Pobiera dane za pomocą kwerendy ODBC
        /// </summary>
        /// <param name="sqlCommand">Obiekt kwerendy</param>
        /// <returns>Zwraca obiekt</returns>
        public object GetScalarValue(OdbcCommand sqlCommand)
        {
            object result = null;
            try
            {
                OpenSqlConnect();
                result = sqlCommand.ExecuteScalar();
                if (result == DBNull.Value)
                {
                    result = null;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseSqlConnect();
            }
        }


        /// <summary>
        /// Sprawdza czy moża nawiązać połączenie z bazą danych
        /// </summary>
        /// <param name="connectionString">Ścieżka połączenia</param>
        /// <returns>Zwraca komunikat błędu lub pusty tekst</returns>
        public string TestConnectionString(string connectionString)
        {
            string result = "";
            try
            {
                using (var connection = new OdbcConnection(connectionString))
                {
                    connection.Open();
                    connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Sprawdza czy moża nawiązać połączenie z bazą danych
        /// </summary>
        /// <returns>Zwraca status połączenia</returns>
        public bool TestConnectionString()
        {
            try
            {
                using (var connection = new OdbcConnection(Config.ConnectionString))
                {
                    connection.Open();
                    connection.Close();
                    UnitOfWorkOdbc.IsConnectDB = true;
                    return UnitOfWorkOdbc.IsConnectDB;
                }
            }
            catch (System.Exception)
            {
                UnitOfWorkOdbc.IsConnectDB = false;
                return UnitOfWorkOdbc.IsConnectDB;
            }
        }
    }




}
