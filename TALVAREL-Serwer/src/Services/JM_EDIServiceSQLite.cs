/*
 * Builds and maintains a SQLite database of products, alternate barcodes, documents and named
 * settings, and runs ad hoc SQL against it. Every method except SQLite_SQL_CreateBase works
 * through one shared unit of work that holds the connection and the current transaction. A full
 * product load drops and recreates Table1 and TowAlias, compacts the file, and writes the
 * timestamp, document types, label templates and weight formats into Table1Info. It then inserts
 * all product and alias rows in one transaction, counting successes and failures and publishing
 * the totals to Config. The Send methods never open the connection themselves, so the caller must
 * open it first, as both save methods do.
 */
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
    /// <summary>
    /// Each public method wraps its result in an IResult; failures come back as an exception
    /// MessageM or are only logged, and are not rethrown.
    /// </summary>
    public class JM_EDIServiceSQLite : IJM_EDIServiceSQLite
    {

        /// <summary>
        /// Shared by every method for its connection (_sqlConnect) and transaction
        /// (SqlTransaction), so the Begin/Commit pairs in one method affect the state the next
        /// method sees.
        /// </summary>
        private IUnitOfWorkSQLite unitOfWorkSQLite;

        /// <summary>
        /// Takes an existing unit of work, so this service can share a connection and transaction
        /// with other code.
        /// </summary>
        public JM_EDIServiceSQLite(IUnitOfWorkSQLite unitOfWorkSQLite)
        {
            this.unitOfWorkSQLite = unitOfWorkSQLite;
        }

        /// <summary>
        /// Creates its own UnitOfWorkSQLite when no unit of work is supplied.
        /// </summary>
        public JM_EDIServiceSQLite()
        {
            unitOfWorkSQLite = new UnitOfWorkSQLite();
        }

        //***************************

        public IResult<DataTable> SQLite_SQL_Table(string sql, string par1)
        {
            // Runs a SELECT whose text is built by placing par1 into the {0} slot of sql, and
            // returns the rows as a DataTable through the unit of work.
            IResult<DataTable> result = new Result<DataTable>();
            try
            {
                // string.Format substitutes par1 textually; for example sql "select * from Table1
                // where KodKreskowy = '{0}'" with par1 "123" becomes "... = '123'". A literal
                // brace in sql must be doubled, or Format throws and the catch below turns that
                // into a message.
                SQLiteCommand command = new SQLiteCommand(string.Format(sql, par1), unitOfWorkSQLite._sqlConnect);
                result.Item = unitOfWorkSQLite.GetTableSelectItems(command);
                return result;
            }
            catch (Exception exception)
            {
                // On any failure Item stays null and the caller gets only the formatted exception
                // text.
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
        }

        /// <summary>
        /// Creates a fresh database file at baseFile with the five tables the rest of this class
        /// reads and writes, using its own connection rather than the shared unit of work.
        /// </summary>
        public IResult<bool> SQLite_SQL_CreateBase(string baseFile)
        {
            IResult<bool> result = new Result<bool>();
            try
            {
                // File.Create makes an empty file, truncating any existing one, and the handle is
                // closed at once so SQLite can open the zero-length file as a new empty database.
                File.Create(baseFile).Close();
                using (SQLiteConnection connection = new SQLiteConnection(string.Concat("Data Source=", baseFile)))
                {
                    connection.Open();
                    SQLiteCommand command = connection.CreateCommand();
                    // Document headers: DocOpis is unique, and CreatedAt fills itself with the
                    // insert time.
                    command.CommandText = "CREATE TABLE IF NOT EXISTS DocTable1(\r\nDocId INTEGER PRIMARY KEY AUTOINCREMENT,\r\nDocOpis NVARCHAR(100) NOT NULL UNIQUE,\r\nDocIlosc FLOAT(8),\r\nDocTyp NVARCHAR(10),\r\nDocIloscZad FLOAT(8),\r\nDocDoEksportu BOOL,\r\nCreatedAt TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL,\r\nDocIsCC INTEGER default 0)";
                    command.ExecuteNonQuery();
                    // Product table keyed by barcode; WITHOUT ROWID stores rows in key order. Its
                    // columns must match the INSERT used by the save methods.
                    command.CommandText = "CREATE TABLE Table1(\r\n  KodKreskowy NVARCHAR(25) NOT NULL, \r\n  Nazwa NVARCHAR(60), \r\n  CenaPC FLOAT(8), \r\n  CenaPC2 FLOAT(8), \r\n  IloscPC FLOAT(8), \r\n  Indeks NVARCHAR(40), \r\n  Jednostka NVARCHAR(10), \r\n  CenaZaJednostke NVARCHAR(14), \r\n  Gramatura NVARCHAR(10), \r\n  Dzielnik FLOAT(8), \r\n  CONSTRAINT [] PRIMARY KEY (KodKreskowy)) WITHOUT ROWID;";
                    command.ExecuteNonQuery();
                    // Document lines: DocId1 and KodKreskowy1 link a quantity to a document and a
                    // product, and Table2Id is the row's own key.
                    command.CommandText = "CREATE TABLE [Table2] (\r\n  [Id1] BIGINT(8), \r\n  [KodKreskowy1] NVARCHAR(25), \r\n  [Ilosc] FLOAT(8), \r\n  [DocId1] BIGINT(8), \r\n  [Table2Id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, \r\n  [IloscZad] FLOAT(8))";
                    command.ExecuteNonQuery();
                    // Maps an alternate barcode (KodAlias, unique) to a main product code (Kod).
                    command.CommandText = "CREATE TABLE [TowAlias] (\r\n  [KodAlias] NVARCHAR(25) NOT NULL, \r\n  [Kod] NVARCHAR(25) NOT NULL, \r\n  CONSTRAINT [] PRIMARY KEY ([KodAlias]))";
                    command.ExecuteNonQuery();
                    // Named settings, one row per Parametr_Name, which the Send methods fill with
                    // an insert or an update.
                    command.CommandText = "CREATE TABLE [Table1Info] (\r\n  [Parametr_Name] NVARCHAR(20), \r\n  [Wartosc] NVARCHAR(5000), \r\n  CONSTRAINT [] PRIMARY KEY ([Parametr_Name]))";
                    command.ExecuteNonQuery();
                    // Item becomes true only after all five CREATE statements have succeeded.
                    result.Item = true;
                    return result;
                }
            }
            catch (Exception exception)
            {
                // The partly built file is deleted so a failed creation does not leave a database
                // with only some tables.
                if (File.Exists(baseFile)) File.Delete(baseFile);
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
        }

        /// <summary>
        /// Runs a non-query built the same way as SQLite_SQL_Table, with par1 placed into {0}, and
        /// returns the affected-row count from the unit of work.
        /// </summary>
        public IResult<int> SQLite_SQL_Execute(string sql, string par1)
        {
            IResult<int> result = new Result<int>();
            try
            {
                SQLiteCommand command = new SQLiteCommand(string.Format(sql, par1), unitOfWorkSQLite._sqlConnect);
                // The count comes from the unit of work; on an exception Item stays 0 and MessageM
                // holds the error.
                result.Item = unitOfWorkSQLite.GetExecuteNonQuery(command);
                return result;
            }
            catch (Exception exception)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
        }

        /// <summary>
        /// Replaces the whole product catalogue: it clears and recreates Table1 and TowAlias,
        /// refreshes the Table1Info settings, then inserts every product and alias row in one
        /// transaction. good and nogood are starting counts that are added to and stored in Config
        /// on success. On success Item is 1; otherwise MessageM holds the error, and the optional
        /// flags change how some columns are filled.
        /// </summary>
        public IResult<int> SQLite_SaveTowary(DataTable towary, DataTable kody, int good, int nogood, string dodatkowy, int opcja, bool? IsWinshopFormat = default(bool?), bool? IsSpecialForShopper = default(bool?), bool? IsSpecialForShopperWithTandem = default(bool?))
        {
            IResult<int> result = new Result<int>();
            try
            {
                // The connection is opened here and closed in finally, so the Send calls below run
                // on an open connection.
                unitOfWorkSQLite.OpenSqlConnect();
                unitOfWorkSQLite.BeginTransaction();
                // Each DDL step is committed on its own before the inserts start. If the insert
                // transaction later rolls back, the tables stay recreated and empty; the old rows
                // do not come back.
                new SQLiteCommand("DROP TABLE Table1", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                // Table1 is recreated with the same columns and key as in SQLite_SQL_CreateBase,
                // so the INSERT below matches it.
                unitOfWorkSQLite.BeginTransaction();
                new SQLiteCommand("CREATE TABLE [Table1] (\r\n  [KodKreskowy] NVARCHAR(25) NOT NULL,\r\n  [Nazwa] NVARCHAR(60), \r\n  [CenaPC] FLOAT(8), \r\n  [CenaPC2] FLOAT(8), \r\n  [IloscPC] FLOAT(8), \r\n  [Indeks] NVARCHAR(40), \r\n  [Jednostka] NVARCHAR(10), \r\n  [CenaZaJednostke] NVARCHAR(14), \r\n  [Gramatura] NVARCHAR(10), \r\n  [Dzielnik] FLOAT(8), \r\n  CONSTRAINT[] PRIMARY KEY([KodKreskowy])) WITHOUT ROWID;", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                unitOfWorkSQLite.BeginTransaction();
                new SQLiteCommand("DROP TABLE TowAlias", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                unitOfWorkSQLite.BeginTransaction();
                new SQLiteCommand("CREATE TABLE [TowAlias] (\r\n  [KodAlias] NVARCHAR(25) NOT NULL, \r\n  [Kod] NVARCHAR(25) NOT NULL, \r\n  CONSTRAINT [] PRIMARY KEY ([KodAlias])) WITHOUT ROWID;", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction).ExecuteNonQuery();
                unitOfWorkSQLite.CommitTransaction();
                // VACUUM cannot run inside a transaction in SQLite, so it runs with no
                // transaction, after the commits above, to reclaim the space of the dropped
                // tables.
                new SQLiteCommand("vacuum", unitOfWorkSQLite._sqlConnect).ExecuteNonQuery();
                // These write settings rows before the insert transaction begins. Each one commits
                // on its own and logs its own errors, so a failure there does not stop the product
                // load.
                SQLite_SendProductUpdateTimeStamp();
                SQLite_SendDocTypes();
                SQLite_SendLabel();
                SQLite_SendLabelWeight();
                SQLite_SendWeightFormats();
                // One transaction covers every product and alias insert, so the commit or rollback
                // below applies to the whole batch.
                unitOfWorkSQLite.BeginTransaction();
                // Parameter indexes used below: 0 KodKreskowy, 1 Nazwa, 2 CenaPC, 3 CenaPC2, 4
                // IloscPC, 5 Indeks, 6 Jednostka, 7 CenaZaJednostke, 8 Gramatura, 9 Dzielnik.
                SQLiteCommand insertProduct = new SQLiteCommand("INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka, @CenaZaJednostke, @Gramatura, @Dzielnik)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                insertProduct.Parameters.Add("@KodKreskowy", DbType.String);
                insertProduct.Parameters.Add("@Nazwa", DbType.String);
                insertProduct.Parameters.Add("@CenaPC", DbType.Decimal);
                insertProduct.Parameters.Add("@CenaPC2", DbType.Decimal);
                insertProduct.Parameters.Add("@IloscPC", DbType.Decimal);
                insertProduct.Parameters.Add("@Indeks", DbType.String);
                insertProduct.Parameters.Add("@Jednostka", DbType.String);
                insertProduct.Parameters.Add("@CenaZaJednostke", DbType.String);
                insertProduct.Parameters.Add("@Gramatura", DbType.String);
                insertProduct.Parameters.Add("@Dzielnik", DbType.Decimal);
                // Both commands are prepared once and reused for each row, only their parameter
                // values changing.
                insertProduct.Prepare();
                SQLiteCommand insertAlias = new SQLiteCommand("INSERT INTO TowAlias (KodAlias, Kod) VALUES (@KodAlias, @Kod)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                insertAlias.Parameters.Add("@KodAlias", DbType.String);
                insertAlias.Parameters.Add("@Kod", DbType.String);
                insertAlias.Prepare();
                // Shared by the product loop; it is reset to 0 before each execute, so a row whose
                // insert throws counts as a failure.
                int affected = 0;
                try
                {
                    if (towary != null && towary.Rows.Count > 0)
                    {
                        // Rows are read by position up to row[7]; tables with fewer columns (RMS,
                        // Subiekt GT: Kod, Nazwa, CenaEw, CenaDet, StanMag) leave the rest empty.
                        while (towary.Columns.Count < 8) towary.Columns.Add();
                        // 0 writes the plain unit; 1 may join a second unit name into Jednostka.
                        // The second unit is used only when the source has a JM2Nazwa column and
                        // the setting is "1"; "2" sets 2, which falls through to the plain unit
                        // below.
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
                        // Each product row is inserted separately, so one bad row is logged and
                        // counted without ending the loop.
                        foreach (DataRow row in towary.Rows)
                        {
                            // Columns are taken by position, so the source table's column order
                            // must match the parameter order above.
                            insertProduct.Parameters[0].Value = row[0];
                            insertProduct.Parameters[1].Value = row[1];
                            insertProduct.Parameters[2].Value = row[2];
                            insertProduct.Parameters[3].Value = row[3];
                            insertProduct.Parameters[4].Value = row[4];
                            insertProduct.Parameters[5].Value = row[5];

                            // In mode 1 the second unit is used only when JM2Nazwa, row[6] and
                            // row[7] are all present.
                            if (JM2params == 0)
                            {
                                insertProduct.Parameters[6].Value = row[6];
                            }
                            else if (JM2params == 1 && towary.Columns.Contains("JM2Nazwa") && row["JM2Nazwa"] != DBNull.Value && row[6] != DBNull.Value && row[7] != DBNull.Value)
                            {
                                // The join applies only when row[7] is a non-zero decimal. For
                                // example row[6] "szt", JM2Nazwa "kg" and row[7] 2.5m give
                                // Jednostka "szt|kg"; with row[7] 0m or a non-decimal value it
                                // stays "szt".
                                if (row[7] is decimal && ((decimal)row[7]) != decimal.Zero)
                                {
                                    insertProduct.Parameters[6].Value = $"{row[6]}|{row["JM2Nazwa"]}";
                                }
                                else
                                {
                                    insertProduct.Parameters[6].Value = row[6];
                                }
                            }
                            else
                            {
                                insertProduct.Parameters[6].Value = row[6];
                            }

                            // Winshop-format sources take the unit price from the column named
                            // CenaZaJednostke. Other sources send row[7] to Dzielnik instead.
                            if (IsWinshopFormat != null && (bool)IsWinshopFormat)
                            {
                                insertProduct.Parameters[7].Value = row["CenaZaJednostke"];
                            }

                            else
                            {
                                // Position 7 of the source row holds the divisor, which is why it
                                // goes to parameter 9 and not 7.
                                insertProduct.Parameters[9].Value = row[7];
                            }

                            // Shopper sources fill Gramatura from the IleWKodzie column as text;
                            // that column must exist when the flag is set.
                            if (IsSpecialForShopper != null && (bool)IsSpecialForShopper)
                            {
                                insertProduct.Parameters[8].Value = row["IleWKodzie"].ToString();
                            }

                            // Runs after the Winshop branch, so with both flags set KodOpakowania
                            // overrides the CenaZaJednostke value in parameter 7.
                            if (IsSpecialForShopperWithTandem != null && (bool)IsSpecialForShopperWithTandem)
                            {
                                insertProduct.Parameters[7].Value = row["KodOpakowania"];
                            }

                            // A failed insert, such as a duplicate barcode breaking the primary
                            // key, is caught per row so the transaction continues with the next
                            // product.
                            try
                            {
                                affected = 0;
                                affected = insertProduct.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                Logs log = new Logs()
                                {
                                    LOG_Description = "Błąd zapisu towaru ( " + ex.Message + " ) '" + row[0].ToString() + "'  '" + row[1].ToString() + "' '" + row[2].ToString() + "' '" + row[3].ToString() + "' '" + row[4].ToString() + "'"
                                };
                                HelperMethodsService.SaveLog(log);
                                // Reset clears the command's state after the failure so it can run
                                // again for the next row; an error from Reset itself is ignored.
                                try { insertProduct.Reset(); } catch { }
                            }
                            // Example: with good 0 and nogood 0 passed in and three rows, one of
                            // which repeats a barcode, the loop ends with good 2 and nogood 1.
                            if (affected == 0)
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
                        foreach (DataRow aliasRow in kody.Rows)
                        {
                            // With opcja 1 every alias row is written; otherwise rows whose alias
                            // equals the main code are skipped. For example ("590123", "590123")
                            // is skipped and ("590124", "590123") is written.
                            bool dozapisu = false;
                            if (opcja == 1)
                            {
                                dozapisu = true;
                            }
                            else
                            {
                                // The direct string casts throw on a DBNull cell. That exception,
                                // like any failed alias insert, is not caught per row, so it
                                // reaches the catch below and the whole batch rolls back.
                                if ((string)aliasRow[0] != (string)aliasRow[1])
                                {
                                    dozapisu = true;
                                }
                            }
                            if (dozapisu == true)
                            {
                                insertAlias.Parameters[0].Value = aliasRow[0];
                                insertAlias.Parameters[1].Value = aliasRow[1];
                                // Alias outcomes go into the same good and nogood counters as
                                // products.
                                if (insertAlias.ExecuteNonQuery() == 0)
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
                    // Any exception that escapes the loops is kept as the message, which sends the
                    // method down the rollback path.
                    dodatkowy = ex.Message;
                }
                // The batch commits only when dodatkowy is still the empty string; a non-empty
                // value passed in by the caller also leads to rollback.
                if (dodatkowy == "")
                {
                    unitOfWorkSQLite.CommitTransaction();
                    // The totals are published to Config only on a committed load.
                    Config.MobileUpdateOKQty = good;
                    Config.MobileUpdateNOQty = nogood;
                    result.Item = 1;
                    return result;
                }
                // The rollback removes every inserted product and alias row, but not the earlier
                // drop and recreate, so Table1 and TowAlias end up empty.
                unitOfWorkSQLite.RollbackTransaction();
                result.MessageM = new MessageM();
                result.MessageM.Text = dodatkowy;
                result.MessageM.TypeMessage = TypeMessageEnum.Exception;
                return result;
            }


            catch (Exception exception)
            {
                // Reached for failures outside the insert loops, such as a failing DROP, CREATE or
                // VACUUM; the rollback goes through the unit of work whatever state it holds.
                unitOfWorkSQLite.RollbackTransaction();
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
            finally
            {
                // The connection is always closed, so each call to this method opens and closes
                // its own session.
                unitOfWorkSQLite.CloseSqlConnect();
            }
        }



        /// <summary>
        /// Splits SQLite_SaveTowary into steps chosen by flags, so a load can be sent in several
        /// calls. The steps run in the order start (drop, recreate, vacuum), finish (settings
        /// rows), update (insert rows), whichever flags are set. The update step only maps columns
        /// by position: it has no column padding, no second unit and no format flags.
        /// </summary>
        public IResult<int> SQLite_SaveTowaryOnlyStartOrFinish(bool Par_Start, bool Par_Update, bool Par_Finish, DataTable towary, DataTable kody, int good, int nogood, string dodatkowy, int opcja)
        {
            IResult<int> result = new Result<int>();
            try
            {
                unitOfWorkSQLite.OpenSqlConnect();

                // Same reset as in SQLite_SaveTowary; each step commits on its own, so a later
                // failure does not restore the old tables.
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
                    // Runs outside any transaction because SQLite will not VACUUM inside one.
                    new SQLiteCommand("vacuum", unitOfWorkSQLite._sqlConnect).ExecuteNonQuery();
                }
                // The settings rows are written even when this call carries no product rows, so a
                // final call with only Par_Finish set refreshes them.
                if (Par_Finish == true)
                {
                    SQLite_SendProductUpdateTimeStamp();
                    SQLite_SendDocTypes();
                    SQLite_SendLabel();
                    SQLite_SendLabelWeight();
                    SQLite_SendWeightFormats();
                }

                // Each update call inserts its own batch in its own transaction, so separate
                // chunks commit or roll back separately.
                if (Par_Update == true)
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand insertProduct = new SQLiteCommand("INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka, @CenaZaJednostke, @Gramatura, @Dzielnik)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                    insertProduct.Parameters.Add("@KodKreskowy", DbType.String);
                    insertProduct.Parameters.Add("@Nazwa", DbType.String);
                    insertProduct.Parameters.Add("@CenaPC", DbType.Decimal);
                    insertProduct.Parameters.Add("@CenaPC2", DbType.Decimal);
                    insertProduct.Parameters.Add("@IloscPC", DbType.Decimal);
                    insertProduct.Parameters.Add("@Indeks", DbType.String);
                    insertProduct.Parameters.Add("@Jednostka", DbType.String);
                    insertProduct.Parameters.Add("@CenaZaJednostke", DbType.String);
                    insertProduct.Parameters.Add("@Gramatura", DbType.String);
                    insertProduct.Parameters.Add("@Dzielnik", DbType.Decimal);
                    insertProduct.Prepare();
                    SQLiteCommand insertAlias = new SQLiteCommand("INSERT INTO TowAlias (KodAlias, Kod) VALUES (@KodAlias, @Kod)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction);
                    insertAlias.Parameters.Add("@KodAlias", DbType.String);
                    insertAlias.Parameters.Add("@Kod", DbType.String);
                    insertAlias.Prepare();
                    int affected = 0;
                    try
                    {
                        if (towary != null && towary.Rows.Count > 0)
                        {
                            // The source table is not padded here, so each row must already have
                            // at least eight columns. A missing column throws outside the per-row
                            // try and rolls back this batch through the catch below.
                            foreach (DataRow row in towary.Rows)
                            {
                                insertProduct.Parameters[0].Value = row[0];
                                insertProduct.Parameters[1].Value = row[1];
                                insertProduct.Parameters[2].Value = row[2];
                                insertProduct.Parameters[3].Value = row[3];
                                insertProduct.Parameters[4].Value = row[4];
                                insertProduct.Parameters[5].Value = row[5];
                                insertProduct.Parameters[6].Value = row[6];
                                // As in the default path of SQLite_SaveTowary, row[7] is the
                                // divisor and goes to Dzielnik.
                                insertProduct.Parameters[9].Value = row[7];

                                try
                                {
                                    affected = 0;
                                    affected = insertProduct.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    Logs log = new Logs()
                                    {
                                        LOG_Description = "Błąd zapisu towaru ( " + ex.Message + " ) '" + row[0].ToString() + "'  '" + row[1].ToString() + "' '" + row[2].ToString() + "' '" + row[3].ToString() + "' '" + row[4].ToString() + "'"
                                    };
                                    HelperMethodsService.SaveLog(log);
                                    try { insertProduct.Reset(); } catch { }
                                }
                                if (affected == 0)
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
                            foreach (DataRow aliasRow in kody.Rows)
                            {
                                // Same alias rule as in SQLite_SaveTowary: opcja 1 writes all
                                // rows, any other value skips rows whose alias equals the main
                                // code.
                                bool dozapisu = false;
                                if (opcja == 1)
                                {
                                    dozapisu = true;
                                }
                                else
                                {
                                    if ((string)aliasRow[0] != (string)aliasRow[1])
                                    {
                                        dozapisu = true;
                                    }
                                }
                                if (dozapisu == true)
                                {
                                    insertAlias.Parameters[0].Value = aliasRow[0];
                                    insertAlias.Parameters[1].Value = aliasRow[1];
                                    if (insertAlias.ExecuteNonQuery() == 0)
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
                        dodatkowy = ex.Message;
                    }
                    // As before, the batch commits only when dodatkowy is still the empty string;
                    // otherwise it rolls back and the text becomes the error message.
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
                // Item becomes 1 whenever no error message was set, which covers calls that only
                // start or finish, with Par_Update false.
                if (result.MessageM == null) result.Item = 1;
                return result;
            }
            catch (Exception exception)
            {
                // Catches failures in the start or finish steps, or before the insert transaction,
                // and reports them as an exception message.
                unitOfWorkSQLite.RollbackTransaction();
                result.MessageM = new MessageM(ExceptionService.GetException(exception), TypeMessageEnum.Exception);
                return result;
            }
            finally
            {
                // Closed in every case, so each stage call is self-contained.
                unitOfWorkSQLite.CloseSqlConnect();
            }

        }

        //***************************************
        public IResult<bool> SQLite_SendDocTypes()
        {
            // Stores the document-type XML from Config under info_doctype_xml in Table1Info,
            // inserting the row if it is absent and updating it if present. It uses the already
            // open shared connection, and failures are only logged, not returned.
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_doctype_xml";
            string value = "";
            // With no XML configured nothing is written, and any existing info_doctype_xml row
            // keeps its earlier value.
            if (!string.IsNullOrEmpty(Config.Par14_DocTypes_XML))
            {
                value = Config.Par14_DocTypes_XML;
                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    // The lookup runs in its own short transaction and decides between the INSERT
                    // and the UPDATE below.
                    SQLiteCommand selectCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    selectCommand.Prepare();
                    selectCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand))
                    {
                        adapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    // No row yet, so insert one; the Parametr_Name key means at most one row can
                    // match.
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand insertCommand = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        insertCommand.Prepare();
                        insertCommand.Parameters[0].Value = parname;
                        insertCommand.Parameters[1].Value = value;
                        insertCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    // An existing row is overwritten with the current XML.
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand updateCommand = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        updateCommand.Prepare();
                        updateCommand.Parameters[0].Value = parname;
                        updateCommand.Parameters[1].Value = value;
                        updateCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    // The error is logged with the parameter name, and the caller still gets a
                    // result with no message.
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {ex.Message} )"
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

        /// <summary>
        /// Records the time of the current product load under info_last_product in Table1Info,
        /// using the same select-then-insert-or-update steps as SQLite_SendDocTypes. It is always
        /// written, with no condition on Config.
        /// </summary>
        public IResult<bool> SQLite_SendProductUpdateTimeStamp()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_last_product";
            try
            {
                unitOfWorkSQLite.BeginTransaction();
                SQLiteCommand selectCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                {
                    Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                };
                selectCommand.Prepare();
                selectCommand.Parameters[0].Value = parname;
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand))
                {
                    adapter.Fill(dataTable);
                }
                unitOfWorkSQLite.CommitTransaction();
                if (dataTable != null && dataTable.Rows.Count == 0)
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand insertCommand = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    insertCommand.Prepare();
                    insertCommand.Parameters[0].Value = parname;
                    // The value is local time as text in the form yyyy-MM-dd HH:mm:ss, read
                    // separately for the insert and the update, so the two branches never share
                    // one reading.
                    insertCommand.Parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    insertCommand.ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                }
                if (dataTable != null && dataTable.Rows.Count == 1)
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand updateCommand = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    updateCommand.Prepare();
                    updateCommand.Parameters[0].Value = parname;
                    updateCommand.Parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    updateCommand.ExecuteNonQuery();
                    unitOfWorkSQLite.CommitTransaction();
                }
                return result;
            }
            catch (Exception ex)
            {
                Logs log = new Logs()
                {
                    LOG_Description = "Błąd zapisu parametru:" + parname + $"( {ex.Message} )"
                };
                HelperMethodsService.SaveLog(log);
                return result;
            }
        }

        /// <summary>
        /// Loads the label template file and stores its full text under info_label1 in Table1Info,
        /// optionally converted by ZPLChangeService first. It does nothing when no template file is
        /// found.
        /// </summary>
        public IResult<bool> SQLite_SendLabel()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_label1";
            var value = "";
            var path1 = AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\info_label1.prn";
            var path = AppDomain.CurrentDomain.BaseDirectory + "info_label1.prn";
            // A template left in the application folder is moved into UserFiles the first time it
            // is found there, and UserFiles is used from then on. An existing UserFiles copy takes
            // precedence, and the old file is then left in place.
            if (!File.Exists(path1) && File.Exists(path))
            {
                File.Move(path, path1);
            }
            if (File.Exists(path1))
            {
                value = File.ReadAllText(path1);

                // The conversion is applied to the text stored in the database, not to the file on
                // disk.
                if (Config.Par_ZPL_Change_To_CI28 == true)
                {
                    value = ZPLChangeService.ChangeZPL(value);
                }

                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand selectCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    selectCommand.Prepare();
                    selectCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand))
                    {
                        adapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand insertCommand = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        insertCommand.Prepare();
                        insertCommand.Parameters[0].Value = parname;
                        insertCommand.Parameters[1].Value = value;
                        insertCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand updateCommand = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        updateCommand.Prepare();
                        updateCommand.Parameters[0].Value = parname;
                        updateCommand.Parameters[1].Value = value;
                        updateCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                }
                catch (Exception ex)
                {
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {ex.Message} )"
                    };
                    HelperMethodsService.SaveLog(log);
                }
            }
            return result;
        }

        /// <summary>
        /// Same as SQLite_SendLabel for the weight-label template, stored under info_label1_weight.
        /// It reads only the UserFiles copy, with no move from the application folder.
        /// </summary>
        public IResult<bool> SQLite_SendLabelWeight()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_label1_weight";
            var value = "";
            // When this file is missing the method returns at once and any stored
            // info_label1_weight row is left unchanged.
            var path = AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\info_label1_weight.prn";
            if (File.Exists(path))
            {
                value = File.ReadAllText(path);

                if (Config.Par_ZPL_Change_To_CI28 == true)
                {
                    value = ZPLChangeService.ChangeZPL(value);
                }

                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand selectCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    selectCommand.Prepare();
                    selectCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand))
                    {
                        adapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand insertCommand = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        insertCommand.Prepare();
                        insertCommand.Parameters[0].Value = parname;
                        insertCommand.Parameters[1].Value = value;
                        insertCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand updateCommand = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        updateCommand.Prepare();
                        updateCommand.Parameters[0].Value = parname;
                        updateCommand.Parameters[1].Value = value;
                        updateCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                }
                catch (Exception ex)
                {
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {ex.Message} )"
                    };
                    HelperMethodsService.SaveLog(log);
                }
            }
            return result;
        }

        /// <summary>
        /// Stores the text of info_weight_formats.txt from UserFiles under the parameter of the
        /// same name, unchanged and with no ZPL conversion, using the same insert-or-update steps
        /// as the other Send methods.
        /// </summary>
        public IResult<bool> SQLite_SendWeightFormats()
        {
            IResult<bool> result = new Result<bool>();
            DataTable dataTable = new DataTable();
            string parname = "info_weight_formats";
            string value = "";
            var path = AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\info_weight_formats.txt";

            if (File.Exists(path))
            {
                // The whole file is read as one string and stored as one Wartosc value.
                value = File.ReadAllText(path);

                try
                {
                    unitOfWorkSQLite.BeginTransaction();
                    SQLiteCommand selectCommand = new SQLiteCommand("select Wartosc from Table1Info where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                    {
                        Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                    };
                    selectCommand.Prepare();
                    selectCommand.Parameters[0].Value = parname;
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand))
                    {
                        adapter.Fill(dataTable);
                    }
                    unitOfWorkSQLite.CommitTransaction();
                    if (dataTable != null && dataTable.Rows.Count == 0)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand insertCommand = new SQLiteCommand("INSERT INTO Table1Info (Parametr_Name, Wartosc) VALUES (@Parametr_Name, @Wartosc)", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        insertCommand.Prepare();
                        insertCommand.Parameters[0].Value = parname;
                        insertCommand.Parameters[1].Value = value;
                        insertCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitOfWorkSQLite.BeginTransaction();
                        SQLiteCommand updateCommand = new SQLiteCommand("UPDATE Table1Info SET Wartosc = @Wartosc Where Parametr_Name = @Parametr_Name", unitOfWorkSQLite._sqlConnect, unitOfWorkSQLite.SqlTransaction)
                        {
                            Parameters = { { "@Parametr_Name", DbType.String }, { "@Wartosc", DbType.String } }
                        };
                        updateCommand.Prepare();
                        updateCommand.Parameters[0].Value = parname;
                        updateCommand.Parameters[1].Value = value;
                        updateCommand.ExecuteNonQuery();
                        unitOfWorkSQLite.CommitTransaction();
                    }
                }
                catch (Exception ex)
                {
                    Logs log = new Logs()
                    {
                        LOG_Description = "Błąd zapisu parametru:" + parname + $"( {ex.Message} )"
                    };
                    HelperMethodsService.SaveLog(log);
                }
            }
            return result;
        }
    }

}
