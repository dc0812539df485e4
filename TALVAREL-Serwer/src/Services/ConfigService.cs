/*
 * Moves the program's settings between an XML file and the static fields of Models.Config, in both
 * directions. The file holds one child element per setting, named C1 to C36 plus C6_Path, under a
 * root element. LoadConfig copies element text into Models.Config, and UpdateConfig copies
 * Models.Config back into the elements and saves the file. Both go through GetOrSaveConfiguration,
 * which then rebuilds the derived connection strings with UpdateConnectionString. SetConfig takes
 * KEY=value command-line arguments into Models.Config without touching the file. IsConnectDB
 * retries a database test with pauses between attempts.
 */
using System;
using System.Xml;
using Models;
using CylaVan.Properties;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Services
{
    /// <summary>
    /// Instance state is the target file path and one XmlDocument that every load or save reuses.
    /// Each Load replaces the document's previous content, so two calls on one instance never mix
    /// files. All settings themselves live in static Models.Config fields, so the results of one
    /// instance are seen program-wide.
    /// </summary>
    public class ConfigService : IConfigService
    {
        /// <summary>
        /// Full path of the XML file that GetOrSaveConfiguration reads or writes. The constructor
        /// sets it, and SetConfigFileName resets it before every LoadConfig or UpdateConfig call.
        /// </summary>
        string configPathFull = null;
        /// <summary>
        /// Read once from Models.Config.ProjectDirect when the instance is created, so a later
        /// change to ProjectDirect does not move the default file of an existing instance.
        /// </summary>
        string Path = Models.Config.ProjectDirect;

        /// <summary>
        /// Default file name: the application name with an .xml extension, placed in Path when no
        /// explicit file is given.
        /// </summary>
        string FileName = ParametryGlobal.AppName + ".xml";
        
        //Services
        XmlDocument xmlDoc;
        /// <summary>
        /// Used for the settings stored encrypted in the file. EncryptIt is applied on save and
        /// DecryptIt on load, so the same instance handles both directions.
        /// </summary>
        CryptographService cryptographyS;

        /// <summary>
        /// Builds the default path as Path, a backslash, then FileName. A Path that already ends
        /// with a backslash therefore yields a doubled separator in the string.
        /// </summary>
        public ConfigService()
        {
            this.xmlDoc = new XmlDocument();
            this.cryptographyS = new CryptographService();
            //Ścieżka pliku konfiguracyjnego xml:
            configPathFull = String.Format("{0}\\{1}", Path, FileName);
        }

        #region eMetody Prywatne
        /// <summary>
        /// Returns null when the password is empty or only whitespace. Otherwise it hashes the
        /// password's ASCII bytes with SHA-256, turns the digest bytes back into an ASCII string
        /// and cuts the result to at most 50 characters.
        /// </summary>
        string EncodePassword(string password)
        {
            string encryptedPassword = null;
            if (!String.IsNullOrEmpty(password.Trim()))
            {
                SHA256Managed sha = new SHA256Managed();
                byte[] bytes = ASCIIEncoding.ASCII.GetBytes(password);
                bytes = sha.ComputeHash(bytes);

                encryptedPassword = ASCIIEncoding.ASCII.GetString(bytes, 0, bytes.Length);

                if (encryptedPassword.Length > 50) //przycięcie do 50 znaków
                {
                    encryptedPassword = encryptedPassword.Substring(0, 50).ToString();
                }
            }

            return encryptedPassword;
        }

        /// <summary>
        /// Runs only in save mode, before the values are written. It makes sure every element C1 to
        /// C36, plus C6_Path, exists under the root, appending an empty element for each missing
        /// one. Existing elements and their text are left alone. Example: the default file created
        /// by GetOrSaveConfiguration has only C1 and C2, so C3, C4, C5, C6, C6_Path, C7 and so on
        /// up to C36 are appended in that order. The count of 36 has to cover every name handled in
        /// the switch of GetOrSaveConfiguration, or a new setting never gets an element to be saved
        /// into.
        /// </summary>
        void AddNewParametersToXmlDocument()
        {
            // do xmlDoc strazi nowe elementy jesli nie bylo na liscie elemenmetów
            int xmlDocParametersCount = 36; //Ilosc elementow w xmlDoc 

            // One pass per element number, with the name built as "C" plus the number, e.g. i = 12
            // gives "C12".
            for (int i = 1; i <= xmlDocParametersCount; i++)
            {
                bool isNewParameter = true;
                string xmlDocParametersName = string.Empty;
                xmlDocParametersName = "C" + i.ToString(); //C.. - Element po którym rozpoznajemy element w xmlDoc
                // Linear scan over the root's children. Only an exact, case-sensitive name match
                // counts as present.
                foreach (XmlElement item in xmlDoc.DocumentElement)
                {
                    if (item.Name == xmlDocParametersName)
                    {
                        isNewParameter = false;
                        if (i != 6)
                        {
                            break;
                        }
                    }
                }

                //nowy element z xmlDoc -add
                if (isNewParameter)
                {
                    // New elements go at the end of the root, so older files keep their order and
                    // the added elements follow them.
                    XmlNode newParameterDoc = xmlDoc.CreateElement(xmlDocParametersName);
                    xmlDoc.DocumentElement.AppendChild(newParameterDoc);
                }

                //specjalne tylko dla EDI:
                if (i == 6) //dodatkowy parametr dla C6 - ścieżka EDI
                {
                    // C6 has a second element, C6_Path, which is checked the same way right after
                    // C6. That is why a missing C6_Path is appended directly behind a freshly
                    // added C6.
                    xmlDocParametersName = "C" + i.ToString();
                    xmlDocParametersName += "_Path"; //C.._Path
                    isNewParameter = true;

                    // The flag was reset above, so this scan decides only about C6_Path,
                    // independent of whether C6 itself was found.
                    foreach (XmlElement item in xmlDoc.DocumentElement)
                    {
                        if (item.Name == xmlDocParametersName)
                        {
                            isNewParameter = false;
                            break;
                        }
                    }

                    // C6_Path is the only element outside the numbered C1..C36 series that this
                    // method creates.
                    if (isNewParameter) //dodanie nowego parametru
                    {
                        XmlNode EDIPathParameterDoc = xmlDoc.CreateElement("C6_Path");
                        xmlDoc.DocumentElement.AppendChild(EDIPathParameterDoc);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the decimal separator of the current culture and stores it with its counterpart in
        /// Models.Config. LoadConfig calls it on every load, so a culture change is picked up the
        /// next time the configuration is loaded.
        /// </summary>
        void SprawdzPrzecinek()
        {
            // Formats the number 1.1 with the current culture and removes every '1', leaving only
            // the separator. Example: under a culture with a comma separator, "1,1" becomes ",".
            Models.Config.Par_przecinek_ok_char = (1.1).ToString().Replace("1", "");
            // The counterpart is set only for "." or ",". Any other separator leaves
            // Par_przecinek_nook_char at its previous value.
            if (Models.Config.Par_przecinek_ok_char == ".")
            {
                Models.Config.Par_przecinek_nook_char = ",";
            }
            else if (Models.Config.Par_przecinek_ok_char == ",")
            {
                Models.Config.Par_przecinek_nook_char = ".";
            }
        }

        /// <summary>
        /// Chooses which file the next GetOrSaveConfiguration call uses. The choice persists in the
        /// instance until the next call.
        /// </summary>
        void SetConfigFileName(String configfilename)
        {
            // Null or empty falls back to the default Path plus FileName, so an earlier custom
            // file name does not stick to later parameterless calls.
            if (!string.IsNullOrEmpty(configfilename))
            {
                this.configPathFull = configfilename;
            }
            else
            {
                //domyślna ścieżka i nazwa pliku konfiguracyjnego xml:
                this.configPathFull = String.Format("{0}\\{1}", Path, this.FileName);
            }
        }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Read path: select the file, refresh the decimal-separator characters, then fill
        /// Models.Config from the file. The separator step runs before the read, so it is done even
        /// when the read fails.
        /// </summary>
        public IResult<Boolean> LoadConfig(String configfilename = null)
        {
            SetConfigFileName(configfilename);
            SprawdzPrzecinek();

            return this.GetOrSaveConfiguration(false);
        }

        /// <summary>
        /// Builds the connection strings from the current values in Models.Config. Nothing is
        /// cached: callers that change Server, Database, UserId, PasswordDB or the mobile and
        /// base-file settings must call this again. Both GetOrSaveConfiguration and SetConfig do so
        /// at their end.
        /// </summary>
        public void UpdateConnectionString()
        {
            // Keyword-style connection string in the form Server=...;Database=...;User
            // Id=...;Password=...; with the values inserted as they are. A value containing ';'
            // would therefore split into an extra keyword.
            Models.Config.ConnectionString = String.Format("Server={0};Database={1};User Id={2};Password={3};", 
                                       Models.Config.Server, Models.Config.Database,
                                       Models.Config.UserId, Models.Config.PasswordDB);

            // The data source is MobilePCPath and MobileBaseFile joined with no separator in
            // between, so any needed path separator must already end MobilePCPath.
            Models.Config.ConnectionStringSDF = String.Format("Data Source ={0}; Password ={1}",
                                            Models.Config.MobilePCPath + Models.Config.MobileBaseFile, Models.Config.MobileSDFPassword);

            // Same joining rule as above, this time with the SQLite file name. It is opened as
            // version 3 and not read-only.
            Models.Config.ConnectionStringSQLite = String.Format("Data Source ={0};Version=3;Read Only=False", Models.Config.MobilePCPath + Models.Config.MobileBaseFileSQLite);

            // The base-file connection string is a template read from C19. The three words
            // replaced below are placeholders in it.
            var connStr = Models.Config.ParKCFirmaToDevice_BaseFileConnectionString;
            var base_file = Models.Config.ParKCFirmaToDevice_BaseFile;
            var base_file_user = Models.Config.ParKCFirmaToDevice_BaseFileUser;
            var base_file_password = Models.Config.ParKCFirmaToDevice_BaseFilePassword;

            // Placeholder substitution, case-sensitive and applied to every occurrence. Example:
            // the template "Data Source=FILENAME;User ID=USERNAME;Password=PSWD", with file
            // "a.mdb", user "u" and password "p", becomes "Data Source=a.mdb;User
            // ID=u;Password=p".
            Models.Config.ConnectionStringOleDb_KCFirmaToDevice = connStr.Replace("FILENAME", base_file).Replace("USERNAME", base_file_user).Replace("PSWD", base_file_password);
        }

        /// <summary>
        /// Write path: select the file, then push the current Models.Config values into it. The
        /// file is created first if it does not exist yet.
        /// </summary>
        public IResult<Boolean> UpdateConfig(String configfilename = null)
        {
            SetConfigFileName(configfilename);
            // Unlike LoadConfig, the separator characters are not refreshed here, since saving
            // only writes existing values.
            return GetOrSaveConfiguration(true);
        }

        /// <summary>
        /// Pobiera konfiguracje jeśli isSaveChangeToFileConfig jest fałszywe, w innym przypadku, zapisuje zmiany do pliku konfiguracyjnego 
        /// </summary>
        /// <param name="isSaveChangeToFileConfig">Brak zapisu konfiguracji jeśli parametr jest fałszywy, w innym wypadku zapisuje</param>
        /// <returns></returns>
        public IResult<Boolean> GetOrSaveConfiguration(Boolean isSaveChangeToFileConfig)
        {
            // One method serves both directions, chosen by isSaveChangeToFileConfig. On load each
            // known element's text goes into its Models.Config field. On save each field's value
            // goes into its element, and then the document is written back. Elements missing from
            // the file leave their Models.Config fields unchanged on load. On success Item is
            // true; on any failure inside the try, Item is not set and MessageM carries the error
            // text.
            IResult<Boolean> result = new Result<Boolean>();

            //Utworzenie pliku konfiguracyjnego jeśli nie istnieje
            if (!File.Exists(configPathFull))
            {
                // A missing file is replaced with a minimal document holding only C1 and C2. A
                // load therefore finds only those two, and a save fills in the rest through
                // AddNewParametersToXmlDocument.
                String configContent = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Config>\r\n<C1>TALVAREL-Serwer</C1>\r\n<C2>v1.0</C2>\r\n</Config>\r\n";
                File.WriteAllText(configPathFull, configContent, System.Text.Encoding.UTF8);
            }

            //Config
            try
            {
                // Loads the whole file into the shared document. A malformed file throws here and
                // ends in the catch block below, before any setting is applied.
                xmlDoc.Load(configPathFull);

                //Dodanie do xmlDoc nowo dodanych parametrów - aktualizacja pliku konfiguracyjnego
                if (isSaveChangeToFileConfig)
                {
                    // Added before the loop below, so the new empty elements are visited and
                    // filled with values in the same pass.
                    AddNewParametersToXmlDocument();
                }


                // Elements are processed in file order, not by number. On load an exception in one
                // case stops the loop, so only the settings before it have been applied.
                foreach (XmlElement parameter in xmlDoc.DocumentElement)
                {
                    // Names are trimmed before matching. Unlisted names fall to the default branch
                    // and are ignored in both directions.
                    switch (parameter.Name.Trim()) //Element po którym rozpoznajemy element z pliku xml
                    {
                        // C1 and C2 are only ever read. On save their text stays as it is in the
                        // file.
                        case "C1":
                            if (!isSaveChangeToFileConfig)
                            {
                                Models.Config.ProgramName = parameter.InnerText;
                            }
                            break;
                        case "C2":
                            if (!isSaveChangeToFileConfig)
                            {
                                Models.Config.ProgramVersionFile = parameter.InnerText;
                            }
                            break;
                        // Encrypted settings: C3, C4, C5, C6 and C30 are stored as EncryptIt
                        // output and decrypted on load, so the file must not hold plain text for
                        // them.
                        case "C3":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = cryptographyS.EncryptIt(Models.Config.Server);
                            }
                            else
                            {
                                Models.Config.Server = cryptographyS.DecryptIt(parameter.InnerText);
                            }
                            break;
                        case "C4":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = cryptographyS.EncryptIt(Models.Config.Database);
                            }
                            else
                            {
                                Models.Config.Database = cryptographyS.DecryptIt(parameter.InnerText);
                            }
                            break;
                        case "C5":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = cryptographyS.EncryptIt(Models.Config.UserId);
                            }
                            else
                            {
                                Models.Config.UserId = cryptographyS.DecryptIt(parameter.InnerText);
                            }
                            break;
                        case "C6":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = cryptographyS.EncryptIt(Models.Config.PasswordDB);
                            }
                            else
                            {
                                Models.Config.PasswordDB = cryptographyS.DecryptIt(parameter.InnerText);
                            }
                            break;
                        // C6_Path is stored as plain text, unlike C6.
                        case "C6_Path":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.MobilePCInsoftEDIPath;
                            }
                            else
                            {
                                Models.Config.MobilePCInsoftEDIPath = parameter.InnerText;
                            }
                            break;
                        case "C7":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParametrSystemMagazynowyNo.ToString();
                            }
                            else
                            {
                                // Convert.ToInt32 throws on empty or non-numeric text. The loop
                                // then stops and the whole load reports an error, even though
                                // earlier elements were already applied. C13 and C21 follow the
                                // same rule.
                                Models.Config.ParametrSystemMagazynowyNo = Convert.ToInt32(parameter.InnerText);
                            }
                            break;
                        case "C8":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarketSQLWarunekMag;
                            }
                            else
                            {
                                Models.Config.ParPcMarketSQLWarunekMag = parameter.InnerText;
                            }
                            break;

                        // C9 and the other grouped elements (C14, C17, C18, C19, C22, C23, C31,
                        // C35) hold several values joined with '@'. Save writes the stored joined
                        // string unchanged. Load keeps that raw string and then splits it into
                        // separate fields by position.
                        case "C9":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ImportCSV_ParAll;
                            }
                            else
                            {
                                //parametry dla CSV
                                Models.Config.ImportCSV_ParAll = parameter.InnerText;
                                // Any exception while splitting is swallowed, so a bad C9 value
                                // never stops the rest of the load. The raw string stays assigned
                                // either way.
                                try
                                {
                                    var par = Models.Config.ImportCSV_ParAll.Split('@');
                                    // Parts 0 to 17 are taken only when there are at least 18
                                    // parts; otherwise none of them are assigned. Example: "a@b"
                                    // gives 2 parts, so only ImportCSV_ParAll changes.
                                    if (par.Length >= 18) //zabezpieczenie dla wersji nie posiadających kodowania.data
                                    {
                                        Models.Config.ParCSV1_DefaultFilter = par[0];
                                        Models.Config.ParCSV2_SplitChar = par[1];
                                        Models.Config.ParCSV3_CharDelay = par[2];
                                        Models.Config.ParCSV4_HeadRow = par[3];

                                        Models.Config.ParCSV_Col1_Barcode = par[4];
                                        Models.Config.ParCSV_Col2_Name = par[5];
                                        Models.Config.ParCSV_Col3_CenaZakupuNetto = par[6];
                                        Models.Config.ParCSV_Col3_Dzielnik = par[7];
                                        Models.Config.ParCSV_Col4_CenaBruttoSprzedazy = par[8];
                                        Models.Config.ParCSV_Col4_Dzielnik = par[9];
                                        Models.Config.ParCSV_Col41_IloscPC = par[10];
                                        Models.Config.ParCSV_Col41_Dzielnik = par[11];
                                        Models.Config.ParCSV_Col5_Indeks = par[12];
                                        Models.Config.ParCSV_Col6_Jednostka = par[13];
                                        Models.Config.ParCSV_Col7_CenaZaJednostke = par[14];
                                        Models.Config.ParCSV_Col7_Dzielnik = par[15];
                                        Models.Config.ParCSV_Col9_DzielnikCenyJednostkowej = par[16];
                                        Models.Config.ParCSV_Col9_DzielnikDzielnik = par[17];
                                    }

                                    // The 19th part, the code page, is optional. With exactly 18
                                    // parts ParCSV5_CodePage keeps its previous value.
                                    if (par.Length >= 19)
                                    {
                                        Models.Config.ParCSV5_CodePage = par[18];
                                    }
                                }
                                catch { }
                            }

                            break;


                        case "C10":
                            if (isSaveChangeToFileConfig)
                            {
                                // Flags are stored as "1" or "0". On load only the exact text "1"
                                // means true, so "true", " 1" or an empty element all read as
                                // false. C20, C24, C32 and C34 use the same encoding.
                                parameter.InnerText = Models.Config.Par_UploadDocAutomatic == true ? "1" : "0";
                            }
                            else
                            {
                                Models.Config.Par_UploadDocAutomatic = (parameter.InnerText == "1" ? true : false);
                            }
                            break;
                        case "C11":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.Par14_CustomerName;

                            }
                            else
                            {
                                Models.Config.Par14_CustomerName = parameter.InnerText;
                            }
                            break;

                        case "C12":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = cryptographyS.EncryptIt(Models.Config.Par14_DocTypes_XML);

                            }
                            else
                            {
                                // An empty C12 element falls back to the built-in resource default
                                // instead of being decrypted. A newly added empty element
                                // therefore still loads a usable value.
                                Models.Config.Par14_DocTypes_XML = !string.IsNullOrEmpty(parameter.InnerText) ? cryptographyS.DecryptIt(parameter.InnerText) : Resources.doc_type_Android_v5_6 ;
                            }
                            break;
                        case "C13":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParametrSystemMagazynowyNoFileFromDevice.ToString();
                            }
                            else
                            {
                                Models.Config.ParametrSystemMagazynowyNoFileFromDevice = Convert.ToInt32(parameter.InnerText);
                            }
                            break;
                        case "C14":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.Par_FileFromDeviceCSV_ParAll;
                            }
                            else
                            {
                                //parametry dla CSV
                                Models.Config.Par_FileFromDeviceCSV_ParAll = parameter.InnerText;
                                try
                                {
                                    var par = Models.Config.Par_FileFromDeviceCSV_ParAll.Split('@');
                                    // At least 4 parts are needed for the first four fields. A
                                    // fifth part turns on grouping by index only when it is
                                    // exactly "1".
                                    if (par.Length >= 4)
                                    {
                                        Models.Config.Par_FileFromDeviceCSV1_NameFilter = par[0];
                                        Models.Config.Par_FileFromDeviceCSV2_LineStructure = par[1];
                                        Models.Config.Par_FileFromDeviceCSV3_CharComma = par[2];
                                        Models.Config.Par_FileFromDeviceCSV4_Mnoznik = par[3];
                                    }

                                    if (par.Length > 4)
                                    {
                                        Models.Config.Par_FileFromDeviceCSV5_GroupByIndex = par[4] == "1" ? true : false;
                                    }
                                }
                                catch { }
                            }
                            break;

                        case "C15":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.MobilePCInsoftEDIPath_PcToDevice;
                            }
                            else
                            {
                                Models.Config.MobilePCInsoftEDIPath_PcToDevice = parameter.InnerText;
                            }
                            break;

                        case "C16":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.MobilePCInsoftEDIPath_Photos;
                            }
                            else
                            {
                                Models.Config.MobilePCInsoftEDIPath_Photos = parameter.InnerText;
                            }
                            break;

                        case "C17":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.Par_ForCegidY2_ParAll;
                            }
                            else
                            {
                                //parametry dla CegidY2
                                Models.Config.Par_ForCegidY2_ParAll = parameter.InnerText;
                                try
                                {
                                    var par = Models.Config.Par_ForCegidY2_ParAll.Split('@');
                                    // At least 4 parts are needed. Parts beyond the fourth are
                                    // ignored.
                                    if (par.Length >= 4)
                                    {
                                        Models.Config.ParCegidY2ToDevice_DefaultFilter = par[0];
                                        Models.Config.ParCegidY2FromDevice_NameFilter = par[1];
                                        Models.Config.ParCegidY2FromDevice_NameMagazyn = par[2];
                                        Models.Config.ParCegidY2FromDevice_LineStructure = par[3];
                                    }

                                }
                                catch { }
                            }
                            break;


                        case "C18":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.Par_FileFromDeviceWinshop_ParAll;
                            }
                            else
                            {
                                //parametry dla Winshop
                                Models.Config.Par_FileFromDeviceWinshop_ParAll = parameter.InnerText;
                                try
                                {
                                    var par = Models.Config.Par_FileFromDeviceWinshop_ParAll.Split('@');
                                    // At least 6 parts are needed for fields 1 to 6. The optional
                                    // seventh part is a flag that is true only when it is exactly
                                    // "1".
                                    if (par.Length >= 6)
                                    {
                                        Models.Config.Par_FileFromDeviceWinshop1_NameFilter = par[0];
                                        Models.Config.Par_FileFromDeviceWinshop2_LineStructure = par[1];
                                        Models.Config.Par_FileFromDeviceWinshop3_CharComma = par[2];
                                        Models.Config.Par_FileFromDeviceWinshop4_Mnoznik = par[3];
                                        Models.Config.Par_FileFromDeviceWinshop5_CharFill = par[4];
                                        Models.Config.Par_FileFromDeviceWinshop6_CharFillLength = par[5];
                                    }

                                    if (par.Length >= 7)
                                    {
                                        Models.Config.Par_FileFromDeviceWinshop7_ShowDialogNewOrAppend = par[6] == "1" ? true : false;
                                    }
                                }
                                catch { }
                            }
                            break;

                        case "C19":
                            if (isSaveChangeToFileConfig)
                            {
                                // On save the '@'-joined C19 string is rebuilt from the four
                                // base-file fields, with the password encrypted. The stored raw
                                // string is not reused as it is for the other grouped elements.
                                // The first three values must not contain '@', or load would split
                                // them into the wrong positions.
                                Models.Config.ParKCFirmaToDevice_ParAll =
                                    Models.Config.ParKCFirmaToDevice_BaseFile + "@" +
                                    Models.Config.ParKCFirmaToDevice_BaseFileConnectionString + "@" +
                                    Models.Config.ParKCFirmaToDevice_BaseFileUser + "@" +
                                    cryptographyS.EncryptIt(Models.Config.ParKCFirmaToDevice_BaseFilePassword);

                                parameter.InnerText = Models.Config.ParKCFirmaToDevice_ParAll;
                            }
                            else
                            {
                                //parametry dla ParKCFirmaToDevice
                                Models.Config.ParKCFirmaToDevice_ParAll = parameter.InnerText;
                                try
                                {
                                    // Load reverses the save format: file, connection-string
                                    // template, user, then the encrypted password.
                                    // UpdateConnectionString later substitutes them into the
                                    // template.
                                    var par = Models.Config.ParKCFirmaToDevice_ParAll.Split('@');
                                    if (par.Length >= 4)
                                    {
                                        Models.Config.ParKCFirmaToDevice_BaseFile = par[0];
                                        Models.Config.ParKCFirmaToDevice_BaseFileConnectionString = par[1];
                                        Models.Config.ParKCFirmaToDevice_BaseFileUser = par[2];
                                        // Only the fourth part is decrypted. A decryption failure
                                        // is swallowed by the local catch after the first three
                                        // fields have already been assigned.
                                        Models.Config.ParKCFirmaToDevice_BaseFilePassword = cryptographyS.DecryptIt(par[3]);
                                    }
                                }
                                catch { }
                            }
                            break;

                        case "C20":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.Par_ZPL_Change_To_CI28 ? "1" : "0";
                            }
                            else
                            {
                                Models.Config.Par_ZPL_Change_To_CI28 = (parameter.InnerText == "1" ? true : false);
                            }
                            break;
                        case "C21":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParametrSystemMagazynowyDocCCToDevice.ToString();
                            }
                            else
                            {
                                Models.Config.ParametrSystemMagazynowyDocCCToDevice = Convert.ToInt32(parameter.InnerText);
                            }
                            break;

                        case "C22":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ImportCC_CSV_ParAll;
                            }
                            else
                            {
                                //parametry dla CC CSV
                                Models.Config.ImportCC_CSV_ParAll = parameter.InnerText;
                                try
                                {
                                    var par = Models.Config.ImportCC_CSV_ParAll.Split('@');
                                    // At least 21 parts are needed for fields 0 to 20. The 22nd
                                    // part, when present, enables combining identical items only
                                    // if it is exactly "1".
                                    if (par.Length >= 21)
                                    {
                                        Models.Config.ParCC_CSV1_DefaultFilter = par[0];
                                        Models.Config.ParCC_CSV2_SplitChar = par[1];
                                        Models.Config.ParCC_CSV3_CharTrim = par[2];
                                        Models.Config.ParCC_CSV4_HeadRow = par[3];
                                        Models.Config.ParCC_CSV5_DefaultDocType = par[4];
                                        Models.Config.ParCC_CSV_Col1_Barcode = par[5];
                                        Models.Config.ParCC_CSV_Col11_IloscZad = par[6];
                                        Models.Config.ParCC_CSV_Col11_Dzielnik = par[7];
                                        Models.Config.ParCC_CSV_Col2_Name = par[8];
                                        Models.Config.ParCC_CSV_Col3_CenaZakupuNetto = par[9];
                                        Models.Config.ParCC_CSV_Col3_Dzielnik = par[10];
                                        Models.Config.ParCC_CSV_Col4_CenaBruttoSprzedazy = par[11];
                                        Models.Config.ParCC_CSV_Col4_Dzielnik = par[12];
                                        Models.Config.ParCC_CSV_Col41_IloscPC = par[13];
                                        Models.Config.ParCC_CSV_Col41_Dzielnik = par[14];
                                        Models.Config.ParCC_CSV_Col5_Indeks = par[15];
                                        Models.Config.ParCC_CSV_Col6_Jednostka = par[16];
                                        Models.Config.ParCC_CSV_Col7_CenaZaJednostke = par[17];
                                        Models.Config.ParCC_CSV_Col7_Dzielnik = par[18];
                                        Models.Config.ParCC_CSV_Col9_DzielnikCenyJednostkowej = par[19];
                                        Models.Config.ParCC_CSV_Col9_DzielnikDzielnik = par[20];
                                    }

                                    if (par.Length > 21)
                                    {
                                        Models.Config.ParCC_CSV6_CombinationOfSameItems = par[21] == "1" ? true : false;
                                    }
                                }
                                catch { }
                            }
                            break;
                        case "C23":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ImportCC_EDI_ParAll;
                            }
                            else
                            {
                                //parametry dla CC EDI
                                Models.Config.ImportCC_EDI_ParAll = parameter.InnerText;
                                try
                                {
                                    var par = Models.Config.ImportCC_EDI_ParAll.Split('@');
                                    // Exactly three positions are read: filter, default document
                                    // type and a "1"/"0" flag for combining identical items.
                                    if (par.Length >= 3)
                                    {
                                        Models.Config.ParCC_EDI1_DefaultFilter = par[0];
                                        Models.Config.ParCC_EDI5_DefaultDocType = par[1];
                                        Models.Config.ParCC_EDI6_CombinationOfSameItems = par[2] == "1" ? true : false;
                                    }
                                }
                                catch { }
                            }
                            break;
                        case "C24":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_IsOdbc == true ? "1" : "0";
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_IsOdbc = (parameter.InnerText == "1" ? true : false);
                            }
                            break;
                        case "C25":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_ConnectionStringOdbcFormat;
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_ConnectionStringOdbcFormat = parameter.InnerText;
                            }
                            break;
                        case "C26":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_ServerOdbc;
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_ServerOdbc = parameter.InnerText;
                            }
                            break;
                        case "C27":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_DatabaseOdbc;
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_DatabaseOdbc = parameter.InnerText;
                            }
                            break;
                        case "C28":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_PortOdbc;
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_PortOdbc = parameter.InnerText;
                            }
                            break;
                        case "C29":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_UserIdOdbc;
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_UserIdOdbc = parameter.InnerText;
                            }
                            break;
                        case "C30":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = cryptographyS.EncryptIt(Models.Config.ParPcMarket7_PasswordDBOdbc);
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_PasswordDBOdbc = cryptographyS.DecryptIt(parameter.InnerText);
                            }
                            break;
                        case "C31":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.Par_FileFromDeviceEDI_ParAll;
                            }
                            else
                            {
                                //parametry dla FromEDICustomerName
                                Models.Config.Par_FileFromDeviceEDI_ParAll = parameter.InnerText;
                                try
                                {
                                    var par = Models.Config.Par_FileFromDeviceEDI_ParAll.Split('@');
                                    // String.Split always returns at least one part, so the first
                                    // part is assigned even from an empty element, which gives an
                                    // empty filter.
                                    if (par.Length >= 1)
                                    {
                                        Models.Config.Par_FileFromDeviceEDI1_NameFilter = par[0];
                                    }
                                }
                                catch { }
                            }
                            break;
                        case "C32":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_IsSpecialForJShopper == true ? "1" : "0";
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_IsSpecialForJShopper = (parameter.InnerText == "1" ? true : false);
                            }
                            break;

                        case "C33":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_ProductStatusCondition;
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_ProductStatusCondition = parameter.InnerText;
                            }
                            break;
                        case "C34":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_IsSpecialForJShopperWithTandem == true ? "1" : "0";
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_IsSpecialForJShopperWithTandem = (parameter.InnerText == "1" ? true : false);
                            }
                            break;


                        case "C35":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ImportTextLength_ParAll;
                            }
                            else
                            {
                                //parametry dla TextLength
                                Models.Config.ImportTextLength_ParAll = parameter.InnerText;
                                try
                                {
                                    var par = Models.Config.ImportTextLength_ParAll.Split('@');
                                    // At least 30 parts are needed for positions 0 to 29: filter,
                                    // extra code text, delimiter, header row, the start and length
                                    // pairs of the fixed-width columns with their divisors and
                                    // unit dictionary, the code page and the update-base setting.
                                    // Fewer parts leave all of them unchanged.
                                    if (par.Length >= 30) //zabezpieczenie dla wersji nie posiadających "dodawanie do bazy przy imporcie"
                                    {
                                        Models.Config.ParTextLength1_DefaultFilter = par[0];
                                        Models.Config.ParTextLength2_DodatkowyKodText = par[1];
                                        Models.Config.ParTextLength3_CharDelay = par[2];
                                        Models.Config.ParTextLength4_HeadRow = par[3];

                                        Models.Config.ParTextLength_Col1_BarcodeStart = par[4];
                                        Models.Config.ParTextLength_Col1_BarcodeLength = par[5];
                                        Models.Config.ParTextLength_Col2_NameStart = par[6];
                                        Models.Config.ParTextLength_Col2_NameLength = par[7];
                                        Models.Config.ParTextLength_Col3_CenaZakupuNettoStart = par[8];
                                        Models.Config.ParTextLength_Col3_CenaZakupuNettoLength = par[9];
                                        Models.Config.ParTextLength_Col3_Dzielnik = par[10];
                                        Models.Config.ParTextLength_Col4_CenaBruttoSprzedazyStart = par[11];
                                        Models.Config.ParTextLength_Col4_CenaBruttoSprzedazyLength = par[12];
                                        Models.Config.ParTextLength_Col4_Dzielnik = par[13];
                                        Models.Config.ParTextLength_Col41_IloscPCStart = par[14];
                                        Models.Config.ParTextLength_Col41_IloscPCLength = par[15];
                                        Models.Config.ParTextLength_Col41_Dzielnik = par[16];
                                        Models.Config.ParTextLength_Col5_IndeksStart = par[17];
                                        Models.Config.ParTextLength_Col5_IndeksLength = par[18];
                                        Models.Config.ParTextLength_Col6_JednostkaStart = par[19];
                                        Models.Config.ParTextLength_Col6_JednostkaLength = par[20];
                                        Models.Config.ParTextLength_Col6_JednostkaDictionary = par[21];
                                        Models.Config.ParTextLength_Col7_CenaZaJednostkeStart = par[22];
                                        Models.Config.ParTextLength_Col7_CenaZaJednostkeLength = par[23];
                                        Models.Config.ParTextLength_Col7_Dzielnik = par[24];
                                        Models.Config.ParTextLength_Col9_DzielnikCenyJednostkowejStart = par[25];
                                        Models.Config.ParTextLength_Col9_DzielnikCenyJednostkowejLength = par[26];
                                        Models.Config.ParTextLength_Col9_DzielnikDzielnik = par[27];
                                        Models.Config.ParTextLength5_CodePage = par[28];
                                        Models.Config.ParTextLength6_UseUpdateBase = par[29];

                                    }

                                    // The optional 31st part sets whether the file is moved after
                                    // import. It is kept as text, not converted to a flag.
                                    if (par.Length > 30)
                                    {
                                        Models.Config.ParTextLength7_MoveFileAfterImport = par[30];
                                    }

                                }
                                catch { }
                            }

                            break;

                        case "C36":
                            if (isSaveChangeToFileConfig)
                            {
                                parameter.InnerText = Models.Config.ParPcMarket7_ProductSecondUnit;
                            }
                            else
                            {
                                Models.Config.ParPcMarket7_ProductSecondUnit = parameter.InnerText;
                            }
                            break;


                        // Unknown elements stay in the document and are written back unchanged on
                        // save.
                        default:
                            break;
                    }
                }

                if (isSaveChangeToFileConfig)
                {
                    // The file is rewritten only in save mode. A load never modifies the file,
                    // except for creating it when it was missing.
                    xmlDoc.Save(configPathFull);
                }

                //Update connection string
                UpdateConnectionString();

                // Connection strings are rebuilt in both modes, so after a save they also match
                // the values just written.
                result.Item = true;

                return result;
            }
            catch (Exception e)
            {
                // The error text combines a fixed prefix with what ExceptionService.GetException
                // returns for the exception. The result's Item is left unassigned on this path.
                result.MessageM = new MessageM("Błąd pliku konfiguracyjnego.\r\n" + ExceptionService.GetException(e, "GetOrSaveConfiguration", LogTypeEnum.Exception, string.Empty),
                                    TypeMessageEnum.Message);
                return result;
            }
        }


        /// <summary>
        /// Tests the database connection up to connectNumber times, pausing timeDelay milliseconds
        /// between attempts but not before the first one. With the defaults (10 attempts, 6000 ms)
        /// a database that never answers takes 9 pauses, 54 seconds, plus the time of the tests
        /// themselves. Because the loop is a do-while, a connectNumber of 0 or less still makes one
        /// attempt. Item reports whether the last attempt succeeded; an exception is logged and
        /// leaves Item false.
        /// </summary>
        public IResult<Boolean> IsConnectDB(int connectNumber = 10, int timeDelay = 6000)
        {
            IResult<Boolean> result = new Result<Boolean>();
            // Counts attempts made. It is checked both for the pause before each retry and for the
            // loop limit.
            int i = 0;

            Boolean isConnectDB = false;
            try
            {
                // One unit of work is shared by all attempts, so the retries reuse it rather than
                // creating a new one each time.
                var uow = new UnitOfWork();

                HelperMethodsService.SaveLog(new Logs() { LOG_LogType = (int)LogTypeEnum.Info, LOG_Title = "IsConnectDB", LOG_Description = "Próba połączenia z bazą danych" });

                do
                {
                    // The pause comes before each retry, so a success on the first attempt returns
                    // at once.
                    if (i > 0)
                    {
                        System.Threading.Thread.Sleep(timeDelay);
                    }
                    i++;

                    // Each failed attempt writes its own log entry, so a long outage produces up
                    // to connectNumber failure entries.
                    isConnectDB = uow.TestConnectionString();

                    if (!isConnectDB)
                    {
                        HelperMethodsService.SaveLog(new Logs() { LOG_LogType = (int)LogTypeEnum.Info, LOG_Title = "IsConnectDB", LOG_Description = "Problem z połączenie bazą danych." });
                    }
                }
                while (i < connectNumber && isConnectDB == false);

                //log
                if (isConnectDB)
                {
                    HelperMethodsService.SaveLog(new Logs() { LOG_LogType = (int)LogTypeEnum.Info, LOG_Title = "IsConnectDB", LOG_Description = "Połączenie z bazą wykonano prawidłowo." });
                }
                else
                {
                    HelperMethodsService.SaveLog(new Logs() { LOG_LogType = (int)LogTypeEnum.Info, LOG_Title = "IsConnectDB", LOG_Description = "Problem z połączeniem się do bazy danych." });
                }
            }
            catch (Exception ex)
            {
                // An exception from any attempt ends the retries at once. isConnectDB keeps its
                // last value, which is false because the loop only continues while it is false.
                HelperMethodsService.SaveLog(new Logs() { LOG_LogType = (int)LogTypeEnum.Error, LOG_Title = "IsConnectDB", LOG_Description = "Nie uzyskano połączenia z bazą danych." + ex.Message, LOG_StackTrace = ex.StackTrace });
            }

            // Item is set on every path, including after a caught exception.
            result.Item = isConnectDB;
            return result;
        }


        /// <summary>
        /// Tworzy nową konfiguracje
        /// </summary>
        public IResult<Boolean> SetConfig(String[] args = null)
        {
            // Sets settings from KEY=value command-line arguments in Models.Config only; nothing
            // is written to the file. Keys are matched without regard to case, unknown keys and
            // arguments without '=' are skipped, and for a repeated key the last one wins. The
            // connection strings are rebuilt afterwards.
            IResult<Boolean> result = new Result<Boolean>();

            // No arguments counts as success, and the connection strings are not rebuilt in that
            // case.
            if (args == null || args.Length == 0)
            {
                result.Item = true;
                return result;
            }

            try
            {
                // Arguments are applied in order, so "SERVERDB=a" followed by "serverdb=b" leaves
                // Server as "b".
                foreach (string arg in args)
                {
                    if (!String.IsNullOrEmpty(arg))
                    {
                        // The value is all the text after the first '=', '=' signs included.
                        if (arg.Split('=').Length >= 2)
                        {
                            // Splitting into at most two parts keeps the value intact. Example:
                            // "PASSWORDDB=a=b" gives key "PASSWORDDB" and value "a=b". "USERDB="
                            // gives an empty value, which is assigned as it is.
                            string[] keyValue = arg.Split(new[] { '=' }, 2);

                            // Only the key is upper-cased. The value is kept exactly as given,
                            // including case and surrounding spaces.
                            switch (keyValue[0].ToUpper())
                            {
                                case "SERVERDB":
                                    {
                                        Models.Config.Server = keyValue[1];
                                        break;
                                    }
                                case "DATABASEDB":
                                    {
                                        Models.Config.Database = keyValue[1];
                                        break;
                                    }
                                case "USERDB":
                                    {
                                        Models.Config.UserId = keyValue[1];
                                        break;
                                    }
                                case "PASSWORDDB":
                                    {
                                        Models.Config.PasswordDB = keyValue[1];
                                        break;
                                    }
                                case "EDIPATH":
                                    {
                                        Models.Config.EDIPath = keyValue[1];
                                        break;
                                    }
                                case "BACKUPDBDIRECTPPATH":
                                    {
                                        Models.Config.BackupDBDirectPath = keyValue[1];
                                        break;
                                    }
                                case "ISBACKUPDB":
                                    {
                                        // Flag keys are true only when the value is non-empty,
                                        // passes HelperMethodsService.TryParseInt and ParseInt
                                        // returns 1. "ISBACKUPDB=1" sets true, while
                                        // "ISBACKUPDB=yes" or "ISBACKUPDB=2" sets false rather
                                        // than leaving the old value.
                                        Models.Config.IsBackupDB = (!String.IsNullOrEmpty(keyValue[1]) && HelperMethodsService.TryParseInt(keyValue[1]) && HelperMethodsService.ParseInt(keyValue[1]) == 1 ? true : false);
                                        break;
                                    }
                                case "ISUPDATEDB":
                                    {
                                        Models.Config.IsUpdateDB = (!String.IsNullOrEmpty(keyValue[1]) && HelperMethodsService.TryParseInt(keyValue[1]) && HelperMethodsService.ParseInt(keyValue[1]) == 1 ? true : false);
                                        break;
                                    }
                                case "ISUPDATESOFT":
                                    {
                                        Models.Config.IsUpdateSoft = (!String.IsNullOrEmpty(keyValue[1]) && HelperMethodsService.TryParseInt(keyValue[1]) && HelperMethodsService.ParseInt(keyValue[1]) == 1 ? true : false);
                                        break;
                                    }
                                case "BACKUPSOFTDIRECTPATH":
                                    {
                                        Models.Config.BackupSoftDirectPath = keyValue[1];
                                        break;
                                    }
                                case "ISBACKUPSOFT":
                                    {
                                        Models.Config.IsBackupSoft = (!String.IsNullOrEmpty(keyValue[1]) && HelperMethodsService.TryParseInt(keyValue[1]) && HelperMethodsService.ParseInt(keyValue[1]) == 1 ? true : false);
                                        break;
                                    }
                                case "DOWNLOADUPDATEFROMWEBSITE":
                                    {
                                        Models.Config.DownloadUpdateFromWebsite = keyValue[1];
                                        break;
                                    }
                                case "ISDOWNLOADUPDATEFROMWEBSITE":
                                    {
                                        Models.Config.IsDownloadUpdateFromWebsite = (!String.IsNullOrEmpty(keyValue[1]) && HelperMethodsService.TryParseInt(keyValue[1]) && HelperMethodsService.ParseInt(keyValue[1]) == 1 ? true : false);
                                        break;
                                    }
                                case "DOWNLOADUPDATEFROMFTP":
                                    {
                                        Models.Config.DownloadUpdateFromFTP = keyValue[1];
                                        break;
                                    }
                                case "ISDOWNLOADUPDATEFROMFTP":
                                    {
                                        Models.Config.IsDownloadUpdateFromFTP = (!String.IsNullOrEmpty(keyValue[1]) && HelperMethodsService.TryParseInt(keyValue[1]) && HelperMethodsService.ParseInt(keyValue[1]) == 1 ? true : false);
                                        break;
                                    }
                                case "DOWNLOADUPDATEFROMDISC":
                                    {
                                        Models.Config.DownloadUpdateFromDisc = keyValue[1];
                                        break;
                                    }
                                case "ISDOWNLOADUPDATEFROMDISC":
                                    {
                                        Models.Config.IsDownloadUpdateFromDisc = (!String.IsNullOrEmpty(keyValue[1]) && HelperMethodsService.TryParseInt(keyValue[1]) && HelperMethodsService.ParseInt(keyValue[1]) == 1 ? true : false);
                                        break;
                                    }
                            }
                        }
                    }
                }

                // Run after all arguments, so a server and password given in separate arguments
                // both appear in the rebuilt connection strings.
                UpdateConnectionString();

                result.Item = true;
                return result;
            }
            catch (Exception e)
            {
                // Any exception while applying arguments stops the remaining ones. Those already
                // applied stay in Models.Config, and Item is left unassigned.
                result.MessageM = new MessageM("Błąd przy ustawianiu konfiguracji.\r\n" + ExceptionService.GetException(e, "GetOrSaveConfiguration", LogTypeEnum.Exception, string.Empty),
                                                TypeMessageEnum.Message);
                return result;
            }
        }
        #endregion
    }
}
