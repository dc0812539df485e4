/*
 * Checks the ExportDocuments command in each output format chosen by setting C13: 0 for EDI, 1 for
 * CSV and 2 for Cegid Y2. Each test runs on a new base whose marked documents are INW1 and PZ2.
 * Each test expects exit code 2 and reads the written files in code page 1250.
 */
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>The documents job: ExportDocuments command on a base with marked documents.</summary>
    public class DocumentsTests
    {
        const string Base = "JMobileInwDatabase3.5v4.db";

        /// <summary>
        /// The order matters: the program folder is copied, the base is created with its marked
        /// documents, and only then are the settings written.
        /// </summary>
        static string Prepared(params string[] settings)
        {
            var dir = TestProgram.Copy();
            TestProgram.MarkedDocuments(TestProgram.NewBase(dir));
            TestProgram.Settings(dir, settings);
            return dir;
        }

        static string[] Lines(string file)
        {
            return File.ReadAllLines(file, Encoding.GetEncoding(1250));
        }

        [Fact]
        public void Edi_writes_one_file_per_marked_document_clears_the_marks_and_exits_with_their_number()
        {
            var dir = Prepared("C13", "0");

            Assert.Equal(2, TestProgram.Run(dir, "ExportDocuments"));

            // One "Linia" per position, preceded by the line count. Quantities use a dot, as in
            // 2.5.
            Assert.Equal(new[] { "IloscLinii:3", "Linia:Kod{5901}Ilosc{3}", "Linia:Kod{5902}Ilosc{2.5}", "Linia:Kod{5903}Ilosc{1}" },
                Lines(dir + "Pliki-ZTerminala/DocINW1.txt"));
            Assert.Equal(new[] { "IloscLinii:1", "Linia:Kod{5903}Ilosc{4}" }, Lines(dir + "Pliki-ZTerminala/DocPZ2.txt"));
            // OLD is not among the marked documents, so no file is written for it.
            Assert.False(File.Exists(dir + "Pliki-ZTerminala/DocOLD.txt"));
            // After export, every document's DocDoEksportu value reads False.
            Assert.Equal(new[] { "False" }, TestProgram.Rows(dir + Base, "select distinct DocDoEksportu from DocTable1"));
        }

        [Fact]
        public void Csv_grouped_by_index_takes_all_documents_without_a_dialog_and_keeps_the_earlier_file()
        {
            var dir = Prepared("C13", "1", "C14", "Dokument.csv@KOD;ILOSC@,@1@1");

            Assert.Equal(2, TestProgram.Run(dir, "ExportDocuments"));

            // "A1;5,5" matches 3 + 2.5, the INW1 quantities of 5901 and 5902, grouped under one
            // index with the comma from the setting. PZ2's "5903;4" survives only as a dated copy
            // in Kopie_plikow.
            Assert.Equal(new[] { "5903;1", "A1;5,5" }, Lines(dir + "Pliki-ZTerminala/Dokument.csv"));
            Assert.Contains(Directory.GetFiles(dir + "Pliki-ZTerminala/Kopie_plikow", "Dokument_*.csv"), f => string.Join("|", Lines(f)) == "5903;4");
        }

        [Fact]
        public void Cegid_y2_fills_the_warehouse_into_the_line_template()
        {
            var dir = Prepared("C7", "5", "C13", "2", "C17", "Excel|*.xlsx@INV_DOK_NAZWA.txt@MAG1@MAGAZYN;KOD;ILOSC");

            Assert.Equal(2, TestProgram.Run(dir, "ExportDocuments"));

            // The file name comes from INV_DOK_NAZWA with INW1 filled in. Each line follows the
            // MAGAZYN;KOD;ILOSC template, and the file ends with an empty line.
            Assert.Equal(new[] { "MAG1;5901;3", "MAG1;5902;2.5", "MAG1;5903;1", "" }, Lines(dir + "Pliki-ZTerminala/INV_INW1.txt"));
        }

        [Fact]
        public void Winshop_text_pads_each_line_with_the_fill_character()
        {
            var dir = Prepared("C7", "6", "C13", "1", "C18", "WS_DOK_NAZWA.txt@KODZNAKILOSC@@1@.@10@0");

            Assert.Equal(2, TestProgram.Run(dir, "ExportDocuments"));

            // Each line is exactly 10 characters wide: "5902" + "..." + "2.5" gives 4 + 3 + 3 =
            // 10, with the quantity aligned right.
            Assert.Equal(new[] { "5901.....3", "5902...2.5", "5903.....1" }, Lines(dir + "Pliki-ZTerminala/WS_INW1.txt"));
        }
    }
}
