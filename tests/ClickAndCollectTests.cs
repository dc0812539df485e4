/*
 * Checks that the ImportDocumentsCC command turns order files in Pliki-DoTerminala into documents
 * with positions. The CSV test writes to the terminal base in the device folder (CheckTerminal=1),
 * and the EDI test writes to the local base. Each test copies a program folder, writes settings
 * and order files, runs the command, and reads the rows back with Positions. Expected rows join
 * columns with "|": description, type, Click & Collect flag, barcode, ordered quantity, counted
 * quantity.
 */
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>The Click &amp; Collect job: ImportDocumentsCC command, order files into documents of the base.</summary>
    public class ClickAndCollectTests
    {
        const string Base = "JMobileInwDatabase3.5v4.db";
        /// <summary>
        /// The join on DocId = DocId1 pairs each document with its lines. Ordering by Table2Id
        /// keeps each document's positions in the order the expected arrays list them. A document
        /// without lines, such as INW1, drops out of the join.
        /// </summary>
        const string Positions = "select DocOpis, DocTyp, DocIsCC, KodKreskowy1, IloscZad, Ilosc from DocTable1 join Table2 on DocId = DocId1 order by DocOpis, Table2Id";

        /// <summary>
        /// dir is joined by plain concatenation, so it must already end with a path separator. The
        /// encoding parameter lets the EDI test write code page 852.
        /// </summary>
        static void Order(string dir, string name, string text, Encoding encoding)
        {
            Directory.CreateDirectory(dir + "Pliki-DoTerminala");
            File.WriteAllText(dir + "Pliki-DoTerminala/" + name, text, encoding);
        }

        [Fact]
        public void Csv_orders_become_documents_on_an_older_terminal_base_and_the_exit_code_counts_them()
        {
            var dir = TestProgram.Copy();
            var device = TestProgram.Device(dir);
            var terminalBase = Path.Combine(device, "Download", Base);
            // Recreates DocTable1 without a DocIsCC column. Positions still selects DocIsCC and
            // expects 1, so the base must gain that column during the import.
            TestProgram.Execute(terminalBase, "DROP TABLE DocTable1; CREATE TABLE DocTable1 (DocId INTEGER PRIMARY KEY AUTOINCREMENT, DocOpis NVARCHAR(100) NOT NULL UNIQUE, DocIlosc FLOAT(8), DocTyp NVARCHAR(10), DocIloscZad FLOAT(8), DocDoEksportu BOOL); INSERT INTO DocTable1 (DocOpis, DocTyp) VALUES ('INW1', 'INW')");
            TestProgram.Settings(dir, "C21", "1", "C22", "Zamowienia|*.csv@;@\"@1@ZAM@1@3@1@2@0@1@0@1@0@1@0@0@0@1@0@1@1");
            // Quotes around fields and the comma decimal "1,5" are expected back as 5902 with
            // quantity 1.5. In ZAM2 the 5905 line with an empty quantity and the line with 2 yield
            // one position of 2.
            Order(dir, "ZAM1.csv", "KOD;NAZWA;ILOSC\n\"5901\";\"Mleko\";2\n5902;Ser;1,5\n", Encoding.UTF8);
            Order(dir, "ZAM2.csv", "KOD;NAZWA;ILOSC\n5901;Mleko;4\n5905;Jogurt;\n5905;Jogurt;2\n", Encoding.UTF8);

            // The exit code 2 equals the two order files turned into documents.
            Assert.Equal(2, TestProgram.Run(dir, "ImportDocumentsCC CheckTerminal=1", device));

            Assert.Equal(new[] { "ZAM1|ZAM|1|5901|2|0", "ZAM1|ZAM|1|5902|1.5|0", "ZAM2|ZAM|1|5901|4|0", "ZAM2|ZAM|1|5905|2|0" }, TestProgram.Rows(terminalBase, Positions));
            // Table1 gets one product per distinct barcode, even though 5901 appears in both
            // files.
            Assert.Equal(new[] { "5901|Mleko", "5902|Ser", "5905|Jogurt" }, TestProgram.Rows(terminalBase, "select KodKreskowy, Nazwa from Table1 order by KodKreskowy"));
        }

        [Fact]
        public void Edi_orders_merge_equal_items_and_a_file_that_fails_leaves_the_others_loaded()
        {
            var dir = TestProgram.Copy();
            TestProgram.Settings(dir, "C21", "2", "C23", "Zamowienia EDI|*.txt@ZAM@1");
            var cp852 = Encoding.GetEncoding(852);
            // The two 5901 lines merge into one position of 2 + 3 = 5. The 5905 line without Ilosc
            // adds nothing to the line with 2. "Żółty ser" must come back intact, which needs the
            // file to be read as code page 852.
            Order(dir, "ZAM_A.txt", "IloscLinii:5\nLinia:Kod{5901}Nazwa{Mleko}Ilosc{2}\nLinia:Kod{5901}Nazwa{Mleko}Ilosc{3}\nLinia:Kod{5903}Nazwa{Żółty ser}Ilosc{1}\nLinia:Kod{5905}Nazwa{Jogurt}\nLinia:Kod{5905}Nazwa{Jogurt}Ilosc{2}\n", cp852);
            Order(dir, "ZAM_B.txt", "IloscLinii:1\nLinia:Kod{5904}Nazwa{Zły}Ilosc{abc}\n", cp852);

            // Ilosc{abc} makes ZAM_B fail, so only ZAM_A counts toward the exit code. No device is
            // passed here, so the rows are read from the local base.
            Assert.Equal(1, TestProgram.Run(dir, "ImportDocumentsCC"));

            Assert.Equal(new[] { "ZAM_A|ZAM|1|5901|5|0", "ZAM_A|ZAM|1|5903|1|0", "ZAM_A|ZAM|1|5905|2|0" }, TestProgram.Rows(dir + Base, Positions));
            Assert.Equal(new[] { "5901|Mleko", "5903|Żółty ser", "5905|Jogurt" }, TestProgram.Rows(dir + Base, "select KodKreskowy, Nazwa from Table1 order by KodKreskowy"));
            Assert.Contains("Dokument: ZAM_B, Błędów w przetwarzaniu pliku: 1", TestProgram.LastMessage(dir));
        }
    }
}
