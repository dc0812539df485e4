using System;

namespace JEdiParse.Models
{
    /// <summary>
    /// Attribute holding the index of a column
    /// </summary>
    public class IndexAttribute : Attribute
    {
        /// <summary>
        /// Holds the column index given to the attribute constructor.
        /// </summary>
        public int Index;
        /// <summary>
        /// Constructor for IndexAttribute
        /// </summary>
        /// <param name="Value">Int value for index</param>
        public IndexAttribute(int Value)
        {
            Index = Value;
        }
    }    
}
