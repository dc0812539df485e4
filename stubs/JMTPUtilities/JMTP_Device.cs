// Stand-in for the JMTPUtilities library (the Android terminal reached over MTP). The terminal is a
// device: here it is a folder on this machine named by the environment variable JMTP_DEVICE_DIR.
// No folder set or found means no device. An id (device, folder or file) is a path on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JMTPUtilities
{
    public class JMTP_Device
    {
        public List<string> list_devices = new List<string>();
        public List<MTP_MyGoodDeviceAndPhotos.MyPhotos> list_files = new List<MTP_MyGoodDeviceAndPhotos.MyPhotos>();

        static string DeviceDir()
        {
            var dir = Environment.GetEnvironmentVariable("JMTP_DEVICE_DIR");
            return !string.IsNullOrEmpty(dir) && Directory.Exists(dir) ? dir : null;
        }

        /// <summary>Five entries with a device: device, storage, folder, base file, file count; "0" without.</summary>
        public void MTP_SearchGoodDevice(string folder)
        {
            list_devices.Clear();
            var dir = DeviceDir();
            if (dir == null) { list_devices.Add("0"); return; }
            var folderPath = Path.Combine(dir, folder);
            list_devices.Add("Urządzenie: " + dir);
            list_devices.Add("Pamięć: " + dir);
            list_devices.Add("Katalog: " + folder + " = " + folderPath);
            list_devices.Add("Plik: JMobileInwDatabase3.5v4.db = " + Path.Combine(Path.Combine(dir, "Download"), "JMobileInwDatabase3.5v4.db"));
            list_devices.Add("Plików: " + (Directory.Exists(folderPath) ? Directory.GetFiles(folderPath).Length : 0));
        }

        public void MTP_SearchGoodDeviceAndPhotos(string folder, string subfolder)
        {
            MTP_SearchGoodDevice(folder);
            FindFiles(Path.Combine(folder, subfolder), "", "");
        }

        public void MTP_SearchGoodDeviceAndFiles(string folder, string prefix, string ext)
        {
            MTP_SearchGoodDevice(folder);
            FindFiles(folder, prefix, ext);
        }

        void FindFiles(string folder, string prefix, string ext)
        {
            list_files.Clear();
            var dir = DeviceDir();
            if (dir == null || !Directory.Exists(Path.Combine(dir, folder))) return;
            list_files.AddRange(Directory.GetFiles(Path.Combine(dir, folder))
                .Where(f => Path.GetFileName(f).StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && f.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                .Select(f => new MTP_MyGoodDeviceAndPhotos.MyPhotos { my_photo_file_Id = f, my_photo_file_name = Path.GetFileName(f) }));
        }

        public string MTP_DownloadFile(string deviceId, PortableDeviceFile file, string targetDir)
        {
            return Run(() => File.Copy(file.Id, Path.Combine(targetDir, file.Name), true));
        }

        public string MTP_DeleteFile(string deviceId, PortableDeviceFile file)
        {
            return Run(() => { if (!File.Exists(file.Id)) throw new FileNotFoundException("Brak pliku na urządzeniu: " + file.Id); File.Delete(file.Id); });
        }

        public string MTP_TransferContentToDevice(string deviceId, string localFile, string folderId)
        {
            return Run(() => File.Copy(localFile, Path.Combine(folderId, Path.GetFileName(localFile)), true));
        }

        static string Run(Action action)
        {
            if (DeviceDir() == null) return "Brak urządzenia";
            try { action(); return ""; }
            catch (Exception ex) { return ex.Message; }
        }
    }

    public class MTP_MyGoodDeviceAndPhotos
    {
        public class MyPhotos
        {
            public string my_photo_file_Id;
            public string my_photo_file_name;
        }
    }

    public class PortableDeviceFile
    {
        public string Id;
        public string Name;

        public PortableDeviceFile(string id, string name, bool isFile, string parentId)
        {
            Id = id;
            Name = name;
        }
    }
}
