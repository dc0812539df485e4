/*
 * Holds the program's settings as public static fields of one static class, each with a default
 * that code can reassign at run time. There are no methods, so every reader and writer shares the
 * same values directly. The defaults cover connection strings, device and PC folders and file
 * names, update and backup paths, logging, languages, and the parser layouts of several import and
 * export file formats. Field initializers run in textual order when the class is first used, so a
 * field built from another Config field must follow it. Values taken from ParametryGlobal are
 * copied once, at that moment. Many numeric settings are stored as strings, and their readers must
 * parse them.
 */
using System.Collections.Generic;

namespace Models
{
    public static class Config
    {
        /// <summary>
        /// Fields declared without an initializer, here and in the connection-string, EDI and
        /// backup-path fields that follow, hold null until other code assigns them.
        /// </summary>
        public static string ProgramVersionFile;

        public static string ConnectionString;
        public static string ConnectionStringSDF;
        public static string ConnectionStringSQLite;


        public static string EDIDokId;
        public static string EDIPath;


        public static string ConnectionStringOleDb_KCFirmaToDevice;

        public static string BackupSoftDirectPath;

        /// <summary>
        /// These device-side paths start with a backslash and carry no drive letter, whereas
        /// MobileStatusPC is built on the application base directory of the PC.
        /// </summary>
        public static string MobileProgramFullName = "\\Program Files\\JMobileInw\\JMobileInw.exe";
        public static string MobileStatusMenu = "\\Program Files\\JMobileInw\\StatusT.txt";
        public static string MobileStatusPC = System.AppDomain.CurrentDomain.BaseDirectory + "\\StatusPC.txt";



        /// <summary>
        /// One base file name with the two extensions .sdf and .db gives one database file name per
        /// storage format.
        /// </summary>
        public static string MobileBaseFile = "JMobileInwDatabase3.5v4.sdf";
        public static string MobileBaseFileSQLite = "JMobileInwDatabase3.5v4.db";

        public static string MobileFlashPath = "\\Application";
        /// <summary>
        /// Ends with a backslash, so appending MobileBaseFile gives
        /// \JMobileInw\Baza\JMobileInwDatabase3.5v4.sdf with no separator to add.
        /// </summary>
        public static string MobileFlashPathBase = "\\JMobileInw\\Baza\\";
        /// <summary>
        /// Holds the same base directory as ProjectDirect; both are read once, when the class is
        /// initialized.
        /// </summary>
        public static string MobilePCPath = System.AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// All three folders sit under the base directory and end with a backslash; with a base of
        /// C:\App\ the photos folder becomes C:\App\Pliki-ZTerminala\Zdjecia\, a subfolder of the
        /// first.
        /// </summary>
        public static string MobilePCInsoftEDIPath = System.AppDomain.CurrentDomain.BaseDirectory + @"Pliki-ZTerminala\";///pliki ktore przyszly ze sprzed insoft'u - strategia 1
        public static string MobilePCInsoftEDIPath_Photos = System.AppDomain.CurrentDomain.BaseDirectory + @"Pliki-ZTerminala\Zdjecia\";///pliki ktore przyszly ze sprzed insoft'u - strategia 1
        public static string MobilePCInsoftEDIPath_PcToDevice = System.AppDomain.CurrentDomain.BaseDirectory + @"Pliki-DoTerminala\";///pliki ktore poszly do insoft'u - strategia 1

        public static string MobileSDFPassword = "<SDF_PASSWORD>";
        /// <summary>
        /// Copies the string from ParametryGlobal when Config is initialized, so a later assignment
        /// to ParametryGlobal.WebSiteToCheckVersion does not change this field.
        /// </summary>
        public static string Par14_Update_VersionInfo = ParametryGlobal.WebSiteToCheckVersion;
        /// <summary>
        /// Spaces become underscores, so AppName "TALVAREL-Serwer" gives "TALVAREL-Serwer_update.zip".
        /// </summary>
        public static string Par14_Update_FileName = ParametryGlobal.AppName.Replace(" ", "_") + "_update.zip";


        /// <summary>
        /// These counters start at zero and keep their values for the life of the process; nothing
        /// in this class resets them.
        /// </summary>
        public static int MobileUpdateOKQty = 0;
        public static int MobileUpdateNOQty = 0;

        public static int Par10_pobranych_plikow = 0;

        public static int Winshop_DocPosImpOK = 0;
        public static int Winshop_DocPosImpNOOK = 0;

