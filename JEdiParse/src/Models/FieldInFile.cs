/*
 * Describes how one property maps to a file field: its tag, characters to remove and numeric
 * divisor.
 */
namespace JEdiParse.Models
{
    public class FieldInFile
    {
        public string Name;
        public string EdiName;
        public string EdiCharDelete;
        public string EdiLineValueCaption;
        public string HeaderInFile;
        public int FieldNoInFile;
        public int Divisor;

        public FieldInFile()
        {
        }
    }
}
