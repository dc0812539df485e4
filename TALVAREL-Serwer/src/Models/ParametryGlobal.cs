namespace Models
{
    /// <summary>
    /// Application identity values; Config reads them during its own static initialization.
    /// </summary>
    public static class ParametryGlobal
    {
        public static string PackageName = "com.fentevo.elzappmag";
        public static string AppName = "TALVAREL-Serwer";
        
        /// <summary>
        /// link do pliku wersja.txt z informacja o najnowszej wersji aplikacji 
        /// </summary>
        public static string WebSiteToCheckVersion = "https://jretail.example/Jretail.update/Serwer/wersja.txt";
        /// <summary>
        /// const, authority in app.manifest AND in the provider section of AndroidManifest.xml in
        /// </summary>
        public static string UpdateProvider = "com.fentevo.jsoftware.jmibyelzab.android.fileprovider";
    }
}