        public static bool MobileUruchamiacWait = true;

        /// <summary>
        /// Defaults describe tab-separated input with a header row, taking the code, index and name
        /// from fields 4, 3 and 2, alongside the double quote held in
        /// ImportCSV_Par_ZnakPoczatkaKonca.
        /// </summary>
        public static char ImportzCSV_Par_ZnakRozdzielający = '\t';
        public static bool ImportzCSV_Par_CzyJestNaglowek = true;
        public static int ImportzCSV_Par_NrPolaKod = 4;
        public static int ImportzCSV_Par_NrPolaKodTzwIndeks = 3;
        public static int ImportzCSV_Par_NrPolaNazwa = 2;
        public static char ImportCSV_Par_ZnakPoczatkaKonca = '"';

        public static string Par_FileFromDeviceCSV_ParAll = "";
        public static string Par_FileFromDeviceCSV1_NameFilter = "DocDOK_NAZWA.csv";
        /// <summary>
        /// The default line structure puts a semicolon between its two tokens, while the structure
        /// further down joins its tokens with none; the multiplier is the text 1, so readers must
        /// parse it before use.
        /// </summary>
        public static string Par_FileFromDeviceCSV2_LineStructure = "KOD;ILOSC";
        public static string Par_FileFromDeviceCSV3_CharComma = "";
        public static string Par_FileFromDeviceCSV4_Mnoznik = "1";
        public static bool Par_FileFromDeviceCSV5_GroupByIndex = false;

        public static string Par_FileFromDeviceEDI_ParAll = "";
        public static string Par_FileFromDeviceEDI1_NameFilter = "DocDOK_NAZWA.txt";

        public static string Par_FileFromDeviceWinshop_ParAll = "";
        public static string Par_FileFromDeviceWinshop1_NameFilter = "INVENT.txt";
        public static string Par_FileFromDeviceWinshop2_LineStructure = "KODZNAKILOSC";
        public static string Par_FileFromDeviceWinshop3_CharComma = "";
        public static string Par_FileFromDeviceWinshop4_Mnoznik = "1";
        /// <summary>
        /// Fill character and fill length are both strings, a space and 25, so the length has to be
        /// converted to a number before use.
        /// </summary>
        public static string Par_FileFromDeviceWinshop5_CharFill = " ";
        public static string Par_FileFromDeviceWinshop6_CharFillLength = "25";
        public static bool Par_FileFromDeviceWinshop7_ShowDialogNewOrAppend = true;

        public static string Par_ForCegidY2_ParAll = "";
        /// <summary>
        /// Uses the description|pattern layout of a file dialog filter, here with two pairs; the
        /// other DefaultFilter fields hold one pair each.
        /// </summary>
        public static string ParCegidY2ToDevice_DefaultFilter = "pliki Excel|*.xlsx|wszystkie pliki|*.*";
        public static string ParCegidY2FromDevice_NameFilter = "INVENT_Y2_DOK_NAZWA.TXT";
        public static string ParCegidY2FromDevice_NameMagazyn = "002";
        public static string ParCegidY2FromDevice_LineStructure = "MAGAZYN000000000000001000000000000001KOD ILOSC ";

        /// <summary>
        /// Par_przecinek_ok_char holds a comma and Par_przecinek_nook_char a period, both as
        /// one-character strings rather than char values.
        /// </summary>
        public static string Par_przecinek_ok_char = ",";
        public static string Par_przecinek_nook_char = ".";

        public static bool Par_UploadDocAutomatic = false;

        public static string Par14_CustomerName = "";
        public static string Par14_DocTypes_XML = "";


        public static string ImportCSV_ParAll = "";
        /// <summary>
        /// Column numbers are stored as text: barcode and name both default to 1 and every other
        /// column to 0, and each price or quantity column has a _Dzielnik companion defaulting to
        /// 1.
        /// </summary>
        public static string ParCSV1_DefaultFilter = "CSV Files|*.csv";
        /// <summary>
        /// Unlike ImportzCSV_Par_ZnakRozdzielający, which is a char, the split and delay characters
        /// here are one-character strings.
        /// </summary>
        public static string ParCSV2_SplitChar = ";";
        public static string ParCSV3_CharDelay = "\"";
        public static string ParCSV4_HeadRow = "1";
        public static string ParCSV_Col1_Barcode = "1";
        public static string ParCSV_Col2_Name = "1";
        public static string ParCSV_Col3_CenaZakupuNetto = "0";
        public static string ParCSV_Col3_Dzielnik = "1";
        public static string ParCSV_Col4_CenaBruttoSprzedazy = "0";
        public static string ParCSV_Col4_Dzielnik = "1";
        public static string ParCSV_Col41_IloscPC = "0";
        public static string ParCSV_Col41_Dzielnik = "1";
        public static string ParCSV_Col5_Indeks = "0";
        public static string ParCSV_Col6_Jednostka = "0";
        public static string ParCSV_Col7_CenaZaJednostke = "0";
        public static string ParCSV_Col7_Dzielnik = "1";
        public static string ParCSV_Col9_DzielnikCenyJednostkowej = "0";
        public static string ParCSV_Col9_DzielnikDzielnik = "1";
        public static string ParCSV5_CodePage = "0";




