/*
 * Wraps one SQL Server connection and an optional transaction on it, and runs queries that open
 * the connection first and close it afterwards. Opening and closing are gated by the static
 * IsConnectDB flag, which stays false until the parameterless TestConnectionString succeeds, so
 * until then OpenSqlConnect and CloseSqlConnect do nothing. To run several commands in one
 * transaction, a caller opens the connection, calls BeginTransaction, passes _sqlConnect and
 * SqlTransaction to its commands, then commits or rolls back.
 */
using System; 
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Models;
namespace Services
{
    public class UnitOfWork : Services.IUnitOfWork
    {
        /// <summary>
        /// Shared by every instance; while it is false, OpenSqlConnect and CloseSqlConnect leave
        /// the connection alone.
        /// </summary>
        public static bool IsConnectDB;
        /// <summary>
        /// False after a failed OpenSqlConnect, and true again after a successful open or close.
        /// </summary>
        public static bool IsConnectDatabase = true;
        private SqlConnection sqlConnection;
        private SqlTransaction sqlTransaction;
        private string _InfoMessage;

        /// <summary>
        /// The argument wins over Models.Config.ConnectionString; if both are null or empty,
        /// sqlConnection stays null.
        /// </summary>
        public UnitOfWork(string pConnectionString = null)
        {           
            if(!string.IsNullOrEmpty(pConnectionString))
            {
                this.sqlConnection = new SqlConnection(pConnectionString);
            }
            else if (!string.IsNullOrEmpty(Models.Config.ConnectionString))
            {
                this.sqlConnection = new SqlConnection(Models.Config.ConnectionString);
            }
        }

        /// <summary>
        /// The call new UnitOfWork() binds here rather than to the optional-argument constructor,
        /// because C# overload resolution prefers a candidate with no omitted optional parameters;
        /// the effect is the same as passing null there.
        /// </summary>
        public UnitOfWork()
        {
            if (!string.IsNullOrEmpty(Models.Config.ConnectionString))
            {
                this.sqlConnection = new SqlConnection(Models.Config.ConnectionString);
            }
        }

        public void AddSqlEventInfoMessage()
        {
        }

        public void RemoveSqlEventInfoMessage()
        {
        }

        public SqlConnection _sqlConnect
        {
            get
            {
                return sqlConnection;
            }
        }

        public void OpenSqlConnect()
        {
            try
            {
                if (IsConnectDB)
                {
                    // Only a Closed connection is opened, so a repeated call while it is open is
                    // harmless.
                    if (this.sqlConnection.State == ConnectionState.Closed)
                    {
                        this.sqlConnection.Open();
                        IsConnectDatabase = true;
                    }
                }                
            }
            catch (Exception ex)
            {
                IsConnectDatabase = false;
                throw ex;
            }
        }

        public void CloseSqlConnect()
        {
            if (IsConnectDB)
            {
                // An open transaction keeps the connection until it is committed or rolled back.
                if (this.sqlConnection.State == ConnectionState.Open && this.sqlTransaction?.Connection == null)
                {
                    this.sqlConnection.Close();
                    IsConnectDatabase = true;
                }
            }

        }
        #region SQLTransaction
        public string InfoMessage
        {
            get { return _InfoMessage; }
        }

        public SqlTransaction SqlTransaction
        {
            get { return sqlTransaction; }
        }

        public void BeginTransaction()
        {     
            // SqlConnection.BeginTransaction needs an open connection, so OpenSqlConnect must run
            // first; the new transaction replaces the one held before.
            this.sqlTransaction = sqlConnection.BeginTransaction();       
        }
        public void CommitTransaction()
        {
            // Without a prior BeginTransaction this is a no-op, so error paths can call it
            // unconditionally.
            if (this.sqlTransaction != null)
                this.sqlTransaction.Commit();

        }
        public void RollbackTransaction()
        {
            if (this.sqlTransaction!= null)
                this.sqlTransaction.Rollback();
        }

        #endregion


        public System.Data.DataTable GetTableSelectItems(System.Data.SqlClient.SqlCommand sqlCommand)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The command carries its own connection, and DbDataAdapter.Fill opens a closed
                // connection itself and restores its state, so the query still runs when
                // IsConnectDB is false.
                this.OpenSqlConnect();
                using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                {
                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed again unless a
                // transaction still holds it.
                this.CloseSqlConnect();
            }
            
        }

        public System.Data.DataTable GetTableSelectItems(string select)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                this.OpenSqlConnect();
                using (SqlDataAdapter adapter = new SqlDataAdapter(select, this.sqlConnection))
                {
                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseSqlConnect();
            }

        }

        public object GetScalarValue(System.Data.SqlClient.SqlCommand sqlCommand)
        {                       
            object result = null;            
            try
            {
                this.OpenSqlConnect();
                result = sqlCommand.ExecuteScalar();
                // ExecuteScalar gives null for no rows and DBNull.Value for a SQL NULL; mapping
                // both to null means that SELECT MAX(Id) on an empty table returns null.
                if (result == DBNull.Value) result = null;               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseSqlConnect();
            }            
            return result;
        } 
        public string TestConnectionString(string connectionString)
        {
           // Returns an empty string when the connection opens, otherwise the exception message;
           // IsConnectDB is not touched.
           string result = "";
           try
           {
               using (SqlConnection conn = new SqlConnection(connectionString))
               {
                   conn.Open();
                   conn.Close();
               }              
           }
           catch (Exception ex)
           {
               result = ex.Message;
           }    
           return result;          
        }

        /// <summary>
        /// A malformed connection string throws inside the try, so it also ends with IsConnectDB
        /// false.
        /// </summary>
        public bool TestConnectionString()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(Models.Config.ConnectionString))
                {
                    conn.Open();
                    conn.Close();
                    IsConnectDB = true;
                    return IsConnectDB;
                }
            }
            catch (Exception)
            {
                IsConnectDB = false;
                return IsConnectDB;
            }
        }   
       
    }

}
