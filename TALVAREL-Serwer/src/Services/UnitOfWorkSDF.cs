using Models;
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Services
{
    /// <summary>
    /// Klasa operacji SQL
    /// </summary>
    public class UnitOfWorkSDF : IUnitOfWorkSDF
    {
        public static bool IsConnectDB;

        public static bool IsConnectDatabase = true;

        private SqlCeConnection sqlConnection;

        private SqlCeTransaction sqlTransaction;
        private string _InfoMessage;



        /// <summary>
        /// Otwarte połączenie klasy <see cref="UnitOfWorkSDF"/>
        /// </summary>
        public UnitOfWorkSDF()
        {

            if (!string.IsNullOrEmpty(Config.ConnectionStringSDF))
            {
                this.sqlConnection = new SqlCeConnection(Config.ConnectionStringSDF);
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
        public SqlCeConnection _sqlConnect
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

                    UnitOfWorkSDF.IsConnectDatabase = true;
                }
            }
            catch (System.Exception ex)
            {
                UnitOfWorkSDF.IsConnectDatabase = false;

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

                UnitOfWorkSDF.IsConnectDatabase = true;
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
        public SqlCeTransaction SqlTransaction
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
        /// GET - Pobieranie danych za pomocą kwerendy
        /// </summary>
        /// <param name="sqlCommand">SELECT</param>
        /// <returns>Zwraca SELECT</returns>
        public DataTable GetTableSelectItems(SqlCeCommand sqlCommand)
        {
            var result = new DataTable();
            try
            {
                OpenSqlConnect();
                using (var da = new SqlCeDataAdapter(sqlCommand))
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
        /// GET - Pobieranie danych za pomocą kwerendy sql
        /// </summary>
        /// <param name="select">SELECT</param>
        /// <returns>Zwraca SELECT</returns>
        public DataTable GetTableSelectItems(string select)
        {
            var result = new DataTable();
            try
            {
                OpenSqlConnect();
                using (var da = new SqlCeDataAdapter(select, this.sqlConnection))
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
        /// Get - Pobiera dane za pomocą kwerendy SQL
        /// </summary>
        /// <param name="sqlCommand">Obiekt kwerendy</param>
        /// <returns>Zwraca obiekt</returns>
        public object GetScalarValue(SqlCeCommand sqlCommand)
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
        /// Wykonuje kwerendę SQL INSERT/UPDATE/DELETE
        /// </summary>
        /// <param name="sqlCommand">Obiekt kwerendy</param>
        /// <returns>Zwraca ilość wykonanych rekordów</returns>
        public int GetExecuteNonQuery(SqlCeCommand sqlCommand)
        {
            try
            {
                sqlCommand.Connection.Open();
               return sqlCommand.ExecuteNonQuery();
             
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                sqlCommand.Connection.Close();

                 
            }
        }

        /// <summary>
        /// Sprawdza czy moża nawiązać połączenie z bazą danych
        /// </summary>
        /// <returns>Zwraca status połączenia</returns>
        public bool TestConnectionString()
        {
            try
            {
                using (var connection = new SqlCeConnection(Config.ConnectionStringSDF))
                {
                    connection.Open();
                    connection.Close();
                    UnitOfWorkSDF.IsConnectDB = true;
                    return UnitOfWorkSDF.IsConnectDB;
                }
            }
            catch (System.Exception)
            {
                UnitOfWorkSDF.IsConnectDB = false;
                return UnitOfWorkSDF.IsConnectDB;
            }
        }
    }



}
