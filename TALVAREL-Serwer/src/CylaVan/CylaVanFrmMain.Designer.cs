namespace CylaVan
{
    partial class CylaVanFrmMain
    {
        /// <summary>
        /// Zwalnia zasoby formularza.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_EksportTowarow = new System.Windows.Forms.Button();
            this.btn_ProgramHide = new System.Windows.Forms.Button();
            this.btn_koniec = new System.Windows.Forms.Button();
            this.lab_info = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_GetDocFromDBF = new System.Windows.Forms.Button();
            this.bt_Test = new System.Windows.Forms.Button();
            this.bt_Test_SQLite = new System.Windows.Forms.Button();
            this.lab_info_counter = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btn_GetDocsFromDevice = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tPage1_Main = new System.Windows.Forms.TabPage();
            this.tPage2_ParMain = new System.Windows.Forms.TabPage();
            this.btn_SendProductsToDevice = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BT_Save = new System.Windows.Forms.Button();
            this.lab_info2 = new System.Windows.Forms.Label();
            this.TB_Path = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CHBOX_rms = new System.Windows.Forms.CheckBox();
            this.CHBOX_PcM = new System.Windows.Forms.CheckBox();
            this.BT_SelectDirectory = new System.Windows.Forms.Button();
            this.tPage3_ParSql = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TB_UserId = new System.Windows.Forms.TextBox();
            this.TB_Password = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TB_Server = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TB_Database = new System.Windows.Forms.TextBox();
            this.BT_ParSQL = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.CHBOX_TrybTestowy = new System.Windows.Forms.CheckBox();
            this.CHBOX_PcM_EDI = new System.Windows.Forms.CheckBox();
            this.CHBOX_SubiektGT = new System.Windows.Forms.CheckBox();
            this.lab_Mag_warunek = new System.Windows.Forms.Label();
            this.TB_Mag_warunek = new System.Windows.Forms.TextBox();
            this.btn_ImpTowFromCSV = new System.Windows.Forms.Button();
            this.CHBOX_CSV = new System.Windows.Forms.CheckBox();
            this.tPage4_ParImpCsv = new System.Windows.Forms.TabPage();
            this.Panel_ImpCsv = new System.Windows.Forms.Panel();
            this.BT_ParCSV = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.ParCSV1_DefaultFilter = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ParCSV2_SplitChar = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ParCSV_Col1_Barcode = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ParCSV4_HeadRow = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ParCSV_Col2_Name = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ParCSV_Col4_CenaBruttoSprzedazy = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ParCSV_Col3_CenaZakupuNetto = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.ParCSV_Col5_Indeks = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ParCSV_Col6_Jednostka = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.ParCSV_Col9_DzielnikCenyJednostkowej = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ParCSV_Col7_CenaZaJednostke = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.ParCSV_Col9_DzielnikDzielnik = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.ParCSV_Col7_Dzielnik = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.ParCSV_Col4_Dzielnik = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.ParCSV_Col3_Dzielnik = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.ParCSV3_CharDelay = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.ParCSV_Col41_Dzielnik = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.ParCSV_Col41_IloscPC = new System.Windows.Forms.TextBox();
            this.CHBOX_AutomatWork = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.TB_ParCustomerName = new System.Windows.Forms.TextBox();
            this.BT_ParDocTypes = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.tPage5_ParDocTypes = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.TB_ParDocTypes_XML = new System.Windows.Forms.TextBox();
            this.DGV_DocTypes = new System.Windows.Forms.DataGridView();
            this.label29 = new System.Windows.Forms.Label();
            this.BT_SetTableFromXML = new System.Windows.Forms.Button();
            this.LB_info_doctype = new System.Windows.Forms.Label();
            this.btn_back5 = new System.Windows.Forms.Button();
            this.btn_Back4 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btn_Aktualizacja = new System.Windows.Forms.Button();
            this.BT_ParDocFromDeviceCSV = new System.Windows.Forms.Button();
            this.CHBOX_File_CSV = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.CHBOX_File_EDI = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tPage6_ParImpCsvFromDevice = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.btn_back6 = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceCSV_Mnoznik = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceCSV_CharComma = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceCSV_LineStructure = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceCSV_NameFilter = new System.Windows.Forms.TextBox();
            this.BT_SetTableFromDefaultXML = new System.Windows.Forms.Button();
            this.BT_SelectDirectoryToDevice = new System.Windows.Forms.Button();
            this.TB_Path_ToDevice = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.BT_TestConnectionStringRMS = new System.Windows.Forms.Button();
            this.BT_TestConnectionString = new System.Windows.Forms.Button();
            this.btn_Back3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btn_GetDocsFromDeviceByDelivery = new System.Windows.Forms.Button();
            this.btn_GetPhotosFromDevice = new System.Windows.Forms.Button();
            this.BT_SelectDirectoryPhotos = new System.Windows.Forms.Button();
            this.TB_Path_Photos = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.panel_menu_Right = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.CHBOX_CegidY2 = new System.Windows.Forms.CheckBox();
            this.CHBOX_File_CegidY2 = new System.Windows.Forms.CheckBox();
            this.BT_ParCegidY2 = new System.Windows.Forms.Button();
            this.tPage7_ParCegidY2 = new System.Windows.Forms.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label36 = new System.Windows.Forms.Label();
            this.btn_back7 = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.TB_ParCegidY2FromDevice_LineStructure = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.TB_ParCegidY2FromDevice_NameFilter = new System.Windows.Forms.TextBox();
            this.gBox_CegidY2_ToTerminal = new System.Windows.Forms.GroupBox();
            this.label42 = new System.Windows.Forms.Label();
            this.TB_ParCegidY2ToDevice_DefaultFilter = new System.Windows.Forms.TextBox();
            this.gBox_CegidY2_FromTerminal = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.TB_ParCegidY2FromDevice_NameMagazyn = new System.Windows.Forms.TextBox();
            this.CHBOX_Winshop = new System.Windows.Forms.CheckBox();
            this.tPage8_ParImpWinshopFromDevice = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label38 = new System.Windows.Forms.Label();
            this.btn_back8 = new System.Windows.Forms.Button();
            this.lab_FileFromDeviceWinshop_Mnoznik = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceWinshop_Mnoznik = new System.Windows.Forms.TextBox();
            this.lab_FileFromDeviceWinshop_CharComma = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceWinshop_CharComma = new System.Windows.Forms.TextBox();
            this.lab_FileFromDeviceWinshop_LineStructure = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceWinshop_LineStructure = new System.Windows.Forms.TextBox();
            this.lab_FileFromDeviceWinshop_NameFilter = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceWinshop_NameFilter = new System.Windows.Forms.TextBox();
            this.BT_ParSQLWinshop = new System.Windows.Forms.Button();
            this.lab_FileFromDeviceWinshop_CharFillLength = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceWinshop_CharFillLength = new System.Windows.Forms.TextBox();
            this.lab_FileFromDeviceWinshop_CharFill = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceWinshop_CharFill = new System.Windows.Forms.TextBox();
            this.CHBOX_File_Winshop = new System.Windows.Forms.CheckBox();
            this.BT_ParDocFromDeviceWinshop = new System.Windows.Forms.Button();
            this.cBox_ImportProductsSystem = new System.Windows.Forms.ComboBox();
            this.cBox_ExportDocumentsSystem = new System.Windows.Forms.ComboBox();
            this.BT_ParDocFromDevice = new System.Windows.Forms.Button();
            this.BT_ParProductsToDevice = new System.Windows.Forms.Button();
            this.btn_Language = new System.Windows.Forms.Button();
            this.contextMenuStrip_Languages = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cBox_Profiles = new System.Windows.Forms.ComboBox();
            this.lab_Profiles = new System.Windows.Forms.Label();
            this.tPage9_ParImpBaseFile = new System.Windows.Forms.TabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.btn_back9 = new System.Windows.Forms.Button();
            this.TB_ToDeviceFileBasePasswordKCFirma = new System.Windows.Forms.TextBox();
            this.TB_ToDeviceFileBaseKCFirma = new System.Windows.Forms.TextBox();
            this.TB_ToDeviceConnectionStringKCFirma = new System.Windows.Forms.TextBox();
            this.TB_ToDeviceFileBaseUserKCFirma = new System.Windows.Forms.TextBox();
            this.BT_TestConnectKCFirmaBase = new System.Windows.Forms.Button();
            this.lab_ToDeviceFileBasePasswordKCFirma = new System.Windows.Forms.Label();
            this.lab_ToDeviceFileBaseUserKCFirma = new System.Windows.Forms.Label();
            this.lab_ToDeviceConnectionStringKCFirma = new System.Windows.Forms.Label();
            this.lab_ToDeviceFileBaseKCFirma = new System.Windows.Forms.Label();
            this.CHBOX_ChangeZPL_Country_ToUTF8 = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cBox_ImportDocumentsCCSystem = new System.Windows.Forms.ComboBox();
            this.BT_ParDocTypesCC = new System.Windows.Forms.Button();
            this.tPage10_ParImpCCCsv = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_back10 = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col41_Dzielnik = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col41_IloscPC = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.ParCC_CSV3_CharTrim = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col9_DzielnikDzielnik = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col7_Dzielnik = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col4_Dzielnik = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col3_Dzielnik = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col9_DzielnikCenyJednostkowej = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col7_CenaZaJednostke = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col6_Jednostka = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col5_Indeks = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col4_CenaBruttoSprzedazy = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col3_CenaZakupuNetto = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col2_Name = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col1_Barcode = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.ParCC_CSV4_HeadRow = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.ParCC_CSV2_SplitChar = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.ParCC_CSV1_DefaultFilter = new System.Windows.Forms.TextBox();
            this.ParCC_CSV_Col11_IloscZad = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.ParCC_CSV_Col11_Dzielnik = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.btn_SendDocumentsCCToDevice = new System.Windows.Forms.Button();
            this.label66 = new System.Windows.Forms.Label();
            this.ParCC_CSV5_DefaultDocType = new System.Windows.Forms.TextBox();
            this.ParCC_CSV6_CombinationOfSameItems = new System.Windows.Forms.CheckBox();
            this.tPage11_ParImpCCEdi = new System.Windows.Forms.TabPage();
            this.panel11 = new System.Windows.Forms.Panel();
            this.ParCC_EDI6_CombinationOfSameItems = new System.Windows.Forms.CheckBox();
            this.label67 = new System.Windows.Forms.Label();
            this.ParCC_EDI5_DefaultDocType = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.btn_back11 = new System.Windows.Forms.Button();
            this.label88 = new System.Windows.Forms.Label();
            this.ParCC_EDI1_DefaultFilter = new System.Windows.Forms.TextBox();
            this.CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend = new System.Windows.Forms.CheckBox();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.TB_PortOdbc = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.TB_UserIdOdbc = new System.Windows.Forms.TextBox();
            this.TB_PasswordOdbc = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.TB_ServerOdbc = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.TB_DatabaseOdbc = new System.Windows.Forms.TextBox();
            this.CheckBox_Pcm7_Odbc = new System.Windows.Forms.CheckBox();
            this.TB_ConnectionStringOdbc = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tPage12_ParImpEdiFromDevice = new System.Windows.Forms.TabPage();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label75 = new System.Windows.Forms.Label();
            this.btn_back12 = new System.Windows.Forms.Button();
            this.label79 = new System.Windows.Forms.Label();
            this.TB_FileFromDeviceEDI_NameFilter = new System.Windows.Forms.TextBox();
            this.TB_ParPcMarket7_ProductStatusCondition = new System.Windows.Forms.TextBox();
            this.CHB_ParPcMarket7_IsSpecialForJShopper = new System.Windows.Forms.CheckBox();
            this.LB_ParPcMarket7_ProductStatusCondition = new System.Windows.Forms.Label();
            this.CHB_ParPcMarket7_IsSpecialForJShopperWithTandem = new System.Windows.Forms.CheckBox();
            this.CHBOX_FileFromDeviceCSV_GroupByIndex = new System.Windows.Forms.CheckBox();
            this.GB_ParCSV_CodePage = new System.Windows.Forms.GroupBox();
            this.Par_CSV_CodePage_UTF8 = new System.Windows.Forms.CheckBox();
            this.tPage13_ParImpTextLength = new System.Windows.Forms.TabPage();
            this.Panel_ImpTextLength = new System.Windows.Forms.Panel();
            this.GB_ParTextLength_CodePage = new System.Windows.Forms.GroupBox();
            this.ParTextLength_CodePage_UTF8 = new System.Windows.Forms.CheckBox();
            this.label76 = new System.Windows.Forms.Label();
            this.btn_Back13 = new System.Windows.Forms.Button();
            this.label77 = new System.Windows.Forms.Label();
            this.ParTextLength_Col41_Dzielnik = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.ParTextLength_Col41_IloscPCStart = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.ParTextLength3_CharDelay = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.ParTextLength_Col9_DzielnikDzielnik = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.ParTextLength_Col7_Dzielnik = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.ParTextLength_Col4_Dzielnik = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.ParTextLength_Col3_Dzielnik = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.ParTextLength_Col9_DzielnikCenyJednostkowejStart = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.ParTextLength_Col7_CenaZaJednostkeStart = new System.Windows.Forms.TextBox();
            this.label87 = new System.Windows.Forms.Label();
            this.ParTextLength_Col6_JednostkaStart = new System.Windows.Forms.TextBox();
            this.label89 = new System.Windows.Forms.Label();
            this.ParTextLength_Col5_IndeksStart = new System.Windows.Forms.TextBox();
            this.label90 = new System.Windows.Forms.Label();
            this.ParTextLength_Col4_CenaBruttoSprzedazyStart = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.ParTextLength_Col3_CenaZakupuNettoStart = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.ParTextLength_Col2_NameStart = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.ParTextLength_Col1_BarcodeStart = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.ParTextLength4_HeadRow = new System.Windows.Forms.TextBox();
            this.label95 = new System.Windows.Forms.Label();
            this.ParTextLength2_DodatkowyKodText = new System.Windows.Forms.TextBox();
            this.label96 = new System.Windows.Forms.Label();
            this.ParTextLength1_DefaultFilter = new System.Windows.Forms.TextBox();
            this.label97 = new System.Windows.Forms.Label();
            this.ParTextLength_Col1_BarcodeLength = new System.Windows.Forms.TextBox();
            this.label98 = new System.Windows.Forms.Label();
            this.ParTextLength_Col2_NameLength = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.ParTextLength_Col4_CenaBruttoSprzedazyLength = new System.Windows.Forms.TextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.ParTextLength_Col5_IndeksLength = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.ParTextLength_Col3_CenaZakupuNettoLength = new System.Windows.Forms.TextBox();
            this.label105 = new System.Windows.Forms.Label();
            this.ParTextLength_Col9_DzielnikCenyJednostkowejLength = new System.Windows.Forms.TextBox();
            this.label104 = new System.Windows.Forms.Label();
            this.ParTextLength_Col7_CenaZaJednostkeLength = new System.Windows.Forms.TextBox();
            this.label103 = new System.Windows.Forms.Label();
            this.ParTextLength_Col6_JednostkaLength = new System.Windows.Forms.TextBox();
            this.label102 = new System.Windows.Forms.Label();
            this.ParTextLength_Col41_IloscPCLength = new System.Windows.Forms.TextBox();
            this.ParTextLength_Col6_JednostkaDictionary = new System.Windows.Forms.TextBox();
            this.ParTextLength6_UseUpdateBase = new System.Windows.Forms.CheckBox();
            this.ParTextLength7_MoveFileAfterImport = new System.Windows.Forms.CheckBox();
            this.LB_ParPcMarket7_ProductSecondUnit = new System.Windows.Forms.Label();
            this.TB_ParPcMarket7_ProductSecondUnit = new System.Windows.Forms.TextBox();
            this.contextMenuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tPage1_Main.SuspendLayout();
            this.tPage2_ParMain.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tPage3_ParSql.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tPage4_ParImpCsv.SuspendLayout();
            this.Panel_ImpCsv.SuspendLayout();
            this.tPage5_ParDocTypes.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tPage6_ParImpCsvFromDevice.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel_menu_Right.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tPage7_ParCegidY2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.gBox_CegidY2_ToTerminal.SuspendLayout();
            this.gBox_CegidY2_FromTerminal.SuspendLayout();
            this.tPage8_ParImpWinshopFromDevice.SuspendLayout();
            this.panel8.SuspendLayout();
            this.contextMenuStrip_Languages.SuspendLayout();
            this.tPage9_ParImpBaseFile.SuspendLayout();
            this.panel9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tPage10_ParImpCCCsv.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tPage11_ParImpCCEdi.SuspendLayout();
            this.panel11.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tPage12_ParImpEdiFromDevice.SuspendLayout();
            this.panel12.SuspendLayout();
            this.GB_ParCSV_CodePage.SuspendLayout();
            this.tPage13_ParImpTextLength.SuspendLayout();
            this.Panel_ImpTextLength.SuspendLayout();
            this.GB_ParTextLength_CodePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DocTypes)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_EksportTowarow);
            this.panel1.Controls.Add(this.btn_ProgramHide);
            this.panel1.Controls.Add(this.btn_koniec);
            this.panel1.Controls.Add(this.lab_info);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btn_GetDocFromDBF);
            this.panel1.Controls.Add(this.bt_Test);
            this.panel1.Controls.Add(this.bt_Test_SQLite);
            this.panel1.Controls.Add(this.lab_info_counter);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btn_GetDocsFromDevice);
            this.panel1.Controls.Add(this.btn_SendProductsToDevice);
            this.panel1.Controls.Add(this.CHBOX_TrybTestowy);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.btn_GetDocsFromDeviceByDelivery);
            this.panel1.Controls.Add(this.btn_GetPhotosFromDevice);
            this.panel1.Controls.Add(this.panel_menu_Right);
            this.panel1.Controls.Add(this.btn_SendDocumentsCCToDevice);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.AutoScroll = true;
            this.panel1.Name = "panel1";
            // 
            // btn_EksportTowarow
            // 
            this.btn_EksportTowarow.Location = new System.Drawing.Point(8, 261);
            this.btn_EksportTowarow.Name = "btn_EksportTowarow";
            this.btn_EksportTowarow.Size = new System.Drawing.Size(170, 26);
            this.btn_EksportTowarow.Text = "Eksport towarów (CE)";
            this.btn_EksportTowarow.UseVisualStyleBackColor = true;
            this.btn_EksportTowarow.Click += new System.EventHandler(this.btn_EksportTowarow_Click);
            this.btn_EksportTowarow.Visible = false;
            // 
            // btn_ProgramHide
            // 
            this.btn_ProgramHide.Location = new System.Drawing.Point(8, 229);
            this.btn_ProgramHide.Name = "btn_ProgramHide";
            this.btn_ProgramHide.Size = new System.Drawing.Size(115, 26);
            this.btn_ProgramHide.Text = "Ukryj";
            this.btn_ProgramHide.UseVisualStyleBackColor = true;
            this.btn_ProgramHide.Click += new System.EventHandler(this.btn_ProgramHide_Click);
            // 
            // btn_koniec
            // 
            this.btn_koniec.Location = new System.Drawing.Point(129, 229);
            this.btn_koniec.Name = "btn_koniec";
            this.btn_koniec.Size = new System.Drawing.Size(115, 26);
            this.btn_koniec.Text = "Zakończ";
            this.btn_koniec.UseVisualStyleBackColor = true;
            this.btn_koniec.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // lab_info
            // 
            this.lab_info.Location = new System.Drawing.Point(254, 40);
            this.lab_info.Name = "lab_info";
            this.lab_info.Size = new System.Drawing.Size(330, 200);
            this.lab_info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lab_info.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(254, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "Informacje:";
            // 
            // btn_GetDocFromDBF
            // 
            this.btn_GetDocFromDBF.Location = new System.Drawing.Point(184, 261);
            this.btn_GetDocFromDBF.Name = "btn_GetDocFromDBF";
            this.btn_GetDocFromDBF.Size = new System.Drawing.Size(170, 26);
            this.btn_GetDocFromDBF.Text = "Dokumenty z DBF (CE)";
            this.btn_GetDocFromDBF.UseVisualStyleBackColor = true;
            this.btn_GetDocFromDBF.Click += new System.EventHandler(this.btn_GetDocFromDBF_Click);
            this.btn_GetDocFromDBF.Visible = false;
            // 
            // bt_Test
            // 
            this.bt_Test.Location = new System.Drawing.Point(360, 261);
            this.bt_Test.Name = "bt_Test";
            this.bt_Test.Size = new System.Drawing.Size(90, 26);
            this.bt_Test.Text = "Test SDF";
            this.bt_Test.UseVisualStyleBackColor = true;
            this.bt_Test.Click += new System.EventHandler(this.bt_Test_Click);
            this.bt_Test.Visible = false;
            // 
            // bt_Test_SQLite
            // 
            this.bt_Test_SQLite.Location = new System.Drawing.Point(456, 261);
            this.bt_Test_SQLite.Name = "bt_Test_SQLite";
            this.bt_Test_SQLite.Size = new System.Drawing.Size(107, 26);
            this.bt_Test_SQLite.Text = "Test SQLite";
            this.bt_Test_SQLite.UseVisualStyleBackColor = true;
            this.bt_Test_SQLite.Click += new System.EventHandler(this.bt_Test_SQLite_Click);
            this.bt_Test_SQLite.Visible = false;
            // 
            // lab_info_counter
            // 
            this.lab_info_counter.Location = new System.Drawing.Point(350, 8);
            this.lab_info_counter.Name = "lab_info_counter";
            this.lab_info_counter.Size = new System.Drawing.Size(100, 20);
            this.lab_info_counter.Text = "";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(569, 261);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 26);
            this.button1.Text = "Import DBF";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.Visible = false;
            // 
            // btn_GetDocsFromDevice
            // 
            this.btn_GetDocsFromDevice.Location = new System.Drawing.Point(8, 40);
            this.btn_GetDocsFromDevice.Name = "btn_GetDocsFromDevice";
            this.btn_GetDocsFromDevice.Size = new System.Drawing.Size(240, 26);
            this.btn_GetDocsFromDevice.Text = "Pobierz dokumenty z terminala";
            this.btn_GetDocsFromDevice.UseVisualStyleBackColor = true;
            this.btn_GetDocsFromDevice.Click += new System.EventHandler(this.btn_GetDocsFromDevice_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tPage1_Main);
            this.tabControl1.Controls.Add(this.tPage2_ParMain);
            this.tabControl1.Controls.Add(this.tPage3_ParSql);
            this.tabControl1.Controls.Add(this.tPage4_ParImpCsv);
            this.tabControl1.Controls.Add(this.tPage5_ParDocTypes);
            this.tabControl1.Controls.Add(this.tPage6_ParImpCsvFromDevice);
            this.tabControl1.Controls.Add(this.tPage7_ParCegidY2);
            this.tabControl1.Controls.Add(this.tPage8_ParImpWinshopFromDevice);
            this.tabControl1.Controls.Add(this.tPage9_ParImpBaseFile);
            this.tabControl1.Controls.Add(this.tPage10_ParImpCCCsv);
            this.tabControl1.Controls.Add(this.tPage11_ParImpCCEdi);
            this.tabControl1.Controls.Add(this.tPage12_ParImpEdiFromDevice);
            this.tabControl1.Controls.Add(this.tPage13_ParImpTextLength);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tPage1_Main
            // 
            this.tPage1_Main.Controls.Add(this.panel1);
            this.tPage1_Main.Name = "tPage1_Main";
            this.tPage1_Main.Text = "Start";
            this.tPage1_Main.UseVisualStyleBackColor = true;
            // 
            // tPage2_ParMain
            // 
            this.tPage2_ParMain.Controls.Add(this.panel2);
            this.tPage2_ParMain.Name = "tPage2_ParMain";
            this.tPage2_ParMain.Text = "Ustawienia";
            this.tPage2_ParMain.UseVisualStyleBackColor = true;
            // 
            // btn_SendProductsToDevice
            // 
            this.btn_SendProductsToDevice.Location = new System.Drawing.Point(8, 8);
            this.btn_SendProductsToDevice.Name = "btn_SendProductsToDevice";
            this.btn_SendProductsToDevice.Size = new System.Drawing.Size(240, 26);
            this.btn_SendProductsToDevice.Text = "Wyślij towary do terminala";
            this.btn_SendProductsToDevice.UseVisualStyleBackColor = true;
            this.btn_SendProductsToDevice.Click += new System.EventHandler(this.btn_SendProductsToDevice_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox5);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox6);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.groupBox7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.AutoScroll = true;
            this.panel2.Name = "panel2";
            // 
            // BT_Save
            // 
            this.BT_Save.Location = new System.Drawing.Point(8, 4);
            this.BT_Save.Name = "BT_Save";
            this.BT_Save.Size = new System.Drawing.Size(149, 26);
            this.BT_Save.Text = "Zapisz ustawienia";
            this.BT_Save.UseVisualStyleBackColor = true;
            this.BT_Save.Click += new System.EventHandler(this.BT_Save_Click);
            // 
            // lab_info2
            // 
            this.lab_info2.Location = new System.Drawing.Point(163, 4);
            this.lab_info2.Name = "lab_info2";
            this.lab_info2.Size = new System.Drawing.Size(400, 34);
            this.lab_info2.Text = "";
            // 
            // TB_Path
            // 
            this.TB_Path.Location = new System.Drawing.Point(264, 20);
            this.TB_Path.Name = "TB_Path";
            this.TB_Path.Size = new System.Drawing.Size(250, 21);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(250, 20);
            this.label6.Text = "Katalog (z terminala):";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.BT_TestConnectionStringRMS);
            this.panel3.Controls.Add(this.BT_TestConnectionString);
            this.panel3.Controls.Add(this.btn_Back3);
            this.panel3.Controls.Add(this.tabControl2);
            this.panel3.Controls.Add(this.TB_ParPcMarket7_ProductStatusCondition);
            this.panel3.Controls.Add(this.CHB_ParPcMarket7_IsSpecialForJShopper);
            this.panel3.Controls.Add(this.LB_ParPcMarket7_ProductStatusCondition);
            this.panel3.Controls.Add(this.CHB_ParPcMarket7_IsSpecialForJShopperWithTandem);
            this.panel3.Controls.Add(this.LB_ParPcMarket7_ProductSecondUnit);
            this.panel3.Controls.Add(this.TB_ParPcMarket7_ProductSecondUnit);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.AutoScroll = true;
            this.panel3.Name = "panel3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CHBOX_rms);
            this.groupBox2.Controls.Add(this.CHBOX_PcM);
            this.groupBox2.Controls.Add(this.BT_ParSQL);
            this.groupBox2.Controls.Add(this.CHBOX_PcM_EDI);
            this.groupBox2.Controls.Add(this.CHBOX_SubiektGT);
            this.groupBox2.Controls.Add(this.lab_Mag_warunek);
            this.groupBox2.Controls.Add(this.TB_Mag_warunek);
            this.groupBox2.Controls.Add(this.CHBOX_CSV);
            this.groupBox2.Controls.Add(this.BT_ParCSV);
            this.groupBox2.Controls.Add(this.CHBOX_CegidY2);
            this.groupBox2.Controls.Add(this.BT_ParCegidY2);
            this.groupBox2.Controls.Add(this.CHBOX_Winshop);
            this.groupBox2.Controls.Add(this.BT_ParSQLWinshop);
            this.groupBox2.Controls.Add(this.cBox_ImportProductsSystem);
            this.groupBox2.Controls.Add(this.BT_ParProductsToDevice);
            this.groupBox2.Location = new System.Drawing.Point(8, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(564, 175);
            this.groupBox2.Text = "Wysyłanie towarów do terminala";
            // 
            // CHBOX_rms
            // 
            this.CHBOX_rms.AutoSize = true;
            this.CHBOX_rms.Location = new System.Drawing.Point(114, 113);
            this.CHBOX_rms.Name = "CHBOX_rms";
            this.CHBOX_rms.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_rms.Text = "RMS";
            this.CHBOX_rms.Click += new System.EventHandler(this.CHBOX_PcM_Click);
            this.CHBOX_rms.Visible = false;
            // 
            // CHBOX_PcM
            // 
            this.CHBOX_PcM.AutoSize = true;
            this.CHBOX_PcM.Location = new System.Drawing.Point(8, 113);
            this.CHBOX_PcM.Name = "CHBOX_PcM";
            this.CHBOX_PcM.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_PcM.Text = "PC-Market";
            this.CHBOX_PcM.Click += new System.EventHandler(this.CHBOX_PcM_Click);
            this.CHBOX_PcM.Visible = false;
            // 
            // BT_SelectDirectory
            // 
            this.BT_SelectDirectory.Location = new System.Drawing.Point(520, 20);
            this.BT_SelectDirectory.Name = "BT_SelectDirectory";
            this.BT_SelectDirectory.Size = new System.Drawing.Size(30, 26);
            this.BT_SelectDirectory.Text = "...";
            this.BT_SelectDirectory.UseVisualStyleBackColor = true;
            this.BT_SelectDirectory.Click += new System.EventHandler(this.BT_SelectDirectory_Click);
            // 
            // tPage3_ParSql
            // 
            this.tPage3_ParSql.Controls.Add(this.panel3);
            this.tPage3_ParSql.Name = "tPage3_ParSql";
            this.tPage3_ParSql.Text = "SQL";
            this.tPage3_ParSql.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TB_UserId);
            this.groupBox1.Controls.Add(this.TB_Password);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.TB_Server);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.TB_Database);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(540, 140);
            this.groupBox1.Text = "SQL Server";
            // 
            // TB_UserId
            // 
            this.TB_UserId.Location = new System.Drawing.Point(264, 78);
            this.TB_UserId.Name = "TB_UserId";
            this.TB_UserId.Size = new System.Drawing.Size(250, 21);
            // 
            // TB_Password
            // 
            this.TB_Password.Location = new System.Drawing.Point(264, 107);
            this.TB_Password.Name = "TB_Password";
            this.TB_Password.Size = new System.Drawing.Size(250, 21);
            this.TB_Password.PasswordChar = '*';
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(250, 20);
            this.label2.Text = "Serwer:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 20);
            this.label3.Text = "Baza danych:";
            // 
            // TB_Server
            // 
            this.TB_Server.Location = new System.Drawing.Point(264, 20);
            this.TB_Server.Name = "TB_Server";
            this.TB_Server.Size = new System.Drawing.Size(250, 21);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(250, 20);
            this.label4.Text = "Użytkownik bazy:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(250, 20);
            this.label5.Text = "Hasło:";
            // 
            // TB_Database
            // 
            this.TB_Database.Location = new System.Drawing.Point(264, 49);
            this.TB_Database.Name = "TB_Database";
            this.TB_Database.Size = new System.Drawing.Size(250, 21);
            // 
            // BT_ParSQL
            // 
            this.BT_ParSQL.Location = new System.Drawing.Point(8, 81);
            this.BT_ParSQL.Name = "BT_ParSQL";
            this.BT_ParSQL.Size = new System.Drawing.Size(128, 26);
            this.BT_ParSQL.Text = "Połączenie SQL";
            this.BT_ParSQL.UseVisualStyleBackColor = true;
            this.BT_ParSQL.Click += new System.EventHandler(this.BT_ParSQL_Click);
            // 
            // CHBOX_TrybTestowy
            // 
            this.CHBOX_TrybTestowy.AutoSize = true;
            this.CHBOX_TrybTestowy.Location = new System.Drawing.Point(8, 200);
            this.CHBOX_TrybTestowy.Name = "CHBOX_TrybTestowy";
            this.CHBOX_TrybTestowy.Size = new System.Drawing.Size(240, 20);
            this.CHBOX_TrybTestowy.Text = "Tryb testowy (bez terminala)";
            // 
            // CHBOX_PcM_EDI
            // 
            this.CHBOX_PcM_EDI.AutoSize = true;
            this.CHBOX_PcM_EDI.Location = new System.Drawing.Point(8, 142);
            this.CHBOX_PcM_EDI.Name = "CHBOX_PcM_EDI";
            this.CHBOX_PcM_EDI.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_PcM_EDI.Text = "PcM EDI";
            this.CHBOX_PcM_EDI.Click += new System.EventHandler(this.CHBOX_PcM_Click);
            this.CHBOX_PcM_EDI.Visible = false;
            // 
            // CHBOX_SubiektGT
            // 
            this.CHBOX_SubiektGT.AutoSize = true;
            this.CHBOX_SubiektGT.Location = new System.Drawing.Point(326, 113);
            this.CHBOX_SubiektGT.Name = "CHBOX_SubiektGT";
            this.CHBOX_SubiektGT.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_SubiektGT.Text = "Subiekt GT";
            this.CHBOX_SubiektGT.Click += new System.EventHandler(this.CHBOX_PcM_Click);
            this.CHBOX_SubiektGT.Visible = false;
            // 
            // lab_Mag_warunek
            // 
            this.lab_Mag_warunek.Location = new System.Drawing.Point(8, 52);
            this.lab_Mag_warunek.Name = "lab_Mag_warunek";
            this.lab_Mag_warunek.Size = new System.Drawing.Size(250, 20);
            this.lab_Mag_warunek.Text = "Warunek magazynu dla PcM:";
            // 
            // TB_Mag_warunek
            // 
            this.TB_Mag_warunek.Location = new System.Drawing.Point(264, 52);
            this.TB_Mag_warunek.Name = "TB_Mag_warunek";
            this.TB_Mag_warunek.Size = new System.Drawing.Size(250, 21);
            // 
            // btn_ImpTowFromCSV
            // 
            this.btn_ImpTowFromCSV.Location = new System.Drawing.Point(8, 589);
            this.btn_ImpTowFromCSV.Name = "btn_ImpTowFromCSV";
            this.btn_ImpTowFromCSV.Size = new System.Drawing.Size(233, 26);
            this.btn_ImpTowFromCSV.Text = "Importuj CSV do bazy lokalnej";
            this.btn_ImpTowFromCSV.UseVisualStyleBackColor = true;
            this.btn_ImpTowFromCSV.Click += new System.EventHandler(this.btn_ImpTowFromCSV_Click);
            // 
            // CHBOX_CSV
            // 
            this.CHBOX_CSV.AutoSize = true;
            this.CHBOX_CSV.Location = new System.Drawing.Point(220, 113);
            this.CHBOX_CSV.Name = "CHBOX_CSV";
            this.CHBOX_CSV.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_CSV.Text = "CSV";
            this.CHBOX_CSV.Click += new System.EventHandler(this.CHBOX_PcM_Click);
            this.CHBOX_CSV.Visible = false;
            // 
            // tPage4_ParImpCsv
            // 
            this.tPage4_ParImpCsv.Controls.Add(this.Panel_ImpCsv);
            this.tPage4_ParImpCsv.Name = "tPage4_ParImpCsv";
            this.tPage4_ParImpCsv.Text = "Import CSV";
            this.tPage4_ParImpCsv.UseVisualStyleBackColor = true;
            // 
            // Panel_ImpCsv
            // 
            this.Panel_ImpCsv.Controls.Add(this.btn_ImpTowFromCSV);
            this.Panel_ImpCsv.Controls.Add(this.label8);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV1_DefaultFilter);
            this.Panel_ImpCsv.Controls.Add(this.label9);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV2_SplitChar);
            this.Panel_ImpCsv.Controls.Add(this.label11);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col1_Barcode);
            this.Panel_ImpCsv.Controls.Add(this.label10);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV4_HeadRow);
            this.Panel_ImpCsv.Controls.Add(this.label12);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col2_Name);
            this.Panel_ImpCsv.Controls.Add(this.label14);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col4_CenaBruttoSprzedazy);
            this.Panel_ImpCsv.Controls.Add(this.label13);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col3_CenaZakupuNetto);
            this.Panel_ImpCsv.Controls.Add(this.label15);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col5_Indeks);
            this.Panel_ImpCsv.Controls.Add(this.label16);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col6_Jednostka);
            this.Panel_ImpCsv.Controls.Add(this.label18);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col9_DzielnikCenyJednostkowej);
            this.Panel_ImpCsv.Controls.Add(this.label17);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col7_CenaZaJednostke);
            this.Panel_ImpCsv.Controls.Add(this.label22);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col9_DzielnikDzielnik);
            this.Panel_ImpCsv.Controls.Add(this.label21);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col7_Dzielnik);
            this.Panel_ImpCsv.Controls.Add(this.label20);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col4_Dzielnik);
            this.Panel_ImpCsv.Controls.Add(this.label19);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col3_Dzielnik);
            this.Panel_ImpCsv.Controls.Add(this.label23);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV3_CharDelay);
            this.Panel_ImpCsv.Controls.Add(this.label24);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col41_Dzielnik);
            this.Panel_ImpCsv.Controls.Add(this.label25);
            this.Panel_ImpCsv.Controls.Add(this.ParCSV_Col41_IloscPC);
            this.Panel_ImpCsv.Controls.Add(this.btn_Back4);
            this.Panel_ImpCsv.Controls.Add(this.GB_ParCSV_CodePage);
            this.Panel_ImpCsv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_ImpCsv.AutoScroll = true;
            this.Panel_ImpCsv.Name = "Panel_ImpCsv";
            // 
            // BT_ParCSV
            // 
            this.BT_ParCSV.Location = new System.Drawing.Point(142, 81);
            this.BT_ParCSV.Name = "BT_ParCSV";
            this.BT_ParCSV.Size = new System.Drawing.Size(114, 26);
            this.BT_ParCSV.Text = "Import z CSV";
            this.BT_ParCSV.UseVisualStyleBackColor = true;
            this.BT_ParCSV.Click += new System.EventHandler(this.BT_ParCSV_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(250, 20);
            this.label8.Text = "Domyślny filtr pliku:";
            // 
            // ParCSV1_DefaultFilter
            // 
            this.ParCSV1_DefaultFilter.Location = new System.Drawing.Point(264, 8);
            this.ParCSV1_DefaultFilter.Name = "ParCSV1_DefaultFilter";
            this.ParCSV1_DefaultFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(250, 20);
            this.label9.Text = "Znak podziału kolumn:";
            // 
            // ParCSV2_SplitChar
            // 
            this.ParCSV2_SplitChar.Location = new System.Drawing.Point(264, 37);
            this.ParCSV2_SplitChar.Name = "ParCSV2_SplitChar";
            this.ParCSV2_SplitChar.Size = new System.Drawing.Size(250, 21);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 124);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(250, 20);
            this.label11.Text = "Kolumna: kod kreskowy:";
            // 
            // ParCSV_Col1_Barcode
            // 
            this.ParCSV_Col1_Barcode.Location = new System.Drawing.Point(264, 124);
            this.ParCSV_Col1_Barcode.Name = "ParCSV_Col1_Barcode";
            this.ParCSV_Col1_Barcode.Size = new System.Drawing.Size(250, 21);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 95);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(250, 20);
            this.label10.Text = "Wiersz nagłówka (1 - tak):";
            // 
            // ParCSV4_HeadRow
            // 
            this.ParCSV4_HeadRow.Location = new System.Drawing.Point(264, 95);
            this.ParCSV4_HeadRow.Name = "ParCSV4_HeadRow";
            this.ParCSV4_HeadRow.Size = new System.Drawing.Size(250, 21);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 153);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(250, 20);
            this.label12.Text = "Kolumna: nazwa:";
            // 
            // ParCSV_Col2_Name
            // 
            this.ParCSV_Col2_Name.Location = new System.Drawing.Point(264, 153);
            this.ParCSV_Col2_Name.Name = "ParCSV_Col2_Name";
            this.ParCSV_Col2_Name.Size = new System.Drawing.Size(250, 21);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 240);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(250, 20);
            this.label14.Text = "Kolumna: cena sprzedaży brutto:";
            // 
            // ParCSV_Col4_CenaBruttoSprzedazy
            // 
            this.ParCSV_Col4_CenaBruttoSprzedazy.Location = new System.Drawing.Point(264, 240);
            this.ParCSV_Col4_CenaBruttoSprzedazy.Name = "ParCSV_Col4_CenaBruttoSprzedazy";
            this.ParCSV_Col4_CenaBruttoSprzedazy.Size = new System.Drawing.Size(250, 21);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 182);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(250, 20);
            this.label13.Text = "Kolumna: cena zakupu netto:";
            // 
            // ParCSV_Col3_CenaZakupuNetto
            // 
            this.ParCSV_Col3_CenaZakupuNetto.Location = new System.Drawing.Point(264, 182);
            this.ParCSV_Col3_CenaZakupuNetto.Name = "ParCSV_Col3_CenaZakupuNetto";
            this.ParCSV_Col3_CenaZakupuNetto.Size = new System.Drawing.Size(250, 21);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 356);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(250, 20);
            this.label15.Text = "Kolumna: indeks:";
            // 
            // ParCSV_Col5_Indeks
            // 
            this.ParCSV_Col5_Indeks.Location = new System.Drawing.Point(264, 356);
            this.ParCSV_Col5_Indeks.Name = "ParCSV_Col5_Indeks";
            this.ParCSV_Col5_Indeks.Size = new System.Drawing.Size(250, 21);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 385);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(250, 20);
            this.label16.Text = "Kolumna: jednostka:";
            // 
            // ParCSV_Col6_Jednostka
            // 
            this.ParCSV_Col6_Jednostka.Location = new System.Drawing.Point(264, 385);
            this.ParCSV_Col6_Jednostka.Name = "ParCSV_Col6_Jednostka";
            this.ParCSV_Col6_Jednostka.Size = new System.Drawing.Size(250, 21);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 472);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(250, 20);
            this.label18.Text = "Kolumna: dzielnik ceny jednostkowej:";
            // 
            // ParCSV_Col9_DzielnikCenyJednostkowej
            // 
            this.ParCSV_Col9_DzielnikCenyJednostkowej.Location = new System.Drawing.Point(264, 472);
            this.ParCSV_Col9_DzielnikCenyJednostkowej.Name = "ParCSV_Col9_DzielnikCenyJednostkowej";
            this.ParCSV_Col9_DzielnikCenyJednostkowej.Size = new System.Drawing.Size(250, 21);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 414);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(250, 20);
            this.label17.Text = "Kolumna: cena za jednostkę:";
            // 
            // ParCSV_Col7_CenaZaJednostke
            // 
            this.ParCSV_Col7_CenaZaJednostke.Location = new System.Drawing.Point(264, 414);
            this.ParCSV_Col7_CenaZaJednostke.Name = "ParCSV_Col7_CenaZaJednostke";
            this.ParCSV_Col7_CenaZaJednostke.Size = new System.Drawing.Size(250, 21);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 501);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(250, 20);
            this.label22.Text = "Dzielnik dzielnika:";
            // 
            // ParCSV_Col9_DzielnikDzielnik
            // 
            this.ParCSV_Col9_DzielnikDzielnik.Location = new System.Drawing.Point(264, 501);
            this.ParCSV_Col9_DzielnikDzielnik.Name = "ParCSV_Col9_DzielnikDzielnik";
            this.ParCSV_Col9_DzielnikDzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 443);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(250, 20);
            this.label21.Text = "Dzielnik ceny za jednostkę:";
            // 
            // ParCSV_Col7_Dzielnik
            // 
            this.ParCSV_Col7_Dzielnik.Location = new System.Drawing.Point(264, 443);
            this.ParCSV_Col7_Dzielnik.Name = "ParCSV_Col7_Dzielnik";
            this.ParCSV_Col7_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 269);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(250, 20);
            this.label20.Text = "Dzielnik ceny sprzedaży:";
            // 
            // ParCSV_Col4_Dzielnik
            // 
            this.ParCSV_Col4_Dzielnik.Location = new System.Drawing.Point(264, 269);
            this.ParCSV_Col4_Dzielnik.Name = "ParCSV_Col4_Dzielnik";
            this.ParCSV_Col4_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 211);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(250, 20);
            this.label19.Text = "Dzielnik ceny zakupu:";
            // 
            // ParCSV_Col3_Dzielnik
            // 
            this.ParCSV_Col3_Dzielnik.Location = new System.Drawing.Point(264, 211);
            this.ParCSV_Col3_Dzielnik.Name = "ParCSV_Col3_Dzielnik";
            this.ParCSV_Col3_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 66);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(250, 20);
            this.label23.Text = "Znak początku i końca pola:";
            // 
            // ParCSV3_CharDelay
            // 
            this.ParCSV3_CharDelay.Location = new System.Drawing.Point(264, 66);
            this.ParCSV3_CharDelay.Name = "ParCSV3_CharDelay";
            this.ParCSV3_CharDelay.Size = new System.Drawing.Size(250, 21);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 327);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(250, 20);
            this.label24.Text = "Dzielnik ilości:";
            // 
            // ParCSV_Col41_Dzielnik
            // 
            this.ParCSV_Col41_Dzielnik.Location = new System.Drawing.Point(264, 327);
            this.ParCSV_Col41_Dzielnik.Name = "ParCSV_Col41_Dzielnik";
            this.ParCSV_Col41_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(8, 298);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(250, 20);
            this.label25.Text = "Kolumna: ilość:";
            // 
            // ParCSV_Col41_IloscPC
            // 
            this.ParCSV_Col41_IloscPC.Location = new System.Drawing.Point(264, 298);
            this.ParCSV_Col41_IloscPC.Name = "ParCSV_Col41_IloscPC";
            this.ParCSV_Col41_IloscPC.Size = new System.Drawing.Size(250, 21);
            // 
            // CHBOX_AutomatWork
            // 
            this.CHBOX_AutomatWork.AutoSize = true;
            this.CHBOX_AutomatWork.Location = new System.Drawing.Point(8, 20);
            this.CHBOX_AutomatWork.Name = "CHBOX_AutomatWork";
            this.CHBOX_AutomatWork.Size = new System.Drawing.Size(478, 20);
            this.CHBOX_AutomatWork.Text = "Praca automatyczna (pobieraj dokumenty po podłączeniu terminala)";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 49);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(250, 20);
            this.label26.Text = "Opis użytkownika programu:";
            // 
            // TB_ParCustomerName
            // 
            this.TB_ParCustomerName.Location = new System.Drawing.Point(264, 49);
            this.TB_ParCustomerName.Name = "TB_ParCustomerName";
            this.TB_ParCustomerName.Size = new System.Drawing.Size(250, 21);
            // 
            // BT_ParDocTypes
            // 
            this.BT_ParDocTypes.Location = new System.Drawing.Point(234, 52);
            this.BT_ParDocTypes.Name = "BT_ParDocTypes";
            this.BT_ParDocTypes.Size = new System.Drawing.Size(135, 26);
            this.BT_ParDocTypes.Text = "Typy dokumentów";
            this.BT_ParDocTypes.UseVisualStyleBackColor = true;
            this.BT_ParDocTypes.Click += new System.EventHandler(this.BT_ParDocTypes_Click);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(8, 78);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(250, 20);
            this.label28.Text = "Typy dokumentów terminala: przycisk \"Typy dokumentów\" powyżej.";
            // 
            // tPage5_ParDocTypes
            // 
            this.tPage5_ParDocTypes.Controls.Add(this.panel4);
            this.tPage5_ParDocTypes.Name = "tPage5_ParDocTypes";
            this.tPage5_ParDocTypes.Text = "Typy dokumentów";
            this.tPage5_ParDocTypes.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label27);
            this.panel4.Controls.Add(this.TB_ParDocTypes_XML);
            this.panel4.Controls.Add(this.DGV_DocTypes);
            this.panel4.Controls.Add(this.label29);
            this.panel4.Controls.Add(this.BT_SetTableFromXML);
            this.panel4.Controls.Add(this.LB_info_doctype);
            this.panel4.Controls.Add(this.btn_back5);
            this.panel4.Controls.Add(this.BT_SetTableFromDefaultXML);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.AutoScroll = true;
            this.panel4.Name = "panel4";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 8);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(250, 20);
            this.label27.Text = "Typy dokumentów terminala (XML):";
            // 
            // TB_ParDocTypes_XML
            // 
            this.TB_ParDocTypes_XML.Location = new System.Drawing.Point(8, 37);
            this.TB_ParDocTypes_XML.Name = "TB_ParDocTypes_XML";
            this.TB_ParDocTypes_XML.Size = new System.Drawing.Size(560, 80);
            this.TB_ParDocTypes_XML.Multiline = true;
            this.TB_ParDocTypes_XML.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // DGV_DocTypes
            // 
            this.DGV_DocTypes.Location = new System.Drawing.Point(8, 184);
            this.DGV_DocTypes.Name = "DGV_DocTypes";
            this.DGV_DocTypes.Size = new System.Drawing.Size(560, 160);
            this.DGV_DocTypes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGV_DocTypes_DataError);
            this.DGV_DocTypes.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DGV_DocTypes_UserDeletingRow);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 155);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(250, 20);
            this.label29.Text = "Typy dokumentów:";
            // 
            // BT_SetTableFromXML
            // 
            this.BT_SetTableFromXML.Location = new System.Drawing.Point(8, 123);
            this.BT_SetTableFromXML.Name = "BT_SetTableFromXML";
            this.BT_SetTableFromXML.Size = new System.Drawing.Size(170, 26);
            this.BT_SetTableFromXML.Text = "Wczytaj tabelę z XML";
            this.BT_SetTableFromXML.UseVisualStyleBackColor = true;
            this.BT_SetTableFromXML.Click += new System.EventHandler(this.BT_SetTableFromXML_Click);
            // 
            // LB_info_doctype
            // 
            this.LB_info_doctype.Location = new System.Drawing.Point(8, 350);
            this.LB_info_doctype.Name = "LB_info_doctype";
            this.LB_info_doctype.Size = new System.Drawing.Size(560, 20);
            this.LB_info_doctype.Text = "";
            // 
            // btn_back5
            // 
            this.btn_back5.Location = new System.Drawing.Point(8, 379);
            this.btn_back5.Name = "btn_back5";
            this.btn_back5.Size = new System.Drawing.Size(90, 26);
            this.btn_back5.Text = "Powrót";
            this.btn_back5.UseVisualStyleBackColor = true;
            this.btn_back5.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Back4
            // 
            this.btn_Back4.Location = new System.Drawing.Point(247, 589);
            this.btn_Back4.Name = "btn_Back4";
            this.btn_Back4.Size = new System.Drawing.Size(90, 26);
            this.btn_Back4.Text = "Powrót";
            this.btn_Back4.UseVisualStyleBackColor = true;
            this.btn_Back4.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BT_ParDocTypes);
            this.groupBox3.Controls.Add(this.BT_ParDocFromDeviceCSV);
            this.groupBox3.Controls.Add(this.CHBOX_File_CSV);
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.CHBOX_File_EDI);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.CHBOX_File_CegidY2);
            this.groupBox3.Controls.Add(this.CHBOX_File_Winshop);
            this.groupBox3.Controls.Add(this.BT_ParDocFromDeviceWinshop);
            this.groupBox3.Controls.Add(this.cBox_ExportDocumentsSystem);
            this.groupBox3.Controls.Add(this.BT_ParDocFromDevice);
            this.groupBox3.Location = new System.Drawing.Point(8, 248);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(564, 117);
            this.groupBox3.Text = "Dokumenty z terminala";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.CHBOX_AutomatWork);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this.TB_ParCustomerName);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.CHBOX_ChangeZPL_Country_ToUTF8);
            this.groupBox5.Location = new System.Drawing.Point(8, 559);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(564, 140);
            this.groupBox5.Text = "Inne";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.TB_Path);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.BT_SelectDirectory);
            this.groupBox4.Controls.Add(this.BT_SelectDirectoryToDevice);
            this.groupBox4.Controls.Add(this.TB_Path_ToDevice);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.BT_SelectDirectoryPhotos);
            this.groupBox4.Controls.Add(this.TB_Path_Photos);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Location = new System.Drawing.Point(8, 433);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(564, 120);
            this.groupBox4.Text = "Katalogi";
            // 
            // btn_Aktualizacja
            // 
            this.btn_Aktualizacja.Location = new System.Drawing.Point(8, 4);
            this.btn_Aktualizacja.Name = "btn_Aktualizacja";
            this.btn_Aktualizacja.Size = new System.Drawing.Size(114, 26);
            this.btn_Aktualizacja.Text = "Aktualizacja";
            this.btn_Aktualizacja.UseVisualStyleBackColor = true;
            this.btn_Aktualizacja.Visible = false;
            // 
            // BT_ParDocFromDeviceCSV
            // 
            this.BT_ParDocFromDeviceCSV.Location = new System.Drawing.Point(8, 52);
            this.BT_ParDocFromDeviceCSV.Name = "BT_ParDocFromDeviceCSV";
            this.BT_ParDocFromDeviceCSV.Size = new System.Drawing.Size(93, 26);
            this.BT_ParDocFromDeviceCSV.Text = "Pliki CSV";
            this.BT_ParDocFromDeviceCSV.UseVisualStyleBackColor = true;
            this.BT_ParDocFromDeviceCSV.Click += new System.EventHandler(this.BT_DocFromDeviceCSV_Click);
            // 
            // CHBOX_File_CSV
            // 
            this.CHBOX_File_CSV.AutoSize = true;
            this.CHBOX_File_CSV.Location = new System.Drawing.Point(370, 84);
            this.CHBOX_File_CSV.Name = "CHBOX_File_CSV";
            this.CHBOX_File_CSV.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_File_CSV.Text = "CSV";
            this.CHBOX_File_CSV.Click += new System.EventHandler(this.CHBOX_FileFromDevice_Click);
            this.CHBOX_File_CSV.Visible = false;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(8, 84);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(250, 20);
            this.label30.Text = "Format:";
            this.label30.Visible = false;
            // 
            // CHBOX_File_EDI
            // 
            this.CHBOX_File_EDI.AutoSize = true;
            this.CHBOX_File_EDI.Location = new System.Drawing.Point(264, 84);
            this.CHBOX_File_EDI.Name = "CHBOX_File_EDI";
            this.CHBOX_File_EDI.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_File_EDI.Text = "EDI";
            this.CHBOX_File_EDI.Click += new System.EventHandler(this.CHBOX_FileFromDevice_Click);
            this.CHBOX_File_EDI.Visible = false;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(838, 84);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(250, 20);
            this.label32.Text = "";
            this.label32.Visible = false;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(476, 84);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(250, 20);
            this.label31.Text = "";
            this.label31.Visible = false;
            // 
            // tPage6_ParImpCsvFromDevice
            // 
            this.tPage6_ParImpCsvFromDevice.Controls.Add(this.panel5);
            this.tPage6_ParImpCsvFromDevice.Name = "tPage6_ParImpCsvFromDevice";
            this.tPage6_ParImpCsvFromDevice.Text = "CSV z terminala";
            this.tPage6_ParImpCsvFromDevice.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label33);
            this.panel5.Controls.Add(this.btn_back6);
            this.panel5.Controls.Add(this.label40);
            this.panel5.Controls.Add(this.TB_FileFromDeviceCSV_Mnoznik);
            this.panel5.Controls.Add(this.label49);
            this.panel5.Controls.Add(this.TB_FileFromDeviceCSV_CharComma);
            this.panel5.Controls.Add(this.label50);
            this.panel5.Controls.Add(this.TB_FileFromDeviceCSV_LineStructure);
            this.panel5.Controls.Add(this.label51);
            this.panel5.Controls.Add(this.TB_FileFromDeviceCSV_NameFilter);
            this.panel5.Controls.Add(this.CHBOX_FileFromDeviceCSV_GroupByIndex);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.AutoScroll = true;
            this.panel5.Name = "panel5";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(8, 8);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(560, 20);
            this.label33.Text = "Dokumenty z terminala do plików CSV";
            // 
            // btn_back6
            // 
            this.btn_back6.Location = new System.Drawing.Point(8, 182);
            this.btn_back6.Name = "btn_back6";
            this.btn_back6.Size = new System.Drawing.Size(90, 26);
            this.btn_back6.Text = "Powrót";
            this.btn_back6.UseVisualStyleBackColor = true;
            this.btn_back6.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(8, 124);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(250, 20);
            this.label40.Text = "Mnożnik ilości:";
            // 
            // TB_FileFromDeviceCSV_Mnoznik
            // 
            this.TB_FileFromDeviceCSV_Mnoznik.Location = new System.Drawing.Point(264, 124);
            this.TB_FileFromDeviceCSV_Mnoznik.Name = "TB_FileFromDeviceCSV_Mnoznik";
            this.TB_FileFromDeviceCSV_Mnoznik.Size = new System.Drawing.Size(250, 21);
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(8, 95);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(250, 20);
            this.label49.Text = "Znak dziesiętny:";
            // 
            // TB_FileFromDeviceCSV_CharComma
            // 
            this.TB_FileFromDeviceCSV_CharComma.Location = new System.Drawing.Point(264, 95);
            this.TB_FileFromDeviceCSV_CharComma.Name = "TB_FileFromDeviceCSV_CharComma";
            this.TB_FileFromDeviceCSV_CharComma.Size = new System.Drawing.Size(250, 21);
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(8, 66);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(250, 20);
            this.label50.Text = "Struktura linii (KOD, ILOSC):";
            // 
            // TB_FileFromDeviceCSV_LineStructure
            // 
            this.TB_FileFromDeviceCSV_LineStructure.Location = new System.Drawing.Point(264, 66);
            this.TB_FileFromDeviceCSV_LineStructure.Name = "TB_FileFromDeviceCSV_LineStructure";
            this.TB_FileFromDeviceCSV_LineStructure.Size = new System.Drawing.Size(300, 21);
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(8, 37);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(250, 20);
            this.label51.Text = "Nazwa pliku (DOK_NAZWA):";
            // 
            // TB_FileFromDeviceCSV_NameFilter
            // 
            this.TB_FileFromDeviceCSV_NameFilter.Location = new System.Drawing.Point(264, 37);
            this.TB_FileFromDeviceCSV_NameFilter.Name = "TB_FileFromDeviceCSV_NameFilter";
            this.TB_FileFromDeviceCSV_NameFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // BT_SetTableFromDefaultXML
            // 
            this.BT_SetTableFromDefaultXML.Location = new System.Drawing.Point(184, 123);
            this.BT_SetTableFromDefaultXML.Name = "BT_SetTableFromDefaultXML";
            this.BT_SetTableFromDefaultXML.Size = new System.Drawing.Size(163, 26);
            this.BT_SetTableFromDefaultXML.Text = "Dodaj domyślne typy";
            this.BT_SetTableFromDefaultXML.UseVisualStyleBackColor = true;
            this.BT_SetTableFromDefaultXML.Click += new System.EventHandler(this.BT_SetTableFromDefaultXML_Click);
            // 
            // BT_SelectDirectoryToDevice
            // 
            this.BT_SelectDirectoryToDevice.Location = new System.Drawing.Point(520, 52);
            this.BT_SelectDirectoryToDevice.Name = "BT_SelectDirectoryToDevice";
            this.BT_SelectDirectoryToDevice.Size = new System.Drawing.Size(30, 26);
            this.BT_SelectDirectoryToDevice.Text = "...";
            this.BT_SelectDirectoryToDevice.UseVisualStyleBackColor = true;
            this.BT_SelectDirectoryToDevice.Click += new System.EventHandler(this.BT_SelectDirectoryToDevice_Click);
            // 
            // TB_Path_ToDevice
            // 
            this.TB_Path_ToDevice.Location = new System.Drawing.Point(264, 52);
            this.TB_Path_ToDevice.Name = "TB_Path_ToDevice";
            this.TB_Path_ToDevice.Size = new System.Drawing.Size(250, 21);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(8, 52);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(250, 20);
            this.label34.Text = "Katalog (do terminala):";
            // 
            // BT_TestConnectionStringRMS
            // 
            this.BT_TestConnectionStringRMS.Location = new System.Drawing.Point(191, 283);
            this.BT_TestConnectionStringRMS.Name = "BT_TestConnectionStringRMS";
            this.BT_TestConnectionStringRMS.Size = new System.Drawing.Size(177, 26);
            this.BT_TestConnectionStringRMS.Text = "Testuj połączenie RMS";
            this.BT_TestConnectionStringRMS.UseVisualStyleBackColor = true;
            this.BT_TestConnectionStringRMS.Click += new System.EventHandler(this.BT_TestConnectionStringRMS_Click);
            // 
            // BT_TestConnectionString
            // 
            this.BT_TestConnectionString.Location = new System.Drawing.Point(8, 283);
            this.BT_TestConnectionString.Name = "BT_TestConnectionString";
            this.BT_TestConnectionString.Size = new System.Drawing.Size(177, 26);
            this.BT_TestConnectionString.Text = "Testuj połączenie PcM";
            this.BT_TestConnectionString.UseVisualStyleBackColor = true;
            this.BT_TestConnectionString.Click += new System.EventHandler(this.BT_TestConnectionString_Click);
            // 
            // btn_Back3
            // 
            this.btn_Back3.Location = new System.Drawing.Point(8, 431);
            this.btn_Back3.Name = "btn_Back3";
            this.btn_Back3.Size = new System.Drawing.Size(90, 26);
            this.btn_Back3.Text = "Powrót";
            this.btn_Back3.UseVisualStyleBackColor = true;
            this.btn_Back3.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(8, 168);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(240, 26);
            this.button2.Text = "Pobierz pliki z terminala";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btn_GetDocsFromDeviceByDelivery
            // 
            this.btn_GetDocsFromDeviceByDelivery.Location = new System.Drawing.Point(8, 72);
            this.btn_GetDocsFromDeviceByDelivery.Name = "btn_GetDocsFromDeviceByDelivery";
            this.btn_GetDocsFromDeviceByDelivery.Size = new System.Drawing.Size(240, 26);
            this.btn_GetDocsFromDeviceByDelivery.Text = "Pobierz dokumenty wg dostawców";
            this.btn_GetDocsFromDeviceByDelivery.UseVisualStyleBackColor = true;
            this.btn_GetDocsFromDeviceByDelivery.Click += new System.EventHandler(this.btn_GetDocsFromDeviceByDelivery_Click);
            // 
            // btn_GetPhotosFromDevice
            // 
            this.btn_GetPhotosFromDevice.Location = new System.Drawing.Point(8, 104);
            this.btn_GetPhotosFromDevice.Name = "btn_GetPhotosFromDevice";
            this.btn_GetPhotosFromDevice.Size = new System.Drawing.Size(240, 26);
            this.btn_GetPhotosFromDevice.Text = "Pobierz zdjęcia z terminala";
            this.btn_GetPhotosFromDevice.UseVisualStyleBackColor = true;
            this.btn_GetPhotosFromDevice.Click += new System.EventHandler(this.btn_GetPhotosFromDevice_Click);
            // 
            // BT_SelectDirectoryPhotos
            // 
            this.BT_SelectDirectoryPhotos.Location = new System.Drawing.Point(520, 84);
            this.BT_SelectDirectoryPhotos.Name = "BT_SelectDirectoryPhotos";
            this.BT_SelectDirectoryPhotos.Size = new System.Drawing.Size(30, 26);
            this.BT_SelectDirectoryPhotos.Text = "...";
            this.BT_SelectDirectoryPhotos.UseVisualStyleBackColor = true;
            this.BT_SelectDirectoryPhotos.Click += new System.EventHandler(this.BT_SelectDirectoryPhotos_Click);
            // 
            // TB_Path_Photos
            // 
            this.TB_Path_Photos.Location = new System.Drawing.Point(264, 84);
            this.TB_Path_Photos.Name = "TB_Path_Photos";
            this.TB_Path_Photos.Size = new System.Drawing.Size(250, 21);
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(8, 84);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(250, 20);
            this.label35.Text = "Katalog (zdjęcia z terminala):";
            // 
            // panel_menu_Right
            // 
            this.panel_menu_Right.Controls.Add(this.btn_Aktualizacja);
            this.panel_menu_Right.Controls.Add(this.btn_Language);
            this.panel_menu_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_menu_Right.Name = "panel_menu_Right";
            this.panel_menu_Right.Size = new System.Drawing.Size(120, 300);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cBox_Profiles);
            this.groupBox6.Controls.Add(this.lab_Profiles);
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(564, 53);
            this.groupBox6.Text = "Profil";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.BT_Save);
            this.panel6.Controls.Add(this.lab_info2);
            this.panel6.Location = new System.Drawing.Point(8, 705);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(564, 40);
            // 
            // CHBOX_CegidY2
            // 
            this.CHBOX_CegidY2.AutoSize = true;
            this.CHBOX_CegidY2.Location = new System.Drawing.Point(114, 142);
            this.CHBOX_CegidY2.Name = "CHBOX_CegidY2";
            this.CHBOX_CegidY2.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_CegidY2.Text = "Cegid Y2";
            this.CHBOX_CegidY2.Click += new System.EventHandler(this.CHBOX_PcM_Click);
            this.CHBOX_CegidY2.Visible = false;
            // 
            // CHBOX_File_CegidY2
            // 
            this.CHBOX_File_CegidY2.AutoSize = true;
            this.CHBOX_File_CegidY2.Location = new System.Drawing.Point(732, 84);
            this.CHBOX_File_CegidY2.Name = "CHBOX_File_CegidY2";
            this.CHBOX_File_CegidY2.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_File_CegidY2.Text = "Cegid Y2";
            this.CHBOX_File_CegidY2.Click += new System.EventHandler(this.CHBOX_FileFromDevice_Click);
            this.CHBOX_File_CegidY2.Visible = false;
            // 
            // BT_ParCegidY2
            // 
            this.BT_ParCegidY2.Location = new System.Drawing.Point(262, 81);
            this.BT_ParCegidY2.Name = "BT_ParCegidY2";
            this.BT_ParCegidY2.Size = new System.Drawing.Size(90, 26);
            this.BT_ParCegidY2.Text = "Cegid Y2";
            this.BT_ParCegidY2.UseVisualStyleBackColor = true;
            this.BT_ParCegidY2.Click += new System.EventHandler(this.BT_ParCegidY2_Click);
            // 
            // tPage7_ParCegidY2
            // 
            this.tPage7_ParCegidY2.Controls.Add(this.panel7);
            this.tPage7_ParCegidY2.Name = "tPage7_ParCegidY2";
            this.tPage7_ParCegidY2.Text = "Cegid Y2";
            this.tPage7_ParCegidY2.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label36);
            this.panel7.Controls.Add(this.btn_back7);
            this.panel7.Controls.Add(this.gBox_CegidY2_ToTerminal);
            this.panel7.Controls.Add(this.gBox_CegidY2_FromTerminal);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.AutoScroll = true;
            this.panel7.Name = "panel7";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(8, 8);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(560, 20);
            this.label36.Text = "Wymiana danych z systemem Cegid Y2";
            // 
            // btn_back7
            // 
            this.btn_back7.Location = new System.Drawing.Point(8, 213);
            this.btn_back7.Name = "btn_back7";
            this.btn_back7.Size = new System.Drawing.Size(90, 26);
            this.btn_back7.Text = "Powrót";
            this.btn_back7.UseVisualStyleBackColor = true;
            this.btn_back7.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(8, 78);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(250, 20);
            this.label39.Text = "Struktura linii (MAGAZYN, KOD, ILOSC):";
            // 
            // TB_ParCegidY2FromDevice_LineStructure
            // 
            this.TB_ParCegidY2FromDevice_LineStructure.Location = new System.Drawing.Point(264, 78);
            this.TB_ParCegidY2FromDevice_LineStructure.Name = "TB_ParCegidY2FromDevice_LineStructure";
            this.TB_ParCegidY2FromDevice_LineStructure.Size = new System.Drawing.Size(300, 21);
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(8, 20);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(250, 20);
            this.label41.Text = "Nazwa pliku (DOK_NAZWA):";
            // 
            // TB_ParCegidY2FromDevice_NameFilter
            // 
            this.TB_ParCegidY2FromDevice_NameFilter.Location = new System.Drawing.Point(264, 20);
            this.TB_ParCegidY2FromDevice_NameFilter.Name = "TB_ParCegidY2FromDevice_NameFilter";
            this.TB_ParCegidY2FromDevice_NameFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // gBox_CegidY2_ToTerminal
            // 
            this.gBox_CegidY2_ToTerminal.Controls.Add(this.label42);
            this.gBox_CegidY2_ToTerminal.Controls.Add(this.TB_ParCegidY2ToDevice_DefaultFilter);
            this.gBox_CegidY2_ToTerminal.Location = new System.Drawing.Point(8, 37);
            this.gBox_CegidY2_ToTerminal.Name = "gBox_CegidY2_ToTerminal";
            this.gBox_CegidY2_ToTerminal.Size = new System.Drawing.Size(564, 53);
            this.gBox_CegidY2_ToTerminal.Text = "Do terminala";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(8, 20);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(250, 20);
            this.label42.Text = "Domyślny filtr pliku Excel:";
            // 
            // TB_ParCegidY2ToDevice_DefaultFilter
            // 
            this.TB_ParCegidY2ToDevice_DefaultFilter.Location = new System.Drawing.Point(264, 20);
            this.TB_ParCegidY2ToDevice_DefaultFilter.Name = "TB_ParCegidY2ToDevice_DefaultFilter";
            this.TB_ParCegidY2ToDevice_DefaultFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // gBox_CegidY2_FromTerminal
            // 
            this.gBox_CegidY2_FromTerminal.Controls.Add(this.label39);
            this.gBox_CegidY2_FromTerminal.Controls.Add(this.TB_ParCegidY2FromDevice_LineStructure);
            this.gBox_CegidY2_FromTerminal.Controls.Add(this.label41);
            this.gBox_CegidY2_FromTerminal.Controls.Add(this.TB_ParCegidY2FromDevice_NameFilter);
            this.gBox_CegidY2_FromTerminal.Controls.Add(this.label37);
            this.gBox_CegidY2_FromTerminal.Controls.Add(this.TB_ParCegidY2FromDevice_NameMagazyn);
            this.gBox_CegidY2_FromTerminal.Location = new System.Drawing.Point(8, 96);
            this.gBox_CegidY2_FromTerminal.Name = "gBox_CegidY2_FromTerminal";
            this.gBox_CegidY2_FromTerminal.Size = new System.Drawing.Size(564, 111);
            this.gBox_CegidY2_FromTerminal.Text = "Z terminala";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(8, 49);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(250, 20);
            this.label37.Text = "Nazwa magazynu:";
            // 
            // TB_ParCegidY2FromDevice_NameMagazyn
            // 
            this.TB_ParCegidY2FromDevice_NameMagazyn.Location = new System.Drawing.Point(264, 49);
            this.TB_ParCegidY2FromDevice_NameMagazyn.Name = "TB_ParCegidY2FromDevice_NameMagazyn";
            this.TB_ParCegidY2FromDevice_NameMagazyn.Size = new System.Drawing.Size(250, 21);
            // 
            // CHBOX_Winshop
            // 
            this.CHBOX_Winshop.AutoSize = true;
            this.CHBOX_Winshop.Location = new System.Drawing.Point(220, 142);
            this.CHBOX_Winshop.Name = "CHBOX_Winshop";
            this.CHBOX_Winshop.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_Winshop.Text = "Winshop";
            this.CHBOX_Winshop.Click += new System.EventHandler(this.CHBOX_PcM_Click);
            this.CHBOX_Winshop.Visible = false;
            // 
            // tPage8_ParImpWinshopFromDevice
            // 
            this.tPage8_ParImpWinshopFromDevice.Controls.Add(this.panel8);
            this.tPage8_ParImpWinshopFromDevice.Name = "tPage8_ParImpWinshopFromDevice";
            this.tPage8_ParImpWinshopFromDevice.Text = "Winshop";
            this.tPage8_ParImpWinshopFromDevice.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label38);
            this.panel8.Controls.Add(this.btn_back8);
            this.panel8.Controls.Add(this.lab_FileFromDeviceWinshop_Mnoznik);
            this.panel8.Controls.Add(this.TB_FileFromDeviceWinshop_Mnoznik);
            this.panel8.Controls.Add(this.lab_FileFromDeviceWinshop_CharComma);
            this.panel8.Controls.Add(this.TB_FileFromDeviceWinshop_CharComma);
            this.panel8.Controls.Add(this.lab_FileFromDeviceWinshop_LineStructure);
            this.panel8.Controls.Add(this.TB_FileFromDeviceWinshop_LineStructure);
            this.panel8.Controls.Add(this.lab_FileFromDeviceWinshop_NameFilter);
            this.panel8.Controls.Add(this.TB_FileFromDeviceWinshop_NameFilter);
            this.panel8.Controls.Add(this.lab_FileFromDeviceWinshop_CharFillLength);
            this.panel8.Controls.Add(this.TB_FileFromDeviceWinshop_CharFillLength);
            this.panel8.Controls.Add(this.lab_FileFromDeviceWinshop_CharFill);
            this.panel8.Controls.Add(this.TB_FileFromDeviceWinshop_CharFill);
            this.panel8.Controls.Add(this.CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.AutoScroll = true;
            this.panel8.Name = "panel8";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(8, 8);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(560, 20);
            this.label38.Text = "Dokumenty z terminala do plików Winshop";
            // 
            // btn_back8
            // 
            this.btn_back8.Location = new System.Drawing.Point(8, 240);
            this.btn_back8.Name = "btn_back8";
            this.btn_back8.Size = new System.Drawing.Size(90, 26);
            this.btn_back8.Text = "Powrót";
            this.btn_back8.UseVisualStyleBackColor = true;
            this.btn_back8.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // lab_FileFromDeviceWinshop_Mnoznik
            // 
            this.lab_FileFromDeviceWinshop_Mnoznik.Location = new System.Drawing.Point(8, 124);
            this.lab_FileFromDeviceWinshop_Mnoznik.Name = "lab_FileFromDeviceWinshop_Mnoznik";
            this.lab_FileFromDeviceWinshop_Mnoznik.Size = new System.Drawing.Size(250, 20);
            this.lab_FileFromDeviceWinshop_Mnoznik.Text = "Mnożnik ilości:";
            // 
            // TB_FileFromDeviceWinshop_Mnoznik
            // 
            this.TB_FileFromDeviceWinshop_Mnoznik.Location = new System.Drawing.Point(264, 124);
            this.TB_FileFromDeviceWinshop_Mnoznik.Name = "TB_FileFromDeviceWinshop_Mnoznik";
            this.TB_FileFromDeviceWinshop_Mnoznik.Size = new System.Drawing.Size(250, 21);
            // 
            // lab_FileFromDeviceWinshop_CharComma
            // 
            this.lab_FileFromDeviceWinshop_CharComma.Location = new System.Drawing.Point(8, 95);
            this.lab_FileFromDeviceWinshop_CharComma.Name = "lab_FileFromDeviceWinshop_CharComma";
            this.lab_FileFromDeviceWinshop_CharComma.Size = new System.Drawing.Size(250, 20);
            this.lab_FileFromDeviceWinshop_CharComma.Text = "Znak dziesiętny:";
            // 
            // TB_FileFromDeviceWinshop_CharComma
            // 
            this.TB_FileFromDeviceWinshop_CharComma.Location = new System.Drawing.Point(264, 95);
            this.TB_FileFromDeviceWinshop_CharComma.Name = "TB_FileFromDeviceWinshop_CharComma";
            this.TB_FileFromDeviceWinshop_CharComma.Size = new System.Drawing.Size(250, 21);
            // 
            // lab_FileFromDeviceWinshop_LineStructure
            // 
            this.lab_FileFromDeviceWinshop_LineStructure.Location = new System.Drawing.Point(8, 66);
            this.lab_FileFromDeviceWinshop_LineStructure.Name = "lab_FileFromDeviceWinshop_LineStructure";
            this.lab_FileFromDeviceWinshop_LineStructure.Size = new System.Drawing.Size(250, 20);
            this.lab_FileFromDeviceWinshop_LineStructure.Text = "Struktura linii (KOD, ILOSC, ZNAK):";
            // 
            // TB_FileFromDeviceWinshop_LineStructure
            // 
            this.TB_FileFromDeviceWinshop_LineStructure.Location = new System.Drawing.Point(264, 66);
            this.TB_FileFromDeviceWinshop_LineStructure.Name = "TB_FileFromDeviceWinshop_LineStructure";
            this.TB_FileFromDeviceWinshop_LineStructure.Size = new System.Drawing.Size(300, 21);
            // 
            // lab_FileFromDeviceWinshop_NameFilter
            // 
            this.lab_FileFromDeviceWinshop_NameFilter.Location = new System.Drawing.Point(8, 37);
            this.lab_FileFromDeviceWinshop_NameFilter.Name = "lab_FileFromDeviceWinshop_NameFilter";
            this.lab_FileFromDeviceWinshop_NameFilter.Size = new System.Drawing.Size(250, 20);
            this.lab_FileFromDeviceWinshop_NameFilter.Text = "Nazwa pliku (DOK_NAZWA):";
            // 
            // TB_FileFromDeviceWinshop_NameFilter
            // 
            this.TB_FileFromDeviceWinshop_NameFilter.Location = new System.Drawing.Point(264, 37);
            this.TB_FileFromDeviceWinshop_NameFilter.Name = "TB_FileFromDeviceWinshop_NameFilter";
            this.TB_FileFromDeviceWinshop_NameFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // BT_ParSQLWinshop
            // 
            this.BT_ParSQLWinshop.Location = new System.Drawing.Point(358, 81);
            this.BT_ParSQLWinshop.Name = "BT_ParSQLWinshop";
            this.BT_ParSQLWinshop.Size = new System.Drawing.Size(107, 26);
            this.BT_ParSQLWinshop.Text = "SQL Winshop";
            this.BT_ParSQLWinshop.UseVisualStyleBackColor = true;
            this.BT_ParSQLWinshop.Click += new System.EventHandler(this.BT_ParSQL_Click);
            // 
            // lab_FileFromDeviceWinshop_CharFillLength
            // 
            this.lab_FileFromDeviceWinshop_CharFillLength.Location = new System.Drawing.Point(8, 182);
            this.lab_FileFromDeviceWinshop_CharFillLength.Name = "lab_FileFromDeviceWinshop_CharFillLength";
            this.lab_FileFromDeviceWinshop_CharFillLength.Size = new System.Drawing.Size(250, 20);
            this.lab_FileFromDeviceWinshop_CharFillLength.Text = "Długość wypełnienia:";
            // 
            // TB_FileFromDeviceWinshop_CharFillLength
            // 
            this.TB_FileFromDeviceWinshop_CharFillLength.Location = new System.Drawing.Point(264, 182);
            this.TB_FileFromDeviceWinshop_CharFillLength.Name = "TB_FileFromDeviceWinshop_CharFillLength";
            this.TB_FileFromDeviceWinshop_CharFillLength.Size = new System.Drawing.Size(250, 21);
            // 
            // lab_FileFromDeviceWinshop_CharFill
            // 
            this.lab_FileFromDeviceWinshop_CharFill.Location = new System.Drawing.Point(8, 153);
            this.lab_FileFromDeviceWinshop_CharFill.Name = "lab_FileFromDeviceWinshop_CharFill";
            this.lab_FileFromDeviceWinshop_CharFill.Size = new System.Drawing.Size(250, 20);
            this.lab_FileFromDeviceWinshop_CharFill.Text = "Znak wypełnienia:";
            // 
            // TB_FileFromDeviceWinshop_CharFill
            // 
            this.TB_FileFromDeviceWinshop_CharFill.Location = new System.Drawing.Point(264, 153);
            this.TB_FileFromDeviceWinshop_CharFill.Name = "TB_FileFromDeviceWinshop_CharFill";
            this.TB_FileFromDeviceWinshop_CharFill.Size = new System.Drawing.Size(250, 21);
            // 
            // CHBOX_File_Winshop
            // 
            this.CHBOX_File_Winshop.AutoSize = true;
            this.CHBOX_File_Winshop.Location = new System.Drawing.Point(1094, 84);
            this.CHBOX_File_Winshop.Name = "CHBOX_File_Winshop";
            this.CHBOX_File_Winshop.Size = new System.Drawing.Size(100, 20);
            this.CHBOX_File_Winshop.Text = "Winshop";
            this.CHBOX_File_Winshop.Click += new System.EventHandler(this.CHBOX_FileFromDevice_Click);
            this.CHBOX_File_Winshop.Visible = false;
            // 
            // BT_ParDocFromDeviceWinshop
            // 
            this.BT_ParDocFromDeviceWinshop.Location = new System.Drawing.Point(107, 52);
            this.BT_ParDocFromDeviceWinshop.Name = "BT_ParDocFromDeviceWinshop";
            this.BT_ParDocFromDeviceWinshop.Size = new System.Drawing.Size(121, 26);
            this.BT_ParDocFromDeviceWinshop.Text = "Pliki Winshop";
            this.BT_ParDocFromDeviceWinshop.UseVisualStyleBackColor = true;
            this.BT_ParDocFromDeviceWinshop.Click += new System.EventHandler(this.BT_ParDocForWinshop_Click);
            // 
            // cBox_ImportProductsSystem
            // 
            this.cBox_ImportProductsSystem.Location = new System.Drawing.Point(8, 20);
            this.cBox_ImportProductsSystem.Name = "cBox_ImportProductsSystem";
            this.cBox_ImportProductsSystem.Size = new System.Drawing.Size(250, 21);
            this.cBox_ImportProductsSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBox_ImportProductsSystem.SelectedIndexChanged += new System.EventHandler(this.cBox_ImportProductsSystem_SelectedIndexChanged);
            // 
            // cBox_ExportDocumentsSystem
            // 
            this.cBox_ExportDocumentsSystem.Location = new System.Drawing.Point(8, 20);
            this.cBox_ExportDocumentsSystem.Name = "cBox_ExportDocumentsSystem";
            this.cBox_ExportDocumentsSystem.Size = new System.Drawing.Size(250, 21);
            this.cBox_ExportDocumentsSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBox_ExportDocumentsSystem.SelectedIndexChanged += new System.EventHandler(this.cBox_ExportDocumentsSystem_SelectedIndexChanged);
            // 
            // BT_ParDocFromDevice
            // 
            this.BT_ParDocFromDevice.Location = new System.Drawing.Point(264, 20);
            this.BT_ParDocFromDevice.Name = "BT_ParDocFromDevice";
            this.BT_ParDocFromDevice.Size = new System.Drawing.Size(121, 26);
            this.BT_ParDocFromDevice.Text = "Ustawienia...";
            this.BT_ParDocFromDevice.UseVisualStyleBackColor = true;
            this.BT_ParDocFromDevice.Click += new System.EventHandler(this.BT_ParDocFromDevice_Click);
            // 
            // BT_ParProductsToDevice
            // 
            this.BT_ParProductsToDevice.Location = new System.Drawing.Point(264, 20);
            this.BT_ParProductsToDevice.Name = "BT_ParProductsToDevice";
            this.BT_ParProductsToDevice.Size = new System.Drawing.Size(121, 26);
            this.BT_ParProductsToDevice.Text = "Ustawienia...";
            this.BT_ParProductsToDevice.UseVisualStyleBackColor = true;
            this.BT_ParProductsToDevice.Click += new System.EventHandler(this.BT_ParProductsToDevice_Click);
            // 
            // btn_Language
            // 
            this.btn_Language.Location = new System.Drawing.Point(8, 36);
            this.btn_Language.Name = "btn_Language";
            this.btn_Language.Size = new System.Drawing.Size(90, 26);
            this.btn_Language.Text = "Język";
            this.btn_Language.UseVisualStyleBackColor = true;
            this.btn_Language.Visible = false;
            // 
            // cBox_Profiles
            // 
            this.cBox_Profiles.Location = new System.Drawing.Point(264, 20);
            this.cBox_Profiles.Name = "cBox_Profiles";
            this.cBox_Profiles.Size = new System.Drawing.Size(250, 21);
            this.cBox_Profiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cBox_Profiles.SelectedIndexChanged += new System.EventHandler(this.cBox_Profiles_SelectedIndexChanged);
            // 
            // lab_Profiles
            // 
            this.lab_Profiles.Location = new System.Drawing.Point(8, 20);
            this.lab_Profiles.Name = "lab_Profiles";
            this.lab_Profiles.Size = new System.Drawing.Size(250, 20);
            this.lab_Profiles.Text = "Profil ustawień:";
            // 
            // tPage9_ParImpBaseFile
            // 
            this.tPage9_ParImpBaseFile.Controls.Add(this.panel9);
            this.tPage9_ParImpBaseFile.Name = "tPage9_ParImpBaseFile";
            this.tPage9_ParImpBaseFile.Text = "KC-Firma";
            this.tPage9_ParImpBaseFile.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btn_back9);
            this.panel9.Controls.Add(this.TB_ToDeviceFileBasePasswordKCFirma);
            this.panel9.Controls.Add(this.TB_ToDeviceFileBaseKCFirma);
            this.panel9.Controls.Add(this.TB_ToDeviceConnectionStringKCFirma);
            this.panel9.Controls.Add(this.TB_ToDeviceFileBaseUserKCFirma);
            this.panel9.Controls.Add(this.BT_TestConnectKCFirmaBase);
            this.panel9.Controls.Add(this.lab_ToDeviceFileBasePasswordKCFirma);
            this.panel9.Controls.Add(this.lab_ToDeviceFileBaseUserKCFirma);
            this.panel9.Controls.Add(this.lab_ToDeviceConnectionStringKCFirma);
            this.panel9.Controls.Add(this.lab_ToDeviceFileBaseKCFirma);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.AutoScroll = true;
            this.panel9.Name = "panel9";
            // 
            // btn_back9
            // 
            this.btn_back9.Location = new System.Drawing.Point(226, 124);
            this.btn_back9.Name = "btn_back9";
            this.btn_back9.Size = new System.Drawing.Size(90, 26);
            this.btn_back9.Text = "Powrót";
            this.btn_back9.UseVisualStyleBackColor = true;
            this.btn_back9.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // TB_ToDeviceFileBasePasswordKCFirma
            // 
            this.TB_ToDeviceFileBasePasswordKCFirma.Location = new System.Drawing.Point(264, 95);
            this.TB_ToDeviceFileBasePasswordKCFirma.Name = "TB_ToDeviceFileBasePasswordKCFirma";
            this.TB_ToDeviceFileBasePasswordKCFirma.Size = new System.Drawing.Size(250, 21);
            this.TB_ToDeviceFileBasePasswordKCFirma.PasswordChar = '*';
            // 
            // TB_ToDeviceFileBaseKCFirma
            // 
            this.TB_ToDeviceFileBaseKCFirma.Location = new System.Drawing.Point(264, 8);
            this.TB_ToDeviceFileBaseKCFirma.Name = "TB_ToDeviceFileBaseKCFirma";
            this.TB_ToDeviceFileBaseKCFirma.Size = new System.Drawing.Size(300, 21);
            // 
            // TB_ToDeviceConnectionStringKCFirma
            // 
            this.TB_ToDeviceConnectionStringKCFirma.Location = new System.Drawing.Point(264, 37);
            this.TB_ToDeviceConnectionStringKCFirma.Name = "TB_ToDeviceConnectionStringKCFirma";
            this.TB_ToDeviceConnectionStringKCFirma.Size = new System.Drawing.Size(300, 21);
            // 
            // TB_ToDeviceFileBaseUserKCFirma
            // 
            this.TB_ToDeviceFileBaseUserKCFirma.Location = new System.Drawing.Point(264, 66);
            this.TB_ToDeviceFileBaseUserKCFirma.Name = "TB_ToDeviceFileBaseUserKCFirma";
            this.TB_ToDeviceFileBaseUserKCFirma.Size = new System.Drawing.Size(250, 21);
            // 
            // BT_TestConnectKCFirmaBase
            // 
            this.BT_TestConnectKCFirmaBase.Location = new System.Drawing.Point(8, 124);
            this.BT_TestConnectKCFirmaBase.Name = "BT_TestConnectKCFirmaBase";
            this.BT_TestConnectKCFirmaBase.Size = new System.Drawing.Size(212, 26);
            this.BT_TestConnectKCFirmaBase.Text = "Testuj połączenie KC-Firma";
            this.BT_TestConnectKCFirmaBase.UseVisualStyleBackColor = true;
            this.BT_TestConnectKCFirmaBase.Click += new System.EventHandler(this.BT_TestConnectKCFirmaBase_Click);
            // 
            // lab_ToDeviceFileBasePasswordKCFirma
            // 
            this.lab_ToDeviceFileBasePasswordKCFirma.Location = new System.Drawing.Point(8, 95);
            this.lab_ToDeviceFileBasePasswordKCFirma.Name = "lab_ToDeviceFileBasePasswordKCFirma";
            this.lab_ToDeviceFileBasePasswordKCFirma.Size = new System.Drawing.Size(250, 20);
            this.lab_ToDeviceFileBasePasswordKCFirma.Text = "Hasło bazy:";
            // 
            // lab_ToDeviceFileBaseUserKCFirma
            // 
            this.lab_ToDeviceFileBaseUserKCFirma.Location = new System.Drawing.Point(8, 66);
            this.lab_ToDeviceFileBaseUserKCFirma.Name = "lab_ToDeviceFileBaseUserKCFirma";
            this.lab_ToDeviceFileBaseUserKCFirma.Size = new System.Drawing.Size(250, 20);
            this.lab_ToDeviceFileBaseUserKCFirma.Text = "Użytkownik bazy:";
            // 
            // lab_ToDeviceConnectionStringKCFirma
            // 
            this.lab_ToDeviceConnectionStringKCFirma.Location = new System.Drawing.Point(8, 37);
            this.lab_ToDeviceConnectionStringKCFirma.Name = "lab_ToDeviceConnectionStringKCFirma";
            this.lab_ToDeviceConnectionStringKCFirma.Size = new System.Drawing.Size(250, 20);
            this.lab_ToDeviceConnectionStringKCFirma.Text = "Wzór połączenia (FILENAME, USERNAME, PSWD):";
            // 
            // lab_ToDeviceFileBaseKCFirma
            // 
            this.lab_ToDeviceFileBaseKCFirma.Location = new System.Drawing.Point(8, 8);
            this.lab_ToDeviceFileBaseKCFirma.Name = "lab_ToDeviceFileBaseKCFirma";
            this.lab_ToDeviceFileBaseKCFirma.Size = new System.Drawing.Size(250, 20);
            this.lab_ToDeviceFileBaseKCFirma.Text = "Plik bazy KC-Firma:";
            // 
            // CHBOX_ChangeZPL_Country_ToUTF8
            // 
            this.CHBOX_ChangeZPL_Country_ToUTF8.AutoSize = true;
            this.CHBOX_ChangeZPL_Country_ToUTF8.Location = new System.Drawing.Point(8, 107);
            this.CHBOX_ChangeZPL_Country_ToUTF8.Name = "CHBOX_ChangeZPL_Country_ToUTF8";
            this.CHBOX_ChangeZPL_Country_ToUTF8.Size = new System.Drawing.Size(254, 20);
            this.CHBOX_ChangeZPL_Country_ToUTF8.Text = "Kodowanie UTF-8 dla szablonu ZPL";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cBox_ImportDocumentsCCSystem);
            this.groupBox7.Controls.Add(this.BT_ParDocTypesCC);
            this.groupBox7.Location = new System.Drawing.Point(8, 371);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(564, 56);
            this.groupBox7.Text = "Dokumenty Click && Collect do terminala";
            // 
            // cBox_ImportDocumentsCCSystem
            // 
            this.cBox_ImportDocumentsCCSystem.Location = new System.Drawing.Point(8, 20);
            this.cBox_ImportDocumentsCCSystem.Name = "cBox_ImportDocumentsCCSystem";
            this.cBox_ImportDocumentsCCSystem.Size = new System.Drawing.Size(250, 21);
            this.cBox_ImportDocumentsCCSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBox_ImportDocumentsCCSystem.SelectedIndexChanged += new System.EventHandler(this.cBox_ImportDocumentsCCSystem_SelectedIndexChanged);
            // 
            // BT_ParDocTypesCC
            // 
            this.BT_ParDocTypesCC.Location = new System.Drawing.Point(264, 20);
            this.BT_ParDocTypesCC.Name = "BT_ParDocTypesCC";
            this.BT_ParDocTypesCC.Size = new System.Drawing.Size(121, 26);
            this.BT_ParDocTypesCC.Text = "Ustawienia...";
            this.BT_ParDocTypesCC.UseVisualStyleBackColor = true;
            this.BT_ParDocTypesCC.Click += new System.EventHandler(this.BT_ParDocTypesCC_Click);
            // 
            // tPage10_ParImpCCCsv
            // 
            this.tPage10_ParImpCCCsv.Controls.Add(this.panel10);
            this.tPage10_ParImpCCCsv.Name = "tPage10_ParImpCCCsv";
            this.tPage10_ParImpCCCsv.Text = "C&C CSV";
            this.tPage10_ParImpCCCsv.UseVisualStyleBackColor = true;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label7);
            this.panel10.Controls.Add(this.btn_back10);
            this.panel10.Controls.Add(this.label43);
            this.panel10.Controls.Add(this.ParCC_CSV_Col41_Dzielnik);
            this.panel10.Controls.Add(this.label44);
            this.panel10.Controls.Add(this.ParCC_CSV_Col41_IloscPC);
            this.panel10.Controls.Add(this.label45);
            this.panel10.Controls.Add(this.ParCC_CSV3_CharTrim);
            this.panel10.Controls.Add(this.label46);
            this.panel10.Controls.Add(this.ParCC_CSV_Col9_DzielnikDzielnik);
            this.panel10.Controls.Add(this.label47);
            this.panel10.Controls.Add(this.ParCC_CSV_Col7_Dzielnik);
            this.panel10.Controls.Add(this.label48);
            this.panel10.Controls.Add(this.ParCC_CSV_Col4_Dzielnik);
            this.panel10.Controls.Add(this.label52);
            this.panel10.Controls.Add(this.ParCC_CSV_Col3_Dzielnik);
            this.panel10.Controls.Add(this.label53);
            this.panel10.Controls.Add(this.ParCC_CSV_Col9_DzielnikCenyJednostkowej);
            this.panel10.Controls.Add(this.label54);
            this.panel10.Controls.Add(this.ParCC_CSV_Col7_CenaZaJednostke);
            this.panel10.Controls.Add(this.label55);
            this.panel10.Controls.Add(this.ParCC_CSV_Col6_Jednostka);
            this.panel10.Controls.Add(this.label56);
            this.panel10.Controls.Add(this.ParCC_CSV_Col5_Indeks);
            this.panel10.Controls.Add(this.label57);
            this.panel10.Controls.Add(this.ParCC_CSV_Col4_CenaBruttoSprzedazy);
            this.panel10.Controls.Add(this.label58);
            this.panel10.Controls.Add(this.ParCC_CSV_Col3_CenaZakupuNetto);
            this.panel10.Controls.Add(this.label59);
            this.panel10.Controls.Add(this.ParCC_CSV_Col2_Name);
            this.panel10.Controls.Add(this.label60);
            this.panel10.Controls.Add(this.ParCC_CSV_Col1_Barcode);
            this.panel10.Controls.Add(this.label61);
            this.panel10.Controls.Add(this.ParCC_CSV4_HeadRow);
            this.panel10.Controls.Add(this.label62);
            this.panel10.Controls.Add(this.ParCC_CSV2_SplitChar);
            this.panel10.Controls.Add(this.label63);
            this.panel10.Controls.Add(this.ParCC_CSV1_DefaultFilter);
            this.panel10.Controls.Add(this.ParCC_CSV_Col11_IloscZad);
            this.panel10.Controls.Add(this.label65);
            this.panel10.Controls.Add(this.ParCC_CSV_Col11_Dzielnik);
            this.panel10.Controls.Add(this.label64);
            this.panel10.Controls.Add(this.label66);
            this.panel10.Controls.Add(this.ParCC_CSV5_DefaultDocType);
            this.panel10.Controls.Add(this.ParCC_CSV6_CombinationOfSameItems);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.AutoScroll = true;
            this.panel10.Name = "panel10";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(560, 20);
            this.label7.Text = "Import dokumentów Click & Collect z plików CSV";
            // 
            // btn_back10
            // 
            this.btn_back10.Location = new System.Drawing.Point(8, 675);
            this.btn_back10.Name = "btn_back10";
            this.btn_back10.Size = new System.Drawing.Size(90, 26);
            this.btn_back10.Text = "Powrót";
            this.btn_back10.UseVisualStyleBackColor = true;
            this.btn_back10.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 443);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(250, 20);
            this.label43.Text = "Dzielnik ilości:";
            // 
            // ParCC_CSV_Col41_Dzielnik
            // 
            this.ParCC_CSV_Col41_Dzielnik.Location = new System.Drawing.Point(264, 443);
            this.ParCC_CSV_Col41_Dzielnik.Name = "ParCC_CSV_Col41_Dzielnik";
            this.ParCC_CSV_Col41_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(8, 414);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(250, 20);
            this.label44.Text = "Kolumna: ilość:";
            // 
            // ParCC_CSV_Col41_IloscPC
            // 
            this.ParCC_CSV_Col41_IloscPC.Location = new System.Drawing.Point(264, 414);
            this.ParCC_CSV_Col41_IloscPC.Name = "ParCC_CSV_Col41_IloscPC";
            this.ParCC_CSV_Col41_IloscPC.Size = new System.Drawing.Size(250, 21);
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(8, 95);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(250, 20);
            this.label45.Text = "Znak początku i końca pola:";
            // 
            // ParCC_CSV3_CharTrim
            // 
            this.ParCC_CSV3_CharTrim.Location = new System.Drawing.Point(264, 95);
            this.ParCC_CSV3_CharTrim.Name = "ParCC_CSV3_CharTrim";
            this.ParCC_CSV3_CharTrim.Size = new System.Drawing.Size(250, 21);
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(8, 617);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(250, 20);
            this.label46.Text = "Dzielnik dzielnika:";
            // 
            // ParCC_CSV_Col9_DzielnikDzielnik
            // 
            this.ParCC_CSV_Col9_DzielnikDzielnik.Location = new System.Drawing.Point(264, 617);
            this.ParCC_CSV_Col9_DzielnikDzielnik.Name = "ParCC_CSV_Col9_DzielnikDzielnik";
            this.ParCC_CSV_Col9_DzielnikDzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(8, 559);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(250, 20);
            this.label47.Text = "Dzielnik ceny za jednostkę:";
            // 
            // ParCC_CSV_Col7_Dzielnik
            // 
            this.ParCC_CSV_Col7_Dzielnik.Location = new System.Drawing.Point(264, 559);
            this.ParCC_CSV_Col7_Dzielnik.Name = "ParCC_CSV_Col7_Dzielnik";
            this.ParCC_CSV_Col7_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(8, 385);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(250, 20);
            this.label48.Text = "Dzielnik ceny sprzedaży:";
            // 
            // ParCC_CSV_Col4_Dzielnik
            // 
            this.ParCC_CSV_Col4_Dzielnik.Location = new System.Drawing.Point(264, 385);
            this.ParCC_CSV_Col4_Dzielnik.Name = "ParCC_CSV_Col4_Dzielnik";
            this.ParCC_CSV_Col4_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(8, 327);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(250, 20);
            this.label52.Text = "Dzielnik ceny zakupu:";
            // 
            // ParCC_CSV_Col3_Dzielnik
            // 
            this.ParCC_CSV_Col3_Dzielnik.Location = new System.Drawing.Point(264, 327);
            this.ParCC_CSV_Col3_Dzielnik.Name = "ParCC_CSV_Col3_Dzielnik";
            this.ParCC_CSV_Col3_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(8, 588);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(250, 20);
            this.label53.Text = "Kolumna: dzielnik ceny jednostkowej:";
            // 
            // ParCC_CSV_Col9_DzielnikCenyJednostkowej
            // 
            this.ParCC_CSV_Col9_DzielnikCenyJednostkowej.Location = new System.Drawing.Point(264, 588);
            this.ParCC_CSV_Col9_DzielnikCenyJednostkowej.Name = "ParCC_CSV_Col9_DzielnikCenyJednostkowej";
            this.ParCC_CSV_Col9_DzielnikCenyJednostkowej.Size = new System.Drawing.Size(250, 21);
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(8, 530);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(250, 20);
            this.label54.Text = "Kolumna: cena za jednostkę:";
            // 
            // ParCC_CSV_Col7_CenaZaJednostke
            // 
            this.ParCC_CSV_Col7_CenaZaJednostke.Location = new System.Drawing.Point(264, 530);
            this.ParCC_CSV_Col7_CenaZaJednostke.Name = "ParCC_CSV_Col7_CenaZaJednostke";
            this.ParCC_CSV_Col7_CenaZaJednostke.Size = new System.Drawing.Size(250, 21);
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(8, 501);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(250, 20);
            this.label55.Text = "Kolumna: jednostka:";
            // 
            // ParCC_CSV_Col6_Jednostka
            // 
            this.ParCC_CSV_Col6_Jednostka.Location = new System.Drawing.Point(264, 501);
            this.ParCC_CSV_Col6_Jednostka.Name = "ParCC_CSV_Col6_Jednostka";
            this.ParCC_CSV_Col6_Jednostka.Size = new System.Drawing.Size(250, 21);
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(8, 472);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(250, 20);
            this.label56.Text = "Kolumna: indeks:";
            // 
            // ParCC_CSV_Col5_Indeks
            // 
            this.ParCC_CSV_Col5_Indeks.Location = new System.Drawing.Point(264, 472);
            this.ParCC_CSV_Col5_Indeks.Name = "ParCC_CSV_Col5_Indeks";
            this.ParCC_CSV_Col5_Indeks.Size = new System.Drawing.Size(250, 21);
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(8, 356);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(250, 20);
            this.label57.Text = "Kolumna: cena sprzedaży brutto:";
            // 
            // ParCC_CSV_Col4_CenaBruttoSprzedazy
            // 
            this.ParCC_CSV_Col4_CenaBruttoSprzedazy.Location = new System.Drawing.Point(264, 356);
            this.ParCC_CSV_Col4_CenaBruttoSprzedazy.Name = "ParCC_CSV_Col4_CenaBruttoSprzedazy";
            this.ParCC_CSV_Col4_CenaBruttoSprzedazy.Size = new System.Drawing.Size(250, 21);
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(8, 298);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(250, 20);
            this.label58.Text = "Kolumna: cena zakupu netto:";
            // 
            // ParCC_CSV_Col3_CenaZakupuNetto
            // 
            this.ParCC_CSV_Col3_CenaZakupuNetto.Location = new System.Drawing.Point(264, 298);
            this.ParCC_CSV_Col3_CenaZakupuNetto.Name = "ParCC_CSV_Col3_CenaZakupuNetto";
            this.ParCC_CSV_Col3_CenaZakupuNetto.Size = new System.Drawing.Size(250, 21);
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(8, 211);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(250, 20);
            this.label59.Text = "Kolumna: nazwa:";
            // 
            // ParCC_CSV_Col2_Name
            // 
            this.ParCC_CSV_Col2_Name.Location = new System.Drawing.Point(264, 211);
            this.ParCC_CSV_Col2_Name.Name = "ParCC_CSV_Col2_Name";
            this.ParCC_CSV_Col2_Name.Size = new System.Drawing.Size(250, 21);
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(8, 182);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(250, 20);
            this.label60.Text = "Kolumna: kod kreskowy:";
            // 
            // ParCC_CSV_Col1_Barcode
            // 
            this.ParCC_CSV_Col1_Barcode.Location = new System.Drawing.Point(264, 182);
            this.ParCC_CSV_Col1_Barcode.Name = "ParCC_CSV_Col1_Barcode";
            this.ParCC_CSV_Col1_Barcode.Size = new System.Drawing.Size(250, 21);
            // 
            // label61
            // 
            this.label61.Location = new System.Drawing.Point(8, 124);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(250, 20);
            this.label61.Text = "Wiersz nagłówka (1 - tak):";
            // 
            // ParCC_CSV4_HeadRow
            // 
            this.ParCC_CSV4_HeadRow.Location = new System.Drawing.Point(264, 124);
            this.ParCC_CSV4_HeadRow.Name = "ParCC_CSV4_HeadRow";
            this.ParCC_CSV4_HeadRow.Size = new System.Drawing.Size(250, 21);
            // 
            // label62
            // 
            this.label62.Location = new System.Drawing.Point(8, 66);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(250, 20);
            this.label62.Text = "Znak podziału kolumn:";
            // 
            // ParCC_CSV2_SplitChar
            // 
            this.ParCC_CSV2_SplitChar.Location = new System.Drawing.Point(264, 66);
            this.ParCC_CSV2_SplitChar.Name = "ParCC_CSV2_SplitChar";
            this.ParCC_CSV2_SplitChar.Size = new System.Drawing.Size(250, 21);
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(8, 37);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(250, 20);
            this.label63.Text = "Domyślny filtr pliku:";
            // 
            // ParCC_CSV1_DefaultFilter
            // 
            this.ParCC_CSV1_DefaultFilter.Location = new System.Drawing.Point(264, 37);
            this.ParCC_CSV1_DefaultFilter.Name = "ParCC_CSV1_DefaultFilter";
            this.ParCC_CSV1_DefaultFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // ParCC_CSV_Col11_IloscZad
            // 
            this.ParCC_CSV_Col11_IloscZad.Location = new System.Drawing.Point(264, 240);
            this.ParCC_CSV_Col11_IloscZad.Name = "ParCC_CSV_Col11_IloscZad";
            this.ParCC_CSV_Col11_IloscZad.Size = new System.Drawing.Size(250, 21);
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point(8, 240);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(250, 20);
            this.label65.Text = "Kolumna: ilość zadana:";
            // 
            // ParCC_CSV_Col11_Dzielnik
            // 
            this.ParCC_CSV_Col11_Dzielnik.Location = new System.Drawing.Point(264, 269);
            this.ParCC_CSV_Col11_Dzielnik.Name = "ParCC_CSV_Col11_Dzielnik";
            this.ParCC_CSV_Col11_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(8, 269);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(250, 20);
            this.label64.Text = "Dzielnik ilości zadanej:";
            // 
            // btn_SendDocumentsCCToDevice
            // 
            this.btn_SendDocumentsCCToDevice.Location = new System.Drawing.Point(8, 136);
            this.btn_SendDocumentsCCToDevice.Name = "btn_SendDocumentsCCToDevice";
            this.btn_SendDocumentsCCToDevice.Size = new System.Drawing.Size(240, 26);
            this.btn_SendDocumentsCCToDevice.Text = "Wyślij dokumenty Click && Collect";
            this.btn_SendDocumentsCCToDevice.UseVisualStyleBackColor = true;
            this.btn_SendDocumentsCCToDevice.Click += new System.EventHandler(this.btn_SendDocumentsCCToDevice_Click);
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(8, 153);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(250, 20);
            this.label66.Text = "Domyślny typ dokumentu:";
            // 
            // ParCC_CSV5_DefaultDocType
            // 
            this.ParCC_CSV5_DefaultDocType.Location = new System.Drawing.Point(264, 153);
            this.ParCC_CSV5_DefaultDocType.Name = "ParCC_CSV5_DefaultDocType";
            this.ParCC_CSV5_DefaultDocType.Size = new System.Drawing.Size(250, 21);
            // 
            // ParCC_CSV6_CombinationOfSameItems
            // 
            this.ParCC_CSV6_CombinationOfSameItems.AutoSize = true;
            this.ParCC_CSV6_CombinationOfSameItems.Location = new System.Drawing.Point(8, 646);
            this.ParCC_CSV6_CombinationOfSameItems.Name = "ParCC_CSV6_CombinationOfSameItems";
            this.ParCC_CSV6_CombinationOfSameItems.Size = new System.Drawing.Size(170, 20);
            this.ParCC_CSV6_CombinationOfSameItems.Text = "Łącz te same pozycje";
            // 
            // tPage11_ParImpCCEdi
            // 
            this.tPage11_ParImpCCEdi.Controls.Add(this.panel11);
            this.tPage11_ParImpCCEdi.Name = "tPage11_ParImpCCEdi";
            this.tPage11_ParImpCCEdi.Text = "C&C EDI";
            this.tPage11_ParImpCCEdi.UseVisualStyleBackColor = true;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.ParCC_EDI6_CombinationOfSameItems);
            this.panel11.Controls.Add(this.label67);
            this.panel11.Controls.Add(this.ParCC_EDI5_DefaultDocType);
            this.panel11.Controls.Add(this.label70);
            this.panel11.Controls.Add(this.btn_back11);
            this.panel11.Controls.Add(this.label88);
            this.panel11.Controls.Add(this.ParCC_EDI1_DefaultFilter);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.AutoScroll = true;
            this.panel11.Name = "panel11";
            // 
            // ParCC_EDI6_CombinationOfSameItems
            // 
            this.ParCC_EDI6_CombinationOfSameItems.AutoSize = true;
            this.ParCC_EDI6_CombinationOfSameItems.Location = new System.Drawing.Point(8, 95);
            this.ParCC_EDI6_CombinationOfSameItems.Name = "ParCC_EDI6_CombinationOfSameItems";
            this.ParCC_EDI6_CombinationOfSameItems.Size = new System.Drawing.Size(170, 20);
            this.ParCC_EDI6_CombinationOfSameItems.Text = "Łącz te same pozycje";
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(8, 66);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(250, 20);
            this.label67.Text = "Domyślny typ dokumentu:";
            // 
            // ParCC_EDI5_DefaultDocType
            // 
            this.ParCC_EDI5_DefaultDocType.Location = new System.Drawing.Point(264, 66);
            this.ParCC_EDI5_DefaultDocType.Name = "ParCC_EDI5_DefaultDocType";
            this.ParCC_EDI5_DefaultDocType.Size = new System.Drawing.Size(250, 21);
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(8, 8);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(560, 20);
            this.label70.Text = "Import dokumentów Click & Collect z plików EDI";
            // 
            // btn_back11
            // 
            this.btn_back11.Location = new System.Drawing.Point(8, 124);
            this.btn_back11.Name = "btn_back11";
            this.btn_back11.Size = new System.Drawing.Size(90, 26);
            this.btn_back11.Text = "Powrót";
            this.btn_back11.UseVisualStyleBackColor = true;
            this.btn_back11.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // label88
            // 
            this.label88.Location = new System.Drawing.Point(8, 37);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(250, 20);
            this.label88.Text = "Domyślny filtr pliku:";
            // 
            // ParCC_EDI1_DefaultFilter
            // 
            this.ParCC_EDI1_DefaultFilter.Location = new System.Drawing.Point(264, 37);
            this.ParCC_EDI1_DefaultFilter.Name = "ParCC_EDI1_DefaultFilter";
            this.ParCC_EDI1_DefaultFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend
            // 
            this.CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.AutoSize = true;
            this.CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.Location = new System.Drawing.Point(8, 211);
            this.CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.Name = "CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend";
            this.CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.Size = new System.Drawing.Size(324, 20);
            this.CHBOX_FileFromDeviceWinshop_ShowDialogNewOrAppend.Text = "Pytaj: dołączyć do pliku czy utworzyć nowy";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.TB_PortOdbc);
            this.groupBox8.Controls.Add(this.label73);
            this.groupBox8.Controls.Add(this.TB_UserIdOdbc);
            this.groupBox8.Controls.Add(this.TB_PasswordOdbc);
            this.groupBox8.Controls.Add(this.label68);
            this.groupBox8.Controls.Add(this.label69);
            this.groupBox8.Controls.Add(this.TB_ServerOdbc);
            this.groupBox8.Controls.Add(this.label71);
            this.groupBox8.Controls.Add(this.label72);
            this.groupBox8.Controls.Add(this.TB_DatabaseOdbc);
            this.groupBox8.Controls.Add(this.CheckBox_Pcm7_Odbc);
            this.groupBox8.Controls.Add(this.TB_ConnectionStringOdbc);
            this.groupBox8.Controls.Add(this.label74);
            this.groupBox8.Location = new System.Drawing.Point(8, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(540, 227);
            this.groupBox8.Text = "MariaDB / ODBC";
            // 
            // TB_PortOdbc
            // 
            this.TB_PortOdbc.Location = new System.Drawing.Point(264, 136);
            this.TB_PortOdbc.Name = "TB_PortOdbc";
            this.TB_PortOdbc.Size = new System.Drawing.Size(250, 21);
            // 
            // label73
            // 
            this.label73.Location = new System.Drawing.Point(8, 136);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(250, 20);
            this.label73.Text = "Port:";
            // 
            // TB_UserIdOdbc
            // 
            this.TB_UserIdOdbc.Location = new System.Drawing.Point(264, 165);
            this.TB_UserIdOdbc.Name = "TB_UserIdOdbc";
            this.TB_UserIdOdbc.Size = new System.Drawing.Size(250, 21);
            // 
            // TB_PasswordOdbc
            // 
            this.TB_PasswordOdbc.Location = new System.Drawing.Point(264, 194);
            this.TB_PasswordOdbc.Name = "TB_PasswordOdbc";
            this.TB_PasswordOdbc.Size = new System.Drawing.Size(250, 21);
            this.TB_PasswordOdbc.PasswordChar = '*';
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point(8, 165);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(250, 20);
            this.label68.Text = "Użytkownik bazy:";
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(8, 194);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(250, 20);
            this.label69.Text = "Hasło:";
            // 
            // TB_ServerOdbc
            // 
            this.TB_ServerOdbc.Location = new System.Drawing.Point(264, 78);
            this.TB_ServerOdbc.Name = "TB_ServerOdbc";
            this.TB_ServerOdbc.Size = new System.Drawing.Size(250, 21);
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(8, 78);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(250, 20);
            this.label71.Text = "Serwer:";
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point(8, 107);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(250, 20);
            this.label72.Text = "Baza danych:";
            // 
            // TB_DatabaseOdbc
            // 
            this.TB_DatabaseOdbc.Location = new System.Drawing.Point(264, 107);
            this.TB_DatabaseOdbc.Name = "TB_DatabaseOdbc";
            this.TB_DatabaseOdbc.Size = new System.Drawing.Size(250, 21);
            // 
            // CheckBox_Pcm7_Odbc
            // 
            this.CheckBox_Pcm7_Odbc.AutoSize = true;
            this.CheckBox_Pcm7_Odbc.Location = new System.Drawing.Point(8, 20);
            this.CheckBox_Pcm7_Odbc.Name = "CheckBox_Pcm7_Odbc";
            this.CheckBox_Pcm7_Odbc.Size = new System.Drawing.Size(296, 20);
            this.CheckBox_Pcm7_Odbc.Text = "Połączenie z PcM7 przez ODBC (MariaDB)";
            // 
            // TB_ConnectionStringOdbc
            // 
            this.TB_ConnectionStringOdbc.Location = new System.Drawing.Point(264, 49);
            this.TB_ConnectionStringOdbc.Name = "TB_ConnectionStringOdbc";
            this.TB_ConnectionStringOdbc.Size = new System.Drawing.Size(520, 21);
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(8, 49);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(250, 20);
            this.label74.Text = "Wzór połączenia ODBC:";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControl2.Location = new System.Drawing.Point(8, 8);
            this.tabControl2.Size = new System.Drawing.Size(564, 269);
            this.tabControl2.Name = "tabControl2";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "SQL Server";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "MariaDB / ODBC";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tPage12_ParImpEdiFromDevice
            // 
            this.tPage12_ParImpEdiFromDevice.Controls.Add(this.panel12);
            this.tPage12_ParImpEdiFromDevice.Name = "tPage12_ParImpEdiFromDevice";
            this.tPage12_ParImpEdiFromDevice.Text = "EDI z terminala";
            this.tPage12_ParImpEdiFromDevice.UseVisualStyleBackColor = true;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.label75);
            this.panel12.Controls.Add(this.btn_back12);
            this.panel12.Controls.Add(this.label79);
            this.panel12.Controls.Add(this.TB_FileFromDeviceEDI_NameFilter);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.AutoScroll = true;
            this.panel12.Name = "panel12";
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(8, 8);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(560, 20);
            this.label75.Text = "Dokumenty z terminala do plików EDI";
            // 
            // btn_back12
            // 
            this.btn_back12.Location = new System.Drawing.Point(8, 66);
            this.btn_back12.Name = "btn_back12";
            this.btn_back12.Size = new System.Drawing.Size(90, 26);
            this.btn_back12.Text = "Powrót";
            this.btn_back12.UseVisualStyleBackColor = true;
            this.btn_back12.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // label79
            // 
            this.label79.Location = new System.Drawing.Point(8, 37);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(250, 20);
            this.label79.Text = "Nazwa pliku (DOK_NAZWA):";
            // 
            // TB_FileFromDeviceEDI_NameFilter
            // 
            this.TB_FileFromDeviceEDI_NameFilter.Location = new System.Drawing.Point(264, 37);
            this.TB_FileFromDeviceEDI_NameFilter.Name = "TB_FileFromDeviceEDI_NameFilter";
            this.TB_FileFromDeviceEDI_NameFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // TB_ParPcMarket7_ProductStatusCondition
            // 
            this.TB_ParPcMarket7_ProductStatusCondition.Location = new System.Drawing.Point(264, 315);
            this.TB_ParPcMarket7_ProductStatusCondition.Name = "TB_ParPcMarket7_ProductStatusCondition";
            this.TB_ParPcMarket7_ProductStatusCondition.Size = new System.Drawing.Size(250, 21);
            // 
            // CHB_ParPcMarket7_IsSpecialForJShopper
            // 
            this.CHB_ParPcMarket7_IsSpecialForJShopper.AutoSize = true;
            this.CHB_ParPcMarket7_IsSpecialForJShopper.Location = new System.Drawing.Point(8, 373);
            this.CHB_ParPcMarket7_IsSpecialForJShopper.Name = "CHB_ParPcMarket7_IsSpecialForJShopper";
            this.CHB_ParPcMarket7_IsSpecialForJShopper.Size = new System.Drawing.Size(191, 20);
            this.CHB_ParPcMarket7_IsSpecialForJShopper.Text = "Specjalnie dla JShopper";
            // 
            // LB_ParPcMarket7_ProductStatusCondition
            // 
            this.LB_ParPcMarket7_ProductStatusCondition.Location = new System.Drawing.Point(8, 315);
            this.LB_ParPcMarket7_ProductStatusCondition.Name = "LB_ParPcMarket7_ProductStatusCondition";
            this.LB_ParPcMarket7_ProductStatusCondition.Size = new System.Drawing.Size(250, 20);
            this.LB_ParPcMarket7_ProductStatusCondition.Text = "Warunek statusu towaru PcM7:";
            // 
            // CHB_ParPcMarket7_IsSpecialForJShopperWithTandem
            // 
            this.CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.AutoSize = true;
            this.CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Location = new System.Drawing.Point(8, 402);
            this.CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Name = "CHB_ParPcMarket7_IsSpecialForJShopperWithTandem";
            this.CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Size = new System.Drawing.Size(254, 20);
            this.CHB_ParPcMarket7_IsSpecialForJShopperWithTandem.Text = "Specjalnie dla JShopper z Tandem";
            // 
            // CHBOX_FileFromDeviceCSV_GroupByIndex
            // 
            this.CHBOX_FileFromDeviceCSV_GroupByIndex.AutoSize = true;
            this.CHBOX_FileFromDeviceCSV_GroupByIndex.Location = new System.Drawing.Point(8, 153);
            this.CHBOX_FileFromDeviceCSV_GroupByIndex.Name = "CHBOX_FileFromDeviceCSV_GroupByIndex";
            this.CHBOX_FileFromDeviceCSV_GroupByIndex.Size = new System.Drawing.Size(233, 20);
            this.CHBOX_FileFromDeviceCSV_GroupByIndex.Text = "Grupuj pozycje według indeksu";
            // 
            // GB_ParCSV_CodePage
            // 
            this.GB_ParCSV_CodePage.Controls.Add(this.Par_CSV_CodePage_UTF8);
            this.GB_ParCSV_CodePage.Location = new System.Drawing.Point(8, 530);
            this.GB_ParCSV_CodePage.Name = "GB_ParCSV_CodePage";
            this.GB_ParCSV_CodePage.Size = new System.Drawing.Size(564, 53);
            this.GB_ParCSV_CodePage.Text = "Strona kodowa";
            // 
            // Par_CSV_CodePage_UTF8
            // 
            this.Par_CSV_CodePage_UTF8.AutoSize = true;
            this.Par_CSV_CodePage_UTF8.Location = new System.Drawing.Point(8, 20);
            this.Par_CSV_CodePage_UTF8.Name = "Par_CSV_CodePage_UTF8";
            this.Par_CSV_CodePage_UTF8.Size = new System.Drawing.Size(114, 20);
            this.Par_CSV_CodePage_UTF8.Text = "Plik w UTF-8";
            // 
            // tPage13_ParImpTextLength
            // 
            this.tPage13_ParImpTextLength.Controls.Add(this.Panel_ImpTextLength);
            this.tPage13_ParImpTextLength.Name = "tPage13_ParImpTextLength";
            this.tPage13_ParImpTextLength.Text = "Import TXT";
            this.tPage13_ParImpTextLength.UseVisualStyleBackColor = true;
            // 
            // Panel_ImpTextLength
            // 
            this.Panel_ImpTextLength.Controls.Add(this.GB_ParTextLength_CodePage);
            this.Panel_ImpTextLength.Controls.Add(this.label76);
            this.Panel_ImpTextLength.Controls.Add(this.btn_Back13);
            this.Panel_ImpTextLength.Controls.Add(this.label77);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col41_Dzielnik);
            this.Panel_ImpTextLength.Controls.Add(this.label78);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col41_IloscPCStart);
            this.Panel_ImpTextLength.Controls.Add(this.label80);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength3_CharDelay);
            this.Panel_ImpTextLength.Controls.Add(this.label81);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col9_DzielnikDzielnik);
            this.Panel_ImpTextLength.Controls.Add(this.label82);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col7_Dzielnik);
            this.Panel_ImpTextLength.Controls.Add(this.label83);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col4_Dzielnik);
            this.Panel_ImpTextLength.Controls.Add(this.label84);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col3_Dzielnik);
            this.Panel_ImpTextLength.Controls.Add(this.label85);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col9_DzielnikCenyJednostkowejStart);
            this.Panel_ImpTextLength.Controls.Add(this.label86);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col7_CenaZaJednostkeStart);
            this.Panel_ImpTextLength.Controls.Add(this.label87);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col6_JednostkaStart);
            this.Panel_ImpTextLength.Controls.Add(this.label89);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col5_IndeksStart);
            this.Panel_ImpTextLength.Controls.Add(this.label90);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col4_CenaBruttoSprzedazyStart);
            this.Panel_ImpTextLength.Controls.Add(this.label91);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col3_CenaZakupuNettoStart);
            this.Panel_ImpTextLength.Controls.Add(this.label92);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col2_NameStart);
            this.Panel_ImpTextLength.Controls.Add(this.label93);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col1_BarcodeStart);
            this.Panel_ImpTextLength.Controls.Add(this.label94);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength4_HeadRow);
            this.Panel_ImpTextLength.Controls.Add(this.label95);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength2_DodatkowyKodText);
            this.Panel_ImpTextLength.Controls.Add(this.label96);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength1_DefaultFilter);
            this.Panel_ImpTextLength.Controls.Add(this.label97);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col1_BarcodeLength);
            this.Panel_ImpTextLength.Controls.Add(this.label98);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col2_NameLength);
            this.Panel_ImpTextLength.Controls.Add(this.label99);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col4_CenaBruttoSprzedazyLength);
            this.Panel_ImpTextLength.Controls.Add(this.label100);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col5_IndeksLength);
            this.Panel_ImpTextLength.Controls.Add(this.label101);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col3_CenaZakupuNettoLength);
            this.Panel_ImpTextLength.Controls.Add(this.label105);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col9_DzielnikCenyJednostkowejLength);
            this.Panel_ImpTextLength.Controls.Add(this.label104);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col7_CenaZaJednostkeLength);
            this.Panel_ImpTextLength.Controls.Add(this.label103);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col6_JednostkaLength);
            this.Panel_ImpTextLength.Controls.Add(this.label102);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col41_IloscPCLength);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength_Col6_JednostkaDictionary);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength6_UseUpdateBase);
            this.Panel_ImpTextLength.Controls.Add(this.ParTextLength7_MoveFileAfterImport);
            this.Panel_ImpTextLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_ImpTextLength.AutoScroll = true;
            this.Panel_ImpTextLength.Name = "Panel_ImpTextLength";
            // 
            // GB_ParTextLength_CodePage
            // 
            this.GB_ParTextLength_CodePage.Controls.Add(this.ParTextLength_CodePage_UTF8);
            this.GB_ParTextLength_CodePage.Location = new System.Drawing.Point(8, 559);
            this.GB_ParTextLength_CodePage.Name = "GB_ParTextLength_CodePage";
            this.GB_ParTextLength_CodePage.Size = new System.Drawing.Size(564, 53);
            this.GB_ParTextLength_CodePage.Text = "Strona kodowa";
            // 
            // ParTextLength_CodePage_UTF8
            // 
            this.ParTextLength_CodePage_UTF8.AutoSize = true;
            this.ParTextLength_CodePage_UTF8.Location = new System.Drawing.Point(8, 20);
            this.ParTextLength_CodePage_UTF8.Name = "ParTextLength_CodePage_UTF8";
            this.ParTextLength_CodePage_UTF8.Size = new System.Drawing.Size(114, 20);
            this.ParTextLength_CodePage_UTF8.Text = "Plik w UTF-8";
            // 
            // label76
            // 
            this.label76.Location = new System.Drawing.Point(8, 8);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(560, 20);
            this.label76.Text = "Import towarów z pliku tekstowego o stałej szerokości kolumn";
            // 
            // btn_Back13
            // 
            this.btn_Back13.Location = new System.Drawing.Point(8, 676);
            this.btn_Back13.Name = "btn_Back13";
            this.btn_Back13.Size = new System.Drawing.Size(90, 26);
            this.btn_Back13.Text = "Powrót";
            this.btn_Back13.UseVisualStyleBackColor = true;
            this.btn_Back13.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // label77
            // 
            this.label77.Location = new System.Drawing.Point(8, 356);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(250, 20);
            this.label77.Text = "Dzielnik ilości:";
            // 
            // ParTextLength_Col41_Dzielnik
            // 
            this.ParTextLength_Col41_Dzielnik.Location = new System.Drawing.Point(264, 356);
            this.ParTextLength_Col41_Dzielnik.Name = "ParTextLength_Col41_Dzielnik";
            this.ParTextLength_Col41_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label78
            // 
            this.label78.Location = new System.Drawing.Point(8, 327);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(250, 20);
            this.label78.Text = "Ilość - początek:";
            // 
            // ParTextLength_Col41_IloscPCStart
            // 
            this.ParTextLength_Col41_IloscPCStart.Location = new System.Drawing.Point(264, 327);
            this.ParTextLength_Col41_IloscPCStart.Name = "ParTextLength_Col41_IloscPCStart";
            this.ParTextLength_Col41_IloscPCStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label80
            // 
            this.label80.Location = new System.Drawing.Point(8, 95);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(250, 20);
            this.label80.Text = "Znak początku i końca pola:";
            // 
            // ParTextLength3_CharDelay
            // 
            this.ParTextLength3_CharDelay.Location = new System.Drawing.Point(264, 95);
            this.ParTextLength3_CharDelay.Name = "ParTextLength3_CharDelay";
            this.ParTextLength3_CharDelay.Size = new System.Drawing.Size(250, 21);
            // 
            // label81
            // 
            this.label81.Location = new System.Drawing.Point(8, 530);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(250, 20);
            this.label81.Text = "Dzielnik dzielnika:";
            // 
            // ParTextLength_Col9_DzielnikDzielnik
            // 
            this.ParTextLength_Col9_DzielnikDzielnik.Location = new System.Drawing.Point(264, 530);
            this.ParTextLength_Col9_DzielnikDzielnik.Name = "ParTextLength_Col9_DzielnikDzielnik";
            this.ParTextLength_Col9_DzielnikDzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label82
            // 
            this.label82.Location = new System.Drawing.Point(8, 472);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(250, 20);
            this.label82.Text = "Dzielnik ceny za jednostkę:";
            // 
            // ParTextLength_Col7_Dzielnik
            // 
            this.ParTextLength_Col7_Dzielnik.Location = new System.Drawing.Point(264, 472);
            this.ParTextLength_Col7_Dzielnik.Name = "ParTextLength_Col7_Dzielnik";
            this.ParTextLength_Col7_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label83
            // 
            this.label83.Location = new System.Drawing.Point(8, 298);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(250, 20);
            this.label83.Text = "Dzielnik ceny sprzedaży:";
            // 
            // ParTextLength_Col4_Dzielnik
            // 
            this.ParTextLength_Col4_Dzielnik.Location = new System.Drawing.Point(264, 298);
            this.ParTextLength_Col4_Dzielnik.Name = "ParTextLength_Col4_Dzielnik";
            this.ParTextLength_Col4_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label84
            // 
            this.label84.Location = new System.Drawing.Point(8, 240);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(250, 20);
            this.label84.Text = "Dzielnik ceny zakupu:";
            // 
            // ParTextLength_Col3_Dzielnik
            // 
            this.ParTextLength_Col3_Dzielnik.Location = new System.Drawing.Point(264, 240);
            this.ParTextLength_Col3_Dzielnik.Name = "ParTextLength_Col3_Dzielnik";
            this.ParTextLength_Col3_Dzielnik.Size = new System.Drawing.Size(250, 21);
            // 
            // label85
            // 
            this.label85.Location = new System.Drawing.Point(8, 501);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(250, 20);
            this.label85.Text = "Dzielnik ceny jedn. - początek:";
            // 
            // ParTextLength_Col9_DzielnikCenyJednostkowejStart
            // 
            this.ParTextLength_Col9_DzielnikCenyJednostkowejStart.Location = new System.Drawing.Point(264, 501);
            this.ParTextLength_Col9_DzielnikCenyJednostkowejStart.Name = "ParTextLength_Col9_DzielnikCenyJednostkowejStart";
            this.ParTextLength_Col9_DzielnikCenyJednostkowejStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label86
            // 
            this.label86.Location = new System.Drawing.Point(8, 443);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(250, 20);
            this.label86.Text = "Cena za jednostkę - początek:";
            // 
            // ParTextLength_Col7_CenaZaJednostkeStart
            // 
            this.ParTextLength_Col7_CenaZaJednostkeStart.Location = new System.Drawing.Point(264, 443);
            this.ParTextLength_Col7_CenaZaJednostkeStart.Name = "ParTextLength_Col7_CenaZaJednostkeStart";
            this.ParTextLength_Col7_CenaZaJednostkeStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label87
            // 
            this.label87.Location = new System.Drawing.Point(8, 414);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(250, 20);
            this.label87.Text = "Jednostka - początek:";
            // 
            // ParTextLength_Col6_JednostkaStart
            // 
            this.ParTextLength_Col6_JednostkaStart.Location = new System.Drawing.Point(264, 414);
            this.ParTextLength_Col6_JednostkaStart.Name = "ParTextLength_Col6_JednostkaStart";
            this.ParTextLength_Col6_JednostkaStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label89
            // 
            this.label89.Location = new System.Drawing.Point(8, 385);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(250, 20);
            this.label89.Text = "Indeks - początek:";
            // 
            // ParTextLength_Col5_IndeksStart
            // 
            this.ParTextLength_Col5_IndeksStart.Location = new System.Drawing.Point(264, 385);
            this.ParTextLength_Col5_IndeksStart.Name = "ParTextLength_Col5_IndeksStart";
            this.ParTextLength_Col5_IndeksStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label90
            // 
            this.label90.Location = new System.Drawing.Point(8, 269);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(250, 20);
            this.label90.Text = "Cena sprzedaży brutto - początek:";
            // 
            // ParTextLength_Col4_CenaBruttoSprzedazyStart
            // 
            this.ParTextLength_Col4_CenaBruttoSprzedazyStart.Location = new System.Drawing.Point(264, 269);
            this.ParTextLength_Col4_CenaBruttoSprzedazyStart.Name = "ParTextLength_Col4_CenaBruttoSprzedazyStart";
            this.ParTextLength_Col4_CenaBruttoSprzedazyStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label91
            // 
            this.label91.Location = new System.Drawing.Point(8, 211);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(250, 20);
            this.label91.Text = "Cena zakupu netto - początek:";
            // 
            // ParTextLength_Col3_CenaZakupuNettoStart
            // 
            this.ParTextLength_Col3_CenaZakupuNettoStart.Location = new System.Drawing.Point(264, 211);
            this.ParTextLength_Col3_CenaZakupuNettoStart.Name = "ParTextLength_Col3_CenaZakupuNettoStart";
            this.ParTextLength_Col3_CenaZakupuNettoStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label92
            // 
            this.label92.Location = new System.Drawing.Point(8, 182);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(250, 20);
            this.label92.Text = "Nazwa - początek:";
            // 
            // ParTextLength_Col2_NameStart
            // 
            this.ParTextLength_Col2_NameStart.Location = new System.Drawing.Point(264, 182);
            this.ParTextLength_Col2_NameStart.Name = "ParTextLength_Col2_NameStart";
            this.ParTextLength_Col2_NameStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label93
            // 
            this.label93.Location = new System.Drawing.Point(8, 153);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(250, 20);
            this.label93.Text = "Kod kreskowy - początek:";
            // 
            // ParTextLength_Col1_BarcodeStart
            // 
            this.ParTextLength_Col1_BarcodeStart.Location = new System.Drawing.Point(264, 153);
            this.ParTextLength_Col1_BarcodeStart.Name = "ParTextLength_Col1_BarcodeStart";
            this.ParTextLength_Col1_BarcodeStart.Size = new System.Drawing.Size(60, 21);
            // 
            // label94
            // 
            this.label94.Location = new System.Drawing.Point(8, 124);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(250, 20);
            this.label94.Text = "Wiersz nagłówka (1 - tak):";
            // 
            // ParTextLength4_HeadRow
            // 
            this.ParTextLength4_HeadRow.Location = new System.Drawing.Point(264, 124);
            this.ParTextLength4_HeadRow.Name = "ParTextLength4_HeadRow";
            this.ParTextLength4_HeadRow.Size = new System.Drawing.Size(250, 21);
            // 
            // label95
            // 
            this.label95.Location = new System.Drawing.Point(8, 66);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(250, 20);
            this.label95.Text = "Tekst linii z dodatkowym kodem:";
            // 
            // ParTextLength2_DodatkowyKodText
            // 
            this.ParTextLength2_DodatkowyKodText.Location = new System.Drawing.Point(264, 66);
            this.ParTextLength2_DodatkowyKodText.Name = "ParTextLength2_DodatkowyKodText";
            this.ParTextLength2_DodatkowyKodText.Size = new System.Drawing.Size(250, 21);
            // 
            // label96
            // 
            this.label96.Location = new System.Drawing.Point(8, 37);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(250, 20);
            this.label96.Text = "Domyślny filtr pliku:";
            // 
            // ParTextLength1_DefaultFilter
            // 
            this.ParTextLength1_DefaultFilter.Location = new System.Drawing.Point(264, 37);
            this.ParTextLength1_DefaultFilter.Name = "ParTextLength1_DefaultFilter";
            this.ParTextLength1_DefaultFilter.Size = new System.Drawing.Size(250, 21);
            // 
            // label97
            // 
            this.label97.Location = new System.Drawing.Point(330, 153);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(70, 20);
            this.label97.Text = "długość:";
            // 
            // ParTextLength_Col1_BarcodeLength
            // 
            this.ParTextLength_Col1_BarcodeLength.Location = new System.Drawing.Point(406, 153);
            this.ParTextLength_Col1_BarcodeLength.Name = "ParTextLength_Col1_BarcodeLength";
            this.ParTextLength_Col1_BarcodeLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label98
            // 
            this.label98.Location = new System.Drawing.Point(330, 182);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(70, 20);
            this.label98.Text = "długość:";
            // 
            // ParTextLength_Col2_NameLength
            // 
            this.ParTextLength_Col2_NameLength.Location = new System.Drawing.Point(406, 182);
            this.ParTextLength_Col2_NameLength.Name = "ParTextLength_Col2_NameLength";
            this.ParTextLength_Col2_NameLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label99
            // 
            this.label99.Location = new System.Drawing.Point(330, 269);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(70, 20);
            this.label99.Text = "długość:";
            // 
            // ParTextLength_Col4_CenaBruttoSprzedazyLength
            // 
            this.ParTextLength_Col4_CenaBruttoSprzedazyLength.Location = new System.Drawing.Point(406, 269);
            this.ParTextLength_Col4_CenaBruttoSprzedazyLength.Name = "ParTextLength_Col4_CenaBruttoSprzedazyLength";
            this.ParTextLength_Col4_CenaBruttoSprzedazyLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label100
            // 
            this.label100.Location = new System.Drawing.Point(330, 385);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(70, 20);
            this.label100.Text = "długość:";
            // 
            // ParTextLength_Col5_IndeksLength
            // 
            this.ParTextLength_Col5_IndeksLength.Location = new System.Drawing.Point(406, 385);
            this.ParTextLength_Col5_IndeksLength.Name = "ParTextLength_Col5_IndeksLength";
            this.ParTextLength_Col5_IndeksLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label101
            // 
            this.label101.Location = new System.Drawing.Point(330, 211);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(70, 20);
            this.label101.Text = "długość:";
            // 
            // ParTextLength_Col3_CenaZakupuNettoLength
            // 
            this.ParTextLength_Col3_CenaZakupuNettoLength.Location = new System.Drawing.Point(406, 211);
            this.ParTextLength_Col3_CenaZakupuNettoLength.Name = "ParTextLength_Col3_CenaZakupuNettoLength";
            this.ParTextLength_Col3_CenaZakupuNettoLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label105
            // 
            this.label105.Location = new System.Drawing.Point(330, 501);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(70, 20);
            this.label105.Text = "długość:";
            // 
            // ParTextLength_Col9_DzielnikCenyJednostkowejLength
            // 
            this.ParTextLength_Col9_DzielnikCenyJednostkowejLength.Location = new System.Drawing.Point(406, 501);
            this.ParTextLength_Col9_DzielnikCenyJednostkowejLength.Name = "ParTextLength_Col9_DzielnikCenyJednostkowejLength";
            this.ParTextLength_Col9_DzielnikCenyJednostkowejLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label104
            // 
            this.label104.Location = new System.Drawing.Point(330, 443);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(70, 20);
            this.label104.Text = "długość:";
            // 
            // ParTextLength_Col7_CenaZaJednostkeLength
            // 
            this.ParTextLength_Col7_CenaZaJednostkeLength.Location = new System.Drawing.Point(406, 443);
            this.ParTextLength_Col7_CenaZaJednostkeLength.Name = "ParTextLength_Col7_CenaZaJednostkeLength";
            this.ParTextLength_Col7_CenaZaJednostkeLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label103
            // 
            this.label103.Location = new System.Drawing.Point(330, 414);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(70, 20);
            this.label103.Text = "długość:";
            // 
            // ParTextLength_Col6_JednostkaLength
            // 
            this.ParTextLength_Col6_JednostkaLength.Location = new System.Drawing.Point(406, 414);
            this.ParTextLength_Col6_JednostkaLength.Name = "ParTextLength_Col6_JednostkaLength";
            this.ParTextLength_Col6_JednostkaLength.Size = new System.Drawing.Size(60, 21);
            // 
            // label102
            // 
            this.label102.Location = new System.Drawing.Point(330, 327);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(70, 20);
            this.label102.Text = "długość:";
            // 
            // ParTextLength_Col41_IloscPCLength
            // 
            this.ParTextLength_Col41_IloscPCLength.Location = new System.Drawing.Point(406, 327);
            this.ParTextLength_Col41_IloscPCLength.Name = "ParTextLength_Col41_IloscPCLength";
            this.ParTextLength_Col41_IloscPCLength.Size = new System.Drawing.Size(60, 21);
            // 
            // ParTextLength_Col6_JednostkaDictionary
            // 
            this.ParTextLength_Col6_JednostkaDictionary.Location = new System.Drawing.Point(472, 414);
            this.ParTextLength_Col6_JednostkaDictionary.Name = "ParTextLength_Col6_JednostkaDictionary";
            this.ParTextLength_Col6_JednostkaDictionary.Size = new System.Drawing.Size(160, 21);
            // 
            // ParTextLength6_UseUpdateBase
            // 
            this.ParTextLength6_UseUpdateBase.AutoSize = true;
            this.ParTextLength6_UseUpdateBase.Location = new System.Drawing.Point(8, 618);
            this.ParTextLength6_UseUpdateBase.Name = "ParTextLength6_UseUpdateBase";
            this.ParTextLength6_UseUpdateBase.Size = new System.Drawing.Size(317, 20);
            this.ParTextLength6_UseUpdateBase.Text = "Aktualizuj bazę (bez czyszczenia towarów)";
            // 
            // ParTextLength7_MoveFileAfterImport
            // 
            this.ParTextLength7_MoveFileAfterImport.AutoSize = true;
            this.ParTextLength7_MoveFileAfterImport.Location = new System.Drawing.Point(8, 647);
            this.ParTextLength7_MoveFileAfterImport.Name = "ParTextLength7_MoveFileAfterImport";
            this.ParTextLength7_MoveFileAfterImport.Size = new System.Drawing.Size(205, 20);
            this.ParTextLength7_MoveFileAfterImport.Text = "Przenieś plik po imporcie";
            // 
            // LB_ParPcMarket7_ProductSecondUnit
            // 
            this.LB_ParPcMarket7_ProductSecondUnit.Location = new System.Drawing.Point(8, 344);
            this.LB_ParPcMarket7_ProductSecondUnit.Name = "LB_ParPcMarket7_ProductSecondUnit";
            this.LB_ParPcMarket7_ProductSecondUnit.Size = new System.Drawing.Size(250, 20);
            this.LB_ParPcMarket7_ProductSecondUnit.Text = "Warunek dodatkowej jednostki PcM:";
            // 
            // TB_ParPcMarket7_ProductSecondUnit
            // 
            this.TB_ParPcMarket7_ProductSecondUnit.Location = new System.Drawing.Point(264, 344);
            this.TB_ParPcMarket7_ProductSecondUnit.Name = "TB_ParPcMarket7_ProductSecondUnit";
            this.TB_ParPcMarket7_ProductSecondUnit.Size = new System.Drawing.Size(250, 21);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Text = "TALVAREL-Serwer";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Text = "Pokaż";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Text = "Zamknij";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            this.contextMenuStrip_Languages.Name = "contextMenuStrip_Languages";
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CylaVanFrmMain
            // 
            this.ClientSize = new System.Drawing.Size(604, 311);
            this.Controls.Add(this.tabControl1);
            this.Name = "CylaVanFrmMain";
            this.Text = "TALVAREL-Serwer";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DocTypes)).EndInit();
            this.GB_ParTextLength_CodePage.ResumeLayout(false);
            this.Panel_ImpTextLength.ResumeLayout(false);
            this.tPage13_ParImpTextLength.ResumeLayout(false);
            this.GB_ParCSV_CodePage.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.tPage12_ParImpEdiFromDevice.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.tPage11_ParImpCCEdi.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.tPage10_ParImpCCCsv.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.tPage9_ParImpBaseFile.ResumeLayout(false);
            this.contextMenuStrip_Languages.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.tPage8_ParImpWinshopFromDevice.ResumeLayout(false);
            this.gBox_CegidY2_FromTerminal.ResumeLayout(false);
            this.gBox_CegidY2_ToTerminal.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.tPage7_ParCegidY2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.panel_menu_Right.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tPage6_ParImpCsvFromDevice.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tPage5_ParDocTypes.ResumeLayout(false);
            this.Panel_ImpCsv.ResumeLayout(false);
            this.tPage4_ParImpCsv.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tPage3_ParSql.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tPage2_ParMain.ResumeLayout(false);
            this.tPage1_Main.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