        public static string ImportTextLength_ParAll = "";
        public static string ParTextLength1_DefaultFilter = "TXT Lengths Files|*.txt";
        public static string ParTextLength2_DodatkowyKodText = "ADD BARCODE";
        public static string ParTextLength3_CharDelay = " ";
        /// <summary>
        /// This layout defaults to no header row (0), where the CSV layout above defaults to 1.
        /// </summary>
        public static string ParTextLength4_HeadRow = "0";
        public static string ParTextLength5_CodePage = "0";
        public static string ParTextLength6_UseUpdateBase = "0";
        public static string ParTextLength7_MoveFileAfterImport = "0";

        /// <summary>
        /// Each Start and Length pair cuts a fixed-width slice from a line: the barcode runs from
        /// 105 for 13 characters, the index slice (4 + 6) ends exactly where the name slice starts
        /// at 10, and the non-zero defaults do not overlap.
        /// </summary>
        public static string ParTextLength_Col1_BarcodeStart = "105";
        public static string ParTextLength_Col1_BarcodeLength = "13";
        public static string ParTextLength_Col2_NameStart = "10";
        public static string ParTextLength_Col2_NameLength = "20";
        public static string ParTextLength_Col3_CenaZakupuNettoStart = "69";
        public static string ParTextLength_Col3_CenaZakupuNettoLength = "9";
        public static string ParTextLength_Col3_Dzielnik = "1";
        public static string ParTextLength_Col4_CenaBruttoSprzedazyStart = "58";
        public static string ParTextLength_Col4_CenaBruttoSprzedazyLength = "9";
        public static string ParTextLength_Col4_Dzielnik = "1";
        public static string ParTextLength_Col41_IloscPCStart = "0";
        public static string ParTextLength_Col41_IloscPCLength = "0";
        public static string ParTextLength_Col41_IloscPC = "0";
        public static string ParTextLength_Col41_Dzielnik = "1";
        public static string ParTextLength_Col5_IndeksStart = "4";
        public static string ParTextLength_Col5_IndeksLength = "6";
        public static string ParTextLength_Col6_JednostkaStart = "80";
        public static string ParTextLength_Col6_JednostkaLength = "2";
        /// <summary>
        /// Holds four semicolon-separated entries, each beginning with a digit.
        /// </summary>
        public static string ParTextLength_Col6_JednostkaDictionary = "0szt;1kg;2szt;3but";
        public static string ParTextLength_Col7_CenaZaJednostkeStart = "0";
        public static string ParTextLength_Col7_CenaZaJednostkeLength = "0";
        public static string ParTextLength_Col7_Dzielnik = "1";
        public static string ParTextLength_Col9_DzielnikCenyJednostkowejStart = "0";
        public static string ParTextLength_Col9_DzielnikCenyJednostkowejLength = "0";
        public static string ParTextLength_Col9_DzielnikDzielnik = "1";





        public static string ImportCC_CSV_ParAll = "";
        public static string ParCC_CSV1_DefaultFilter = "C&C CSV Files|*.csv";
        public static string ParCC_CSV2_SplitChar = ";";
        /// <summary>
        /// This layout names its quote setting CharTrim where the CSV layout above uses CharDelay;
        /// both default to a double quote.
        /// </summary>
        public static string ParCC_CSV3_CharTrim = "\"";
        public static string ParCC_CSV4_HeadRow = "1";
        /// <summary>
        /// STD fits the table built by DocType.SetDataTable, whose Nazwa column takes unique values
        /// of at most six characters.
        /// </summary>
        public static string ParCC_CSV5_DefaultDocType = "STD";

