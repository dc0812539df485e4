using Microsoft.VisualBasic;
using Models;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;

namespace Services
{
    public class JM_EDIServiceSQLite : IJM_EDIServiceSQLite
    {

        private IUnitOfWorkSQLite unitOfWorkSQLite;

        public JM_EDIServiceSQLite(IUnitOfWorkSQLite unitOfWorkSQLite)
        {
            this.unitOfWorkSQLite = unitOfWorkSQLite;
        }

        public JM_EDIServiceSQLite()
        {
            unitOfWorkSQLite = new UnitOfWorkSQLite();
        }

        //***************************

        public IResult<DataTable> SQLite_SQL_Table(string sqlat, string par1)
        {
            IResult<DataTable> result = new Result<DataTable>();
            try
            {
                SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(sqlat, par1), unitOfWorkSQLite._sqlConnect);
                result.Item = unitOfWorkSQLite.GetTableSelectItems(sQLiteCommand);
                return result;
            }
            catch (Exception exception)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
        }

        public IResult<bool> SQLite_SQL_CreateBase(string baseFile)
        {
            IResult<bool> result = new Result<bool>();
            try
            {
                File.Create(baseFile).Close();
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection(string.Concat("Data Source=", baseFile)))
                {
                    sQLiteConnection.Open();
                    SQLiteCommand sQLiteCommand = sQLiteConnection.CreateCommand();
                    sQLiteCommand.CommandText = "CREATE TABLE IF NOT EXISTS DocTable1(\r\nDocId INTEGER PRIMARY KEY AUTOINCREMENT,\r\nDocOpis NVARCHAR(100) NOT NULL UNIQUE,\r\nDocIlosc FLOAT(8),\r\nDocTyp NVARCHAR(10),\r\nDocIloscZad FLOAT(8),\r\nDocDoEksportu BOOL,\r\nCreatedAt TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL,\r\nDocIsCC INTEGER default 0)";
                    sQLiteCommand.ExecuteNonQuery();
                    sQLiteCommand.CommandText = "CREATE TABLE Table1(\r\n  KodKreskowy NVARCHAR(25) NOT NULL, \r\n  Nazwa NVARCHAR(60), \r\n  CenaPC FLOAT(8), \r\n  CenaPC2 FLOAT(8), \r\n  IloscPC FLOAT(8), \r\n  Indeks NVARCHAR(40), \r\n  Jednostka NVARCHAR(10), \r\n  CenaZaJednostke NVARCHAR(14), \r\n  Gramatura NVARCHAR(10), \r\n  Dzielnik FLOAT(8), \r\n  CONSTRAINT [] PRIMARY KEY (KodKreskowy)) WITHOUT ROWID;";
                    sQLiteCommand.ExecuteNonQuery();
                    sQLiteCommand.CommandText = "CREATE TABLE [Table2] (\r\n  [Id1] BIGINT(8), \r\n  [KodKreskowy1] NVARCHAR(25), \r\n  [Ilosc] FLOAT(8), \r\n  [DocId1] BIGINT(8), \r\n  [Table2Id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, \r\n  [IloscZad] FLOAT(8))";
                    sQLiteCommand.ExecuteNonQuery();
                    sQLiteCommand.CommandText = "CREATE TABLE [TowAlias] (\r\n  [KodAlias] NVARCHAR(25) NOT NULL, \r\n  [Kod] NVARCHAR(25) NOT NULL, \r\n  CONSTRAINT [] PRIMARY KEY ([KodAlias]))";
                    sQLiteCommand.ExecuteNonQuery();
                    sQLiteCommand.CommandText = "CREATE TABLE [Table1Info] (\r\n  [Parametr_Name] NVARCHAR(20), \r\n  [Wartosc] NVARCHAR(5000), \r\n  CONSTRAINT [] PRIMARY KEY ([Parametr_Name]))";
                    sQLiteCommand.ExecuteNonQuery();
                    result.Item = true;
                    return result;
                }
            }
            catch (Exception exception)
            {
                if (File.Exists(baseFile)) File.Delete(baseFile);
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
        }

