namespace CylaVan
{
    using JBaseReader;
    using Services;
    using JMTPUtilities;
    using MySql.Data.MySqlClient;
    using OpenNETCF.Desktop.Communication;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Windows.Forms;

    public partial class CylaVanFrmMain : Form
    {
        /// <summary>
        /// Rebuilds the SQLite product table from CSV through the same import, clear and export
        /// chain as the loaders, then runs two lookups against it and writes the combined product
        /// and alias count into Table1Info.
        /// </summary>
        private void bt_Test_SQLite_Click(object sender, EventArgs e)
        {
            lab_info.ForeColor = System.Drawing.Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string result = "1";
            // result starts as "1", so the first step always runs; each later step runs only while
            // the previous one returned "1", so the first failure text stays in result and the
            // whole SQLite block below is skipped.
            if (result == "1") result = MobileImportTowarow_z_CSV(list_dane);
            if (result == "1") result = MobileTowaryClearSQLite();
            if (result == "1") result = MobileEksportTowarow_z_listyDoSQLite();

            if (result == "1")
            {
                // The path comes from MobilePCPath plus MobileBaseFileSQLite, and it is set in the
                // static config before the unit of work and the service are created.
                Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();

                // index tablicy 

                lab_info.Text += GetTimeNow() + "Rozpoczynam proces indeksowania towarów...";
                // "9?9" is passed as the value for the {0} placeholder in the query text. A lookup
                // result counts as usable when MessageM is null or its type is Success, and both
                // lookups follow that rule.
                Models.IResult<DataTable> indexResult = this.jm_ediServiceSQLite.SQLite_SQL_Table("Select KodKreskowy, Nazwa, CenaPC, Indeks, CenaZaJednostke from Table1 where KodKreskowy = '{0}'", "9?9");
                if (indexResult.MessageM == null || indexResult.MessageM.TypeMessage == Models.TypeMessageEnum.Success)
                {
                    DataTable dane_idx = indexResult.Item;
                }
                lab_info.Text += GetTimeNow() + "Rozpoczynam proces indeksowania aliasów...";
                indexResult = this.jm_ediServiceSQLite.SQLite_SQL_Table("Select KodAlias, Kod from TowAlias where KodAlias = '{0}'", "9?9");
                if (indexResult.MessageM == null || indexResult.MessageM.TypeMessage == Models.TypeMessageEnum.Success)
                {
                    DataTable dane_idx = indexResult.Item;
                }

                // ilosc 

                lab_info.Text += GetTimeNow() + "Rozpoczynam proces sprawdzania ilości towarów ...";
                Models.IResult<DataTable> res = this.jm_ediServiceSQLite.SQLite_SQL_Table("Select COUNT(*) from Table1");
                string ile = "0";
                // On a reported error a message box shows it and ile stays "0", so the sum below
                // then counts only the alias table.
                if (res.MessageM != null && res.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    MessageBox.Show("Błąd pobrania tablicy:" + Environment.NewLine + res.MessageM?.ToString());
                }
                else
                {
                    ile = res.Item.Rows[0][0].ToString();
                }

                lab_info.Text += GetTimeNow() + "Rozpoczynam proces sprawdzania ilości aliasów ...";
                // Aliases are counted the same way, with ile_aliasy defaulting to "0" when the
                // query fails.
                res = this.jm_ediServiceSQLite.SQLite_SQL_Table("Select COUNT(*) from TowAlias");
                string ile_aliasy = "0";
                if (res.MessageM != null && res.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    MessageBox.Show("Błąd pobrania tablicy:" + Environment.NewLine + res.MessageM?.ToString());
                }
                else
                {
                    ile_aliasy = res.Item.Rows[0][0].ToString();
                }

                lab_info.Text += GetTimeNow() + "Aktualizacja ilości ...";
                // Convert.ToInt32 parses the COUNT(*) texts. For example, 1200 rows in Table1 and
                // 300 in TowAlias give suma 1500, which is written as "1500" into Wartosc of the
                // Table1Info row with Parametr = 1.
                int suma = Convert.ToInt32(ile) + Convert.ToInt32(ile_aliasy);
                string ilosc = suma.ToString();
                Models.IResult<int> updateResult = this.jm_ediServiceSQLite.SQLite_SQL_Execute("UPDATE Table1Info SET Wartosc = {0} where Parametr = 1", ilosc);
                // An update failure is appended to lab_info and ends the handler. Otherwise Item
                // holds the int returned by the execute call, which is shown next to ile.
                if (updateResult.MessageM != null && updateResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    lab_info.Text += GetTimeNow() + "Błąd:" + Environment.NewLine + updateResult.MessageM?.ToString();
                    return;
                }
                int iDane = updateResult.Item;
                lab_info.Text += GetTimeNow() + "Aktualizacja: " + ile + Environment.NewLine + "Zwróciła: " + iDane.ToString();
            }
        }

