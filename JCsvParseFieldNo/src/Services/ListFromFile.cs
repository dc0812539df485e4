/*
 * Reads a delimited text file into a List<T>. GetList loads every line, drops the header if
 * IsHeaderLine is set, and turns each line into a T by reflection. Each property is mapped to a
 * 1-based column through FieldsList or its IndexAttribute. Lines that fail to convert are added to
 * Errors and left out of the result, and GetReadProcessStatus reports the counts. CharTrim and
 * IsHeaderLine are public fields that must be set before GetList is called.
 */
using JCsvParseFieldNo.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JCsvParseFieldNo.Services
{
    public class ListFromFile<T>
    {
        public string FileName;
        /// <summary>
        /// Only the first character is used as the column separator, and quoted separators are not
        /// handled.
        /// </summary>
        public string CharSplit;
        /// <summary>
        /// Only the first character is trimmed, and it is removed from both ends of each value.
        /// </summary>
        public string CharTrim;
        public bool IsHeaderLine;
        public List<FieldInFile> FieldsList;
        public List<string> LineList;
        /// <summary>
        /// Counts the objects added to the result, not the lines read, so lines that fail to
        /// convert leave it unchanged.
        /// </summary>
        int CurrentReadPosition;
        public List<string> Errors;
        public string CommaCharOK; //decimal separator of the current culture
        public string CommaCharNOOK; //the other decimal separator, replaced by the current culture's one

        public ListFromFile(List<FieldInFile> fieldsList, string fileName, string charSplit)
        {
            CheckCommaChar();
            FileName = fileName;
            CharSplit = charSplit;
            FieldsList = fieldsList;
            Errors = new List<string>();
        }

        /// <summary>
        /// With FieldsList null, only properties marked with an IndexAttribute are filled.
        /// </summary>
        public ListFromFile(string fileName, string charSplit)
        {
            CheckCommaChar();
            FileName = fileName;
            CharSplit = charSplit;
            FieldsList = null;
            Errors = new List<string>();
        }

        void CheckCommaChar()
        {
            double d = 1.1;
            // The culture formats 1.1 as "1" + separator + "1", so removing the digits leaves the
            // separator, for example "." or ",".
            CommaCharOK = d.ToString().Replace("1", "");
            if (CommaCharOK == ".") { CommaCharNOOK = ","; } else if (CommaCharOK == ",") { CommaCharNOOK = "."; }
        }

        T LineToObject(string line)
        {
            // Needs a public parameterless constructor on T.
            T obj = (T)Activator.CreateInstance(typeof(T));
            if (string.IsNullOrEmpty(line))
            {
                return default(T);
            }
            string value = string.Empty;
            try
            {
                PropertyInfo[] properties = typeof(T).GetProperties();
                var lineFields = line.Split(CharSplit[0]);
                foreach (PropertyInfo property in properties)
                {
                    // A FieldsList entry is matched to a property by its Name, and a property with
                    // no entry and no positive Index is left untouched.
                    var field = FieldsList?.FirstOrDefault(o => o.Name == property.Name);
                    var index = property.GetCustomAttributes().OfType<IndexAttribute>().FirstOrDefault();
                    var ignore = property.GetCustomAttributes().OfType<IgnoreIfNotExistAttribute>().FirstOrDefault();
                    if (field != null && field.FieldNoInFile > 0 || index!=null && index.Index > 0)
                    {
                        var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        if (Nullable.GetUnderlyingType(property.PropertyType.GetType()) == null)
                        {
                            // The field list's column, where it maps one, wins over the Index.
                            int fieldNo = field != null && field.FieldNoInFile > 0 ? field.FieldNoInFile : index.Index;
                            // With IgnoreIfNotExist set, a line with 2 columns and fieldNo 3
                            // yields an empty value, so the property is set to null instead of an
                            // index error being recorded.
                            if (ignore != null && ignore.IgnoreIfNotExist && lineFields != null && lineFields.Length < fieldNo)
                                value = string.Empty;
                            else
                                value = lineFields[fieldNo - 1];
                            if (!string.IsNullOrWhiteSpace(value))
                            { 
                                // check for decimal separator
                                if ((type == typeof(decimal)) || (type == typeof(float)) || (type == typeof(double)))
                                {
                                    // Lets files written with either separator parse under the
                                    // current culture, for example "3,5" becomes "3.5" when the
                                    // culture uses "." before Convert.ChangeType reads it.
                                    value = value.Replace(CommaCharNOOK, CommaCharOK);
                                }
                                if (field != null && field.Divisor != 0 && field.Divisor!=1)
                                { 
                                    // if a divisor is given we divide the value before writing it into the object's property
                                    if (!string.IsNullOrEmpty(CharTrim))
                                    {
                                        value = value.TrimStart(CharTrim[0]).TrimEnd(CharTrim[0]);
                                    }
                                    // Only decimal, float and double are divided; other types are
                                    // stored as converted.
                                    object objectValue = Convert.ChangeType(value, type);
                                    if ((type == typeof(decimal)) || (type == typeof(float)) || (type == typeof(double)))
                                    {
                                        if (type == typeof(decimal))
                                        {
                                            // For example, with Divisor 100 the text "1234" is
                                            // stored as 12.34.
                                            property.SetValue(obj, ((decimal)objectValue/ field.Divisor));
                                        }
                                        else if (type == typeof(float))
                                        {
                                            property.SetValue(obj, ((float)objectValue / field.Divisor));
                                        }
                                        else if (type == typeof(double))
                                        {
                                            property.SetValue(obj, ((double)objectValue / field.Divisor));
                                        }
                                    }
                                    else
                                    {
                                        property.SetValue(obj, objectValue);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(CharTrim))
                                    {
                                        value = value.TrimStart(CharTrim[0]).TrimEnd(CharTrim[0]);
                                    }
                                    property.SetValue(obj, Convert.ChangeType(value, type));
                                }
                            } else { property.SetValue(obj, null); }
                        }
                    }
                }
                return obj;
            }
            catch (Exception ex)
            {
                // Any conversion or indexing failure ends up here, and the entry records the raw
                // line and the value being converted at that moment.
                Errors.Add("Error: " + ex.Message + " Line: " + line + " Value: " + value);
                // Returning the default, which is null for a reference-type T, makes GetList skip
                // the line.
                return default(T);
            }
        }

        public List<T> GetList()
        {
            CurrentReadPosition = 0;
            var result = new List<T>();
            GetLineList();
            foreach (string line in LineList)
            {
                var obj = LineToObject(line);
                // Skips empty lines and lines that failed to convert.
                if (obj != null)
                {
                    result.Add(obj);
                    CurrentReadPosition++;
                }
            }
            return result;
        }

        void GetLineList()
        {
            // The whole file is read into memory at once, and each call replaces LineList.
            LineList = File.ReadAllLines(FileName).ToList();
            if (IsHeaderLine && LineList?.Count > 0) { LineList.RemoveAt(0); }
        }

        public Tuple<int, int, int> GetReadProcessStatus()
        {
            // The tuple holds the objects added so far, the errors recorded, and the lines to
            // process after the header is removed, each counted as 0 while its list is null.
            return new Tuple<int, int, int>(CurrentReadPosition, Errors == null ? 0 : Errors.Count, LineList == null ? 0 : LineList.Count);
        }
    }
}
