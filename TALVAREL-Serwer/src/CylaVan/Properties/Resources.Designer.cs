namespace CylaVan.Properties
{
    /// <summary>
    /// Silnie typowana klasa zasobów (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("CylaVan.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Icon IcoAbsent => (global::System.Drawing.Icon)ResourceManager.GetObject("IcoAbsent", Culture);

        internal static global::System.Drawing.Icon IcoPresent => (global::System.Drawing.Icon)ResourceManager.GetObject("IcoPresent", Culture);

        internal static string Uwaga => ResourceManager.GetString("Uwaga", Culture);

        internal static string TerminalDocked => ResourceManager.GetString("TerminalDocked", Culture);

        internal static string TerminalUndocked => ResourceManager.GetString("TerminalUndocked", Culture);

        internal static string doc_type_Android_v5_6 => ResourceManager.GetString("doc_type_Android_v5_6", Culture);

        internal static string info_EDI_schemat => ResourceManager.GetString("info_EDI_schemat", Culture);
    }
}
