/*
 * Marker attributes for the CSV loader: IndexAttribute gives a property its 1-based column, and
 * IgnoreIfNotExistAttribute lets lines that are too short leave that property empty.
 */
using System;

namespace JCsvParseFieldNo.Models
{
    public class IndexAttribute : Attribute
    {
        public int Index;
        public IndexAttribute(int Value)
        {
            Index = Value;
        }
    }
    
    public class IgnoreIfNotExistAttribute : Attribute
    {
        public bool IgnoreIfNotExist;
        public IgnoreIfNotExistAttribute(bool Value)
        {
            IgnoreIfNotExist = Value;
        }
    }
}
