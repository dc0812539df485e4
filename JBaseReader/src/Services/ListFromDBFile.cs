using JBaseReader.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JBaseReader.Services
{   
  public class ListFromDBFile<T>
  {
    public string ConnectionString;
    public string SqlCommand;
    public string FileName;
    public string CharSplit;
    public bool IsHeaderLine;
    //If in file is more data then in instance of class - Fieldlist must be created
    public List<FieldInFile> FieldsList;
    /// <summary>Stored all the lines from file </summary>
    public List<String> LineList;
    public DataTable DataTableFromDB;
    /// <summary>All errors during processing</summary>
    public List<String> Errors;

    /// <summary>
    /// Init of ListFromDBFile
    /// </summary>
    /// <param name="fieldsList">If in file is more data then in instance of class -  Fieldlist must be created</param>
    public ListFromDBFile(List<FieldInFile> fieldsList, String connectionString, String sqlCommand)
    {
      ConnectionString = connectionString;
      SqlCommand = sqlCommand;
      FieldsList = fieldsList;
      Errors = new List<String>();
    }

    /// <summary> Init of ListFromDBFile </summary>
    public ListFromDBFile(String connectionString, String sqlCommand)
    {
      ConnectionString = connectionString;
      SqlCommand = sqlCommand;
      FieldsList = null;
      Errors = new List<String>();
    }

    /// <summary> Convert row from DataTable in Object </summary>
    /// <param name="row">Row of data from DataTable</param>
    private T RowToObject(DataRow row)
    {
      // T needs a public parameterless constructor, since the instance is created before the null
      // row check.
      T item = (T)Activator.CreateInstance(typeof(T));
      object valueInRow = null;
      PropertyInfo currentProperty = null;

      if (row == null) return default(T);

      try
      {
        var properties = typeof(T).GetProperties();
        foreach (var prop in properties)
        {
          currentProperty = prop; //In case of later error tracking
          var field = FieldsList?.FirstOrDefault(o => o.Name == prop.Name); //In case of csv file no fields are defined
          IndexAttribute index = prop.GetCustomAttributes().OfType<IndexAttribute>().FirstOrDefault();
          NameAttribute name = prop.GetCustomAttributes().OfType<NameAttribute>().FirstOrDefault();
          // A property is mapped only if it has a Name attribute, an Index above zero, or an entry
          // in FieldsList; all other properties keep their default values.
          var isMapped = field != null || index?.Index > 0 || !String.IsNullOrEmpty(name?.Name);


          if (isMapped)
          {
            var propertyType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
            if (Nullable.GetUnderlyingType(prop.PropertyType.GetType()) == null)
            {
              // Priority is Name attribute, then Index, then the FieldsList header, so a named
              // property ignores its Index.
              if (!String.IsNullOrEmpty(name?.Name))
              {
                valueInRow = row[name.Name];
              }
              else if (index?.Index > 0)
              {
                // Index is 1-based, so [Index(1)] reads column 0.
                valueInRow = row[index.Index - 1];
              }
              else if (field != null)
              {
                valueInRow = row[field.HeaderInFile];
              }

              // A DBNull or missing value sets the property to null, which fails for a
              // non-nullable value type and ends up in Errors.
              if (valueInRow != null && valueInRow != DBNull.Value)
              {
                // ChangeType targets the underlying type, so an int? property receives a boxed int
                // converted from the column value.
                prop.SetValue(item, Convert.ChangeType(valueInRow, propertyType));
              }
              else
              {
                prop.SetValue(item, null);
              }

            }
          }
        }

        return item;
      }
      catch (Exception e)
      {
        // The first failing property ends the whole row, and the row is reported once with its
        // values joined by semicolons.
        var line = valueInRow == null || valueInRow == DBNull.Value ? "Null" : valueInRow.ToString();
        Errors.Add("Error: " + e.Message + " Row: " + String.Join(";", row.ItemArray) + " ValueName: " + currentProperty?.Name + " Value: " + line);
        return default(T);
      }

    }

    /// <summary> Get Objects list from DataTable </summary>
    public List<T> GetListFromDB()
    {
      var items = new List<T>();
      GetDataTable();

      // Rows that fail conversion come back as default(T) and are skipped below; for a value type
      // T this check never filters anything.
      foreach (DataRow row in DataTableFromDB.Rows)
      {
        var item = RowToObject(row);
        if (item != null) items.Add(item);
      }


      return items;
    }

    /// <summary> Load Text file in LineList </summary>
    private void GetLineList()
    {
      LineList = File.ReadAllLines(FileName).ToList();
    }

    private void GetDataTable()
    {
      // The field is only assigned after Fill succeeds.
      var table = new DataTable();
      // Create the OleDbCommand and OleDbConnection objects.
      OleDbConnection objCmdConn = null;

      try
      {
        objCmdConn = new OleDbConnection() { ConnectionString = ConnectionString };
        objCmdConn.Open();
        var adapter = new OleDbDataAdapter(new OleDbCommand(SqlCommand, objCmdConn));
        // The builder attaches to the adapter on construction; Fill itself needs only the select
        // command.
        new OleDbCommandBuilder(adapter);
        adapter.Fill(table);
        DataTableFromDB = table;
        objCmdConn.Close();
      }
      catch (Exception ex)
      {
        if (objCmdConn != null)
        {
          objCmdConn.Close();
        }

        // throw ex resets the stack trace to this line.
        throw ex;
      }

    }


  }
}