        /// <summary>
        /// By default this layout reads the barcode from column 1 and the IloscZad quantity from
        /// column 2, with every other column at 0.
        /// </summary>
        public static string ParCC_CSV_Col1_Barcode = "1";
        public static string ParCC_CSV_Col11_IloscZad = "2";
        public static string ParCC_CSV_Col11_Dzielnik = "1";
        public static string ParCC_CSV_Col2_Name = "0";
        public static string ParCC_CSV_Col3_CenaZakupuNetto = "0";
        public static string ParCC_CSV_Col3_Dzielnik = "1";
        public static string ParCC_CSV_Col4_CenaBruttoSprzedazy = "0";
        public static string ParCC_CSV_Col4_Dzielnik = "1";
        public static string ParCC_CSV_Col41_IloscPC = "0";
        public static string ParCC_CSV_Col41_Dzielnik = "1";
        public static string ParCC_CSV_Col5_Indeks = "0";
        public static string ParCC_CSV_Col6_Jednostka = "0";
        public static string ParCC_CSV_Col7_CenaZaJednostke = "0";
        public static string ParCC_CSV_Col7_Dzielnik = "1";
        public static string ParCC_CSV_Col9_DzielnikCenyJednostkowej = "0";
        public static string ParCC_CSV_Col9_DzielnikDzielnik = "1";
        public static bool ParCC_CSV6_CombinationOfSameItems = false;



        public static string ImportCC_EDI_ParAll = "";
        public static string ParCC_EDI1_DefaultFilter = "C&C EDI Files|*.txt";
        public static string ParCC_EDI5_DefaultDocType = "STD";
        public static bool ParCC_EDI6_CombinationOfSameItems = false;

        /// <summary>
        /// nazwa programu 
        /// </summary>
        public static string ProgramName = "TALVAREL-Server";
        /// <summary>
        /// Katalog roboczy programu
        /// </summary>
        public static string ProjectDirect = System.AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// nazwa servera SQL
        /// </summary>
        public static string Server = "";
        /// <summary>
        /// nazwa bazy danych SQL
        /// </summary>
        public static string Database = "";
        /// <summary>
        /// login do bazy danych SQL 
        /// </summary>
        public static string UserId = "";
        /// <summary>
        /// Haslo logowanie do SQL
        /// </summary>
        public static string PasswordDB = "";


        /// <summary>
        /// Holds a comparison fragment with its operator, not a bare value, so it can follow a
        /// column name in a SQL condition; the product status condition further down has the same
        /// form.
        /// </summary>
        public static string ParPcMarketSQLWarunekMag = "= 1";

        public static int ParametrSystemMagazynowyNo = 0;
        public static int ParametrSystemMagazynowyNoFileFromDevice = 0;
        public static int ParametrSystemMagazynowyDocCCToDevice = 0;

        public static string ParKCFirmaToDevice_ParAll = "";
        /// <summary>
        /// The default is an absolute path with a drive letter, unlike most paths here, which hang
        /// off the base directory.
        /// </summary>
        public static string ParKCFirmaToDevice_BaseFile = @"c:\KCFirma3\Magazyny.mdb";
        /// <summary>
        /// Template with the tokens FILENAME, USERNAME and PSWD where the file, user and password
        /// go; the fields that follow hold those values, with user and password empty by default.
        /// </summary>
        public static string ParKCFirmaToDevice_BaseFileConnectionString = @"Provider=Microsoft.JET.OLEDB.4.0;Data Source=FILENAME;User ID=USERNAME;Password=PSWD;Persist Security Info=False;";
        public static string ParKCFirmaToDevice_BaseFileUser = "";
        public static string ParKCFirmaToDevice_BaseFilePassword = "";

        /// <summary>
        /// Template with the tokens vServer, vPort, vDB, vUID and vPWD; the five fields that follow
        /// hold the matching values, the loopback address and port 3306 by default, kept as
        /// strings.
        /// </summary>
        public static string ParPcMarket7_ConnectionStringOdbcFormat = "Driver=MariaDB ODBC 3.1 Driver;Server=vServer;UID=vUID;PWD=vPWD;DB=vDB;Port=vPort";
        public static string ParPcMarket7_ServerOdbc = @"127.0.0.1";
        public static string ParPcMarket7_PortOdbc = @"3306";
        public static string ParPcMarket7_DatabaseOdbc = @"Demo";
        public static string ParPcMarket7_UserIdOdbc = "root";
        public static string ParPcMarket7_PasswordDBOdbc = "";

        public static bool ParPcMarket7_IsOdbc = false;

