/*
 * Builds a MySQL database for each test from a SQL script and points a fresh program copy at it
 * through the settings file or the registry. The tests then check the SQLite base, the export
 * files or the message boxes. Database drops the named database first, so a rerun starts from the
 * script alone.
 */
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using Xunit;

namespace Tests
{
    /// <summary>
    /// PC-Market 7 over ODBC and RMS over MySQL, against the MariaDB server that .ci/mariadb starts
    /// (127.0.0.1:3306, root without a password). Each test makes its own database with only the
    /// tables and columns that the program's SQL reads.
    /// </summary>
    public class ShopDatabaseTests
    {
        const string Base = "JMobileInwDatabase3.5v4.db";
        /// <summary>
        /// Registry location read for the RMS connection; any test that creates it deletes it
        /// again.
        /// </summary>
        const string RmsKey = @"Software\RMS\Polaczenie";

        /// <summary>
        /// Product 3 has Aktywny -1, and product 1 has stock in two warehouses, 10 in MagId 1 and 5
        /// in MagId 2; the expectations below rely on both.
        /// </summary>
        const string PcMarket = @"
            CREATE TABLE Towar (TowId INT, Kod VARCHAR(20), Nazwa VARCHAR(60), Indeks1 VARCHAR(20), CenaEw DECIMAL(10,2), CenaDet DECIMAL(10,2),
                CenaHurt DECIMAL(10,2), CenaNoc DECIMAL(10,2), CenaDod DECIMAL(10,2), stawka INT, Aktywny INT, JMId INT, IleWCalosci DECIMAL(10,3));
            CREATE TABLE KodDod (Kod VARCHAR(20), TowId INT, PoziomCen INT, IleWKodzie DECIMAL(10,3));
            CREATE TABLE IstW (TowId INT, MagId INT, StanMag DECIMAL(10,3));
            CREATE TABLE JM (JMId INT, Nazwa VARCHAR(10));
            CREATE TABLE Powiazanie (OpakId INT, TowId INT, Tandem INT);
            CREATE TABLE TowOpak (OpakId INT, TowId INT);
            CREATE TABLE Notatki (TowId INT, Kolejnosc INT, Tekst VARCHAR(20));
            CREATE TABLE Kontrahent (KontrId INT, Nazwa VARCHAR(60), NIP VARCHAR(20));
            CREATE TABLE Dostawca (TowId INT, KontrId INT);
            INSERT INTO JM VALUES (1,'szt'),(2,'kg');
            INSERT INTO Towar VALUES (1,'5901','Mleko','M1',2.00,3.00,2.80,2.90,2.95,2300,1,1,1),(2,'5902','Ser','S1',10.00,20.00,18,19,19.5,800,1,2,1),
                (3,'5903','Stary','X1',1,1,1,1,1,0,-1,1,1);
            INSERT INTO KodDod VALUES ('2901',1,2,6);
            INSERT INTO IstW VALUES (1,1,10),(1,2,5),(2,1,3.5);
            INSERT INTO Kontrahent VALUES (7,'Mleczarnia','1112223344');
            INSERT INTO Dostawca VALUES (1,7);";

