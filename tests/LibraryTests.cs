/*
 * Checks the two parsing libraries through their aliases. JCsvParseFieldNo maps delimited columns
 * to properties by a FieldInFile list or by Index attributes. JEdiParse maps Tag{value} pairs to
 * properties by EdiName. CsvRow and EdiRow are the target types, and each test reads a temporary
 * file written in the encoding under test.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;
using Csv = JCsvParseFieldNo;
using Edi = JEdiParse;

namespace Tests
{
    public class CsvRow
    {
        public string Code { get; set; }
        /// <summary>
        /// Name has no entry in the field list, so its column, 3, comes from this attribute.
        /// </summary>
        [Csv.Models.Index(3)]
        public string Name { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Extra is listed as field 5 as well, and the test expects "y", the fifth field, rather
        /// than "x" from Index(4). A row with only three fields leaves Extra null without an error.
        /// </summary>
        [Csv.Models.Index(4), Csv.Models.IgnoreIfNotExist(true)]
        public string Extra { get; set; }
    }

    public class EdiRow
    {
        public string Barcode { get; set; }
        public string Name { get; set; }
        public decimal Qty { get; set; }
    }

    public class LibraryTests
    {
        static string Write(string text, Encoding encoding = null)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, text, encoding ?? Encoding.UTF8);
            return file;
        }

        [Fact]
        public void Csv_maps_columns_by_list_and_index_divides_trims_and_reports_bad_lines()
        {
            // Price is divided by 100: 1250 gives 12.5 and "3,5" gives 0.035. The "abc" row is
            // rejected, and its raw text, quotes included, goes to Errors. The header is skipped,
            // and CharTrim strips the quotes from the kept values.
            var file = Write("KOD;CENA;NAZWA\n\"590\";1250;\"Mleko\";x;y\n\"591\";3,5;\"Ser\"\n\"592\";abc;\"Zly\"\n");
            var fields = new List<Csv.Models.FieldInFile>
            {
                new Csv.Models.FieldInFile { Name = "Code", FieldNoInFile = 1 },
                new Csv.Models.FieldInFile { Name = "Price", FieldNoInFile = 2, Divisor = 100 },
                new Csv.Models.FieldInFile { Name = "Extra", FieldNoInFile = 5 },
            };
            var parser = new Csv.Services.ListFromFile<CsvRow>(fields, file, ";") { IsHeaderLine = true, CharTrim = "\"" };
            var list = parser.GetList();

            Assert.Equal(2, list.Count);
            Assert.Equal("590", list[0].Code);
            Assert.Equal("Mleko", list[0].Name);
            Assert.Equal(12.5m, list[0].Price);
            Assert.Equal("y", list[0].Extra);
            Assert.Equal(0.035m, list[1].Price);
            Assert.Null(list[1].Extra);
            Assert.Single(parser.Errors);
            Assert.Contains("\"592\"", parser.Errors[0]);
            // Item1 matches the two rows read without error.
            Assert.Equal(2, parser.GetReadProcessStatus().Item1);
        }

        [Fact]
        public void Edi_reads_only_line_records_by_tag_in_code_page_852()
        {
            // A record counts as long as it contains "Linia:", even at its end, as for 5903.
            // IloscLinii and Koniec lines give no rows. EdiCharDelete turns 59-02 into 5902, and
            // Ilosc is divided by 100, so 1250 gives 12.5 and "2,5" gives 0.025.
            var file = Write("IloscLinii:2\nLinia:Kod{5901}Nazwa{Żółw}Ilosc{1250}\nLinia:Kod{59-02}Nazwa{Ser}Ilosc{2,5}\nKod{5903}Nazwa{Mak}Ilosc{100}Linia:\nKoniec:\n",
                Encoding.GetEncoding(852));
            var fields = new List<Edi.Models.FieldInFile>
            {
                new Edi.Models.FieldInFile { Name = "Barcode", EdiName = "Kod", EdiCharDelete = "-" },
                new Edi.Models.FieldInFile { Name = "Name", EdiName = "Nazwa" },
                new Edi.Models.FieldInFile { Name = "Qty", EdiName = "Ilosc", Divisor = 100 },
            };
            var parser = new Edi.Services.ListFromFile<EdiRow>(fields, file, ";");
            var list = parser.GetList();

            Assert.Equal(3, list.Count);
            Assert.Equal("5901", list[0].Barcode);
            Assert.Equal("Żółw", list[0].Name);
            Assert.Equal(12.5m, list[0].Qty);
            Assert.Equal("5902", list[1].Barcode);
            Assert.Equal(0.025m, list[1].Qty);
            Assert.Equal("5903", list[2].Barcode);
            Assert.Empty(parser.Errors);
        }
    }
}
