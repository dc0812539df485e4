/*
 * Tests an OLE DB connection string by opening and immediately closing a connection.
 */
using System;
using System.Data.OleDb;


namespace JBaseReader.Services
{
  public class BaseConnectTest
  {
    /// <summary>
    /// Never returns false: a failed open or close ends in a rethrown exception.
    /// </summary>
    public Boolean ConnectionTest(String connectionString)
    {
      OleDbConnection objCmdConn = null;

      try
      {
          objCmdConn = new OleDbConnection() { ConnectionString = connectionString };
          objCmdConn.Open();
          objCmdConn.Close();
        return true;
      }
      catch (Exception ex)
      {
        if (objCmdConn != null)
        {
          objCmdConn.Close();
        }

        throw ex;
      }
    }
  }
}