        static void Database(string name, string script)
        {
            using (var connection = new MySqlConnection("Server=127.0.0.1;Port=3306;User Id=root;"))
            {
                connection.Open();
                // Several statements go in one command, and utf8mb4 keeps Polish letters such as
                // those in Sól.
                new MySqlCommand("DROP DATABASE IF EXISTS " + name + "; CREATE DATABASE " + name + " CHARACTER SET utf8mb4; USE " + name + ";" + script, connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void PcMarket_products_over_odbc_fill_the_base_past_a_product_without_barcode()
        {
            // Product 4 has no barcode and is appended to the shared script, so the run must count
            // it as a bad record and still go on.
            Database("pcm_products", PcMarket + "INSERT INTO Towar VALUES (4,NULL,'Bez kodu','B1',1,1,1,1,1,0,1,1,1);");
            var dir = TestProgram.Copy();
            TestProgram.Settings(dir, "C7", "0", "C24", "1", "C27", "pcm_products");

            Assert.Equal(3, TestProgram.Run(dir, "ImportProducts"));

            // Expected CenaPC2 matches the retail price with stawka read in hundredths of a
            // percent: 3.00 × 1.23 = 3.69 for 5901 and 20 × 1.08 = 21.6 for 5902. The extra code
            // 2901 at price level 2 matches CenaHurt, 2.80 × 1.23 = 3.444, shown as 3.44. Stock 10
            // is MagId 1 alone, and inactive product 3 is absent.
            Assert.Equal(new[] { "2901|Mleko|2|3.44|10|M1|szt", "5901|Mleko|2|3.69|10|M1|szt", "5902|Ser|10|21.6|3.5|S1|kg" },
                TestProgram.Rows(dir + Base, "select KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka from Table1 order by KodKreskowy"));
            Assert.Contains("Błędnych rekordów do SQLite: 1", TestProgram.LastMessage(dir));
        }

        [Fact]
        public void By_supplier_export_over_odbc_writes_a_file_per_supplier_with_its_header()
        {
            Database("pcm_suppliers", PcMarket);
            var dir = TestProgram.Copy();
            TestProgram.MarkedDocuments(TestProgram.NewBase(dir));
            TestProgram.Settings(dir, "C7", "0", "C13", "0", "C24", "1", "C27", "pcm_suppliers", "C6_Path", dir + "export/");
            var form = FormHost.Open(dir);
            form.Set("CHBOX_TrybTestowy", "True");

            form.Raise("btn_GetDocsFromDeviceByDelivery");

            // Only 5901 has a Dostawca row (KontrId 7), so INW1 is split: that line goes to a file
            // named by the supplier's NIP and name, and the rest goes to BrakDostawcy. Both files
            // are read as code page 1250.
            Assert.Equal(new[] { "Nagłówek:ZAMÓWIENIE", "NIPWystawcy:1112223344", "NazwaWystawcy:Mleczarnia", "NIPOdbiorcy:", "NazwaOdbiorcy:", "IloscLinii:1", "Linia:Kod{5901}Ilosc{3}" },
                File.ReadAllLines(dir + "export/DocINW1_1112223344_Mleczarnia.txt", Encoding.GetEncoding(1250)));
            // Skip(5) passes the header lines before IloscLinii; 5902 and 5903 have no supplier.
            Assert.Equal(new[] { "IloscLinii:2", "Linia:Kod{5902}Ilosc{2.5}", "Linia:Kod{5903}Ilosc{1}" },
                File.ReadAllLines(dir + "export/DocINW1_BrakDostawcy.txt", Encoding.GetEncoding(1250)).Skip(5));
            Assert.True(File.Exists(dir + "export/DocPZ2_BrakDostawcy.txt"));
        }

        [Fact]
        public void Rms_products_come_from_the_connection_in_the_registry()
        {
            // Barcode 5901X is a second code for product 1, and product 1 has two SYS_ARTYKUL
            // rows.
            Database("rms_products", @"
                CREATE TABLE sys_barcode (SYSB_KOD VARCHAR(20), SYSP_ID INT);
                CREATE TABLE SYS_PRODUKT (SYSP_ID INT, SYSP_NAZWA VARCHAR(60));
                CREATE TABLE SYS_ARTYKUL (SYSP_ID INT, SYSA_CENAZAKN DECIMAL(10,2), SYSA_CENASP DECIMAL(10,2), SYSA_STAN DECIMAL(10,3));
                INSERT INTO sys_barcode VALUES ('5901',1),('5901X',1),('5902',2);
                INSERT INTO SYS_PRODUKT VALUES (1,'Cukier'),(2,'Sól');
                INSERT INTO SYS_ARTYKUL VALUES (1,1.5,3.0,2),(1,1.6,3.2,3),(2,0.8,1.5,7);");
            var dir = TestProgram.Copy();
            TestProgram.Settings(dir, "C7", "1");
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(RmsKey))
                {
                    key.SetValue("Serwer", "127.0.0.1");
                    key.SetValue("Port", "3306");
                    key.SetValue("Baza", "rms_products");
                    key.SetValue("Uzytkownik", "root");
                    key.SetValue("Haslo", "");
                }

                Assert.Equal(3, TestProgram.Run(dir, "ImportProducts"));
            }
            finally
            {
                // Runs even when the import fails; false makes a missing key no error.
                Registry.CurrentUser.DeleteSubKeyTree(RmsKey, false);
            }

            // Both codes of product 1 carry the prices from its second article row, 1.6 and 3.2,
            // and stock summed over both rows, 2 + 3 = 5.
            Assert.Equal(new[] { "5901|Cukier|1.6|3.2|5", "5901X|Cukier|1.6|3.2|5", "5902|Sól|0.8|1.5|7" },
                TestProgram.Rows(dir + Base, "select KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC from Table1 order by KodKreskowy"));
        }

        [Fact]
        public void Test_connection_buttons_report_missing_rms_settings_and_a_wrong_odbc_password()
        {
            // Removes any key left by another run, so the RMS check finds no connection.
            Registry.CurrentUser.DeleteSubKeyTree(RmsKey, false);
            var dir = TestProgram.Copy();
            TestProgram.Settings(dir, "C24", "1", "C27", "mysql");
            var form = FormHost.Open(dir);

            Assert.Contains("RMS - Błąd połączenia: Błąd. Nie wykryto definicji połączeń dla RMS w rejestrze.", form.RaiseAndReadMessage("BT_TestConnectionStringRMS"));

            form.Set("TB_PasswordOdbc", "zle-haslo");
            Assert.Contains("PCM - Błąd połączenia:", form.RaiseAndReadMessage("BT_TestConnectionString"));
            // An empty password matches the server's root account.
            form.Set("TB_PasswordOdbc", "");
            Assert.Contains("PCM - Połączenie prawidłowe.", form.RaiseAndReadMessage("BT_TestConnectionString"));
        }
    }
}
