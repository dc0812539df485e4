/*
 * Column mapping records: each FieldInFile ties a property Name to a 1-based column and an
 * optional Divisor, and FieldsInFile holds a list of such records.
 */
using System.Collections.Generic;

namespace JCsvParseFieldNo.Models
{
    public class FieldsInFile:FieldInFile
    {
        public List<FieldInFile> Fields;
        
        public FieldsInFile()
        {
            if (Fields == null) Fields = new List<FieldInFile>();
        }
    }

    public class FieldInFile
    {
        public string Name;
        public string HeaderInFile;
        public int FieldNoInFile;
        /// <summary>
        /// Read by the loader only when it is neither 0 nor 1, so the default of 0 leaves values
        /// undivided.
        /// </summary>
        public int Divisor;
    }
}
