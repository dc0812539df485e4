/*
 * Attribute holding one string, passed to its constructor and stored publicly in Name.
 */
using System;

namespace JBaseReader.Models
{
    public class NameAttribute : Attribute
    {
        public string Name;

        public NameAttribute(string Value)
        {
            this.Name = Value;
        }
    }
}
