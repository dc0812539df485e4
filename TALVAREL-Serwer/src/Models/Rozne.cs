using System;
using System.Collections.Generic;
using System.Data;

namespace Models
{
    /// <summary>
    /// Definicja typów dokumentów
    /// </summary>
    public class DocType
    {
        /// <summary>
        /// Pole 1 - Skrócona nazwa
        /// </summary>
        public string DOC_ShortName { get; set; }
        /// <summary>
        /// Pole 2 - Opis typu dokumentu
        /// </summary>
        public string DOC_Description { get; set; }

        /// <summary>
        /// Pole 3 - Tabelka z informacjami
        /// </summary>
        public System.Data.DataSet SetDataTable()
        {
            // Builds an empty schema with one table; Nazwa is unique, required and at most 6
            // characters.
            DataSet Dane = new DataSet("dokumenty");
            DataTable DataDane = new DataTable("dokument");
            DataColumn DataColumn = new DataColumn();

            DataColumn.ColumnName = "Nazwa";
            DataColumn.Caption = "Skrócona nazwa typu dokumentu np.: STD";
            DataColumn.MaxLength = 6;
            DataColumn.DataType = Type.GetType("System.String");
            DataColumn.AllowDBNull = false;
            DataColumn.Unique = true;
            DataDane.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "Opis";
            DataColumn.Caption = "";
            DataColumn.MaxLength = 20;
            DataColumn.DataType = Type.GetType("System.String");
            DataColumn.AllowDBNull = false;
            DataDane.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "Domyslny";
            DataColumn.Caption = "";
            DataColumn.DataType = Type.GetType("System.Boolean");
            DataColumn.AllowDBNull = false;
            DataColumn.DefaultValue = false;
            DataDane.Columns.Add(DataColumn);


            DataColumn = new DataColumn();
            DataColumn.ColumnName = "PokazNaLiscie";
            DataColumn.Caption = "Czy pokazywać typ dokumentu na liście, podczas tworzenia dokumentu.";
            DataColumn.DataType = Type.GetType("System.Boolean");
            DataColumn.AllowDBNull = false;
            DataColumn.DefaultValue = true;
            DataDane.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "PotwierdzacIlosc";
            DataColumn.Caption = "Czy potwierdzać ilość po zeskanowaniu ?";
            DataColumn.DataType = Type.GetType("System.Boolean");
            DataColumn.AllowDBNull = false;
            DataColumn.DefaultValue = true;
            DataDane.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "PozwalacDodawac";
            DataColumn.Caption = "Czy pozwalać dodawać na dokument nowe pozycje ?";
            DataColumn.DataType = Type.GetType("System.Int32");
            DataColumn.AllowDBNull = false;
            // These two are ints rather than bools, so they can hold more than two states.
            DataColumn.DefaultValue = 0;
            DataDane.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "PozwalacPrzekraczac";
            DataColumn.Caption = "Czy pozwalać przekraczać zadaną ilość ?";
            DataColumn.DataType = Type.GetType("System.Int32");
            DataColumn.AllowDBNull = false;
            // Here 0 means exceeding the expected quantity is allowed.
            DataColumn.DefaultValue = 0; //0 - pozwalac
            DataDane.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "PokazywacIloscZadana";
            DataColumn.Caption = "Czy pokazywać zadaną ilość tylko dla kierownika ?";
            DataColumn.DataType = Type.GetType("System.Boolean");
            DataColumn.AllowDBNull = false;
            DataColumn.DefaultValue = true;
            DataDane.Columns.Add(DataColumn);


            Dane.Tables.Add(DataDane);
            return Dane;
        }

    }
    /// <summary>
    /// Lista typów dokumentów
    /// </summary>
    public class DocTypes
    {
        /// <summary>
        /// Pole
        /// </summary>
        public List<DocType> DOC_DocTypes { get; set; }
    }

    /// <summary>
    /// Moduł splitt
    /// </summary>
    public class ConfigParList
    {
        /// <summary>
        /// Nazwa klienta
        /// </summary>
        public string C11 = "_CustomerName";
    }
    //------------------------------------------------------------------------------------------------------------------------------------
    //JRetail - format importu danych do pc-market
    //------------------------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Obiet produktu do importu
    /// </summary>
    public class JRetailProduct
    {
        public string KodKreskowy;

        public string Nazwa;

        public float CenaPC;
        public float CenaPC2;
        public float IloscPC;
        public string Indeks;
        public string Jednostka;
        public string CenaZaJednostke;
        public string Gramatura;

        public float Dzielnik;
    }

    /// <summary>
    /// Obiet tabeli produktow do jretail
    /// </summary>
    public class JRetailProductDataTable
    {
        /// <summary>
        /// Tabela produktów
        /// </summary>
        public DataTable jRetailProducts
        {
            get
            {
                // Each read builds a new empty table, so rows added through one read are lost on
                // the next.
                return PrepareJRetailProductDataTable();
            }
        }

        /// <summary>
        /// Przygotuj tabelę dla typu jRetailProducts
        /// </summary>
        public DataTable PrepareJRetailProductDataTable()
        {

            // Only KodKreskowy is required, and the column names match the JRetailProduct fields.
            DataTable Table_jRetailProducts = new DataTable("table_products");
            DataColumn DataColumn = new DataColumn();

            DataColumn.ColumnName = "KodKreskowy";

            DataColumn.DataType = Type.GetType("System.String");
            DataColumn.AllowDBNull = false;
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "Nazwa";
            DataColumn.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "CenaPC";
            DataColumn.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "CenaPC2";
            DataColumn.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "IloscPC";
            DataColumn.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "Indeks";
            DataColumn.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "Jednostka";
            DataColumn.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "CenaZaJednostke";
            DataColumn.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "Gramatura";
            DataColumn.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(DataColumn);

            DataColumn = new DataColumn();
            DataColumn.ColumnName = "Dzielnik";
            DataColumn.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(DataColumn);

            return Table_jRetailProducts;
        }
    }
    //------------------------------------------------------------------------------------------------------------------------------------
}
