/*
 * Sends the documents marked for export in the terminal's SQLite database to SQL Server through
 * the JR_DODAJ_DOKUMENT and JR_DODAJ_POZYCJA stored procedures, then clears their export flag.
 * GetDocIdFromDocTableForEwidST reads and may narrow the header list, builds one SqlConnection for
 * the run, and reads each document's lines joined with Table1. For each document,
 * JR_Dodaj_Dokument opens that connection, begins a transaction, adds the header and calls
 * JR_Dodaj_Pozycje for the lines. It commits only when all succeed and always closes the
 * connection. The flag is cleared only after a commit, and CylaVanFrmMain.Par10_pobranych_plikow
 * counts those documents.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using Models;
using System.Windows.Forms;
using CylaVan;
using CylaVan.GUI;

namespace Services
{
    /// <summary>
    /// /Class pobiera dokumenty do eksportu i wysyla do bazy SQL
    /// </summary>
    public class ExportDocToEwidSTMSSQL
    {
        private UnitOfWorkSQLite unitOfWorkSQLite;
        /// <summary>
        /// Set anew for each document by JR_Dodaj_Dokument and read by JR_Dodaj_Pozycje, so
        /// positions can only be sent between its BeginTransaction and Commit.
        /// </summary>
        private SqlTransaction sqlTransaction;
        private IJM_EDIServiceSQLite jm_ediServiceSQLite;
        SystemTypesExchange systemTypesExchange = new SystemTypesExchange();

        /// <summary>
        /// Created once per run before the document loop; JR_Dodaj_Dokument opens it and closes it
        /// again for each document.
        /// </summary>
        private SqlConnection sqlConnection;

        /// <summary>
        /// Inserts the document header and all its positions in one SQL Server transaction on
        /// sqlConnection, then commits. It returns the new document id, or a MessageM if anything
        /// fails, in which case nothing is committed.
        /// </summary>
        private IResult<int> JR_Dodaj_Dokument(DataRow rowDocHead, DataTable tableDocPoz)
        {
            IResult<int> result = new Result<int>();//mssql version

            try
            {
                // Year and date come from the local clock at send time, not from the terminal
                // document.
                string v_D_ROK = DateTime.Now.ToString("yyyy");
                DateTime v_D_DATA = DateTime.Now;
                string v_D_OPIS = rowDocHead["Nazwa"].ToString();

                // Uses the raw Nazwa, not the cleaned one. "A#B#C" sends A as Atr5, B as Atr4 and
                // C as Atr1; fewer than three parts throw at the Atr1 line, after the transaction
                // has begun, so the catch rolls it back.
                string[] v_head = v_D_OPIS.Split('#');//Nazwa: Magazyn: Termin: Rodzaj inwentaryzacji:

                // Cleared first so that, if Open or BeginTransaction throws, the catch does not
                // roll back the previous document's committed transaction.
                sqlTransaction = null;
                sqlConnection.Open();
                sqlTransaction = sqlConnection.BeginTransaction();

                string v_query1 = @"[dbo].[JR_DODAJ_DOKUMENT]";
                SqlCommand cmd = new SqlCommand(v_query1, sqlConnection, sqlTransaction);

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@v_D_TYP", 1);
                cmd.Parameters.AddWithValue("@v_D_OD_ID", 1);
                cmd.Parameters.AddWithValue("@v_D_ROK", v_D_ROK);
                cmd.Parameters.AddWithValue("@v_D_DATA", v_D_DATA);
                cmd.Parameters.AddWithValue("@v_D_U_ID", 0);
                cmd.Parameters.AddWithValue("@v_D_OPIS", v_D_OPIS);
                cmd.Parameters.AddWithValue("@Atr1", v_head[2]);
                cmd.Parameters.AddWithValue("@Atr2", "");
                cmd.Parameters.AddWithValue("@Atr3", "");
                cmd.Parameters.AddWithValue("@Atr4", v_head[1]);
                cmd.Parameters.AddWithValue("@Atr5", v_head[0]);

                // Receives the new document id, which is passed on to every position.
                SqlParameter outPutParameter = cmd.Parameters.Add("@@v_id_dok", SqlDbType.Int);
                outPutParameter.Direction = ParameterDirection.Output;
                // Holds the procedure's return code; only 0 is treated as success.
                SqlParameter returnParameter = cmd.Parameters.Add("@Result", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;

                cmd.ExecuteNonQuery();

                if (returnParameter.Value == null || returnParameter.Value == DBNull.Value || (int)returnParameter.Value != 0)
                {
                    result.MessageM = new MessageM();
                    result.MessageM.Text = "Return " + v_query1 + " error";
                    // A null return code gives a plain Message type; any other code is mapped
                    // through GetTypeMessage.
                    result.MessageM.TypeMessage = (returnParameter.Value == null || returnParameter.Value == DBNull.Value) ? TypeMessageEnum.Message : result.GetTypeMessage((int)returnParameter.Value);
                    return result;
                }

                result.Item = Convert.ToInt32(outPutParameter.Value);//dokId
                // Positions run on the same connection and transaction, so one failing position
                // discards the header as well.
                IResult<int> docPoz = JR_Dodaj_Pozycje(tableDocPoz, result.Item, rowDocHead);
                if (docPoz.MessageM != null)
                {
                    sqlTransaction.Rollback();
                    result.MessageM = docPoz.MessageM;
                    return result;
                }

                // Reached only when the header and every position have succeeded.
                sqlTransaction.Commit();
                return result; //dok id
            }
            catch (Exception ex)
            {
                // Null when the exception came before BeginTransaction, for example from Open.
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                result.MessageM = new MessageM(ex.Message, TypeMessageEnum.Exception);
                return result;
            }
            finally
            {
                // Runs on every path, so the next document's Open starts from a closed connection;
                // Open on an open connection would throw.
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Sends each position through JR_DODAJ_POZYCJA, reusing one command and its parameters. It
        /// relies on sqlTransaction having been set by the caller. Item counts the
        /// positions sent, and the first failure stops the loop without rolling back, which is left
        /// to the caller.
        /// </summary>
        private IResult<int> JR_Dodaj_Pozycje(DataTable tableDocPoz, int docId, DataRow rowDocHead)
        {
            IResult<int> result = new Result<int>();//mssql version
            string v_sqlqueryProcedure = "";
            try
            {
                v_sqlqueryProcedure = "[dbo].[JR_DODAJ_POZYCJA]";
                // One command serves every position; only the parameter values change per row.
                SqlCommand cmd = new SqlCommand(v_sqlqueryProcedure, sqlConnection, sqlTransaction);

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter v_id_dok = cmd.Parameters.Add("@id_dok", SqlDbType.BigInt);
                SqlParameter v_KODKRESKOWY = cmd.Parameters.Add("@KOD_KRESKOWY", SqlDbType.NVarChar, 30);
                SqlParameter v_NAZWA = cmd.Parameters.Add("NAZWA", SqlDbType.NVarChar, 150);
                SqlParameter v_ILOSC = cmd.Parameters.Add("ILOSC", SqlDbType.Decimal, 8);
                SqlParameter v_ILOSC_SPIS = cmd.Parameters.Add("ILOSC_SPIS", SqlDbType.Decimal, 8);
                SqlParameter v_LOKALIZACJA = cmd.Parameters.Add("@LOKALIZACJA", SqlDbType.NVarChar, 20);
                SqlParameter v_LOKALIZACJA_SPIS = cmd.Parameters.Add("@LOKALIZACJA_SPIS", SqlDbType.NVarChar, 20);
                SqlParameter v_DATA_SPIS = cmd.Parameters.Add("@DATA_SPIS", SqlDbType.DateTime);
                SqlParameter v_KOMENTARZ = cmd.Parameters.Add("@KOMENTARZ", SqlDbType.NVarChar);
                SqlParameter v_U_ID = cmd.Parameters.Add("@v_D_U_ID", SqlDbType.Int);

                SqlParameter outPutParameter = cmd.Parameters.Add("@@v_id_poz", SqlDbType.Int);
                outPutParameter.Direction = ParameterDirection.Output;
                SqlParameter outPutParameter2 = cmd.Parameters.Add("@@v_id_poz_spis", SqlDbType.Int);
                outPutParameter2.Direction = ParameterDirection.Output;
                SqlParameter returnParameter = cmd.Parameters.Add("@Result", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;

                // An empty table sends nothing and returns Item 0 with no message, so the caller
                // commits a header with no positions.
                foreach (DataRow rowDocPoz in tableDocPoz.Rows)
                {
                    string v_D_OPIS = rowDocHead["Nazwa"].ToString();

                    // Recomputed for each row from the same header; part 0 becomes the location
                    // stamped on every position.
                    string[] v_head = v_D_OPIS.Split('#');//Nazwa: Magazyn: Termin: Rodzaj inwentaryzacji:
                    string v_Au_Loc = v_head[0];

                    v_id_dok.Value = docId;
                    v_KODKRESKOWY.Value = rowDocPoz["KodKreskowy1"].ToString();
                    // The LEFT JOIN in the caller leaves the Table1 columns null for codes missing
                    // there; they become DBNull, or 0 for IloscZad.
                    v_NAZWA.Value = rowDocPoz.IsNull("Nazwa") ? (object)DBNull.Value : rowDocPoz["Nazwa"].ToString();
                    v_ILOSC.Value = rowDocPoz.IsNull("IloscZad") ? decimal.Zero : decimal.Parse(rowDocPoz["IloscZad"].ToString());
                    // Ilosc has no null check, and a value that decimal.Parse rejects in the
                    // current culture ends in the catch below.
                    v_ILOSC_SPIS.Value = decimal.Parse(rowDocPoz["Ilosc"].ToString());
                    v_LOKALIZACJA.Value = rowDocPoz.IsNull("CenaZaJednostke") ? (object)DBNull.Value : rowDocPoz["CenaZaJednostke"].ToString();
                    v_LOKALIZACJA_SPIS.Value = v_Au_Loc;
                    // Each position is stamped with the time it is sent.
                    v_DATA_SPIS.Value = DateTime.Now;
                    v_KOMENTARZ.Value = "";
                    v_U_ID.Value = 0;//mobile = 0

                    cmd.ExecuteNonQuery();
                    if (returnParameter.Value == null || returnParameter.Value == DBNull.Value || (int)returnParameter.Value != 0)
                    {
                        result.MessageM = new MessageM();
                        result.MessageM.Text = "Błąd w przesłaniu pozycji "+ v_sqlqueryProcedure + " kod " + rowDocPoz["KodKreskowy1"].ToString() + " return = 1 (Brak pozycji w kartotece PC)";
                        result.MessageM.TypeMessage = (returnParameter.Value == null || returnParameter.Value == DBNull.Value) ? TypeMessageEnum.Message : result.GetTypeMessage((int)returnParameter.Value);
                        return result;
                    }
                    // A position fails only when both output ids are null; for example, v_id_poz
                    // null with v_id_poz_spis set to 7 still counts.
                    if (outPutParameter.Value == null || outPutParameter.Value == DBNull.Value)
                    { 
                        if (outPutParameter2.Value == null || outPutParameter2.Value == DBNull.Value)
                        {
                            result.MessageM = new MessageM();
                            result.MessageM.Text = "Błąd w przesłaniu pozycji " + v_sqlqueryProcedure + " kod " + rowDocPoz["KodKreskowy1"].ToString() + " v_id_poz = null and v_id_poz_spis = null";
                            result.MessageM.TypeMessage = (returnParameter.Value == null || returnParameter.Value == DBNull.Value) ? TypeMessageEnum.Message : result.GetTypeMessage((int)returnParameter.Value);
                            return result;
                        }
                    }
                    // Counts positions accepted so far; it is returned even on failure, next to
                    // the MessageM.
                    result.Item++;
                }
                return result;
            }
            catch (Exception ex)
            {
                // No rollback here; JR_Dodaj_Dokument rolls back when it sees the MessageM.
                result.MessageM = new MessageM(ex.Message, TypeMessageEnum.Exception);
                return result;
            }
        }

        /// <summary>
        /// ExportDocToEwidSTMSSQL
        /// </summary>
        /// <returns></returns>
        public string GetDocIdFromDocTableForEwidST(bool tryb_testowy, Label lab_info, CylaVanFrmMain cylaVan)
        {
            // Returns an empty string unless an exception escapes, then "Błąd: " plus err_proc and
            // the message. Per-document send or update failures are only appended to
            // lab_info.Text.
            string v_text1_result = "";
            string err_proc = "";
            try
            {
                err_proc = Config.MobilePCInsoftEDIPath;
                if (!Directory.Exists(Config.MobilePCInsoftEDIPath))
                {
                    Directory.CreateDirectory(Config.MobilePCInsoftEDIPath);
                }

                err_proc = "Inicjowanie ConnectionString";

                // Plain concatenation, so MobilePCPath must end with a path separator.
                Config.ConnectionStringSQLite = String.Format("Data Source ={0};Version=3", Config.MobilePCPath + Config.MobileBaseFileSQLite);

                err_proc = "Inicjowanie ConnectionString" + Config.ConnectionStringSQLite;

                //przygotowanie plikow z e?winentarzem
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();

                DataTable v_table = new DataTable();
                int v_DocId1 = 0;
                string v_Nazwa = "";

                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Pobieranie dokumentów zaznaczonych do eksportu";

                // Same header query as the file export; JR_Dodaj_Dokument later reads the Nazwa
                // column by name.
                string v_query1 = @"
select DocId as ID, DocOpis as Nazwa, DocTyp as Typ, count(DocId1) as [Ilosc Pozyzji], DocDoEksportu as [Czy Eksportowac]
from DocTable1
LEFT JOIN Table2 ON(DocId = DocId1)
where DocDoEksportu = 1
GROUP BY DocId, DocOpis, DocTyp ORDER BY DocId DESC";

                IResult<DataTable> readResult;

                readResult = jm_ediServiceSQLite.SQLite_SQL_Table(v_query1);
                // A null MessageM counts as success; on failure v_table stays empty and the run
                // ends with the "Brak" message.
                if (readResult.MessageM != null
                    && readResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Błąd: " + readResult.MessageM.Text;
                }
                else
                {
                    v_table = readResult.Item;
                }
                // Only when taking several documents is disabled and more than one is marked; the
                // form's _docsHeadTable replaces the list whatever the dialog returns.
                if (!cylaVan.IsEnablePobranieWieluDokumentow()
                    && v_table != null && v_table.Rows.Count > 1)
                {
                    ExportSelectedDocumentFrm v_frm = new ExportSelectedDocumentFrm(v_table);
                    if (DialogResult.Yes == v_frm.ShowDialog())
                    {
                        v_table = v_frm._docsHeadTable;
                    }
                    else
                    {
                        v_table = v_frm._docsHeadTable;
                    }
                    v_frm.Dispose();
                }

                if (v_table != null && v_table.Rows.Count > 0)
                {
                    // Static on CylaVanFrmMain, so other code can read it; reset only when this
                    // run finds documents.
                    CylaVanFrmMain.Par10_pobranych_plikow = 0;

                    // Server, database, user and password all come from Config, using SQL Server
                    // authentication.
                    string connectionString = string.Format("Server={0};Database={1};User Id={2};Password={3};",
                        Config.Server, Config.Database, Config.UserId, Config.PasswordDB);

                    // Not opened here; each document's open and close happen inside
                    // JR_Dodaj_Dokument.
                    sqlConnection = new SqlConnection(connectionString);

                    foreach (DataRow rowDocHead in v_table.Rows)
                    {
                        v_DocId1 = Convert.ToInt32(rowDocHead[0]);
                        v_Nazwa = rowDocHead[1].ToString();

                        // The cleaned name is used only for the log and the check below; the
                        // server receives the raw name.
                        v_Nazwa = HelperMethodsService.FileNameRemoveInvalidChars(v_Nazwa);

                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Dokument: " + v_Nazwa;

                        DataTable DocPos = new DataTable();
                        // With id 0 or an empty cleaned name, DocPos stays empty and a header with
                        // no positions is still sent.
                        if (v_DocId1 != 0
                            && v_Nazwa != "")
                        {
                            // select * supplies KodKreskowy1 and Ilosc from Table2 and Nazwa,
                            // IloscZad and CenaZaJednostke from the Table1 row with the same
                            // barcode, all read by JR_Dodaj_Pozycje.
                            readResult = jm_ediServiceSQLite.SQLite_SQL_Table("select * from Table2 LEFT JOIN Table1 ON Table2.KodKreskowy1 = Table1.KodKreskowy where DocId1 = {0}", v_DocId1.ToString());
                            if (readResult.MessageM == null || readResult.MessageM.TypeMessage == TypeMessageEnum.Success)
                            {
                                DocPos = readResult.Item;
                            }
                            else
                            {
                                // A document whose lines cannot be read is not sent and stays marked.
                                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Błąd: " + readResult.MessageM.Text;
                                continue;
                            }
                        }

                        //Wyslanie do bazy dokumentu
                        IResult<int> addResult = JR_Dodaj_Dokument(rowDocHead, DocPos);
                        // The document stays marked, so the header query picks it up again on the
                        // next run.
                        if (addResult.MessageM != null)
                        {
                            lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Błąd JR_Dodaj_Dokument: " + addResult.MessageM.Text;
                        }

                        // The flag is cleared only after a commit. If the update fails, the
                        // committed document stays marked and a later run would send it again.
                        if (v_table != null
                            && addResult.MessageM == null)
                        {
                            var updateResult = jm_ediServiceSQLite.SQLite_SQL_Execute("UPDATE DocTable1 SET DocDoEksportu = 0 where DocId = {0}", v_DocId1.ToString());
                            if (updateResult.MessageM != null
                                && updateResult.MessageM.TypeMessage != TypeMessageEnum.Success)
                            {
                                lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Błąd update";
                            }
                            else
                            {
                                CylaVanFrmMain.Par10_pobranych_plikow++;
                            }
                        }
                    }
                    // With no cleared flags there is no summary and no device copy.
                    if(CylaVanFrmMain.Par10_pobranych_plikow > 0)
                    {
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + "Pobrano plików: " + CylaVanFrmMain.Par10_pobranych_plikow.ToString();
                        GC.Collect();

                        if (!tryb_testowy)
                        {
                            // Test mode sends and clears flags but skips the copy back to the
                            // device.
                            cylaVan.CopySQLBaseToAndroidBaseFormDevice();
                        }
                    }
                }
                else
                {
                    // Also reached when the header query failed or the selection left no rows.
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() +"Brak zaznaczonych dokumentów do eksportu na terminalu. ";
                }
            }
            catch (System.Exception ex)
            {
                // An exception from the loop stops the remaining documents; those already
                // committed keep their cleared flags.
                v_text1_result = "Błąd: " + err_proc + "\n" + ex.Message;
            }
            return v_text1_result;
        }
    }

}
