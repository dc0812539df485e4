/*
 * Reloads the SQLite product table from a KC-Firma database read through OleDb.
 * GetProductsFromFileBaseAndInsertToBase first has GetMagazynFileName find the warehouse flagged
 * Ostatni. GetProductsFromDB then reads every barcode row from that warehouse into listFromDBFile.
 * ClearBase follows, and SaveList then inserts each product in one transaction, with the
 * unit-price and weight text derived by ModifyProductInfoKCFirma. listFromDBFile and the counters
 * ProductsOK, ProductsNOOK and ProductInBase are instance state passed between these steps and not
 * reset in this class. After at least one insert, a finishing call to the EDI service runs, and
 * outside test mode the database is copied to the device.
 */
using JBaseReader.Models;
using JBaseReader.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace Services
{
    public class ImporterProductsFormKCFirmaBase : IImporterProductsFormKCFirmaBase
    {
        /// <summary>
        /// Set only when the constructor receives a non-null form. The public method uses its own
        /// cylaVan parameter for GUI output.
        /// </summary>
        private CylaVan.CylaVanFrmMain cylaVan;

        /// <summary>
        /// Number of rows reported as inserted by ExecuteNonQuery in SaveList.
        /// </summary>
        private int ProductsOK = 0;
        /// <summary>
        /// Number of inserts that threw or did not affect exactly one row.
        /// </summary>
        private int ProductsNOOK = 0;
        private int ProductUpdateOrInsert = 0;
        /// <summary>
        /// Number of rows read from KC-Firma. With extra barcodes this can be more than the number
        /// of distinct products.
        /// </summary>
        private int ProductInBase = 0;
        /// <summary>
        /// Filled by GetProductsFromDB and consumed by SaveList. SaveList changes its items in
        /// place through ModifyProductInfoKCFirma.
        /// </summary>
        private List<ProductInfoKCFirma> listFromDBFile;

        private string fileFilter = "All Docs Files|*_EXP.txt;*Produkty*.txt;*produkty*.txt";
        private string initialDirectory = Models.Config.MobilePCInsoftEDIPath_PcToDevice;

        public ImporterProductsFormKCFirmaBase(CylaVan.CylaVanFrmMain cylaVanFrm)
        {
            if (cylaVanFrm != null)
            {
                cylaVan = cylaVanFrm;
            }
        }

        /// <summary>
        /// Changes the object it receives and returns that same object. Text is derived only when
        /// Dzielnik (read from Gramatura) and CenaPC2 both have values and Dzielnik is not 0.
        /// Example: CenaPC2 5, Dzielnik 0.5, JedNorm "kg" gives "cena za kg: 10.00 zł" and "0.5 /
        /// kg", with the decimal separator taken from the current culture. In that case Dzielnik
        /// then becomes null. Products that fail the test keep their Dzielnik and get no text.
        /// </summary>
        private ProductInfoKCFirma ModifyProductInfoKCFirma(ProductInfoKCFirma product)
        {
            ProductInfoKCFirma productInfoKCFirma = product;
            // This local holds Dzielnik and CenaPC2 at different steps, so each test below reads
            // whichever value was last assigned.
            float? Dzielnik = productInfoKCFirma.Dzielnik;
            if (Dzielnik.HasValue)
            {
                Dzielnik = productInfoKCFirma.CenaPC2;
                if (Dzielnik.HasValue && productInfoKCFirma != null && productInfoKCFirma.Dzielnik != 0.0f)
                {
                    string CenaZaJednostke = string.Empty;
                    string Gramatura = string.Empty;

                    if (!string.IsNullOrEmpty(productInfoKCFirma.JedNorm))
                    {
                        Dzielnik = productInfoKCFirma.Dzielnik;
                        if (Dzielnik.HasValue && productInfoKCFirma.Dzielnik != 0.0f)
                        {

                            Dzielnik = productInfoKCFirma.CenaPC2;
                            float? divisor = productInfoKCFirma.Dzielnik;
                            float? unitPrice = (Dzielnik.HasValue && divisor.HasValue) ? ((float?)(Dzielnik.GetValueOrDefault() / divisor.GetValueOrDefault())) : null;
                            // The price is cast to decimal before formatting, so the "0.00" format
                            // rounds to two places.
                            CenaZaJednostke = "cena za " + productInfoKCFirma?.JedNorm + ": " + ((decimal)unitPrice.Value).ToString("0.00") + " zł";
                            Dzielnik = productInfoKCFirma.Dzielnik;
                            Gramatura = Dzielnik.ToString() + " / " + productInfoKCFirma?.JedNorm;
                        }
                    }
                    // Reached whenever the outer test passed. With an empty JedNorm both text
                    // fields become empty strings, and Dzielnik is still cleared.
                    productInfoKCFirma.Dzielnik = null;
                    productInfoKCFirma.Gramatura = Gramatura;
                    productInfoKCFirma.CenaZaJednostke = CenaZaJednostke;
                }
            }

            return productInfoKCFirma;
        }

        /// <summary>
        /// Inserts every product with one prepared command whose parameter values change per row,
        /// all inside one transaction. A failing row is logged, counted in ProductsNOOK and
        /// skipped, so the other rows still commit. The returned string is always empty, so
        /// problems show up only in the counters and the log.
        /// </summary>
        private string SaveList(List<ProductInfoKCFirma> products)
        {
            string result = string.Empty;

            SQLiteConnection connection = new SQLiteConnection(Models.Config.ConnectionStringSQLite);
            SQLiteTransaction transaction = null;

            using (connection)
            {
                // This Open call is outside the try block, so a failure to open leaves the method
                // as an exception.
                connection.Open();
                

                // Insert into Table1 covering the barcode, name, both prices, quantity, index,
                // unit and the three derived fields.
                SQLiteCommand command = new SQLiteCommand("INSERT INTO Table1 (KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, CenaZaJednostke, Gramatura, Dzielnik) VALUES (@KodKreskowy, @Nazwa, @CenaPC, @CenaPC2, @IloscPC, @Indeks, @Jednostka, @CenaZaJednostke, @Gramatura, @Dzielnik)", connection, transaction);
                command.Parameters.Add("@KodKreskowy", DbType.String);
                command.Parameters.Add("@Nazwa", DbType.String);
                command.Parameters.Add("@CenaPC", DbType.Decimal);
                command.Parameters.Add("@CenaPC2", DbType.Decimal);
                command.Parameters.Add("@IloscPC", DbType.Decimal);
                command.Parameters.Add("@Indeks", DbType.String);
                command.Parameters.Add("@Jednostka", DbType.String);
                command.Parameters.Add("@CenaZaJednostke", DbType.String);
                command.Parameters.Add("@Gramatura", DbType.String);
                command.Parameters.Add("@Dzielnik", DbType.Decimal);
                command.Prepare();

                try
                {

                    transaction = connection.BeginTransaction();


                    foreach (ProductInfoKCFirma product in products)
                    {
                        // productM and product are the same instance, so reading the derived
                        // fields from either gives the same values.
                        ProductInfoKCFirma productM = ModifyProductInfoKCFirma(product);

                        // KodKreskowy falls back to Kod when KodPaskowy is empty.
                        command.Parameters["@KodKreskowy"].Value = product.KodKreskowy;
                        command.Parameters["@Nazwa"].Value = product.Name;
                        command.Parameters["@CenaPC"].Value = product.CenaPC;
                        command.Parameters["@CenaPC2"].Value = product.CenaPC2;
                        command.Parameters["@IloscPC"].Value = product.IloscPC;
                        command.Parameters["@Indeks"].Value = product.Index;
                        command.Parameters["@Jednostka"].Value = product.Jednostka;
                        command.Parameters["@CenaZaJednostke"].Value = productM.CenaZaJednostke;
                        command.Parameters["@Gramatura"].Value = productM.Gramatura;
                        command.Parameters["@Dzielnik"].Value = productM.Dzielnik;

                        int resp = 0;

                        try
                        {
                            resp = command.ExecuteNonQuery();
                            
                        }
                        catch (Exception ex)
                        {
                            HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd zapisu towaru: ( " + ex.Message + " ) KodKreskowy: " + product.KodKreskowy });
                            // Reset prepares the command for the next row. Any exception from
                            // Reset itself is ignored.
                            try { command.Reset(); } catch { }
                        }

                        // resp stays 0 when the insert threw, so that row is counted as failed.
                        if (resp == 1)
                        {
                            ProductsOK++;
                        }
                        else
                        {
                            ProductsNOOK++;
                        }
                    }

                    if (transaction != null)
                    {
                        transaction.Commit();
                    }

                }
                catch (SQLiteException e)
                {
                    HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd zapisywania towarów: " + e.Message });

                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                }
                command.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Counts rows in DocTable1 through the current SQLite connection string. It returns 0 when
        /// an SQLiteException is thrown.
        /// </summary>
        private int GetDocsCount()
        {
            int count = 0;

            SQLiteConnection connection = new SQLiteConnection(Models.Config.ConnectionStringSQLite);
            using (connection)
            {
                try
                {
                    connection.Open();

                    SQLiteCommand command = connection.CreateCommand();
                    command.CommandText = "SELECT Count(*) from DocTable1";

                    count = Convert.ToInt32(command.ExecuteScalar());
                }
                catch (SQLiteException)
                {
                    return count;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the path of the first warehouse flagged Ostatni. If reading fails, magazyny
        /// stays null and the "no last warehouse" message replaces the read error.
        /// </summary>
        private Models.IResult<string> GetMagazynFileName()
        {
            Models.IResult<string> result = new Models.Result<string>();
            List<MagazynInfoKCFirma> magazyny = null;

            string connectionStringOleDB = Models.Config.ConnectionStringOleDb_KCFirmaToDevice;
            // Warehouse list from table Dane. Sciezka holds the path that later replaces the
            // base-file part of the connection string.
            string query = "select Id, Nazwa, Sciezka, Domyslny, Ostatni from Dane";

            var magazynReader = new ListFromDBFile<MagazynInfoKCFirma>(connectionStringOleDB, query);            
            try
            {
                magazyny = magazynReader.GetListFromDB();
            }
            catch (Exception e)
            {
                result.MessageM = new Models.MessageM("Błąd pobrania magazynu z bazy Kc-Firma: " + e.Message, Models.TypeMessageEnum.Message);
            }
            // When reading failed, magazyny is null, and the null-conditional makes magazyn null
            // too.
            var magazyn = magazyny?.FirstOrDefault(x => x.Ostatni == true);
            if (magazyn != null)
            {
                result.Item = magazyn.Sciezka;
            }
            else
            {
                result.MessageM = new Models.MessageM("Brak ostatniego magazynu z bazy Kc-Firma", Models.TypeMessageEnum.Message);
            }
            
            
            return result;
        }

        /// <summary>
        /// Returns an empty string on success, or the error text. Any message from
        /// GetMagazynFileName stops the read, even a non-error message type.
        /// </summary>
        private string GetProductsFromDB()
        {
            string result = string.Empty;


            var magazynFile = GetMagazynFileName();
            if (magazynFile.MessageM != null)
            {
                result = magazynFile.MessageM.Text;
                return result;
            }

            // The configured base-file name inside the OleDb connection string is replaced by the
            // warehouse path. For example, a connection string that names the base file gets the
            // Sciezka value in its place.
            string connectionStringProducts = Models.Config.ConnectionStringOleDb_KCFirmaToDevice.Replace(Models.Config.ParKCFirmaToDevice_BaseFile, magazynFile.Item);

            // The inner UNION ALL gives one row per barcode: the product's own KodPaskowy plus
            // each extra code in TowaryKodyKreskowe. A product with two extra codes therefore
            // yields three rows, all joined back to Towary. Jednostki is joined twice, once for
            // the unit name as Jednostka and once for the normalised unit as JedNorm. ce_zn
            // becomes CenaPC and ce_sb becomes CenaPC2.
            string query = @"
select T3.Id, T3.Kod, T3.KodPaskowy, T3.Nazwa, T3.Ilosc, T3.CenaPC, T3.CenaPC2, 
T3.Gramatura As Gramatura, T3.Jednostka, Jednostki.Nazwa As JedNorm from 
( select T2.Id, T2.Kod, T2.KodPaskowy, T2.Nazwa, T2.Ilosc, T2.CenaPC, T2.CenaPC2, 
T2.Gramatura As Gramatura, T2.Jednostka, T2.IdJedNorm from 
( select T1.Id, T1.Kod, T1.KodPaskowy, T1.Nazwa, T1.Ilosc, T1.CenaPC, T1.CenaPC2, 
T1.Gramatura As Gramatura, Jednostki.Nazwa as Jednostka, T1.IdJedNorm from 
( select T0.Id, T0.KodPaskowy, Towary.Kod, Towary.Nazwa As Nazwa, Towary.Ilosc, 
Towary.ce_zn As CenaPC, Towary.ce_sb As CenaPC2,Towary.Gramatura, Towary.IdJednostki, Towary.IdJedNorm
from ( select Id, KodPaskowy from Towary UNION ALL select IdTowaru, KodKreskowy 
from TowaryKodyKreskowe ) as T0
Left Join Towary ON T0.Id = Towary.Id ) as T1
Left Join Jednostki ON T1.IdJednostki = Jednostki.Id ) As T2 ) As T3
Left Join Jednostki ON T3.IdJedNorm = Jednostki.Id
";

            var productsReader = new ListFromDBFile<ProductInfoKCFirma>(connectionStringProducts, query);

            try
            {
                listFromDBFile = productsReader.GetListFromDB();
                // Counts rows of the raw table, or 0 when the reader exposes no table.
                ProductInBase = productsReader.DataTableFromDB?.Rows?.Count ?? 0;
            }
            catch (Exception e)
            {
                result = "Błąd odczytu kartotek z bazy Kc-Firma: " + e.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Points the global SQLite connection string at the mobile base file and then calls the
        /// EDI service with its first flag set. SaveList reads that same global string, so it
        /// writes to this path. Returns the message text when the result is not Success, and an
        /// empty string otherwise.
        /// </summary>
        public string ClearBase()
        {
            string result = string.Empty;

            int kod_operacji = 1;

            Models.Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite);

            
            
            UnitOfWorkSQLite unitOfWorkSQLite = new UnitOfWorkSQLite();
                       

            Services.JM_EDIServiceSQLite ediServiceSQLite = new Services.JM_EDIServiceSQLite();

            DataTable kody = null;
            DataTable towary = null;
            Models.IResult<int> finishResult = ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(true, false, true, towary, kody, 0, 0, "", kod_operacji);
            if (finishResult.MessageM != null && finishResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
            {
                result = finishResult.MessageM.Text;

            }
            else
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Order matters. The source is read first, so a read failure leaves the SQLite database
        /// untouched. Only then is the base cleared and refilled. The UI label and tray notices are
        /// used only when both lab_info and cylaVan are given.
        /// </summary>
        public string GetProductsFromFileBaseAndInsertToBase(bool tryb_testowy, Label lab_info = null,CylaVan.CylaVanFrmMain cylaVan = null)
        {
            string result = string.Empty;

            bool showInfoOnGUI = false;
            if (lab_info != null && cylaVan != null)
            {
                showInfoOnGUI = true;
            }

            // Any non-empty text here is an error and ends the run before ClearBase.
            result = GetProductsFromDB();
            if (!string.IsNullOrEmpty(result))
            {
                if (showInfoOnGUI)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;
                }
                return result;
            }

            result = ClearBase();
            if (!string.IsNullOrEmpty(result))
            {
                if (showInfoOnGUI)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;
                }
                return result;
            }

            // The returned value is always empty, so result stays empty unless a later step sets
            // it.
            result = SaveList(listFromDBFile);
           

            // The finishing call runs only when at least one row was inserted. It points the
            // connection string at the same mobile base file as ClearBase.
            if (ProductsOK > 0)
            {
                int kod_operacji = 1;
                Models.Config.ConnectionStringSQLite = string.Format("Data Source ={0};Version=3", Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite);

                
                            
                UnitOfWorkSQLite unitOfWorkSQLite = new UnitOfWorkSQLite();
                

                Services.JM_EDIServiceSQLite ediServiceSQLite = new Services.JM_EDIServiceSQLite();

                DataTable kody = null;
                DataTable towary = null;
                Models.IResult<int> finishResult = ediServiceSQLite.SQLite_SaveTowaryOnlyStartOrFinish(false, false, true, towary, kody, 0, 0, "", kod_operacji);
                if (finishResult.MessageM != null && finishResult.MessageM.TypeMessage != Models.TypeMessageEnum.Success)
                {
                    result = finishResult.MessageM.Text;
                    if (showInfoOnGUI)
                    {
                        lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + finishResult.MessageM.Text;
                    }
                }
                else
                {
                    result = "";
                }

                


                GC.Collect();
            }

            // The copy runs only without an error, outside test mode, and with GUI access. Any
            // non-empty string it returns is treated as an error below.
            if(result == "" && !tryb_testowy && showInfoOnGUI)
            {
                result = cylaVan.CopySQLBaseToAndroidBaseFormDevice();
            }


            if (result != "")
            {
                if (showInfoOnGUI)
                {
                    cylaVan.TerminalInfoNoStatic("Uwaga: ", "Błąd podczas ładowania dokumentów ! \n" + result + "\nSzczegóły w pliku " + Models.Config.LogFileName + ".", ToolTipIcon.Error);
                }
                HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Błąd podczas ładowania towarów z dokumentów -> " + result});
            }

            if (result == "")
            {

                // Example: 950 inserted, 50 failed and 1000 rows read gives a Warning notice. All
                // failed gives Error, all inserted gives Info, and when both counters are zero no
                // notice is shown.
                result = string.Format("Zapisano produktów: {0}, Błędnych produktów: {1}, Produktów w bazie: {2}", ProductsOK, ProductsNOOK, ProductInBase);

                // Both counts are stored in Config for code that reads them after the run.
                Models.Config.MobileUpdateOKQty = ProductsOK;
                Models.Config.MobileUpdateNOQty = ProductsNOOK;

                if (ProductsNOOK > 0 && ProductsOK > 0)
                {
                    if (showInfoOnGUI)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Warning);
                    }
                }

                if (ProductsNOOK > 0 && ProductsOK == 0)
                {
                    if (showInfoOnGUI)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Error);
                    }
                }

                if (ProductsNOOK == 0 && ProductsOK > 0)
                {
                    if (showInfoOnGUI)
                    {
                        cylaVan.TerminalInfoNoStatic("Uwaga: ", result, ToolTipIcon.Info);
                    }
                }

                if (showInfoOnGUI)
                {
                    lab_info.Text = lab_info.Text + cylaVan.GetTimeNowNoStatic() + result;
                }

                HelperMethodsService.SaveLog(new Models.Logs { LOG_Description = "Podsumowanie ładowania produktów -> " + result});
            }

            return result;
        }
    }

    /// <summary>
    /// Maps columns of table Dane by their Name attributes. The first row with Ostatni set decides
    /// which warehouse file is read.
    /// </summary>
    public class MagazynInfoKCFirma
    {
        [Name("Id")]
        public int Id { get; set; }

        [Name("Nazwa")]
        public string Nazwa { get; set; }

        [Name("Sciezka")]
        public string Sciezka { get; set; }

        [Name("Domyslny")]
        public bool Domyslny { get; set; }

        [Name("Ostatni")]
        public bool Ostatni { get; set; }
    }

    /// <summary>
    /// One row of the product query, mapped by Name attributes. CenaZaJednostke and Gramatura have
    /// no attribute and are filled only by ModifyProductInfoKCFirma. Dzielnik receives the
    /// Gramatura column.
    /// </summary>
    public class ProductInfoKCFirma
    {
       /// <summary>
       /// Barcode stored in SQLite. Example: KodPaskowy "590123" wins, and with it empty the Kod
       /// value from Index is used.
       /// </summary>
       public string KodKreskowy { 
            get
            {
                if(!string.IsNullOrEmpty(this.KodPaskowy))
                {
                    return this.KodPaskowy;
                }
                return this.Index;
            }
            set
            {
                value = string.IsNullOrEmpty(this.KodPaskowy) ? this.Index : this.KodPaskowy;
            }
        }

        [Name("Nazwa")]
        public virtual string Name { get; set; }

        [Name("KodPaskowy")]
        public string KodPaskowy { get; set; }

        [Name("Jednostka")]
        public string Jednostka { get; set; }

        [Name("JedNorm")]
        public string JedNorm { get; set; }

        [Name("Kod")]
        public string Index { get; set; }

        [Name("Ilosc")]
        public float? IloscPC { get; set; }

        [Name("CenaPC")]
        public float? CenaPC { get; set; }

        [Name("CenaPC2")]
        public float? CenaPC2 { get; set; }
        
        [Name("Gramatura")]       
        public float? Dzielnik { get; set; }

        public string CenaZaJednostke { get; set; }

        public string Gramatura { get; set; }
    }
}
