/*
 * Defines models for document types and product imports, built around ADO.NET DataSet and
 * DataTable schemas. DocType.SetDataTable returns a new DataSet holding one empty table whose
 * eight columns carry types, captions, defaults and constraints; it does not read the instance's
 * own properties. JRetailProduct is a plain record, and JRetailProductDataTable builds an empty
 * table whose ten columns match its fields in order and type. DocTypes and ConfigParList only hold
 * data.
 */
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
            // A new DataSet and table are built on each call, so every caller gets an independent
            // copy of the schema with no rows.
            DataSet Dane = new DataSet("dokumenty");
            DataTable DataDane = new DataTable("dokument");
            // The one variable is pointed at a fresh DataColumn before every Add, because adding
            // the same DataColumn instance to a table twice would throw ArgumentException.
            DataColumn column = new DataColumn();

            column.ColumnName = "Nazwa";
            column.Caption = "Skrócona nazwa typu dokumentu np.: STD";
            // With MaxLength 6 and Unique set, storing a name longer than six characters or a
            // second row with the same name throws, and AllowDBNull false rejects a missing name.
            column.MaxLength = 6;
            // Type.GetType with the full name gives the same type as typeof(string).
            column.DataType = Type.GetType("System.String");
            column.AllowDBNull = false;
            column.Unique = true;
            DataDane.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Opis";
            column.Caption = "";
            // Opis is limited to 20 characters but, unlike Nazwa, may repeat.
            column.MaxLength = 20;
            column.DataType = Type.GetType("System.String");
            column.AllowDBNull = false;
            DataDane.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Domyslny";
            column.Caption = "";
            column.DataType = Type.GetType("System.Boolean");
            column.AllowDBNull = false;
            // The default lets rows from NewRow satisfy AllowDBNull false without setting this
            // column.
            column.DefaultValue = false;
            DataDane.Columns.Add(column);


            column = new DataColumn();
            column.ColumnName = "PokazNaLiscie";
            column.Caption = "Czy pokazywać typ dokumentu na liście, podczas tworzenia dokumentu.";
            column.DataType = Type.GetType("System.Boolean");
            column.AllowDBNull = false;
            column.DefaultValue = true;
            DataDane.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "PotwierdzacIlosc";
            column.Caption = "Czy potwierdzać ilość po zeskanowaniu ?";
            column.DataType = Type.GetType("System.Boolean");
            column.AllowDBNull = false;
            column.DefaultValue = true;
            DataDane.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "PozwalacDodawac";
            column.Caption = "Czy pozwalać dodawać na dokument nowe pozycje ?";
            // This column is Int32 rather than Boolean, so it and PozwalacPrzekraczac can hold
            // more than two values; both default to 0.
            column.DataType = Type.GetType("System.Int32");
            column.AllowDBNull = false;
            column.DefaultValue = 0;
            DataDane.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "PozwalacPrzekraczac";
            column.Caption = "Czy pozwalać przekraczać zadaną ilość ?";
            column.DataType = Type.GetType("System.Int32");
            column.AllowDBNull = false;
            column.DefaultValue = 0; //0 - pozwalac
            DataDane.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "PokazywacIloscZadana";
            column.Caption = "Czy pokazywać zadaną ilość tylko dla kierownika ?";
            column.DataType = Type.GetType("System.Boolean");
            column.AllowDBNull = false;
            column.DefaultValue = true;
            DataDane.Columns.Add(column);


            // The table must be added before returning; if the set is written with WriteXml,
            // dokumenty and dokument become the root and row element names.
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
        /// <summary>
        /// Fields line up one-to-one, in order and type, with the columns of
        /// PrepareJRetailProductDataTable: float for the Single columns and string for the rest.
        /// </summary>
        public string KodKreskowy;

        public string Nazwa;

        public float CenaPC;
        public float CenaPC2;
        public float IloscPC;
        public string Indeks;
        public string Jednostka;
        /// <summary>
        /// CenaZaJednostke and Gramatura are text, not numbers, in both the field and the table
        /// column.
        /// </summary>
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
                // Each read builds a brand-new empty table, so rows added to one returned table
                // are not seen on the next read; keep the reference instead of reading the
                // property again.
                return PrepareJRetailProductDataTable();
            }
        }

        /// <summary>
        /// Przygotuj tabelę dla typu jRetailProducts
        /// </summary>
        public DataTable PrepareJRetailProductDataTable()
        {

            // The table is named table_products; only KodKreskowy forbids null, and every other
            // column keeps the default AllowDBNull of true.
            DataTable Table_jRetailProducts = new DataTable("table_products");
            DataColumn column = new DataColumn();

            column.ColumnName = "KodKreskowy";

            column.DataType = Type.GetType("System.String");
            column.AllowDBNull = false;
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Nazwa";
            column.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "CenaPC";
            column.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "CenaPC2";
            column.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "IloscPC";
            column.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Indeks";
            column.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Jednostka";
            column.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "CenaZaJednostke";
            column.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Gramatura";
            column.DataType = Type.GetType("System.String");
            Table_jRetailProducts.Columns.Add(column);

            // Dzielnik is added last, as the tenth column, matching the last field of
            // JRetailProduct.
            column = new DataColumn();
            column.ColumnName = "Dzielnik";
            column.DataType = Type.GetType("System.Single");
            Table_jRetailProducts.Columns.Add(column);

            return Table_jRetailProducts;
        }
    }
    //------------------------------------------------------------------------------------------------------------------------------------
}
