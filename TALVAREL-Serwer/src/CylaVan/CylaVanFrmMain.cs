/*
 * Builds the main window of a desktop program that moves product and document data between
 * back-office systems and a handheld device, and it runs all start-up steps in the constructor.
 * The designer controls are created first. Every configuration tab except the main ones is then
 * taken off the tab control, and the configuration of the last used profile is loaded into the
 * form. If the Android path is off, the constructor also opens a RAPI link through ActiveSync and
 * listens for the device being docked and undocked. A few static fields expose this form's label,
 * tray icon, RAPI link and device object to code outside the instance, and a native DLL function
 * is wrapped to pass text messages out.
 */
using Models;
using Services;
using JMTPUtilities;
using NPOI.HSSF.Util;
using OpenNETCF.Desktop.Communication;
using rms.parametry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace CylaVan
{
    public partial class CylaVanFrmMain : Form
    {
        /// <summary>
        /// Service objects are created only after the constructor's tab setup, so anything that
        /// runs earlier must not touch them. Only configService and profilesService are assigned in
        /// the constructor.
        /// </summary>
        private IConfigService configService;
        private ProfilesService profilesService;
        private IJM_EDIServiceSDF jm_ediServiceSDF;

        /// <summary>
        /// The SQL CE (SDF) service and its unit of work form a pair, as do the two fields below
        /// and the SQLite pair after them. Each pair targets a different storage back end, and none
        /// of them is assigned in the constructor.
        /// </summary>
        UnitOfWorkSDF unitOfWorkSDF;
        private IJM_EDIService jm_ediService;
        UnitOfWork unitOfWork;

        private IJM_EDIServiceSQLite jm_ediServiceSQLite;
        UnitOfWorkSQLite unitOfWorkSQLite;
        
        /// <summary>
        /// These static fields hold the form's info label and tray icon once the constructor has
        /// run. Other code can reach them without a form reference, but they point at the controls
        /// of the most recently constructed form.
        /// </summary>
        public static Label my_label;
        public static NotifyIcon my_notifyIcon;
        /// <summary>
        /// The static RAPI link is assigned only on the non-Android path of the constructor. On the
        /// Android path it stays null unless other code assigns it.
        /// </summary>
        public static RAPI rapi;
        /// <summary>
        /// Table buffers for product and document data. They are not filled during construction.
        /// </summary>
        DataTable baza_towarow, baza_dokument;

        List<string> list_dane;
        List<string> list_dane_error;

        /// <summary>
        /// Connection, insert command and transaction objects for the mobile SQL CE and SQLite
        /// databases. They are kept as fields so one open connection and prepared command can be
        /// reused, and none of them is opened in the constructor.
        /// </summary>
        SqlCeConnection MobileSDFConnect;
        SQLiteConnection MobileSQLiteConnect;
        SqlCeCommand MobileSDFInsertTow;
        SQLiteCommand MobileSQLiteInsertTow;
        SQLiteTransaction MobileSQLiteTransaction;
        private SystemTypesExchange systemTypesExchange;
        public static JMTP_Device myGoodDevice;
        /// <summary>
        /// Tracks whether an Android device is currently connected. It starts false, and nothing in
        /// the constructor sets it.
        /// </summary>
        bool Par_device_android_IsConnected = false;
        /// <summary>
        /// Chooses between the Android path and the RAPI/ActiveSync path. It starts true, so the
        /// RAPI block in the constructor is skipped unless something before that check clears this
        /// flag.
        /// </summary>
        bool Par_device_Android = true;   //domyslnie używane

        /// <summary>
        /// Static counter shared by all code in the process; it starts at 0 and is not reset by
        /// constructing a new form.
        /// </summary>
        public static int Par10_pobranych_plikow = 0;

        /// <summary>
        /// Holds the result of loading the last profile's configuration, so later code can inspect
        /// whether loading succeeded and what it returned.
        /// </summary>
        Models.IResult<bool> configResult;

        /// <summary>
        /// Groups the product-system checkboxes so they can be handled by index. The order set in
        /// the constructor fixes which box each index means.
        /// </summary>
        System.Windows.Forms.CheckBox[] ParametrSystemNo;
        System.Windows.Forms.CheckBox[] ParametrSystemNoDocFromDevice;
       
        /// <summary>
        /// Thirteen visibility flags, the same count as the tPage fields numbered 1 to 13. Only the
        /// first two start true, which matches the constructor leaving the main page and the main
        /// parameters page in place while it hides the others.
        /// </summary>
        bool[] par_tab_Is_Show = { true, true, false, false, false, false, false, false, false, false, false, false, false };

        /// <summary>
        /// Keeps every tab page of tabControl1, including hidden ones, so a page taken off the tab
        /// control can still be found and shown again.
        /// </summary>
        List<TabPage> my_all_Steps;
        /// <summary>
        /// Static flag readable from anywhere in the process. The constructor does not set it.
        /// </summary>
        public static bool tryb_testowy;

        private ComboBox combobox_dgv_popup;

        /// <summary>
        /// Imports a function from a native DLL that is loaded on first call. The string is
        /// marshalled with the DllImport default character set, and a missing DLL only fails when
        /// the function is first called.
        /// </summary>
        [DllImport("TALVAREL-Serwer.Message.dll")]
        public static extern int SetMessage(string message);
        /// <summary>
        /// The command-line arguments passed to the constructor, kept for later use.
        /// </summary>
        string[] my_args;
        /// <summary>
        /// Per-form flags that start true; they appear to guard a first-time confirmation, so each
        /// starts in the "not yet confirmed" state.
        /// </summary>
        bool first_confirm_domyslny = true;
        bool first_confirm_pokazacnaliscie = true;
        bool par_UsingTabPageShow = false;
        /// <summary>
        /// Starts empty, so code reading it before a profile is chosen sees no profile name.
        /// </summary>
        string CurrentProfile = string.Empty;

        /// <summary>
        /// Designer-owned container. The control fields below it must already be set when the
        /// constructor's later lines read them, because InitializeComponent is the only call that
        /// runs before those reads.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem showToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private Panel panel1;
        private Button btn_EksportTowarow;
        private Button btn_ProgramHide;
        private Button btn_koniec;
        private Label lab_info;
        private Label label1;
        private Button btn_GetDocFromDBF;
        private Button bt_Test;
        private Button bt_Test_SQLite;
        private Label lab_info_counter;
        private Button button1;
        private System.Windows.Forms.Timer timer1;
        private Button btn_GetDocsFromDevice;
        private TabControl tabControl1;
        private TabPage tPage1_Main;
        private TabPage tPage2_ParMain;
        private Button btn_SendProductsToDevice;
        private Panel panel2;
        private Button BT_Save;
        private Label lab_info2;
        private TextBox TB_Path;
        private Label label6;
        private Panel panel3;
        private GroupBox groupBox2;
        private System.Windows.Forms.CheckBox CHBOX_rms;
        private System.Windows.Forms.CheckBox CHBOX_PcM;
        private Button BT_SelectDirectory;
        private TabPage tPage3_ParSql;
        private GroupBox groupBox1;
        private TextBox TB_UserId;
        private TextBox TB_Password;
        private Label label2;
        private Label label3;
        private TextBox TB_Server;
        private Label label4;
        private Label label5;
        private TextBox TB_Database;
        private Button BT_ParSQL;
        private ToolTip toolTip1;
        private System.Windows.Forms.CheckBox CHBOX_TrybTestowy;
        private System.Windows.Forms.CheckBox CHBOX_PcM_EDI;
        private System.Windows.Forms.CheckBox CHBOX_SubiektGT;
        private Label lab_Mag_warunek;
        private TextBox TB_Mag_warunek;
        private Button btn_ImpTowFromCSV;
        private System.Windows.Forms.CheckBox CHBOX_CSV;
        private TabPage tPage4_ParImpCsv;
        private Panel Panel_ImpCsv;
        private Button BT_ParCSV;
        private Label label8;
        private TextBox ParCSV1_DefaultFilter;
        private Label label9;
        private TextBox ParCSV2_SplitChar;
        private Label label11;
        private TextBox ParCSV_Col1_Barcode;
        private Label label10;
        private TextBox ParCSV4_HeadRow;
        private Label label12;
        private TextBox ParCSV_Col2_Name;
        private Label label14;
        private TextBox ParCSV_Col4_CenaBruttoSprzedazy;
        private Label label13;
        private TextBox ParCSV_Col3_CenaZakupuNetto;
        private Label label15;
        private TextBox ParCSV_Col5_Indeks;
        private Label label16;
        private TextBox ParCSV_Col6_Jednostka;
        private Label label18;
        private TextBox ParCSV_Col9_DzielnikCenyJednostkowej;
        private Label label17;
        private TextBox ParCSV_Col7_CenaZaJednostke;
        private Label label22;
        private TextBox ParCSV_Col9_DzielnikDzielnik;
        private Label label21;
        private TextBox ParCSV_Col7_Dzielnik;
        private Label label20;
        private TextBox ParCSV_Col4_Dzielnik;
        private Label label19;
        private TextBox ParCSV_Col3_Dzielnik;
        private Label label23;
        private TextBox ParCSV3_CharDelay;
        private Label label24;
        private TextBox ParCSV_Col41_Dzielnik;
        private Label label25;
        private TextBox ParCSV_Col41_IloscPC;
        private System.Windows.Forms.CheckBox CHBOX_AutomatWork;
        private Label label26;
        private TextBox TB_ParCustomerName;
        private Button BT_ParDocTypes;
        private Label label28;
        private TabPage tPage5_ParDocTypes;
        private Panel panel4;
        private Label label27;
        private TextBox TB_ParDocTypes_XML;
        private DataGridView DGV_DocTypes;
        private Label label29;
        private Button BT_SetTableFromXML;
        private Label LB_info_doctype;
        private Button btn_back5;
        private Button btn_Back4;
        private GroupBox groupBox3;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private Button btn_Aktualizacja;
        private Button BT_ParDocFromDeviceCSV;
        private System.Windows.Forms.CheckBox CHBOX_File_CSV;
        private Label label30;
        private System.Windows.Forms.CheckBox CHBOX_File_EDI;
        private Label label32;
        private Label label31;
        private TabPage tPage6_ParImpCsvFromDevice;
        private Panel panel5;
        private Label label33;
        private Button btn_back6;
        private Label label40;
        private TextBox TB_FileFromDeviceCSV_Mnoznik;
        private Label label49;
        private TextBox TB_FileFromDeviceCSV_CharComma;
        private Label label50;
        private TextBox TB_FileFromDeviceCSV_LineStructure;
        private Label label51;
        private TextBox TB_FileFromDeviceCSV_NameFilter;
        private Button BT_SetTableFromDefaultXML;
        private Button BT_SelectDirectoryToDevice;
        private TextBox TB_Path_ToDevice;
        private Label label34;
        private Button BT_TestConnectionStringRMS;
        private Button BT_TestConnectionString;
        private Button btn_Back3;
        private Button button2;
        private Button btn_GetDocsFromDeviceByDelivery;
        private Button btn_GetPhotosFromDevice;
        private Button BT_SelectDirectoryPhotos;
        private TextBox TB_Path_Photos;
        private Label label35;
        private Panel panel_menu_Right;
        private GroupBox groupBox6;
        private Panel panel6;
        private System.Windows.Forms.CheckBox CHBOX_CegidY2;
        private System.Windows.Forms.CheckBox CHBOX_File_CegidY2;
        private Button BT_ParCegidY2;
        private TabPage tPage7_ParCegidY2;
        private Panel panel7;
        private Label label36;
        private Button btn_back7;
        private Label label39;
        private TextBox TB_ParCegidY2FromDevice_LineStructure;
        private Label label41;
        private TextBox TB_ParCegidY2FromDevice_NameFilter;
        private GroupBox gBox_CegidY2_ToTerminal;
        private Label label42;
        private TextBox TB_ParCegidY2ToDevice_DefaultFilter;
        private GroupBox gBox_CegidY2_FromTerminal;
        private Label label37;
        private TextBox TB_ParCegidY2FromDevice_NameMagazyn;
        private System.Windows.Forms.CheckBox CHBOX_Winshop;
        private TabPage tPage8_ParImpWinshopFromDevice;
        private Panel panel8;
        private Label label38;
        private Button btn_back8;
        private Label lab_FileFromDeviceWinshop_Mnoznik;
        private TextBox TB_FileFromDeviceWinshop_Mnoznik;
        private Label lab_FileFromDeviceWinshop_CharComma;
        private TextBox TB_FileFromDeviceWinshop_CharComma;
        private Label lab_FileFromDeviceWinshop_LineStructure;
        private TextBox TB_FileFromDeviceWinshop_LineStructure;
        private Label lab_FileFromDeviceWinshop_NameFilter;
        private TextBox TB_FileFromDeviceWinshop_NameFilter;
        private Button BT_ParSQLWinshop;
        private Label lab_FileFromDeviceWinshop_CharFillLength;
        private TextBox TB_FileFromDeviceWinshop_CharFillLength;
        private Label lab_FileFromDeviceWinshop_CharFill;
        private TextBox TB_FileFromDeviceWinshop_CharFill;
        private System.Windows.Forms.CheckBox CHBOX_File_Winshop;
        private Button BT_ParDocFromDeviceWinshop;
        private ComboBox cBox_ImportProductsSystem;
        private ComboBox cBox_ExportDocumentsSystem;
        private Button BT_ParDocFromDevice;
        private Button BT_ParProductsToDevice;
        private Button btn_Language;
        private ContextMenuStrip contextMenuStrip_Languages;
        private ComboBox cBox_Profiles;
        private Label lab_Profiles;
        private TabPage tPage9_ParImpBaseFile;
        private Panel panel9;
        private Button btn_back9;
        private TextBox TB_ToDeviceFileBasePasswordKCFirma;
        private TextBox TB_ToDeviceFileBaseKCFirma;
        private TextBox TB_ToDeviceConnectionStringKCFirma;
        private TextBox TB_ToDeviceFileBaseUserKCFirma;
        private Button BT_TestConnectKCFirmaBase;
        private Label lab_ToDeviceFileBasePasswordKCFirma;
        private Label lab_ToDeviceFileBaseUserKCFirma;
        private Label lab_ToDeviceConnectionStringKCFirma;
        private Label lab_ToDeviceFileBaseKCFirma;
        private System.Windows.Forms.CheckBox CHBOX_ChangeZPL_Country_ToUTF8;
        private GroupBox groupBox7;
        private ComboBox cBox_ImportDocumentsCCSystem;
        private Button BT_ParDocTypesCC;
        private TabPage tPage10_ParImpCCCsv;
        private Panel panel10;
        private Label label7;
        private Button btn_back10;
        private Label label43;
        private TextBox ParCC_CSV_Col41_Dzielnik;
        private Label label44;
        private TextBox ParCC_CSV_Col41_IloscPC;
        private Label label45;
        private TextBox ParCC_CSV3_CharTrim;
        private Label label46;
        private TextBox ParCC_CSV_Col9_DzielnikDzielnik;
        private Label label47;
        private TextBox ParCC_CSV_Col7_Dzielnik;
        private Label label48;
        private TextBox ParCC_CSV_Col4_Dzielnik;
        private Label label52;
        private TextBox ParCC_CSV_Col3_Dzielnik;
        private Label label53;
        private TextBox ParCC_CSV_Col9_DzielnikCenyJednostkowej;
        private Label label54;
        private TextBox ParCC_CSV_Col7_CenaZaJednostke;
        private Label label55;
        private TextBox ParCC_CSV_Col6_Jednostka;
        private Label label56;
        private TextBox ParCC_CSV_Col5_Indeks;
        private Label label57;
        private TextBox ParCC_CSV_Col4_CenaBruttoSprzedazy;
        private Label label58;
        private TextBox ParCC_CSV_Col3_CenaZakupuNetto;
        private Label label59;
        private TextBox ParCC_CSV_Col2_Name;
        private Label label60;
        private TextBox ParCC_CSV_Col1_Barcode;
        private Label label61;
        private TextBox ParCC_CSV4_HeadRow;
        private Label label62;
        private TextBox ParCC_CSV2_SplitChar;
        private Label label63;
        private TextBox ParCC_CSV1_DefaultFilter;
        private TextBox ParCC_CSV_Col11_IloscZad;
        private Label label65;
        private TextBox ParCC_CSV_Col11_Dzielnik;
        private Label label64;
        private Button btn_SendDocumentsCCToDevice;
        private Label label66;
        private TextBox ParCC_CSV5_DefaultDocType;
        private System.Windows.Forms.CheckBox ParCC_CSV6_CombinationOfSameItems;
        private TabPage tPage11_ParImpCCEdi;
        private Panel panel11;
        private System.Windows.Forms.CheckBox ParCC_EDI6_CombinationOfSameItems;
        private Label label67;
        private TextBox ParCC_EDI5_DefaultDocType;
        private Label label70;
        private Button btn_back11;
        private Label label88;
        private TextBox ParCC_EDI1_DefaultFilter;
        private System.Windows.Forms.CheckBox CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend;
        private System.ServiceProcess.ServiceController serviceController1;
        private GroupBox groupBox8;
        private TextBox TB_PortOdbc;
        private Label label73;
        private TextBox TB_UserIdOdbc;
        private TextBox TB_PasswordOdbc;
        private Label label68;
        private Label label69;
        private TextBox TB_ServerOdbc;
        private Label label71;
        private Label label72;
        private TextBox TB_DatabaseOdbc;
        private System.Windows.Forms.CheckBox CheckBox_Pcm7_Odbc;
        private TextBox TB_ConnectionStringOdbc;
        private Label label74;
        private TabControl tabControl2;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tPage12_ParImpEdiFromDevice;
        private Panel panel12;
        private Label label75;
        private Button btn_back12;
        private Label label79;
        private TextBox TB_FileFromDeviceEDI_NameFilter;
        private TextBox TB_ParPcMarket7_ProductStatusCondition;
        private System.Windows.Forms.CheckBox CHB_ParPcMarket7_IsSpecialForJShopper;
        private Label LB_ParPcMarket7_ProductStatusCondition;
        private System.Windows.Forms.CheckBox CHB_ParPcMarket7_IsSpecialForJShopperWithTandem;
        private System.Windows.Forms.CheckBox CHBOX_FileFromDeviceCSV_GroupByIndex;
        private GroupBox GB_ParCSV_CodePage;
        private System.Windows.Forms.CheckBox Par_CSV_CodePage_UTF8;
        private TabPage tPage13_ParImpTextLength;
        private Panel Panel_ImpTextLength;
        private GroupBox GB_ParTextLength_CodePage;
        private System.Windows.Forms.CheckBox ParTextLength_CodePage_UTF8;
        private Label label76;
        private Button btn_Back13;
        private Label label77;
        private TextBox ParTextLength_Col41_Dzielnik;
        private Label label78;
        private TextBox ParTextLength_Col41_IloscPCStart;
        private Label label80;
        private TextBox ParTextLength3_CharDelay;
        private Label label81;
        private TextBox ParTextLength_Col9_DzielnikDzielnik;
        private Label label82;
        private TextBox ParTextLength_Col7_Dzielnik;
        private Label label83;
        private TextBox ParTextLength_Col4_Dzielnik;
        private Label label84;
        private TextBox ParTextLength_Col3_Dzielnik;
        private Label label85;
        private TextBox ParTextLength_Col9_DzielnikCenyJednostkowejStart;
        private Label label86;
        private TextBox ParTextLength_Col7_CenaZaJednostkeStart;
        private Label label87;
        private TextBox ParTextLength_Col6_JednostkaStart;
        private Label label89;
        private TextBox ParTextLength_Col5_IndeksStart;
        private Label label90;
        private TextBox ParTextLength_Col4_CenaBruttoSprzedazyStart;
        private Label label91;
        private TextBox ParTextLength_Col3_CenaZakupuNettoStart;
        private Label label92;
        private TextBox ParTextLength_Col2_NameStart;
        private Label label93;
        private TextBox ParTextLength_Col1_BarcodeStart;
        private Label label94;
        private TextBox ParTextLength4_HeadRow;
        private Label label95;
        private TextBox ParTextLength2_DodatkowyKodText;
        private Label label96;
        private TextBox ParTextLength1_DefaultFilter;
        private Label label97;
        private TextBox ParTextLength_Col1_BarcodeLength;
        private Label label98;
        private TextBox ParTextLength_Col2_NameLength;
        private Label label99;
        private TextBox ParTextLength_Col4_CenaBruttoSprzedazyLength;
        private Label label100;
        private TextBox ParTextLength_Col5_IndeksLength;
        private Label label101;
        private TextBox ParTextLength_Col3_CenaZakupuNettoLength;
        private Label label105;
        private TextBox ParTextLength_Col9_DzielnikCenyJednostkowejLength;
        private Label label104;
        private TextBox ParTextLength_Col7_CenaZaJednostkeLength;
        private Label label103;
        private TextBox ParTextLength_Col6_JednostkaLength;
        private Label label102;
        private TextBox ParTextLength_Col41_IloscPCLength;
        private TextBox ParTextLength_Col6_JednostkaDictionary;
        private System.Windows.Forms.CheckBox ParTextLength6_UseUpdateBase;
        private System.Windows.Forms.CheckBox ParTextLength7_MoveFileAfterImport;
        private Label LB_ParPcMarket7_ProductSecondUnit;
        private TextBox TB_ParPcMarket7_ProductSecondUnit;

        /// <summary>
        /// Order matters throughout the constructor. Controls must exist before they are read, the
        /// tab list must be filled before any page is hidden, and the configuration must be loaded
        /// before the profile and document-type steps. Any early exit from the RAPI branch skips
        /// every step after it.
        /// </summary>
        public CylaVanFrmMain(string[] args)
        {
            // Must come first. Every following line reads designer controls, and with fields still
            // null these reads would throw.
            InitializeComponent();
            my_args = args;
            // Setting the width to zero collapses the right-hand menu panel, so the form opens
            // with it hidden.
            panel_menu_Right.Width = 0;
            // Publishes this form's label and tray icon through the static fields. Static code
            // that reports progress then writes to this instance.
            my_label = lab_info;
            my_notifyIcon = notifyIcon;
            Load_ComboBox_On_DGV();

            //usuwam wszystkie tab page
            my_all_Steps = new List<TabPage>();
            // The list is filled before the TabPageShow calls below. Pages that those calls take
            // off the tab control therefore stay reachable through my_all_Steps.
            foreach (TabPage tab in tabControl1.TabPages) my_all_Steps.Add(tab);
            // Eleven configuration pages are hidden here. The main page and the main parameters
            // page are not in this list, so they stay visible.
            TabPageShow((int)ParEnum_tab.ParSQL, false);
            TabPageShow((int)ParEnum_tab.ParCSV, false);
            TabPageShow((int)ParEnum_tab.ParDocTypes, false);
            TabPageShow((int)ParEnum_tab.ParDocFromDeviceCSV, false);
            TabPageShow((int)ParEnum_tab.ParCegidY2, false);
            TabPageShow((int)ParEnum_tab.ParDocForWinshop, false);
            TabPageShow((int)ParEnum_tab.ParBaseFile, false);
            TabPageShow((int)ParEnum_tab.ParCCCsv, false);
            TabPageShow((int)ParEnum_tab.ParCCEdi, false);
            TabPageShow((int)ParEnum_tab.ParDocFromDeviceEDI, false);
            TabPageShow((int)ParEnum_tab.ParTextLength, false);
            // After the pages are removed, selection is reset explicitly so the form opens on the
            // main page.
            tabControl1.SelectedTab = tPage1_Main;

            configService = new ConfigService();
            profilesService = new ProfilesService(cBox_Profiles, cBox_ImportProductsSystem);
            // The configuration file comes from the profile service, so the last used profile
            // decides which settings are loaded. The result is stored rather than checked here.
            configResult = configService.LoadConfig(profilesService.GetLastProfileFullFileName());

            // Seven product-system checkboxes and four device-document checkboxes are placed into
            // the arrays before LoadConfig() runs. Reordering the elements changes which checkbox
            // a given index refers to.
            ParametrSystemNo = new System.Windows.Forms.CheckBox[] { CHBOX_PcM, CHBOX_rms, CHBOX_CSV, CHBOX_SubiektGT, CHBOX_PcM_EDI, CHBOX_CegidY2, CHBOX_Winshop };
            ParametrSystemNoDocFromDevice = new System.Windows.Forms.CheckBox[] { CHBOX_File_EDI, CHBOX_File_CSV, CHBOX_File_CegidY2, CHBOX_File_Winshop };
            // Runs after configResult and both checkbox arrays are set, so it can use all three.
            LoadConfig();

            // Loads extended profile data with a null argument, after the base configuration is in
            // place.
            profilesService.LoadExtendedProfiles(null);

            // Fills the document-type table once the configuration has been loaded.
            LoadDocTypeTableFromXML("");


            //połączenia na starcie - odblokowuje w skutek nierozwiązanych problemów z wielowątkowością
            if (!Par_device_Android)
            {
                // Only this first try can end the constructor early. Everything after its catch
                // assumes rapi is not null.
                try
                {
                    // Creating RAPI needs ActiveSync on the machine. The catch below reports this
                    // to the user, closes the form and ends the setup.
                    rapi = new RAPI();
                }
                catch (Exception exc)
                {
                    // The exception text is appended on a new line after the fixed message, so the
                    // user sees both the requirement and the concrete cause.
                    MessageBox.Show("Aplikacja wymaga zainstalowanej aplikacji ActiveSync" + Environment.NewLine + exc.Message);
                    this.Close();
                    // Returning here skips the event wiring and the final ShowThis(false) call, so
                    // a failed RAPI setup leaves the form without ActiveSync handlers.
                    return;
                }
                // Setting guest-only mode is best effort. Any exception is swallowed and setup
                // goes on to attach the event handlers.
                try
                {
                    rapi.ActiveSync.ConnectAsGuestOnly = true;
                }
                catch { }

                // Docking raises Active and undocking raises Disconnect, and these two handlers
                // react to them. The events are subscribed only on this non-Android path, so the
                // Android path gets no dock or undock notifications from here.
                rapi.ActiveSync.Active += new ActiveHandler(this.TerminalDocked);
                rapi.ActiveSync.Disconnect += new DisconnectHandler(this.TerminalUndocked);
            }


            // Runs last, on the Android path and on a RAPI path that succeeded, after all
            // controls, configuration and connections are set.
            ShowThis(false);
        }
        /// <summary>
        /// Thin wrapper over the native SetMessage import. The integer the DLL returns is
        /// discarded, so callers cannot tell whether the message was accepted.
        /// </summary>
        void SetMessageToDll(string message)
        {
            SetMessage(message);
        }
    }

}
