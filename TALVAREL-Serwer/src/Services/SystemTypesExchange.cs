/*
 * Links warehouse-system enum settings in Config with ComboBoxes and builds export file names and
 * paths. SystemComboBoxLoad fills a combo with each enum value's Description text, or its name
 * when it has none, and then selects the entry matching the configured value. SystemComboBoxGet
 * goes the other way, turning the shown text back into the enum's integer by trying the name first
 * and the description second, with -1 when neither matches. FileNameForDocGet and
 * FileNameCopyForDocGet build file names from Config, branching on the selected warehouse system.
 */
using Models;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Services
{
    /// <summary>
	///
	///  Zwraca lub Ustawia w ComboBoxie wartość ENUM z tekstem
	///  Zwraca lub Ustawia w ComboBoxie wartość ENUM zgodnie z aktualą konfiguracją <see cref="Config"/>
    ///  
    ///  @version 22.10.06
	/// </summary>
    public class SystemTypesExchange
    {
        /// <summary>
        ///     Values the system CB in this form and in config.
        /// </summary>
        /// <param name="comboBox">The comboBox.</param>
        ///  @version 22.10.06
        private void SystemComboBoxSetItem<T>(ComboBox comboBox)
        {
            // Stays 0 when T is none of the three handled enums, so value 0 is then looked up.
            int configvalue = 0;

            #region "WARTOSC KONFIGURACJI"

            if (typeof(T) == typeof(SystemExportDocumentsEnum))
            {
                configvalue = Config.ParametrSystemMagazynowyNoFileFromDevice;
            }

            if (typeof(T) == typeof(SystemImportProductsEnum))
            {
                configvalue = Config.ParametrSystemMagazynowyNo;
            }
            if (typeof(T) == typeof(SystemImportDocumentsCCEnum))
            {
                configvalue = Config.ParametrSystemMagazynowyDocCCToDevice;
            }

            #endregion

            // Parsing the numeric string yields the enum value with that number; its ToString is
            // the member name.
            var configenum = Enum.Parse(typeof(T), configvalue.ToString());

            // Computes the same display text that SystemComboBoxLoad put into the combo, so the
            // loop below can match on it.
            string configenumvalue = GetEnumDescriptionOrName((T)Enum.ToObject(typeof(T), configvalue));



            bool isset = false;
            foreach (object item in comboBox.Items)
            {
              
                // Matches on either the member name or the description, because each combo item
                // holds whichever of the two GetEnumDescriptionOrName returned.
                if (item.ToString() == configenum.ToString() || configenumvalue?.ToString() == item.ToString())
                {
                    comboBox.SelectedItem = item;
                    isset = true;
                    break;
                }
            }

            // When the configured value has no matching entry, the first item is selected instead.
            if (!isset)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        ///     Gets the system CB in this form.
        /// </summary>
        ///  @version 22.10.06
        public int SystemComboBoxGet<T>(ComboBox comboBox)
        {
            //@fix 22.10.06 ENUM Z DESCRIPTION NA ENUM INDEX
            string valueDescription = comboBox.Text;

            // -1 is the "not found" result returned for empty text or text that is neither a
            // member name nor a description.
            int parametr = -1;

            if (!string.IsNullOrEmpty(valueDescription))
            {
                try
                {
                    // Succeeds when the text is a member name, or numeric text such as "2";
                    // otherwise the exception is caught and discarded and parametr stays -1.
                    parametr = (int)Enum.Parse(typeof(T), valueDescription);
                }
                catch (Exception ex)
                {
                    string err = ex.Message;
                }

                // A name parse that failed leaves -1, so the text is then treated as a Description
                // and looked up by attribute.
                if ((parametr == -1))
                {
                    parametr = GetEnumFromDescription(valueDescription, typeof(T));
                }

            }

            return parametr;
        }

        private string GetEnumDescriptionOrName<TEnum>(TEnum source)
        {
            // Looks up the enum field named by the value and reads its first DescriptionAttribute,
            // if any.
            DescriptionAttribute[] attributes = source.GetType().GetField(source.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return source.ToString();
            }
        }

        /// <summary>
        /// Ze strony
        /// @version 22.10.06
        /// https://stackoverflow.com/questions/4367723/get-enum-from-description-attribute
        /// </summary>
        /// <param name="description">Opis wartości</param>
        /// <param name="enumType">Typ ENUM</param>
        /// <returns>Wartość ENUM lub -1</returns>
        public static int GetEnumFromDescription(string description, Type enumType)
        {
            // Walks the enum type's public fields and returns the first whose Description equals
            // the text exactly; the cast to int requires an enum with an int underlying type.
            foreach (FieldInfo fi in enumType.GetFields())
            {
                DescriptionAttribute attribute = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;

                if ((attribute != null))
                {
                    if (attribute.Description == description)
                    {
                        return (int)fi.GetValue(null);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Ładowanie ENUM do ComboBox z wartościami TEXT opisy :Description("")
        /// Oraz ustawianie wybranego elementu indekjs lub tekst z pkt konfiguracji magazynowych.
        /// @version 22.10.06
        /// </summary>
        /// <typeparam name="T">Parametr TYP ENUM, ustw systemu magazynowego</typeparam>
        /// <param name="comboBox">ComboBox do wypełnienia</param>
        public void SystemComboBoxLoad<T>(ComboBox comboBox)
        {


            // Items are added in Enum.GetValues order, which sorts by numeric value, not by
            // declaration order.
            comboBox.Items.Clear();
            foreach (var value in Enum.GetValues(typeof(T)))
            {
                comboBox.Items.Add(GetEnumDescriptionOrName(value));
            }

            // Must run after the items are filled, because it selects among the entries just
            // added.
            this.SystemComboBoxSetItem<T>(comboBox);
        }

        /// <summary>
        /// Zwraca nazwę pliku w zależności od nazwy dokumentu i ustawień parametrów eskportu. 
        /// </summary>
        /// <param name="doc_name">Nazwa dokumentu</param>
        /// <returns>Nazwa pliku</returns>
        public string FileNameForDocGet(string doc_name)
        {
            string result = string.Empty;

            // Example: with doc_name "123" and an empty Cegid filter the result is
            // "INVENT_Y2_123.TXT"; with the filter "ZAM_DOK_NAZWA.txt" it becomes "ZAM_123.txt".
            switch (Config.ParametrSystemMagazynowyNo)
            {
                case (int)Models.SystemImportProductsEnum.EWID_Cegid:

                    result = string.IsNullOrEmpty(Config.ParCegidY2FromDevice_NameFilter) ? "INVENT_Y2_" + doc_name + ".TXT" : Config.ParCegidY2FromDevice_NameFilter.Replace("DOK_NAZWA", doc_name);
                    break;


                // Without a filter the name is the fixed "INVENT.txt" and doc_name is not used.
                case (int)Models.SystemImportProductsEnum.Winshop_MSSQL12:
                    result = string.IsNullOrEmpty(Config.Par_FileFromDeviceWinshop1_NameFilter) ? "INVENT.txt" : Config.Par_FileFromDeviceWinshop1_NameFilter.Replace("DOK_NAZWA", doc_name);
                    break;
                default:
                    {
                        // Systems other than the two above decide by the export setting: EDI_ORDER
                        // gives "Doc123.txt" and any other setting gives "Doc123.csv" when no
                        // filter is set.
                        if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)Models.SystemExportDocumentsEnum.EDI_ORDER)
                        {
                            result = string.IsNullOrEmpty(Config.Par_FileFromDeviceEDI1_NameFilter) ? "Doc" + doc_name + ".txt" : Config.Par_FileFromDeviceEDI1_NameFilter.Replace("DOK_NAZWA", doc_name);
                        }
                        else
                        {
                            result = string.IsNullOrEmpty(Config.Par_FileFromDeviceCSV1_NameFilter) ? "Doc" + doc_name + ".csv" : Config.Par_FileFromDeviceCSV1_NameFilter.Replace("DOK_NAZWA", doc_name);
                        }
                        break;
                    }
            }

            return result;
        }


        /// <summary>
        /// Zwaraca ściezkę do skopiowania wyeksportowanego pliku
        /// </summary>
        /// <param name="doc_name">Nazwa dokumentu</param>
        /// <param name="fileonlyname">Nazwa pliku</param>
        /// <returns>Ścieżka kopii pliku</returns>
        public string FileNameCopyForDocGet(string doc_name, string fileonlyname)
        {
            string result = string.Empty;


            // Relative subfolder appended to MobilePCInsoftEDIPath; the folder is not created
            // here.
            string folderpath = @"Kopie_plikow\";
            // Every branch builds the same path: for "Doc123.txt" it is MobilePCInsoftEDIPath +
            // "Kopie_plikow\Doc123_" + the current time as yyyyMMdd_HHmmssfff + ".txt", so copies
            // made in different milliseconds get distinct names.
            switch (Config.ParametrSystemMagazynowyNo)
            {
                case (int)Models.SystemImportProductsEnum.Winshop_MSSQL12:
                    result = Config.MobilePCInsoftEDIPath + folderpath + Path.GetFileNameWithoutExtension(fileonlyname) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + Path.GetExtension(fileonlyname);
                    break;
                case (int)Models.SystemImportProductsEnum.YAPOS:
                    result = Config.MobilePCInsoftEDIPath + folderpath + Path.GetFileNameWithoutExtension(fileonlyname) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + Path.GetExtension(fileonlyname);
                    break;
                default:
                    {
                        if (Config.ParametrSystemMagazynowyNoFileFromDevice == (int)Models.SystemExportDocumentsEnum.EDI_ORDER)
                        {
                            result = Config.MobilePCInsoftEDIPath + folderpath + Path.GetFileNameWithoutExtension(fileonlyname) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + Path.GetExtension(fileonlyname);
                        }
                        else
                        {
                            result = Config.MobilePCInsoftEDIPath + folderpath + Path.GetFileNameWithoutExtension(fileonlyname) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + Path.GetExtension(fileonlyname);
                        }
                        break;
                    }
            }


            return result;
        }

    }



}
