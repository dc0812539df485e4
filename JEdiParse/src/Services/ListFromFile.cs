/*
 * Reads a text file line by line and turns each line holding "Linia:" into an instance of T,
 * filling its public properties from tagged values written as name{value}. FieldsList maps
 * property names to tags and gives each field its characters to remove and a divisor; unmapped
 * properties keep their initial values. GetList drives the flow: GetLineList loads the lines,
 * LineToObject converts each one, and EDIGetValue extracts a tag's text. Numeric text is adjusted
 * to the current culture's decimal separator, which CheckCommaChar finds in each constructor.
 * Lines that fail conversion are dropped and described in Errors.
 */
using JEdiParse.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace JEdiParse.Services
{
    public class ListFromFile<T>
    {
        public string FileName;
        public string CharSplit;
        public string CharTrim;
        /// <summary>
        /// When true, GetLineList discards the first line of the file before any conversion.
        /// </summary>
        public bool IsHeaderLine = false; 
        public List<FieldInFile> FieldsList;
        public List<string> LineList;
        /// <summary>
        /// Created once per instance and never cleared, so messages from repeated GetList calls
        /// accumulate.
        /// </summary>
        public List<string> Errors;
        /// <summary>
        /// CommaCharOK holds the current culture's decimal separator and CommaCharNOOK the other
        /// one of '.' and ','; CheckCommaChar sets both.
        /// </summary>
        public string CommaCharOK;
        public string CommaCharNOOK;
        /// <summary>
        ///  852 = Central European (DOS Latin 2)
        /// </summary>
        public int FileSourceCodePage = 852; 
        /// <summary>
        /// CharTrim, IsHeaderLine and FileSourceCodePage are not constructor arguments and must be
        /// set before GetList to take effect.
        /// </summary>
        public ListFromFile(List<FieldInFile> fieldsList, string fileName, string charSplit)
        {
            CheckCommaChar();
            FileName = fileName;
            CharSplit = charSplit;
            FieldsList = fieldsList;
            Errors = new List<string>();
        }
        /// <summary>
        /// With no field list no property is mapped, so every line with the marker yields an
        /// instance exactly as its parameterless constructor left it.
        /// </summary>
        public ListFromFile(string fileName, string charSplit)
        {
            CheckCommaChar();
            FileName = fileName;
            CharSplit = charSplit;
            FieldsList = null;
            Errors = new List<string>();
        }
        private void CheckCommaChar()
        {
            // Formatting 1.1 in the current culture and removing the digits leaves only the
            // separator; for example, "1,1" gives ",".
            double number = 1.1;
            CommaCharOK = number.ToString().Replace("1", "");
            if (CommaCharOK == ".")
                CommaCharNOOK = ",";
            else if (CommaCharOK == ",")
                CommaCharNOOK = ".";
        }
        private T LineToObject(string line)
        {
            T item = (T)Activator.CreateInstance(typeof(T));
            String value;
            // Empty lines and lines without the "Linia:" marker return default, which GetList
            // leaves out.
            if (string.IsNullOrEmpty(line))
                return default(T);
            if (!line.Contains("Linia:"))
                return default(T);
            value = "";
            try
            {                
                var properties = typeof(T).GetProperties();
                foreach (var property in properties)
                {
                    // A property is filled only when an entry has the same Name and a non-empty
                    // EdiName; the first such entry is used.
                    var field = FieldsList?.FirstOrDefault(o => o.Name == property.Name);
                    if (field != null && !String.IsNullOrEmpty(field.EdiName))
                    {
                        var ediValue = EDIGetValue(field.EdiName, line);
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        // This takes the type of the Type object itself, not the property type, so
                        // the block below runs for every mapped property.
                        if (Nullable.GetUnderlyingType(property.PropertyType.GetType()) == null)
                        {
                            // A missing tag leaves ediValue[1] null, which goes to the null branch
                            // below.
                            value = ediValue[1];
                            if (!String.IsNullOrWhiteSpace(value))
                            {
                                if (!String.IsNullOrEmpty(field.EdiCharDelete))
                                    value = value.Replace(field.EdiCharDelete, "");
                                // Convert.ChangeType parses with the current culture, so the other
                                // separator is swapped in first: with CommaCharOK ",", "12.50"
                                // becomes "12,50".
                                if (type == typeof(decimal) || type == typeof(float) || type == typeof(double))
                                    value = value.Replace(CommaCharNOOK, CommaCharOK);
                                // Divisors 0 and 1 skip scaling; otherwise only floating types are
                                // divided, e.g. "1250" with Divisor 100 into decimal gives 12.5,
                                // while other types are stored undivided.
                                if (field != null && field.Divisor != 0 && field.Divisor != 1)
                                {
                                    // Only the first character of CharTrim is stripped, and from
                                    // both ends.
                                    if (!String.IsNullOrEmpty(CharTrim))
                                        value = value.TrimStart(CharTrim[0]).TrimEnd(CharTrim[0]);
                                    var convValue = Convert.ChangeType(value, type);
                                    if (type == typeof(decimal) || type == typeof(float) || type == typeof(double))
                                    {
                                        if (type == typeof(decimal))
                                            property.SetValue(item, (Decimal)convValue / field.Divisor, null);
                                        else if (type == typeof(float))
                                            property.SetValue(item, (float)convValue / field.Divisor, null);
                                        else if (type == typeof(double))
                                            property.SetValue(item, (double)convValue / field.Divisor, null);
                                    }
                                    else
                                    {
                                        property.SetValue(item, convValue, null);
                                    }
                                }
                                else
                                {
                                    if (!String.IsNullOrEmpty(CharTrim))
                                        value = value.TrimStart(CharTrim[0]).TrimEnd(CharTrim[0]);
                                    property.SetValue(item, Convert.ChangeType(value, type), null);
                                }
                            }
                            else
                            {
                                // Blank or missing values are passed to SetValue as null.
                                property.SetValue(item, null, null);
                            }                                
                        }
                    }                    
                }
                return item; 
            }
            catch (Exception ex)
            {
                // Any failure in parsing or assignment drops the whole line and records the
                // message, the line and the last value processed.
                Errors.Add("Error: " + ex.Message + " Line: " + line + " Value: " + value);
                return default(T);
            }
        }
        /// <summary>
        /// Gets the EDI Value If found on line
        /// </summary>
        /// <param name="ediName">EDI Value to search</param>
        /// <param name="line">Line where to find</param>
        /// <returns>Array with the found part at index 0 and the value at index 1; both null if not found</returns>
        private string[] EDIGetValue(string ediName, string line)
        {

            String[] edi = new String[2];

            // Matches the first "name{" that is not the tail of a longer tag name.
            int start = line.IndexOf(ediName + "{");
            // In "XABC{5}ABC{7}" with ediName "ABC", the hit at 1 follows 'X', so the search moves
            // on and finds the one at 7.
            while (start > 0 && char.IsLetterOrDigit(line[start - 1]))
                start = line.IndexOf(ediName + "{", start + 1);
            if (start < 0)
                return edi;
            // The first "}" after the tag ends the value, so a value cannot contain "}"; the
            // example gives edi[0] "ABC{7}" and edi[1] "7".
            int end = line.IndexOf("}", start);
            // A tag without a closing brace (end -1) is treated as not found and both entries
            // stay null.
            if (end >= 0)
            {
                edi[0] = line.Substring(start, (end - start) + 1);
                edi[1] = edi[0].Replace(ediName + "{", "");
                edi[1] = edi[1].Replace("}", "");
            }
            return edi;
        }
        public List<T> GetList()
        {
            List<T> list = new List<T>();
            // Each call rereads the file from disk.
            GetLineList();
            foreach (string line in LineList)
            {
                T item = LineToObject(line);
                // Lines that were skipped or failed come back as default and are left out.
                if (item != null)
                    list.Add(item);
            }
            return list;
        }
        private void GetLineList()
        {
            // The whole file is decoded with FileSourceCodePage, 852 unless changed, before it is
            // split into lines.
            LineList = File.ReadAllLines(FileName, Encoding.GetEncoding(FileSourceCodePage)).ToList();
            if (IsHeaderLine)
            {
                if (LineList?.Count > 0)
                    LineList.RemoveAt(0);
            }    
        }
    }
}