        /// <summary>
        /// Imports documents from DBF into list_dane. Only a result other than "1" is reported, in
        /// maroon, and the cursor is restored in both cases.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            lab_info.ForeColor = System.Drawing.Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string result = "1";
            if (result == "1") result = MobileImportDokumentow_z_DBF(list_dane);
            if (result != "1")
            {
                lab_info.ForeColor = System.Drawing.Color.Maroon;
                lab_info.Text += GetTimeNow() + result;
            }
            Cursor.Current = Cursors.Default;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so no further tick fires while device polling and the
            // upload run. It is re-enabled only on the single path below; every other path returns
            // with the timer disabled.
            timer1.Enabled = false;

            this.GetAndroidDevices();
            this.GetInfoFromDevice_list();

            // The upload branch runs only when list_devices holds exactly five entries; any other
            // count just calls ShowThis(false).
            if (myGoodDevice.list_devices.Count() == 5)
            {
                this.ShowThis(false);
                if (Models.Config.Par_UploadDocAutomatic == true)
                {
                    // With automatic upload on, documents are pulled from the device and polling
                    // resumes only while the window is not in Normal state; a Normal window leaves
                    // the timer off.
                    this.GetDocsFromDevice_AndroidToPcM(false);
                    if (this.WindowState != FormWindowState.Normal)
                    {
                    timer1.Enabled = true;
                    return;
                    }
                }
                else
                {
                    // Without automatic upload, the form is shown unless IsCommandMode() returns
                    // true.
                    if (!IsCommandMode())
                    {
                        ShowThis(true);
                        return;
                    }
                }
            }
            else
            {
                this.ShowThis(false);
            }
        }

        /// <summary>
        /// Runs the CSV import into list_dane, a start call, the export from the list, a finishing
        /// call and finally the device copy. It returns "1" when the copy is skipped in test mode,
        /// the copy's return value otherwise, or the text of the first failure.
        /// </summary>
        string GetProductsFromCSV()
        {
            lab_info.ForeColor = System.Drawing.Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string result = "1";
            if (result == "1") result = MobileImportTowarow_z_CSV(list_dane);
            if (result == "1")
            {
                // kod_operacji 1 is passed to every SQLite save in this file. The two DataTable
                // arguments are null, and both counts are 0 with an empty text.
                int kod_operacji = 1;
                Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();

                DataTable daneActiveProducts = null;
                DataTable daneStanMag = null;

                // The flags (true, false, false) form the call made before the export, and (false,
                // false, true) the call made after it. A non-success message replaces result with
                // its text, which stops every later step.
                Models.IResult<int> sqliteResult = this.jm_ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(true, false, false, daneStanMag, daneActiveProducts, 0, 0, "", kod_operacji);
                if (sqliteResult.MessageM != null && sqliteResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    result = sqliteResult.MessageM.Text;
                    lab_info.Text += GetTimeNow() + sqliteResult.MessageM.Text;
                }
                else
                {
                    result = "1";
                }
                // Forces a full garbage collection once the SQLite phase ends.
                System.GC.Collect();
            }

            // The export runs only if the import and the start call both left "1".
            if (result == "1") result = MobileEksportTowarow_z_listyDoSQLite();
            if (result == "1")
            {
                    // A new connection string and new service objects are built again, so the
                    // finishing call does not reuse those created for the start call.
                    int kod_operacji = 1;
                    Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                    unitOfWorkSQLite = new UnitOfWorkSQLite();
                    jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                     DataTable daneActiveProducts = null;
                    DataTable daneStanMag = null;

                Models.IResult<int> sqliteResult = this.jm_ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(false, false, true, daneStanMag, daneActiveProducts, 0, 0, "", kod_operacji);
                if (sqliteResult.MessageM != null && sqliteResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    result = sqliteResult.MessageM.Text;
                    lab_info.Text += GetTimeNow() + sqliteResult.MessageM.Text;
                }
                else
                {
                    result = "1";
                }
                System.GC.Collect();
            }

            // In test mode (tryb_testowy) the device copy is skipped and result stays "1".
            if (result == "1" && !tryb_testowy) result = this.CopySQLBaseToAndroidBaseFormDevice();



            // Both "1" and "" count as success here; any other text is shown through TerminalInfo
            // with an error icon and written to the log.
            if (result != "1" && result != "")
            {
                TerminalInfo("Uwaga: ", "Błąd podczas ładowania towarów z CSV ! \n" + result + "\nSzczegóły w pliku " + Models.Config.LogFileName + ".", ToolTipIcon.Error);
                Services.HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd podczas ładowania towarów z CSV -> " + result });
            }

            return result;

        }

