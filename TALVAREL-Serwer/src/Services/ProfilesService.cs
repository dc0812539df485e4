/*
 * Manages named configuration profiles stored as XML files in a UserFiles\Profiles folder beside
 * the program, and fills a profile ComboBox from them. The combo list is the system combo's
 * entries followed by any profile file names not already listed. The name of the last chosen
 * profile is kept in LastProfile.xml in the same folder, written through SetLastProfileFileName
 * and read back by LoadExtendedProfiles when no profile name is passed. The XML helpers swallow
 * every exception, so a missing or broken file simply reads as no profile.
 */
using Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Services
{
    /// <summary>
    /// The shape serialized into LastProfile.xml; only Name is stored.
    /// </summary>
    public class Profile
    {
        public string Name;
    }

    public class ProfilesService
    {
        #region "VARIABLE"
        public List<Profile> Profiles;
        /// <summary>
        /// Target combo that LoadExtendedProfiles clears and refills; it is assigned in the
        /// constructor and must be set before any load.
        /// </summary>
        public ComboBox ComboBoxProfiles;
        /// <summary>
        /// Paths are built by plain string concatenation, so each folder part carries its own
        /// trailing backslash; LastProfile.xml sits in the same folder as the profile files, which
        /// is why GetFiles has to leave it out.
        /// </summary>
        public static string ProjectDir = AppDomain.CurrentDomain.BaseDirectory;
        public static string ProjectDirUserFiles = ProjectDir + @"UserFiles\";
        public static string ProjectDirUserProfiles = ProjectDirUserFiles + @"Profiles\";
        public static string ProjectConfigFileExtension = ".xml";
        public static string ProjectLastProfile = ProjectDirUserProfiles + "LastProfile.xml";
        /// <summary>
        /// Source of the first combo entries, and its Text is the fallback selection when no
        /// profile name is known.
        /// </summary>
        public ComboBox ComboBoxSystems;
        #endregion

        #region "OPERACJE PLIKU PROFILI"

        /// <summary>
        /// Returns null when LastProfile.xml is missing, cannot be deserialized, or holds no Name,
        /// because the null-conditional chain stops at whichever part is null.
        /// </summary>
        private string GetLastProfile()
        {
            string profilename = null;

            if ((File.Exists(ProjectLastProfile ?? "")))
            {
                profilename = (LoadObjectFromXMLFile<Profile>(ProjectLastProfile))?.Item?.Name;
            }

            return profilename;
        }

        /// <summary>
        /// With a stored name "Sklep1" the result is ProjectDirUserProfiles + "Sklep1.xml"; an
        /// empty or missing name gives null rather than a path.
        /// </summary>
        public string GetLastProfileFullFileName()
        {
            string fullname = null;
            string profilename = GetLastProfile();

            if (!string.IsNullOrEmpty(profilename))
            {
                fullname = ProjectDirUserProfiles + profilename + ProjectConfigFileExtension;
            }


            return fullname;
        }

        private void SetLastProfile(string profilename)
        {
            Profile profile = new Profile();
            profile.Name = profilename;

            SaveObjectToXMLFile(profile, ProjectLastProfile);
        }

        /// <summary>
        /// Creates the target folder if needed and overwrites the file; Item becomes true only
        /// after serialization finishes, and any exception is swallowed so a failure shows only as
        /// Item left false.
        /// </summary>
        private IResult<bool> SaveObjectToXMLFile<T>(T value, string path)
        {
            IResult<bool> result = new Result<bool>();
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }

                using (StreamWriter sw = new StreamWriter(path, false))
                {
                    var xmls = new XmlSerializer(typeof(T));
                    xmls.Serialize(sw, value);
                }

                result.Item = true;
            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// On any failure, such as a missing file or malformed XML, the exception is swallowed and
        /// Item stays default(T), null for Profile.
        /// </summary>
        private IResult<T> LoadObjectFromXMLFile<T>(string path)
        {
            IResult<T> result = new Result<T>();
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    var xmls = new XmlSerializer(typeof(T));
                    result.Item = (T)xmls.Deserialize(sr);
                }

            }
            catch (Exception)
            {

            }
            return result;
        }
        #endregion

        #region "FUNKCJE"

        /// <summary>
        /// Only stores the combos and creates an empty list; nothing is read from disk until
        /// LoadExtendedProfiles is called.
        /// </summary>
        public ProfilesService(ComboBox cB_Profiles, ComboBox cB_Systems)
        {
            Profiles = new List<Profile>();
            ComboBoxProfiles = cB_Profiles;
            ComboBoxSystems = cB_Systems;
        }

        /// <summary>
        /// Records the name in LastProfile.xml first, then returns the matching profile path
        /// without checking that the profile file exists.
        /// </summary>
        public string SetLastProfileFileName(string profileName)
        {
            this.SetLastProfile(profileName);
            return ProjectDirUserProfiles + profileName + ProjectConfigFileExtension;
        }

        /// <summary>
        ///     Gets the Profile list from the specified directory (without extension)
        ///     Else return empty list
        ///  @version 22.12.07
        /// </summary>
        /// <returns>Profile names</returns>
        private List<string> GetFiles()
        {
            List<string> filesname = new List<string>();

            if (Directory.Exists(ProjectDirUserProfiles))
            {
                DirectoryInfo dirs = new DirectoryInfo(ProjectDirUserProfiles);

                // Splitting "ConfigsFile |*.xml" on '|' gives two parts, and the second, "*.xml",
                // is the search pattern.
                string[] filterParts = "ConfigsFile |*.xml".Split('|');

                if ((filterParts != null && filterParts.Length > 1))
                {
                    FileInfo[] files = dirs.GetFiles(filterParts[1]);

                    if ((files != null || files.Length != 0))
                    {
                        foreach (FileInfo f in files)
                        {
                            // Leaves out the remembered-profile record by comparing its full path
                            // against ProjectLastProfile.
                            if ((f.FullName != ProjectLastProfile))
                            {
                                filesname.Add(Path.GetFileNameWithoutExtension(f.FullName));
                            }
                        }
                    }
                }
            }


            return filesname;
        }

        /// <summary>
        /// Exact, case-sensitive comparison of each item's ToString text, so "abc" and "ABC" count
        /// as different profiles.
        /// </summary>
        private bool IsItemExists(string name)
        {
            bool result = false;
            foreach (var item in ComboBoxProfiles.Items)
            {
                if (item.ToString() == name)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        ///     Selects the profile in the comboBox.
        ///  @version 22.12.07
        /// </summary>
        /// <param name="name">
        ///     The profile name.
        /// </param>
        private void SelectProfile(string name)
        {
            // The first item whose text matches is selected; if none matches, the current
            // selection is left unchanged.
            foreach (var item in ComboBoxProfiles.Items)
            {
                if (item.ToString() == name)
                {
                    ComboBoxProfiles.SelectedItem = item;
                    return;
                }
            }
        }

        private void SelectDefaultProfile()
        {
            string selected = ComboBoxSystems.Text;
            if ((!string.IsNullOrEmpty(selected)))
            {
                SelectProfile(selected);
            }
        }
        /// <summary>
        ///     Creates the dir and loads the extended profiles to the ComboBox.
        ///  @version 22.12.07
        /// </summary>
        /// <param name="currentProfile">
        ///     If null then selected the last loaded profile.
        /// </param>
        public void LoadExtendedProfiles(string currentProfile = null)
        {
            // An explicitly passed name takes priority over the one remembered in LastProfile.xml.
            string profileName = (currentProfile ?? GetLastProfile());

            if (!Directory.Exists(ProjectDirUserProfiles))
            {
                Directory.CreateDirectory(ProjectDirUserProfiles);
            }

            // The list is rebuilt from scratch, so repeated calls do not duplicate entries.
            ComboBoxProfiles.Items.Clear();

            foreach (var item in ComboBoxSystems.Items)
            {
                ComboBoxProfiles.Items.Add(item);
            }

            // Example: system items "A" and "B" with profile files A.xml and C.xml produce the
            // list A, B, C.
            foreach (string profile in GetFiles())
            {
                if ((!IsItemExists(profile)))
                {
                    ComboBoxProfiles.Items.Add(profile);
                }
            }



            // With no name from either the caller or LastProfile.xml, selection falls back to the
            // text currently shown in the system combo.
            if ((!string.IsNullOrEmpty(profileName)))
            {

                SelectProfile(profileName);
            }
            else
            {

                SelectDefaultProfile();
            }
        }
        #endregion

    }
}
