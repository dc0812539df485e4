/*
 * Checks the ImportProducts command for CSV, fixed-width text, Cegid Excel and Tortarix files.
 * Setting C7 picks the system by number (2, 10, 5 and 7), and a second key holds that system's
 * format string. Each test writes input into Pliki-DoTerminala, runs the command, checks the exit
 * code, and reads Table1, Table2 or DocTable1 back as rows whose columns are joined with "|".
 */
using System.IO;
using System.Linq;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>The products job: ImportProducts command (test mode, or the stand-in terminal with CheckTerminal=1).</summary>
    public class ProductsTests
    {
        const string Base = "JMobileInwDatabase3.5v4.db";

        /// <summary>
        /// Writes the lines with File.WriteAllLines and its default encoding. It returns the full
        /// path so a test can later check that the file was moved away.
        /// </summary>
        static string Input(string dir, string name, params string[] lines)
        {
            Directory.CreateDirectory(dir + "Pliki-DoTerminala");
            var file = Path.Combine(dir + "Pliki-DoTerminala", name);
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void Csv_saves_the_good_lines_and_counts_the_bad_ones()
        {
            var dir = TestProgram.Copy();
            TestProgram.Settings(dir, "C7", "2", "C9", "Pliki CSV|*.csv@;@\"@1@1@2@3@100@4@100@5@1@6@7@8@1@9@1@1");
            // Of the four records, 5902 has "abc" as a price and the second 5901 repeats a
            // barcode. Two rows are saved and two are counted as bad, which gives exit code 2 and
            // the message below. Prices are divided by 100, so 250 gives 2.5, 100 gives 1 and 200
            // gives 2. "3,5" is read as 3.5, and the first 5901 ("Mleko") is the one kept.
            Input(dir, "produkty.csv", "KOD;NAZWA;CZ;CS;ILOSC;INDEKS;JM;CJ;DZ",
                "\"5901\";\"Mleko\";250;399;10;IND1;szt;3.99;1", "5902;Ser;abc;500;2;IND2;kg;5;1", "5901;Mleko bis;1;1;1;;szt;1;1", "5903;Chleb;100;200;3,5;;szt;2;2");

            Assert.Equal(2, TestProgram.Run(dir, "ImportProducts"));
            Assert.Equal(new[] { "5901|Mleko|2.5|3.99|10|IND1|szt|3.99||1", "5903|Chleb|1|2|3.5||szt|2||2" },
                TestProgram.Rows(dir + Base, "select * from Table1 order by KodKreskowy"));
            Assert.Contains("Błędnych rekordów do SQLite: 2", TestProgram.LastMessage(dir));
            // Besides the products, the import stores exactly one document type description named
            // STD in Table1Info.
            Assert.Single(TestProgram.Rows(dir + Base, "select * from Table1Info where Parametr_Name = 'info_doctype_xml' and Wartosc like '%<Nazwa>STD</Nazwa>%'"));
        }

        /// <summary>
        /// The fields are 13, 20, 8, 8, 6, 8 and 3 characters wide, with prices and quantity
        /// aligned right. That gives start/length pairs 0/13, 13/20, 33/8, 41/8, 49/6, 55/8 and
        /// 63/3, the same pairs that appear in the C35 setting.
        /// </summary>
        static string Fixed(string barcode, string name, string buy, string sell, string qty, string index, string unit)
        {
            return barcode.PadRight(13) + name.PadRight(20) + buy.PadLeft(8) + sell.PadLeft(8) + qty.PadLeft(6) + index.PadRight(8) + unit.PadRight(3);
        }

        [Fact]
        public void Fixed_width_with_an_extra_barcode_line_is_sent_to_the_terminal_and_the_file_moved()
        {
            var dir = TestProgram.Copy();
            var device = TestProgram.Device(dir);
            TestProgram.Settings(dir, "C7", "10", "C35",
                "Pliki TXT|*.txt@DODKOD@ @0@0@13@13@20@33@8@100@41@8@100@49@6@1@55@8@63@3@SZTszt@0@0@1@0@0@1@1@1@1");
            // The second line is named DODKOD and shares index IND1, so it adds the barcode
            // 5909999999999 to the first product. The expected Table1 holds three copies of that
            // product's data, keyed by the main barcode, the extra barcode and the index IND1. The
            // unit SZT is stored as szt.
            var file = Input(dir, "towary.txt",
                Fixed("5901234567890", "Mleko 1L", "250", "399", "10", "IND1", "SZT"),
                Fixed("5909999999999", "DODKOD", "0", "0", "0", "IND1", "SZT"));

            Assert.Equal(4, TestProgram.Run(dir, "ImportProducts CheckTerminal=1", device));

            Assert.Equal(new[] { "5901234567890|Mleko 1L|2.5|3.99|10|IND1|szt", "5909999999999|Mleko 1L|2.5|3.99|10|IND1|szt", "IND1|Mleko 1L|2.5|3.99|10|IND1|szt" },
                TestProgram.Rows(Path.Combine(device, "Download", Base), "select KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka from Table1 order by KodKreskowy"));
            // Sending to the device leaves StatusPC5.txt next to the base. The input file is
            // removed, and one dated copy of it is kept in Kopie_plikow.
            Assert.True(File.Exists(Path.Combine(device, "Download", "StatusPC5.txt")));
            Assert.False(File.Exists(file));
            Assert.Single(Directory.GetFiles(dir + "Pliki-DoTerminala/Kopie_plikow", "towary_*.txt"));
        }

        [Fact]
        public void Cegid_excel_puts_each_value_in_its_column()
        {
            var dir = TestProgram.Copy();
            TestProgram.Settings(dir, "C7", "5", "C17", "Excel|*.xlsx@@@");
            Directory.CreateDirectory(dir + "Pliki-DoTerminala");
            // The first row is a header. In the second row, column 1 holds the name, 2 the
            // barcode, 4 the index, 7 the unit, 8 the buying price 12.5, 9 the selling price 29.99
            // and 11 the quantity 4. The expected Table1 row leaves Dzielnik empty.
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Page 1");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("Lp");
            var row = sheet.CreateRow(1);
            string[] text = { "1", "Koszula", "3001", "", "IDX-7", "", "", "szt" };
            for (int i = 0; i < text.Length; i++) row.CreateCell(i).SetCellValue(text[i]);
            row.CreateCell(8).SetCellValue(12.5);
            row.CreateCell(9).SetCellValue(29.99);
            row.CreateCell(11).SetCellValue(4);
            using (var stream = File.Create(dir + "Pliki-DoTerminala/towary.xlsx")) book.Write(stream);

            Assert.Equal(1, TestProgram.Run(dir, "ImportProducts"));
            Assert.Equal(new[] { "3001|Koszula|12.5|29.99|4|IDX-7|szt|" },
                TestProgram.Rows(dir + Base, "select KodKreskowy, Nazwa, CenaPC, CenaPC2, IloscPC, Indeks, Jednostka, Dzielnik from Table1"));
        }

        [Fact]
        public void Tortarix_files_of_every_pattern_become_documents_with_their_products()
        {
            var dir = TestProgram.Copy();
            TestProgram.Settings(dir, "C7", "7");
            // Columns are separated by tabs: code, name, suffix, index, quantity. Code 100 with
            // suffix -M becomes 100-M with index M. Its two lines merge into 2 + 3 = 5. The 400
            // line without a quantity adds nothing to the line with 2.
            Input(dir, "IN_0001_EXP.txt", "100\tSpodnie\t-M\tM\t2", "100\tSpodnie\t-M\tM\t3", "200\tBluza\t\t\t1", "400\tKurtka\t\t\t", "400\tKurtka\t\t\t2");
            Input(dir, "Produkty_AW.txt", "300\tCzapka\t\t\t6");

            // Each input file becomes one document, and the exit code 2 equals the two documents.
            // The "_EXP" part is dropped from IN_0001_EXP, which becomes type V-INW, while
            // Produkty_AW becomes V-WYS.
            Assert.Equal(2, TestProgram.Run(dir, "ImportProducts"));
            Assert.Equal(new[] { "IN_0001|V-INW", "Produkty_AW|V-WYS" }, TestProgram.Rows(dir + Base, "select DocOpis, DocTyp from DocTable1 order by DocOpis"));
            Assert.Equal(new[] { "100-M|5|0", "200|1|0", "300|6|0", "400|2|0" }, TestProgram.Rows(dir + Base, "select KodKreskowy1, IloscZad, Ilosc from Table2 order by KodKreskowy1"));
            Assert.Equal(new[] { "100-M|Spodnie|M", "200|Bluza|", "300|Czapka|", "400|Kurtka|" }, TestProgram.Rows(dir + Base, "select KodKreskowy, Nazwa, Indeks from Table1 order by KodKreskowy"));
        }
    }
}