        /// <summary>
        /// These three nested options all default to true, while the two flags after them default
        /// to false.
        /// </summary>
        public static bool ParPcMarket7_UseNewImportMethod = true;
        public static bool ParPcMarket7_UseNewImportMethodWithTandem = true;
        public static bool ParPcMarket7_UseNewImportMethodWithTandemAndDRS = true;

        public static bool ParPcMarket7_IsSpecialForJShopper = false;
        public static bool ParPcMarket7_IsSpecialForJShopperWithTandem = false;
        
        public static string ParPcMarket7_ProductStatusCondition = "<> -1";
        public static string ParPcMarket7_ProductSecondUnit = "0";

        public static bool Par_ZPL_Change_To_CI28 = false;


        /// <summary>
        /// czy tworzyc nowy plik z logami 
        /// </summary>
        public static bool IsCreateNewLogFile = true;
        /// <summary>
        /// Built from ParametryGlobal.AppName at initialization, so the default is
        /// TALVAREL-Serwer_Logs.txt; LogFilePathFull uses it and must stay after it, giving
        /// &lt;base&gt;Logs\TALVAREL-Serwer_Logs.txt.
        /// </summary>
        public static string LogFileName = ParametryGlobal.AppName + "_Logs.txt";
        public static string LogFilePathFull = System.AppDomain.CurrentDomain.BaseDirectory + "Logs\\" + LogFileName;
        public static string LogFileOldPathFull = System.AppDomain.CurrentDomain.BaseDirectory + @"\JLogs_OLDJMI-Serwer.txt";
        
        public static string BackupDBDirectPath = @"C:\";

        public static bool IsUpdateSoft = false;
        public static bool IsUpdateDB = false;
        /// <summary>
        /// Both update locations hang off the base directory; the update subfolders further down
        /// are built from UpdateDirectPath.
        /// </summary>
        public static string UpdateDirectPath = System.AppDomain.CurrentDomain.BaseDirectory + "\\UpdateJM_EDI";
        public static string UpdateFileZipPathFull = System.AppDomain.CurrentDomain.BaseDirectory + "\\UpdateJM_EDI.Zip";

        public static bool IsBackupDB = false;
        /// <summary>
        /// Built from UpdateDirectPath during static initialization, so it must be declared after
        /// that field.
        /// </summary>
        public static string DirectWithFilesDBToUpdate = UpdateDirectPath + "\\UpdateDB";

        public static bool IsBackupSoft = false;
        /// <summary>
        /// With UpdateDirectPath as U, this gives U\UpdateSoft beside U\UpdateDB.
        /// </summary>
        public static string DirectWithFilesSoftToUpdate = UpdateDirectPath + "\\UpdateSoft";

        public static string DownloadUpdateFromWebsite = "https://mail.example/home/user@mail.example/Programy/UpdateSoftUp.zip?disp=a";
        /// <summary>
        /// Each of the three update sources pairs a location with an Is flag; all flags default to
        /// false, and the FTP and disc locations are empty.
        /// </summary>
        public static bool IsDownloadUpdateFromWebsite = false;
        public static string DownloadUpdateFromFTP = "";
        public static bool IsDownloadUpdateFromFTP = false;
        public static string DownloadUpdateFromDisc = "";
        public static bool IsDownloadUpdateFromDisc = false;
        /// <summary>
        /// 0 log error
        /// 1 log messages
        /// 2 log full
        /// </summary>
        public static int LogLevel = 2;
        /// <summary>
        /// Defaults equal the first entry of LanguagesList, so Polish is selected until changed.
        /// </summary>
        public static string LanguageAppFriendlyName = "PL - Polski";
        public static string LanguageAppIsoName = "pl";

        /// <summary>
        /// Filled with three entries at initialization; the list is public and mutable, so entries
        /// can be added or removed at run time.
        /// </summary>
        public static List<Config.Lang> LanguagesList = new List<Config.Lang>()
        {
            new Lang(){FriendlyName="PL - Polski",IsoName="pl"},
            new Lang(){FriendlyName="EN - English",IsoName="en"},
            new Lang(){FriendlyName="DE - Deutsch",IsoName="de"}
        };

        /// <summary>
        /// Separator w plikach csv
        /// </summary>
        public static char SeparatorFileCSV = ';';

        /// <summary>
        /// Pairs a display text with the two-letter code used in the defaults; its public fields
        /// are set through object initializers in LanguagesList.
        /// </summary>
        public class Lang
        {
            public string FriendlyName;
            public string IsoName;
        }
    }
}