        /// <summary>
        /// Follows the same chain as the CSV loader, but reads a fixed-length text file, makes the
        /// start call optional and can move the source file into a backup folder afterwards.
        /// </summary>
        string GetProductsFromTxtLength()
        {
            lab_info.ForeColor = System.Drawing.Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string result = "1";
            string plikSource = string.Empty;
            // The importer hands back the path of the file it read through plikSource, and the
            // move step below needs that path.
            if (result == "1") result = MobileImportTowarow_z_TxtLength(list_dane, out plikSource);


            // The start call is made only when ParTextLength6_UseUpdateBase is exactly "0"; any
            // other value goes straight to the export.
            if (result == "1" && Models.Config.ParTextLength6_UseUpdateBase == "0")
            {
                int kod_operacji = 1;
                Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable daneActiveProducts = null;
                DataTable daneStanMag = null;

                Models.IResult<int> sqliteResult = this.jm_ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(true, false, false, daneStanMag, daneActiveProducts, 0, 0, "", kod_operacji);
                if (sqliteResult.MessageM != null && sqliteResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    result = sqliteResult.MessageM.Text;
                    lab_info.Text += GetTimeNow() + sqliteResult.MessageM.Text;
                }
                else
                {
                    result = "1";
                }
                System.GC.Collect();
            }

            // The export uses the text-specific list exporter, while the finishing call below is
            // the same one the CSV loader makes.
            if (result == "1") result = MobileEksportTowarow_z_listyTxtLengthDoSQLite();
            if (result == "1")
            {
                int kod_operacji = 1;
                Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable daneActiveProducts = null;
                DataTable daneStanMag = null;

                Models.IResult<int> sqliteResult = this.jm_ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(false, false, true, daneStanMag, daneActiveProducts, 0, 0, "", kod_operacji);
                if (sqliteResult.MessageM != null && sqliteResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    result = sqliteResult.MessageM.Text;
                    lab_info.Text += GetTimeNow() + sqliteResult.MessageM.Text;
                }
                else
                {
                    result = "1";
                }
                System.GC.Collect();
            }

            // As in the CSV loader, test mode skips the copy and leaves "1".
            if (result == "1" && !tryb_testowy) result = this.CopySQLBaseToAndroidBaseFormDevice();

            // The source file is moved only after a full success, including the device copy ("" after
            // an upload, "1" in test mode), so a failed import can be retried from the same file.
            if ((result == "1" || result == "") && Models.Config.ParTextLength7_MoveFileAfterImport == "1" && !string.IsNullOrEmpty(plikSource))
            {
                try
                {
                    // The folder path is built by plain concatenation, so
                    // MobilePCInsoftEDIPath_PcToDevice must end with a path separator for
                    // Kopie_plikow to land inside it.
                    if (!Directory.Exists(Models.Config.MobilePCInsoftEDIPath_PcToDevice + "Kopie_plikow")) Directory.CreateDirectory(Models.Config.MobilePCInsoftEDIPath_PcToDevice + "Kopie_plikow");
                    // If File.Move throws (the target exists), the exception is caught and logged,
                    // and the file stays in place.
                    string newPath = Models.Config.MobilePCInsoftEDIPath_PcToDevice + @"Kopie_plikow\" + Path.GetFileNameWithoutExtension(plikSource) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(plikSource);
                    // The new name is the original name, an underscore, a 17-digit timestamp down
                    // to milliseconds and the original extension; for example, towary.txt becomes
                    // towary_<timestamp>.txt. If the source file no longer exists, nothing is
                    // moved and nothing is logged.
                    if (File.Exists(plikSource)) File.Move(plikSource, newPath);
                }
                catch (Exception exc)
                {
                    Services.HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd przenoszenia pliku po ładowania towarów z TXT stała długość -> " + plikSource + ", Exception: " + exc.Message });
                }         
            }

            // The move step above does not change result, so only import, SQLite or copy failures
            // reach this report.
            if (result != "1" && result != "")
            {
                TerminalInfo("Uwaga: ", "Błąd podczas ładowania towarów z TXT stała długość ! \n" + result + "\nSzczegóły w pliku " + Models.Config.LogFileName + ".", ToolTipIcon.Error);
                Services.HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd podczas ładowania towarów z TXT stała długość -> " + result });
            }

            return result;

        }

