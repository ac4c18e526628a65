using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Velvino.Util;
using SmartStart.Plugin.Interface;

namespace SmartStart
{
    /// <summary>
    /// Values are stored as strings in SmartStart.config. Typed getters parse on each read and
    /// throw FormatException on a malformed value; LastWindowPos is the only one with a fallback.
    /// </summary>
    public static class Settings
    {
        #region private member
        private static readonly AssemblySettings _settings;
        private static readonly List<string> _plugins;
        #endregion

        static Settings()
        {
            // Located beside the executing assembly, not in the current directory.
            _settings = new AssemblySettings(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                "SmartStart.config"));

            // Read once. Later edits go to this list and reach the settings only through Save.
            _plugins = new List<string>(StringUtils.CommaDelimitedListToStringArray(_settings["Plugins"]));
        }

        /// <summary>
        /// Gets or sets a value indicating whether [top most].
        /// </summary>
        /// <value><c>true</c> if [top most]; otherwise, <c>false</c>.</value>
        public static bool TopMost
        {
            get { return bool.Parse(_settings["TopMost"]); }
            set{ _settings["TopMost"] = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the last window pos.
        /// </summary>
        /// <value>The last window pos.</value>
        public static Point LastWindowPos
        {
            get
            {
                try
                {
                    // Any conversion failure, including a missing value, falls back to (200, 200).
                    // Read as written below, with a comma whatever the culture's list separator.
                    return (Point)new PointConverter().ConvertFromInvariantString(_settings["LastWindowPos"]);
                }
                catch
                {
                    return new Point(200, 200);
                }
            }
            set
            {
                // Stored as "X,Y", e.g. X=120, Y=-5 gives "120,-5".
                _settings["LastWindowPos"] = string.Format("{0},{1}", value.X, value.Y); 
            }
        }

        /// <summary>
        /// Gets or sets the count of showing result.
        /// </summary>
        /// <value>The show count of result.</value>
        public static int ShowResultCount
        {
            get{return int.Parse(_settings["ShowResultCount"]);}
            set{ _settings["ShowResultCount"] = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [auto run].
        /// </summary>
        /// <value><c>true</c> if [auto run]; otherwise, <c>false</c>.</value>
        public static bool AutoRun
        {
            get { return bool.Parse(_settings["AutoRun"]); }
            set { _settings["AutoRun"] = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the opacity.
        /// </summary>
        /// <value>The opacity.</value>
        public static int Opacity
        {
            get{return int.Parse(_settings["Opacity"]);}
            set{ _settings["Opacity"] = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable logging].
        /// </summary>
        /// <value><c>true</c> if [enable logging]; otherwise, <c>false</c>.</value>
        public static bool EnableLogging
        {
            get{return bool.Parse(_settings["EnableLogging"]);}
            set{ _settings["EnableLogging"] = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the delay BEFORE opening the launched app
        /// </summary>
        /// <value>The delay.</value>
        public static int Delay
        {
            get { return int.Parse(_settings["Delay"]); }
            set { _settings["Delay"] = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the hotkey.
        /// </summary>
        /// <value>The hotkey.</value>
        public static string Hotkey
        {
            get{return _settings["Hotkey"];}
            set{ _settings["Hotkey"] = value; }
        }

        /// <summary>
        /// Gets or sets the skin.
        /// </summary>
        /// <value>The skin.</value>
        public static string Skin
        {
            get{return _settings["Skin"];}
            set{ _settings["Skin"] = value; }
        }

        /// <summary>
        /// Gets the plugins.
        /// </summary>
        /// <value>The plugins.</value>
        public static IList<string> Plugins
        {
            // Returns the live list, so callers edit it in place.
            get { return _plugins; }
        }

        public static void Save()
        {
            // Plugins has no setter, so it is serialized back here before the settings are saved.
            _settings["Plugins"] = StringUtils.CollectionToCommaDelimitedString(_plugins);
            _settings.Save();
        }
        
    }                                                      
}
