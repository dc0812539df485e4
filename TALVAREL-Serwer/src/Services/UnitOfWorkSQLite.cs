/*
 * Wraps one SQLite connection built from Models.Config.ConnectionStringSQLite, with an optional
 * transaction, and fills DataTables or runs non-query commands. There is no reachability flag
 * here: open and close depend only on the connection state, and each query method opens before it
 * runs and closes in its finally block.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Models;
using Services;

namespace Services
{
    public class UnitOfWorkSQLite: IUnitOfWorkSQLite
    {
        private SQLiteConnection sqlConnect;
        private SQLiteTransaction sqlTransaction;
        private string _InfoMessage;

        public UnitOfWorkSQLite()
        {
            // With an empty configured string, sqlConnect stays null and every open, close or
            // transaction call throws a NullReferenceException.
            if (!String.IsNullOrEmpty(Models.Config.ConnectionStringSQLite))
			{
                this.sqlConnect = new SQLiteConnection(Models.Config.ConnectionStringSQLite);
			}      
        }

        public SQLiteConnection _sqlConnect
        {
            get
            {
                return sqlConnect;
            }
        }

        public void OpenSqlConnect()
        {
            if (this.sqlConnect.State == ConnectionState.Closed)
            {
                this.sqlConnect.Open();
            }
        }

        public void CloseSqlConnect()
        {
            // Closes whenever the state is Open, whether or not a transaction was begun on the
            // connection.
            if (this.sqlConnect.State == ConnectionState.Open)
            {
                this.sqlConnect.Close();
            }
        }
        #region SqLiteTransaction
        public string InfoMessage
        {
            get { return _InfoMessage; }
        }

        public SQLiteTransaction SqlTransaction
        {
            get { return sqlTransaction; }
        }

        public void BeginTransaction()
		{
			// SQLiteConnection.BeginTransaction needs an open connection, so OpenSqlConnect comes
			// first.
			this.sqlTransaction = this.sqlConnect.BeginTransaction();
		}
        public void CommitTransaction()
        {
            if (this.sqlTransaction != null)
                this.sqlTransaction.Commit();
        }
        public void RollbackTransaction()
        {
            if (this.sqlTransaction != null)
                this.sqlTransaction.Rollback();
        }

		#endregion

		public System.Data.DataTable GetTableSelectItems(System.Data.SQLite.SQLiteCommand sqlCommand)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                this.OpenSqlConnect();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sqlCommand))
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

        public int GetExecuteNonQuery(System.Data.SQLite.SQLiteCommand sqlCommand)
        {   
            try
            {              
                // Opens and closes the command's own connection, not sqlConnect, so the command
                // must already have one; the value returned is the count of rows the statement
                // changed.
                sqlCommand.Connection.Open();               
                return sqlCommand.ExecuteNonQuery();                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sqlCommand.Connection.Close();
            }
            
        }
    }   
}
