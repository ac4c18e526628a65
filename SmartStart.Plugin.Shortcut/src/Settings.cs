using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.Shortcut
{
    /// <summary>
    /// Settings class
    /// </summary>
    static class Settings
    {
        /// <summary>
        /// Include desktop or not.
        /// </summary>
        public static bool IncludeDesktop
        {
            // bool.Parse throws when the stored value is missing or is not "True"/"False". The
            // setter writes exactly those strings via ToString, so values round-trip.
            get { return bool.Parse(_settings["IncludeDesktop"]); }
            set { _settings["IncludeDesktop"] = value.ToString(); }
        }

        /// <summary>
        /// Include IE favorites or not.
        /// </summary>
        public static bool IncludeIEFavorites
        {
            get { return bool.Parse(_settings["IncludeIEFavorites"]); }
            set { _settings["IncludeIEFavorites"] = value.ToString(); }
        }


        /// <summary>
        /// Include Quick Launch or not.
        /// </summary>
        public static bool IncludeQuickLaunch
        {
            get { return bool.Parse(_settings["IncludeQuickLaunch"]); }
            set { _settings["IncludeQuickLaunch"] = value.ToString(); }
        }

        /// <summary>
        /// Include All Programs or not.
        /// </summary>
        public static bool IncludeStartMenu
        {
            get { return bool.Parse(_settings["IncludeStartMenu"]); }
            set { _settings["IncludeStartMenu"] = value.ToString(); }
        }

        /// <summary>
        /// Valid program extensions; comma-split the extensions when setting it.
        /// </summary>
        public static string Extensions
        {
            // Kept as raw text. LnkProcessor and EntityProvider read the same "Extensions" key
            // directly.
            get { return _settings["Extensions"]; }
            set { _settings["Extensions"] = value; }
        }

        /// <summary>
        /// comma-split registered shortcut folders
        /// </summary>
        public static string SortcutFolders
        {
            // The key must stay "SortcutFolders", the same string EntityProvider reads.
            get { return _settings["SortcutFolders"]; }
            set { _settings["SortcutFolders"] = value; }
        }

        /// <summary>
        /// Setters change only the in-memory values; nothing is stored until this call.
        /// </summary>
        internal static void Save()
        {
            _settings.Save();
        }

        static Settings()
        {
            _settings = new AssemblySettings();
        }

        private static AssemblySettings _settings;
    }
}
