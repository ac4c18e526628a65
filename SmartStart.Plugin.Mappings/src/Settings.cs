/*
 * Wraps a single AssemblySettings instance, created once by the static constructor, so the
 * Mappings property and Save both act on the same settings object.
 */
using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.Mappings {
    static class Settings {
        static AssemblySettings _settings;
        static Settings() {
            _settings = new AssemblySettings();
        }
        internal static string Mappings {
            get { return _settings["Mappings"]; }
            set { _settings["Mappings"] = value; }
        }
        internal static void Save() {
            _settings.Save();
        }
    }
}