        public IResult<int> SQLite_SQL_Execute(string sqlat, string par1)
        {
            IResult<int> result = new Result<int>();
            try
            {
                SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(sqlat, par1), unitOfWorkSQLite._sqlConnect);
                result.Item = unitOfWorkSQLite.GetExecuteNonQuery(sQLiteCommand);
                return result;
            }
            catch (Exception exception)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
        }

        public IResult<int> SQLite_SaveTowary(DataTable towary, DataTable kody, int good, int nogood, string dodatkowy, int opcja, bool? IsWinshopFormat = default(bool?), bool? IsSpecialForShopper = default(bool?), bool? IsSpecialForShopperWithTandem = default(bool?))
        {
            IResult<int> result = new Result<int>();
            try
            {
                unitOfWorkSQLite.OpenSqlConnect();
                unitOfWorkSQLite.BeginTransaction();
                new SQLiteCommand("DROP TABLE Table1", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                unitOfWorkSQLite.BeginTransaction();
                new SQLiteCommand("CREATE TABLE [Table1] (\r\n  [KodKreskowy] NVARCHAR(25) NOT NULL,\r\n  [Nazwa] NVARCHAR(60), \r\n  [CenaPC] FLOAT(8), \r\n  [CenaPC2] FLOAT(8), \r\n  [IloscPC] FLOAT(8), \r\n  [Indeks] NVARCHAR(40), \r\n  [Jednostka] NVARCHAR(10), \r\n  [CenaZaJednostke] NVARCHAR(14), \r\n  [Gramatura] NVARCHAR(10), \r\n  [Dzielnik] FLOAT(8), \r\n  CONSTRAINT[] PRIMARY KEY([KodKreskowy])) WITHOUT ROWID;", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                unitOfWorkSQLite.BeginTransaction();
                new SQLiteCommand("DROP TABLE TowAlias", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                unitOfWorkSQLite.BeginTransaction();
                new SQLiteCommand("CREATE TABLE [TowAlias] (\r\n  [KodAlias] NVARCHAR(25) NOT NULL, \r\n  [Kod] NVARCHAR(25) NOT NULL, \r\n  CONSTRAINT [] PRIMARY KEY ([KodAlias])) WITHOUT ROWID;", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                new SQLiteCommand("vacuum", unitOfWorkSQLite._sqlConnect).ExecuteNonQuery();
                IResult<bool> result3 = SQLite_SendProductUpdateTimeStemp();
                result3 = SQLite_SendDocTypes();
                result3 = SQLite_SendLabel();
                result3 = SQLite_SendLabelWeight();
                result3 = SQLite_SendWeightFormats();
                unitOfWorkSQLite.BeginTransaction();
                SQLiteCommand sQLiteCommand = new SQLiteCommand("INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka, @CenaZaJednostke, @Gramatura, @Dzielnik)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                sQLiteCommand.Parameters.Add("@KodKreskowy", DbType.String);
                sQLiteCommand.Parameters.Add("@Nazwa", DbType.String);
                sQLiteCommand.Parameters.Add("@CenaPC", DbType.Decimal);
                sQLiteCommand.Parameters.Add("@CenaPC2", DbType.Decimal);
                sQLiteCommand.Parameters.Add("@IloscPC", DbType.Decimal);
                sQLiteCommand.Parameters.Add("@Indeks", DbType.String);
                sQLiteCommand.Parameters.Add("@Jednostka", DbType.String);
                sQLiteCommand.Parameters.Add("@CenaZaJednostke", DbType.String);
                sQLiteCommand.Parameters.Add("@Gramatura", DbType.String);
                sQLiteCommand.Parameters.Add("@Dzielnik", DbType.Decimal);
                sQLiteCommand.Prepare();
                SQLiteCommand sQLiteCommand2 = new SQLiteCommand("INSERT INTO TowAlias (KodAlias, Kod) VALUES (@KodAlias, @Kod)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                sQLiteCommand2.Parameters.Add("@KodAlias", DbType.String);
                sQLiteCommand2.Parameters.Add("@Kod", DbType.String);
                sQLiteCommand2.Prepare();
                int num = 0;
                try
                {
                    if (towary != null && towary.Rows.Count > 0)
                    {
                        // Rows are read by position up to row[7]; tables with fewer columns (RMS,
                        // Subiekt GT: Kod, Nazwa, CenaEw, CenaDet, StanMag) leave the rest empty.
                        while (towary.Columns.Count < 8) towary.Columns.Add();
                        var JM2params = 0;
                        if (towary.Columns.Contains("JM2Nazwa"))
                        {
                            if (Config.ParPcMarket7_ProductSecondUnit == "1")
                            {
                                JM2params = 1;
                            }
                            else if (Config.ParPcMarket7_ProductSecondUnit == "2")
                            {
                                JM2params = 2;
                            }
                        }
                        int num2 = 0;
                        foreach (DataRow row in towary.Rows)
                        {
                            num2++;
                            sQLiteCommand.Parameters[0].Value = row[0];
                            sQLiteCommand.Parameters[1].Value = row[1];
                            sQLiteCommand.Parameters[2].Value = row[2];
                            sQLiteCommand.Parameters[3].Value = row[3];
                            sQLiteCommand.Parameters[4].Value = row[4];
                            sQLiteCommand.Parameters[5].Value = row[5];

                            if (JM2params == 0)
                            {
                                sQLiteCommand.Parameters[6].Value = row[6];
                            }
                            else if (JM2params == 1 && towary.Columns.Contains("JM2Nazwa") && row["JM2Nazwa"] != DBNull.Value && row[6] != DBNull.Value && row[7] != DBNull.Value)
                            {
                                if (row[7] is decimal && ((decimal)row[7]) != decimal.Zero)
                                {
                                    sQLiteCommand.Parameters[6].Value = $"{row[6]}|{row["JM2Nazwa"]}";
                                }
                                else
                                {
                                    sQLiteCommand.Parameters[6].Value = row[6];
                                }
                            }
                            else
                            {
                                sQLiteCommand.Parameters[6].Value = row[6];
                            }

                            if (IsWinshopFormat != null && (bool)IsWinshopFormat)
                            {
                                sQLiteCommand.Parameters[7].Value = row["CenaZaJednostke"];
                            }

                            else
                            {
                                sQLiteCommand.Parameters[9].Value = row[7];
                            }

                            if (IsSpecialForShopper != null && (bool)IsSpecialForShopper)
                            {
                                sQLiteCommand.Parameters[8].Value = row["IleWKodzie"].ToString();
                            }

                            if (IsSpecialForShopperWithTandem != null && (bool)IsSpecialForShopperWithTandem)
                            {
                                sQLiteCommand.Parameters[7].Value = row["KodOpakowania"];
                            }

                            try
                            {
                                num = 0;
                                num = sQLiteCommand.ExecuteNonQuery();
                            }
                            catch (Exception ttt)
                            {
                                Logs log = new Logs()
                                {
                                    LOG_Description = "Błąd zapisu towaru ( " + ttt.Message.ToString() + " ) '" + row[0].ToString() + "'  '" + row[1].ToString() + "' '" + row[2].ToString() + "' '" + row[3].ToString() + "' '" + row[4].ToString() + "'"
                                };
                                HelperMethodsService.SaveLog(log);
                                try { sQLiteCommand.Reset(); } catch { }
                            }
                            if (num == 0)
                            {
                                nogood++;
                            }
                            else
                            {
                                good++;
                            }
                        }
                    }
                    if (kody != null && kody.Rows.Count > 0) //Kody zastępcze
                    {
                        int num3 = 0;
                        foreach (DataRow row2 in kody.Rows)
                        {
                            bool dozapisu = false;
                            if (opcja == 1)
                            {
                                dozapisu = true;
                            }
                            else
                            {
                                if ((string)row2[0] != (string)row2[1])
                                {
                                    dozapisu = true;
                                }
                            }
                            if (dozapisu == true)
                            {
                                num3++;
                                sQLiteCommand2.Parameters[0].Value = row2[0];
                                sQLiteCommand2.Parameters[1].Value = row2[1];
                                if (sQLiteCommand2.ExecuteNonQuery() == 0)
                                {
                                    nogood++;
                                }
                                else
                                {
                                    good++;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    dodatkowy = ex.Message.ToString();
                }
                if (dodatkowy == "")
                {
                    unitOfWorkSQLite.CommitTransaction();
                    Config.MobileUpdateOKQty = good;
                    Config.MobileUpdateNOQty = nogood;
                    result.Item = 1;
                    return result;
                }
                unitOfWorkSQLite.RollbackTransaction();
                result.MessageM = new MessageM();
                result.MessageM.Text = dodatkowy;
                result.MessageM.TypeMessage = TypeMessageEnum.Exception;
                return result;
            }


            catch (Exception exception2)
            {
                unitOfWorkSQLite.RollbackTransaction();
                result.MessageM = new MessageM(ExceptionService.GetException(exception2), TypeMessageEnum.Exception);
                return result;
            }
            finally
            {
                unitOfWorkSQLite.CloseSqlConnect();
            }
        }



        public IResult<int> SQLite_SaveTowaryOnlyStartOrFinish(bool Par_Start, bool Par_Update, bool Par_Finish, DataTable towary, DataTable kody, int good, int nogood, string dodatkowy, int opcja)
        {
            IResult<int> result = new Result<int>();
            try
            {
                unitOfWorkSQLite.OpenSqlConnect();

                if (Par_Start == true)
                {
                    unitOfWorkSQLite.BeginTransaction();
                    new SQLiteCommand("DROP TABLE Table1", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                    unitOfWorkSQLite.BeginTransaction();
                    new SQLiteCommand("CREATE TABLE [Table1] (\r\n  [KodKreskowy] NVARCHAR(25) NOT NULL,\r\n  [Nazwa] NVARCHAR(60), \r\n  [CenaPC] FLOAT(8), \r\n  [CenaPC2] FLOAT(8), \r\n  [IloscPC] FLOAT(8), \r\n  [Indeks] NVARCHAR(40), \r\n  [Jednostka] NVARCHAR(10), \r\n  [CenaZaJednostke] NVARCHAR(14), \r\n  [Gramatura] NVARCHAR(10), \r\n  [Dzielnik] FLOAT(8), \r\n  CONSTRAINT[] PRIMARY KEY([KodKreskowy])) WITHOUT ROWID;", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                    unitOfWorkSQLite.BeginTransaction();
                    new SQLiteCommand("DROP TABLE TowAlias", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                    unitOfWorkSQLite.BeginTransaction();
                    new SQLiteCommand("CREATE TABLE [TowAlias] (\r\n  [KodAlias] NVARCHAR(25) NOT NULL, \r\n  [Kod] NVARCHAR(25) NOT NULL, \r\n  CONSTRAINT [] PRIMARY KEY ([KodAlias])) WITHOUT ROWID;", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                    new SQLiteCommand("vacuum", unitOfWorkSQLite._sqlConnect).ExecuteNonQuery();
                }
                if (Par_Finish == true)
                {
                    IResult<bool> result3 = SQLite_SendProductUpdateTimeStemp();
                    result3 = SQLite_SendDocTypes();
                    result3 = SQLite_SendLabel();
                    result3 = SQLite_SendLabelWeight();
                    result3 = SQLite_SendWeightFormats();
                }

                if (Par_Update == true)
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand sQLiteCommand = new SQLiteCommand("INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka, @CenaZaJednostke, @Gramatura, @Dzielnik)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                    sQLiteCommand.Parameters.Add("@KodKreskowy", DbType.String);
                    sQLiteCommand.Parameters.Add("@Nazwa", DbType.String);
                    sQLiteCommand.Parameters.Add("@CenaPC", DbType.Decimal);
                    sQLiteCommand.Parameters.Add("@CenaPC2", DbType.Decimal);
                    sQLiteCommand.Parameters.Add("@IloscPC", DbType.Decimal);
                    sQLiteCommand.Parameters.Add("@Indeks", DbType.String);
                    sQLiteCommand.Parameters.Add("@Jednostka", DbType.String);
                    sQLiteCommand.Parameters.Add("@CenaZaJednostke", DbType.String);
                    sQLiteCommand.Parameters.Add("@Gramatura", DbType.String);
                    sQLiteCommand.Parameters.Add("@Dzielnik", DbType.Decimal);
                    sQLiteCommand.Prepare();
                    SQLiteCommand sQLiteCommand2 = new SQLiteCommand("INSERT INTO TowAlias (KodAlias, Kod) VALUES (@KodAlias, @Kod)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                    sQLiteCommand2.Parameters.Add("@KodAlias", DbType.String);
                    sQLiteCommand2.Parameters.Add("@Kod", DbType.String);
                    sQLiteCommand2.Prepare();
                    int num = 0;
                    try
                    {
                        if (towary != null && towary.Rows.Count > 0)
                        {
                            int num2 = 0;
                            foreach (DataRow row in towary.Rows)
                            {
                                num2++;
                                sQLiteCommand.Parameters[0].Value = row[0];
                                sQLiteCommand.Parameters[1].Value = row[1];
                                sQLiteCommand.Parameters[2].Value = row[2];
                                sQLiteCommand.Parameters[3].Value = row[3];
                                sQLiteCommand.Parameters[4].Value = row[4];
                                sQLiteCommand.Parameters[5].Value = row[5];
                                sQLiteCommand.Parameters[6].Value = row[6];
                                sQLiteCommand.Parameters[9].Value = row[7];

                                try
                                {
                                    num = 0;
                                    num = sQLiteCommand.ExecuteNonQuery();
                                }
                                catch (Exception ttt)
                                {
                                    Logs log = new Logs()
                                    {
                                        LOG_Description = "Błąd zapisu towaru ( " + ttt.Message.ToString() + " ) '" + row[0].ToString() + "'  '" + row[1].ToString() + "' '" + row[2].ToString() + "' '" + row[3].ToString() + "' '" + row[4].ToString() + "'"
                                    };
                                    HelperMethodsService.SaveLog(log);
                                    try { sQLiteCommand.Reset(); } catch { }
                                }
                                if (num == 0)
                                {
                                    nogood++;
                                }
                                else
                                {
                                    good++;
                                }
                            }
                        }
                        if (kody != null && kody.Rows.Count > 0) //Kody zastępcze
                        {
                            int num3 = 0;
                            foreach (DataRow row2 in kody.Rows)
                            {
                                bool dozapisu = false;
                                if (opcja == 1)
                                {
                                    dozapisu = true;
                                }
                                else
                                {
                                    if ((string)row2[0] != (string)row2[1])
                                    {
                                        dozapisu = true;
                                    }
                                }
                                if (dozapisu == true)
                                {
                                    num3++;
                                    sQLiteCommand2.Parameters[0].Value = row2[0];
                                    sQLiteCommand2.Parameters[1].Value = row2[1];
                                    if (sQLiteCommand2.ExecuteNonQuery() == 0)
                                    {
                                        nogood++;
                                    }
                                    else
                                    {
                                        good++;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dodatkowy = ex.Message.ToString();
                    }
                    if (dodatkowy == "")
                    {
                        unitOfWorkSQLite.CommitTransaction();
                        Config.MobileUpdateOKQty = good;
                        Config.MobileUpdateNOQty = nogood;
                        result.Item = 1;
                    }
                    else
                    {
                        unitOfWorkSQLite.RollbackTransaction();
                        result.MessageM = new MessageM();
                        result.MessageM.Text = dodatkowy;
                        result.MessageM.TypeMessage = TypeMessageEnum.Exception;
                    }
                }
                if (result.MessageM == null) result.Item = 1;
                return result;
            }
            catch (Exception exception2)
            {
                unitOfWorkSQLite.RollbackTransaction();
                result.MessageM = new MessageM(ExceptionService.GetException(exception2), TypeMessageEnum.Exception);
                return result;
            }
            finally
            {
                unitOfWorkSQLite.CloseSqlConnect();
            }

        }

        //***************************************
        public IResult<bool> SQLite_SendDocTypes()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_doctype_xml";
            string value = "";
            if (!string.IsNullOrEmpty(Config.Par14_DocTypes_XML))
            {
                value = "";
                value = Config.Par14_DocTypes_XML;
                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand sQLiteCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    sQLiteCommand.Prepare();
                    sQLiteCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(sQLiteCommand))
                    {
                        sQLiteDataAdapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand2 = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand2.Prepare();
                        sQLiteCommand2.Parameters[0].Value = parname;
                        sQLiteCommand2.Parameters[1].Value = value;
                        sQLiteCommand2.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand3 = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand3.Prepare();
                        sQLiteCommand3.Parameters[0].Value = parname;
                        sQLiteCommand3.Parameters[1].Value = value;
                        sQLiteCommand3.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    return result;
                }
                catch (Exception tt)
                {
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {tt.Message.ToString()} )"
                    };
                    HelperMethodsService.SaveLog(log);
                    return result;
                }
            }
            else
            {
                return result;
            }
        }

        public IResult<bool> SQLite_SendProductUpdateTimeStemp()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_last_product";
            try
            {
                unitOfWorkSQLite.BeginTransaction();
                SQLiteCommand sQLiteCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                {
                    Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                };
                sQLiteCommand.Prepare();
                sQLiteCommand.Parameters[0].Value = parname;
                using (SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(sQLiteCommand))
                {
                    sQLiteDataAdapter.Fill(dataTable);
                }
                unitOfWorkSQLite.CommitTransaction();
                if (dataTable != null && dataTable.Rows.Count == 0)
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand sQLiteCommand2 = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    sQLiteCommand2.Prepare();
                    sQLiteCommand2.Parameters[0].Value = parname;
                    sQLiteCommand2.Parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sQLiteCommand2.ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                }
                if (dataTable != null && dataTable.Rows.Count == 1)
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand sQLiteCommand3 = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    sQLiteCommand3.Prepare();
                    sQLiteCommand3.Parameters[0].Value = parname;
                    sQLiteCommand3.Parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sQLiteCommand3.ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                }
                return result;
            }
            catch (Exception tt)
            {
                Logs log = new Logs()
                {
                    LOG_Description = "Błąd zapisu parametru:" + parname + $"( {tt.Message.ToString()} )"
                };
                HelperMethodsService.SaveLog(log);
                return result;
            }
        }

        public IResult<bool> SQLite_SendLabel()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_label1";
            var value = "";
            var path1 = AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\info_label1.prn";
            var path = AppDomain.CurrentDomain.BaseDirectory + "info_label1.prn";
            if (!File.Exists(path1) && File.Exists(path))
            {
                File.Move(path, path1);
            }
            if (File.Exists(path1))
            {
                value = "";
                value = File.ReadAllText(path1);

                if (Config.Par_ZPL_Change_To_CI28 == true)
                {
                    value = ZPLChangeService.ChangeZPL(value);
                }

                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand sQLiteCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    sQLiteCommand.Prepare();
                    sQLiteCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(sQLiteCommand))
                    {
                        sQLiteDataAdapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand2 = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand2.Prepare();
                        sQLiteCommand2.Parameters[0].Value = parname;
                        sQLiteCommand2.Parameters[1].Value = value;
                        sQLiteCommand2.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand3 = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand3.Prepare();
                        sQLiteCommand3.Parameters[0].Value = parname;
                        sQLiteCommand3.Parameters[1].Value = value;
                        sQLiteCommand3.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                }
                catch (Exception tt)
                {
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {tt.Message.ToString()} )"
                    };
                    HelperMethodsService.SaveLog(log);
                }
            }
            return result;
        }

        public IResult<bool> SQLite_SendLabelWeight()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_label1_weight";
            var value = "";
            var path = AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\info_label1_weight.prn";
            if (File.Exists(path))
            {
                value = "";
                value = File.ReadAllText(path);

                if (Config.Par_ZPL_Change_To_CI28 == true)
                {
                    value = ZPLChangeService.ChangeZPL(value);
                }

                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand sQLiteCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    sQLiteCommand.Prepare();
                    sQLiteCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(sQLiteCommand))
                    {
                        sQLiteDataAdapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand2 = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand2.Prepare();
                        sQLiteCommand2.Parameters[0].Value = parname;
                        sQLiteCommand2.Parameters[1].Value = value;
                        sQLiteCommand2.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand3 = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand3.Prepare();
                        sQLiteCommand3.Parameters[0].Value = parname;
                        sQLiteCommand3.Parameters[1].Value = value;
                        sQLiteCommand3.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                }
                catch (Exception tt)
                {
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {tt.Message.ToString()} )"
                    };
                    HelperMethodsService.SaveLog(log);
                }
            }
            return result;
        }

        public IResult<bool> SQLite_SendWeightFormats()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_weight_formats";
            string value = "";
            var path = AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\info_weight_formats.txt";

            if (File.Exists(path))
            {
                value = "";
                value = File.ReadAllText(path);

                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand sQLiteCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    sQLiteCommand.Prepare();
                    sQLiteCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(sQLiteCommand))
                    {
                        sQLiteDataAdapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand2 = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand2.Prepare();
                        sQLiteCommand2.Parameters[0].Value = parname;
                        sQLiteCommand2.Parameters[1].Value = value;
                        sQLiteCommand2.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand sQLiteCommand3 = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        sQLiteCommand3.Prepare();
                        sQLiteCommand3.Parameters[0].Value = parname;
                        sQLiteCommand3.Parameters[1].Value = value;
                        sQLiteCommand3.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                }
                catch (Exception tt)
                {
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {tt.Message.ToString()} )"
                    };
                    HelperMethodsService.SaveLog(log);
                }
            }
            return result;
        }
    }

}
