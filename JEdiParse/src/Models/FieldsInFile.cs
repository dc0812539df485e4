/*
 * Groups several field mappings under one mapping; the constructor always starts Fields as an
 * empty list.
 */
using System.Collections.Generic;

namespace JEdiParse.Models
{
    public class FieldsInFile : FieldInFile
    {
        public List<FieldInFile> Fields;
        public FieldsInFile()
        {
            if (Fields == null)
            {
                Fields = new List<FieldInFile>();
            }
        }
    }
}