        /// <summary>
        /// Reads products from Excel as a DataTable, saves the whole table to SQLite in one call,
        /// prints the saved and failed counts and then copies the base to the device. An empty
        /// return value means success.
        /// </summary>
        string GetProductsFromCegidY2()
        {
            lab_info.ForeColor = System.Drawing.Color.Black;
            lab_info.Text = GetTimeNow() + "Rozpoczynam proces...";
            Cursor.Current = Cursors.WaitCursor;
            string messageErr = "";

            DataTable daneTowary = new DataTable();
            // A failed read leaves daneTowary null and stores the error in messageErr; a
            // successful read shows the row count.
            Models.IResult<DataTable> readResult = this.MobileImportTowarow_z_Excel();
            if (readResult.MessageM != null && readResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
            {
                daneTowary = null;
                lab_info.Text += GetTimeNow() + "Błąd pobrania towarów z Excel: " + readResult.MessageM.Text;
                messageErr = readResult.MessageM.Text;
            }
            else
            {
                daneTowary = readResult.Item;
                lab_info.Text += GetTimeNow() + "Znaleziono towarów: " + daneTowary.Rows.Count.ToString();
            }


            // If the Excel read failed, daneTowary is null and the SQLite save is skipped.
            // messageErr already holds the error, so the device copy is skipped too.
            if (daneTowary != null)
            {
                int kod_operacji = 1;
                Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable daneActiveProducts = null;

                // The whole table goes to SQLite_SaveTowary with null active products, zero counts
                // and an empty text. A failed save sets messageErr, but the counters below are
                // still printed.
                Models.IResult<int> sqliteResult = this.jm_ediServiceSQLite.SQLite_SaveTowary(daneTowary, daneActiveProducts, 0, 0, "", kod_operacji);
                if (sqliteResult.MessageM != null && sqliteResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    messageErr = sqliteResult.MessageM.Text;
                    lab_info.Text += GetTimeNow() + sqliteResult.MessageM.Text;
                }
                
                // The saved and failed record counts are read from Models.Config after the save.
                lab_info.Text += GetTimeNow() + "Zapisano rekordów do SQLite: " + Models.Config.MobileUpdateOKQty.ToString();
                lab_info.Text += GetTimeNow() + "Błędnych rekordów do SQLite: " + Models.Config.MobileUpdateNOQty.ToString();
                System.GC.Collect();
            }

            // The copy runs only when no error was recorded and test mode is off, and its return
            // value replaces messageErr, so "" again means success.
            if (messageErr == "" && !tryb_testowy) messageErr = this.CopySQLBaseToAndroidBaseFormDevice();

            if (messageErr != "")
            {
                TerminalInfo("Uwaga: ", "Błąd podczas ładowania towarów z PCM7 ! \n" + messageErr + "\nSzczegóły w pliku " + Models.Config.LogFileName + ".", ToolTipIcon.Error);
                Services.HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd podczas ładowania towarów z PCM7 -> " + messageErr });
            }

            return messageErr;

        }

        /// <summary>
        /// Connects to the products database either directly with SQL Server or through ODBC, picks
        /// one of four product queries from the config flags, reads the products, saves them to
        /// SQLite and copies the base to the device. An empty return value means success.
        /// </summary>
        string GetProductsFromPcM7()
        {
            bool isOdbc = Models.Config.ParPcMarket7_IsOdbc;
            string messageErr = "";
            // The condition is appended right after Istw.MagId, so it must be a complete
            // comparison. The default "= 1" gives Istw.MagId = 1, and a setting of "in (1,3)"
            // gives Istw.MagId in (1,3).
            string warunekMag = string.IsNullOrEmpty(Models.Config.ParPcMarketSQLWarunekMag) ? "= 1" : Models.Config.ParPcMarketSQLWarunekMag;
            string connectionString = $"Server={Models.Config.Server};Database={Models.Config.Database};User Id={Models.Config.UserId};Password={Models.Config.PasswordDB};";
            // The ODBC template's tokens are replaced in the order vServer, vDB, vPort, vUID,
            // vPWD. For example, "Server=vServer;Port=vPort" with server db1 and port 5432 becomes
            // "Server=db1;Port=5432"; a token missing from the template simply leaves nothing to
            // replace.
            string connectionStringODBC = Models.Config.ParPcMarket7_ConnectionStringOdbcFormat;
            connectionStringODBC = connectionStringODBC.Replace("vServer", Models.Config.ParPcMarket7_ServerOdbc);
            connectionStringODBC = connectionStringODBC.Replace("vDB", Models.Config.ParPcMarket7_DatabaseOdbc);
            connectionStringODBC = connectionStringODBC.Replace("vPort", Models.Config.ParPcMarket7_PortOdbc);
            connectionStringODBC = connectionStringODBC.Replace("vUID", Models.Config.ParPcMarket7_UserIdOdbc);
            connectionStringODBC = connectionStringODBC.Replace("vPWD", Models.Config.ParPcMarket7_PasswordDBOdbc);
            // Both service types are assigned to the same jm_ediService field, and the DRS probe
            // and the product read below call FT_DGV_GetUniversal on whichever one was created.
            if (!isOdbc)
            {
                jm_ediService = new JM_EDIService(connectionString);
            }
            else
            {
                jm_ediService = new JM_EDIServiceOdbc(connectionStringODBC);
            }

            // daneProdukty becomes null when the read fails, and that null is what skips the
            // SQLite save.
            DataTable daneProdukty = new DataTable();
            lab_info.Text += GetTimeNow() + "Pobieranie towarów z PcM7";


            // TmpTable holds one row per Towar code (IleWKodzie 0) plus one per KodDod extra code,
            // whose price follows PoziomCen: below 2 CenaDet, 2 CenaHurt, 3 CenaNoc, 4 CenaDod,
            // and NULL for any other value, because the CASE has no ELSE. CenaDet2 adds VAT, with
            // stawka holding hundredths of a percent: stawka 2300 gives the multiplier 1.23, so
            // 10.00 becomes 12.30, while a stawka of 1 or less keeps the price. StanMag sums stock
            // over the IsTw rows that pass the warehouse condition.
            string zapytanieNew = string.Format(@"
select * from (
select TmpTable.Kod, TmpTable.Nazwa, CenaEw, 
case when stawka >1 then cast(TmpTable.CenaDet*cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) as decimal(8,2))
else cast(TmpTable.CenaDet as decimal(8,2)) end as CenaDet2, Sum(StanMag) As StanMag, Indeks1,
JM.Nazwa As Jednostka, TmpTable.IleWCalosci As Dzielnik, 
CenaDetOrg, cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) As VAT, Aktywny, TmpTable.IleWKodzie, Opak.Kod as KodOpakowania, JM2.Nazwa as JM2Nazwa from 
( select Kod, TowId, CenaDet, 0 as IleWKodzie, Aktywny, stawka, Nazwa, Indeks1, CenaEw, JMId, IleWCalosci, CenaDet As CenaDetOrg
from Towar 
UNION ALL 
select KD.Kod, KD.TowId, CASE 
WHEN KD.PoziomCen < 2 THEN Towar.CenaDet 
WHEN KD.PoziomCen = 2 THEN Towar.CenaHurt 
WHEN KD.PoziomCen = 3 THEN Towar.CenaNoc 
WHEN KD.PoziomCen = 4 THEN Towar.CenaDod 
END as CenaDet,
 IleWKodzie, Aktywny, stawka, Nazwa, Indeks1, CenaEw, JMId, IleWCalosci, CenaDet As CenaDetOrg
from KodDod KD
LEFT JOIN Towar ON KD.TowId = Towar.TowId ) 
As TmpTable
LEFT JOIN IsTw ON IstW.TowId = TmpTable.TowId And Istw.MagId {0}
LEFT JOIN JM ON JM.JMId = TmpTable.JMId
LEFT JOIN 
( select Kod,  Powiazanie.TowId from towar inner join Powiazanie on Powiazanie.OpakId = towar.TowId And Powiazanie.Tandem = 1
union all
select KD.Kod, Powiazanie.TowId
from KodDod KD inner join Powiazanie on Powiazanie.OpakId = KD.TowId And Powiazanie.Tandem = 1 )
Opak ON Opak.TowId = TmpTable.TowId
LEFT JOIN Notatki on Notatki.TowId = TmpTable.TowId And Kolejnosc = 147
LEFT JOIN JM JM2 on JM2.JMId = Notatki.Tekst
Group By JM.Nazwa, IstW.TowId, TmpTable.Kod, TmpTable.Nazwa, Indeks1, CenaEw, TmpTable.CenaDet, TmpTable.CenaDetOrg, stawka, TmpTable.IleWCalosci, Aktywny, IleWKodzie, Opak.Kod, JM2.Nazwa) T1
where Aktywny {1}
", warunekMag, Models.Config.ParPcMarket7_ProductStatusCondition);

            // Both Tandem queries take KodOpakowania from the main or extra codes of products
            // linked by Powiazanie rows with Tandem = 1, and JM2Nazwa from the unit whose id is in
            // the Tekst of the product's Notatki row with Kolejnosc = 147. This variant adds
            // Opak2, built from TowOpak links, and takes the Tandem code first and the TowOpak
            // code otherwise. Because Opak2.Kod is part of the GROUP BY, a product with several
            // TowOpak codes can yield several rows.
            string zapytanieNewWithOpak2 =
   string.Format(@"
select * from (
select TmpTable.Kod, TmpTable.Nazwa, CenaEw, 
case when stawka >1 then cast(TmpTable.CenaDet*cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) as decimal(8,2))
else cast(TmpTable.CenaDet as decimal(8,2)) end as CenaDet2, Sum(StanMag) As StanMag, Indeks1,
JM.Nazwa As Jednostka, TmpTable.IleWCalosci As Dzielnik, 
CenaDetOrg, cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) As VAT, Aktywny, TmpTable.IleWKodzie, COALESCE(Opak.Kod,Opak2.Kod) as KodOpakowania, JM2.Nazwa as JM2Nazwa from 
( select Kod, TowId, CenaDet, 0 as IleWKodzie, Aktywny, stawka, Nazwa, Indeks1, CenaEw, JMId, IleWCalosci, CenaDet As CenaDetOrg
from Towar 
UNION ALL 
select KD.Kod, KD.TowId, CASE 
WHEN KD.PoziomCen < 2 THEN Towar.CenaDet 
WHEN KD.PoziomCen = 2 THEN Towar.CenaHurt 
WHEN KD.PoziomCen = 3 THEN Towar.CenaNoc 
WHEN KD.PoziomCen = 4 THEN Towar.CenaDod 
END as CenaDet,
 IleWKodzie, Aktywny, stawka, Nazwa, Indeks1, CenaEw, JMId, IleWCalosci, CenaDet As CenaDetOrg
from KodDod KD
LEFT JOIN Towar ON KD.TowId = Towar.TowId ) 
As TmpTable
LEFT JOIN IsTw ON IstW.TowId = TmpTable.TowId And Istw.MagId {0}
LEFT JOIN JM ON JM.JMId = TmpTable.JMId
LEFT JOIN 
( select Kod,  Powiazanie.TowId from towar inner join Powiazanie on Powiazanie.OpakId = towar.TowId And Powiazanie.Tandem = 1
union all
select KD.Kod, Powiazanie.TowId
from KodDod KD inner join Powiazanie on Powiazanie.OpakId = KD.TowId And Powiazanie.Tandem = 1 )
Opak ON Opak.TowId = TmpTable.TowId
LEFT JOIN 
( select Kod,  TowOpak.TowId from towar inner join TowOpak on TowOpak.OpakId = towar.TowId
union all
select KD.Kod, TowOpak.TowId
from KodDod KD inner join TowOpak on TowOpak.OpakId = KD.TowId )
Opak2 ON Opak2.TowId = TmpTable.TowId
LEFT JOIN Notatki on Notatki.TowId = TmpTable.TowId And Kolejnosc = 147
LEFT JOIN JM JM2 on JM2.JMId = Notatki.Tekst
Group By JM.Nazwa, IstW.TowId, TmpTable.Kod, TmpTable.Nazwa, Indeks1, CenaEw, TmpTable.CenaDet, TmpTable.CenaDetOrg, stawka, TmpTable.IleWCalosci, Aktywny, IleWKodzie, Opak.Kod, Opak2.Kod, JM2.Nazwa) T1
where Aktywny {1}
", warunekMag, Models.Config.ParPcMarket7_ProductStatusCondition);


