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
        public bool IsHeaderLine = false; 
        public List<FieldInFile> FieldsList;
        public List<string> LineList;
        public List<string> Errors;
        public string CommaCharOK;
        public string CommaCharNOOK;
        /// <summary>
        ///  852 = Central European (DOS Latin 2)
        /// </summary>
        public int FileSourceCodePage = 852; 
        public ListFromFile(List<FieldInFile> fieldsList, string fileName, string charSplit)
        {
            CheckCommaChar();
            FileName = fileName;
            CharSplit = charSplit;
            FieldsList = fieldsList;
            Errors = new List<string>();
        }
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
            double number = 1.1;
            // The decimal separator is taken from the current culture by formatting 1.1 and
            // removing the digits, so CommaCharOK is "." or "," and CommaCharNOOK is the other
            // one.
            CommaCharOK = number.ToString().Replace("1", "");
            if (CommaCharOK == ".")
                CommaCharNOOK = ",";
            else if (CommaCharOK == ",")
                CommaCharNOOK = ".";
        }
        private T LineToObject<T>(string line)
        {
            T item = (T)Activator.CreateInstance(typeof(T));
            String value;
            if (string.IsNullOrEmpty(line))
                return default(T);
            // Only lines containing "Linia:" become records; any other line yields default(T),
            // which GetList drops for reference types.
            if (!line.Contains("Linia:"))
                return default(T);
            value = "";
            try
            {                
                var properties = typeof(T).GetProperties();
                foreach (var property in properties)
                {
                    var fld = FieldsList?.FirstOrDefault(o => o.Name == property.Name);
                    if (fld != null && !String.IsNullOrEmpty(fld.EdiName))
                    {
                        var ediRes = EDIGetValue(fld.EdiName, line);
                        Type t = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        // This takes the type of the Type object itself, not the property type, so
                        // t2 is null and the block below runs for every mapped property.
                        Type t2 = Nullable.GetUnderlyingType(property.PropertyType.GetType());
                        if (t2 == null)
                        {
                            value = ediRes[1];
                            if (!String.IsNullOrWhiteSpace(value))
                            {
                                if (!String.IsNullOrEmpty(fld?.EdiCharDelete))
                                    value = value.Replace(fld?.EdiCharDelete, "");
                                if (t == typeof(decimal) || t == typeof(float) || t == typeof(double))
                                    value = value.Replace(CommaCharNOOK, CommaCharOK);
                                // A divisor of 0 or 1 means no division; decimal, float and double
                                // values are divided, for example "1250" with divisor 100 gives
                                // 12.5, while other types are set unchanged.
                                if (fld != null && fld.Divisor != 0 && fld.Divisor != 1)
                                {
                                    if (!String.IsNullOrEmpty(CharTrim))
                                        value = value.TrimStart(CharTrim[0]).TrimEnd(CharTrim[0]);
                                    var convValue = Convert.ChangeType(value, t);
                                    if (t == typeof(decimal) || t == typeof(float) || t == typeof(double))
                                    {
                                        if (t == typeof(decimal))
                                            property.SetValue(item, (Decimal)convValue / fld.Divisor, null);
                                        else if (t == typeof(float))
                                            property.SetValue(item, (float)convValue / fld.Divisor, null);
                                        else if (t == typeof(double))
                                            property.SetValue(item, (double)convValue / fld.Divisor, null);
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
                                    property.SetValue(item, Convert.ChangeType(value, t), null);
                                }
                            }
                            else
                            {
                                // An empty or whitespace value sets null, which throws for a
                                // non-nullable value type and sends the whole line to Errors.
                                property.SetValue(item, null, null);
                            }                                
                        }
                    }                    
                }
                return item; 
            }
            catch (Exception ex)
            {
                // Any conversion failure drops the whole line and records the message, the line
                // and the value being processed at the time.
                Errors.Add("Error: " + ex.Message + " Line: " + line + " Value: " + value);
                return default(T);
            }
        }
        /// <summary>
        /// Gets the EDI Value If found on line
        /// </summary>
        /// <param name="NameValue">EDI Value to search</param>
        /// <param name="line">Line where to find</param>
        /// <returns>Array with the found part at index 0 and the value at index 1; both null if not found</returns>
        private string[] EDIGetValue(string NameValue, string line)
        {

            String[] Edi = new String[2];
            int sInt, eInt;
            sInt = eInt = 0;

            // Matches the first "name{" that is not the tail of a longer tag name.
            sInt = line.IndexOf(NameValue + "{");
            while (sInt > 0 && char.IsLetterOrDigit(line[sInt - 1]))
                sInt = line.IndexOf(NameValue + "{", sInt + 1);
            if (sInt < 0)
                return Edi;
            eInt = line.IndexOf("}", sInt);
            // A tag without a closing brace (eInt -1) is treated as not found and both entries
            // stay null.
            if (eInt >= 0)
            {
                Edi[0] = line.Substring(sInt, (eInt - sInt) + 1);
                Edi[1] = Edi[0].Replace(NameValue + "{", "");
                Edi[1] = Edi[1].Replace("}", "");
            }
            return Edi;
        }
        public List<T> GetList()
        {
            List<T> list = new List<T>();
            var properties = typeof(T).GetProperties();
            GetLineList();
            foreach (string line in LineList)
            {
                T item = LineToObject<T>(line);
                if (item != null)
                    list.Add(item);
            }
            return list;
        }
        private void GetLineList()
        {
            // Reads the whole file into memory using the code page FileSourceCodePage, which
            // defaults to 852.
            LineList = File.ReadAllLines(FileName, Encoding.GetEncoding(FileSourceCodePage)).ToList();
            if (IsHeaderLine)
            {
                if (LineList?.Count > 0)
                    LineList.RemoveAt(0);
            }    
        }
    }
}
