using System;
using System.Windows.Forms;
using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.Mappings {
    /// <summary>
    /// Found by a second SmartStart instance, which hands over its one argument (e.g. a file sent
    /// to it) as the target of a new mapping. Derives from MarshalByRefObject like the plugin.
    /// </summary>
    public class ManualConfig : MarshalByRefObject, IManualConfig {

        /// <summary>
        /// True only when a mapping was added and saved, so the caller rebuilds the index.
        /// </summary>
        public bool Show(string value) {
            using (MappingForm f = new MappingForm()) {
                f.LoadMapping(new string[] { string.Empty, value });
                if (f.ShowDialog() != DialogResult.OK)
                    return false;
                // Appended as MappingSelector writes them: "name=target,name=target".
                string mapping = string.Format("{0}={1}", f.GetMapping());
                Settings.Mappings = Settings.Mappings.Length == 0 ? mapping : Settings.Mappings + "," + mapping;
                Settings.Save();
                return true;
            }
        }
    }
}