            // The three branches below decide which query text fills this.
            string zapytanieNewForWithCena2 = string.Empty;

            // The legacy query is used when both flags are false. The Tandem flag takes precedence
            // over UseNewImportMethod, and the final else covers UseNewImportMethod without
            // Tandem.
            if (Models.Config.ParPcMarket7_UseNewImportMethod == false && Models.Config.ParPcMarket7_UseNewImportMethodWithTandem == false)
            {
                // The legacy query gives every code, main or extra, the Towar CenaDet price. It
                // has no IleWKodzie, packaging or Aktywny filter, so inactive products are loaded
                // too, and only warunekMag fills the format.
                zapytanieNewForWithCena2 =
              string.Format(@"
select TmpTable.Kod, Towar.Nazwa, CenaEw, 
case when stawka >1 then cast(CenaDet*cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) as decimal(8,2))
else cast(CenaDet as decimal(8,2)) end as CenaDet2, Sum(StanMag) As StanMag, Indeks1,
JM.Nazwa As Jednostka, Towar.IleWCalosci As Dzielnik, 
CenaDet As CenaDetOrg, cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) As VAT from 
( select Kod, TowId from Towar 
UNION ALL select Kod, TowId from KodDod ) As TmpTable
LEFT JOIN Towar ON TmpTable.TowId = Towar.TowId
LEFT JOIN IsTw ON IstW.TowId = TmpTable.TowId And Istw.MagId {0}
LEFT JOIN JM ON JM.JMId = Towar.JMId
Group By JM.Nazwa, IstW.TowId, TmpTable.Kod, Towar.Nazwa, Indeks1, CenaEw, CenaDet, stawka, Towar.IleWCalosci
", warunekMag);
            }
            else if (Models.Config.ParPcMarket7_UseNewImportMethodWithTandem == true)
            {
                if (Models.Config.ParPcMarket7_UseNewImportMethodWithTandemAndDRS == true)
                {
                    // The probe only counts TowOpak rows. Any error is taken to mean the structure
                    // is missing, and the query falls back to zapytanieNew without the Opak2 join.
                    Models.IResult<DataTable> result_drs = jm_ediService.FT_DGV_GetUniversal("", @"SELECT count(*) FROM TowOpak");
                    if (result_drs.MessageM != null && result_drs.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                    {
                        lab_info.Text += GetTimeNow() + "Produkty z opakowaniami DRS - brak struktury na bazie";
                        zapytanieNewForWithCena2 = zapytanieNew;
                    }
                    else
                    {
                        // The null-conditional chain keeps the progress text from throwing when
                        // Item is null.
                        lab_info.Text += GetTimeNow() + "Produkty z opakowaniami DRS - OK, Rekordów: " + result_drs?.Item?.Rows[0][0]?.ToString();
                        zapytanieNewForWithCena2 = zapytanieNewWithOpak2;
                    }
                }
                else
                {
                    zapytanieNewForWithCena2 = zapytanieNew;
                }


            }
            else
            {
                // This query keeps IleWKodzie and the Aktywny filter, but it prices every code
                // from Towar.CenaDet and has no packaging or JM2Nazwa columns.
                zapytanieNewForWithCena2 =
                     string.Format(@"
select * from (
select TmpTable.Kod, Towar.Nazwa, CenaEw, 
case when stawka >1 then cast(CenaDet*cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) as decimal(8,2))
else cast(CenaDet as decimal(8,2)) end as CenaDet2, Sum(StanMag) As StanMag, Indeks1,
JM.Nazwa As Jednostka, Towar.IleWCalosci As Dzielnik, 
CenaDet As CenaDetOrg, cast(1+cast(stawka as decimal(8,2))/10000 as decimal(8,2)) As VAT, Aktywny, TmpTable.IleWKodzie from 
( select Kod, TowId, 0 as IleWKodzie from Towar 
UNION ALL select Kod, TowId, IleWKodzie from KodDod ) As TmpTable
LEFT JOIN Towar ON TmpTable.TowId = Towar.TowId
LEFT JOIN IsTw ON IstW.TowId = TmpTable.TowId And Istw.MagId {0}
LEFT JOIN JM ON JM.JMId = Towar.JMId
Group By JM.Nazwa, IstW.TowId, TmpTable.Kod, Towar.Nazwa, Indeks1, CenaEw, CenaDet, stawka, Towar.IleWCalosci, Aktywny, IleWKodzie) T1
where Aktywny {1}
", warunekMag, Models.Config.ParPcMarket7_ProductStatusCondition);
            }

            Models.IResult<DataTable> readResult = jm_ediService.FT_DGV_GetUniversal("", zapytanieNewForWithCena2);

            if (readResult.MessageM != null && readResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
            {
                daneProdukty = null;
                lab_info.Text += GetTimeNow() + "Błąd pobrania towarów z MS SQL: " + readResult.MessageM.Text;
                messageErr = readResult.MessageM.Text;
            }
            else
            {
                daneProdukty = readResult.Item;
                lab_info.Text += GetTimeNow() + "Znaleziono towarów: " + daneProdukty.Rows.Count.ToString();
            }

            if (daneProdukty != null)
            {
                int kod_operacji = 1;
                Models.Config.ConnectionStringSQLite = $"Data Source ={Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite};Version=3";
                unitOfWorkSQLite = new UnitOfWorkSQLite();
                jm_ediServiceSQLite = new JM_EDIServiceSQLite();
                DataTable daneActiveProducts = null;

                // Besides the table, this save passes a null argument and the two flags
                // ParPcMarket7_IsSpecialForJShopper and
                // ParPcMarket7_IsSpecialForJShopperWithTandem from the config.
                Models.IResult<int> sqliteResult = this.jm_ediServiceSQLite.SQLite_SaveTowary(daneProdukty, daneActiveProducts, 0, 0, "", kod_operacji, null, Models.Config.ParPcMarket7_IsSpecialForJShopper, Models.Config.ParPcMarket7_IsSpecialForJShopperWithTandem);
                if (sqliteResult.MessageM != null && sqliteResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    messageErr = sqliteResult.MessageM.Text;
                    lab_info.Text += GetTimeNow() + sqliteResult.MessageM.Text;
                }

                lab_info.Text += GetTimeNow() + "Zapisano rekordów do SQLite: " + Models.Config.MobileUpdateOKQty.ToString();
                lab_info.Text += GetTimeNow() + "Błędnych rekordów do SQLite: " + Models.Config.MobileUpdateNOQty.ToString();
                System.GC.Collect();
            }
            // As in the Excel loader, the copy runs only without an earlier error and outside test
            // mode, and its return value becomes the result.
            if (messageErr == "" && !tryb_testowy) messageErr = this.CopySQLBaseToAndroidBaseFormDevice();

            if (messageErr != "")
            {
                TerminalInfo("Uwaga: ", "Błąd podczas ładowania towarów z PCM7 ! \n" + messageErr + "\nSzczegóły w pliku " + Models.Config.LogFileName + ".", ToolTipIcon.Error);
                Services.HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd podczas ładowania towarów z PCM7 -> " + messageErr });
            }

            return messageErr;

        }
    }
}
