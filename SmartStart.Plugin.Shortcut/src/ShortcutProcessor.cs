/*
 * Turns shortcut files into entities. ShortcutProcessorFactory picks a processor by file
 * extension, and the shared base class drops files that no longer exist before calling the
 * subclass's DoProcess. Each subclass reads the shortcut through a WshShell, returns Entity.Empty
 * for targets it cannot launch, and otherwise builds the entity. Internet shortcuts become
 * low-priority browser entities with an icon read from the file text, while program shortcuts
 * become file entities after environment variables in their target and icon paths are expanded.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using IWshRuntimeLibrary;
using Velvino.Util;
using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.Shortcut
{
    internal interface IShortcutProcessor
    {
        Entity Process(FileInfo fi);
    }
    internal static class ShortcutProcessorFactory
    {
        public static Entity Process(FileInfo fi)
        {
            if(null == fi)
                throw new ArgumentNullException("fi", "ShortcutProcessorFactory can not process null FileInfo.");

            // The extension is lowered first, so "App.LNK" goes to the .lnk processor. Any other
            // extension yields Entity.Empty rather than an exception.
            string extension = fi.Extension.ToLower();
            switch (extension)
            {
                case ".lnk":
                    return lnkProcessor.Process(fi);
                case ".url":
                    return urlProcessor.Process(fi);
                default:
                    return Entity.Empty;
            }
        }

        /// <summary>
        /// Replaces both shared processors with fresh instances, each with a new WshShell and, for
        /// LnkProcessor, a newly created settings object.
        /// </summary>
        public static void Reset()
        {
            lnkProcessor = new LnkProcessor();
            urlProcessor = new UrlProcessor();
        }

        /// <summary>
        /// One instance of each processor is shared by every call to Process.
        /// </summary>
        private static LnkProcessor lnkProcessor = new LnkProcessor();
        private static UrlProcessor urlProcessor = new UrlProcessor();
    }

    abstract class ShortcutProcessor: IShortcutProcessor
    {
        private WshShell _shell = new WshShell();
        protected WshShell Shell
        {
            get { return _shell; }
            set { _shell = value; }
        }

        public Entity Process(FileInfo fi)
        {
            // The existence check is done here so that DoProcess implementations can assume the
            // shortcut file exists.
            if (!File.Exists(fi.FullName))
                return Entity.Empty;

            return DoProcess(fi); 
        }

        protected abstract Entity DoProcess(FileInfo fi);

        protected static string FormatShortcutName(string oldName)
        {
            // Example: C:\Links\Notepad.lnk gives Notepad.
            return Path.GetFileNameWithoutExtension(oldName);

        }
    }

    class UrlProcessor : ShortcutProcessor
    {
        protected override Entity DoProcess(FileInfo fi)
        {
            // This repeats the factory's extension check, so a direct call with the wrong file
            // type throws instead of misreading the file.
            if (fi.Extension.ToLower() != ".url")
                throw new ArgumentException("UrlProcessor can only process .url file.", "fi");

            WshURLShortcut shortcut = (WshURLShortcut)Shell.CreateShortcut(fi.FullName);

            if (!CanLaunch(shortcut))
                return Entity.Empty;

            return CreateEntity(shortcut);
        }

        private static bool CanLaunch(WshURLShortcut shortcut)
        {
            return NetUtils.IsValidUrl(shortcut.TargetPath);
        }

        private static Entity CreateEntity(WshURLShortcut shortcut)
        {
            Entity entity = Entity.CreateIExploreEntity(FormatShortcutName(shortcut.FullName), shortcut.TargetPath, GetIcon(shortcut.FullName));
            entity.Priority = (int)EntityPriority.Low;
            return entity;
        }

        private static string GetIcon(string urlfile)
        {//whole content: "[{000214A0-0000-0000-C000-000000000046}]\r\nProp3=19,0\r\n[InternetShortcut]\r\nIDList=\r\nURL=http://www.google.com/map\r\nIconFile=C:\\Program Files\\Google\\Google Maps\\maps.ico\r\nIconIndex=0\r\nHotKey=0\r\nWorkingDirectory=C:\\Program Files\\Google\\Google Maps\r\n"
            const string ICON_CAPTION = "IconFile=";

            using (StreamReader reader = new StreamReader(urlfile, System.Text.Encoding.UTF8))
            {
                string content = reader.ReadToEnd();
                // The raw text is read because the icon path comes from the file's IconFile line.
                // Splitting on CRLF and skipping empty entries gives one entry per line.
                string[] contents = content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in contents)
                {
                    if (line.StartsWith(ICON_CAPTION))
                    {
                        // Returns the text after the prefix from the first matching line, so
                        // "IconFile=C:\icons\a.ico" gives "C:\icons\a.ico". Without such a line
                        // the result is an empty string.
                        return line.Remove(0, ICON_CAPTION.Length);
                    }
                }
            }
            return string.Empty;//no icon
        }
    }

    class LnkProcessor : ShortcutProcessor
    {
        AssemblySettings settings = new AssemblySettings();

        protected override Entity DoProcess(FileInfo fi)
        {
            if (fi.Extension.ToLower() != ".lnk")
                throw new ArgumentException("LnkProcessor can only process .lnk file.", "fi");

            WshShortcut shortcut = (WshShortcut)Shell.CreateShortcut(fi.FullName);
            if (!CanLaunch(settings["Extensions"], shortcut))
                return Entity.Empty;

            return CreateEntity(shortcut);
        }

        private static Entity CreateEntity(WshShortcut shortcut)
        {
            // Only the target and icon paths are expanded; the arguments are passed through
            // unchanged.
            return Entity.CreateFileEntity(FormatShortcutName(shortcut.FullName), ReplaceEnvVar(shortcut.TargetPath), shortcut.Arguments, ReplaceEnvVar(shortcut.IconLocation));
        }

        /// <summary>
        /// A target that is a folder or does not exist fails File.Exists and is dropped. The
        /// extension must equal one of the setting's comma-separated entries, so ".exe" passes when
        /// the setting is ".exe,.bat" and ".ex" or no extension does not.
        /// </summary>
        private static bool CanLaunch(string extensions, WshShortcut shortcut)
        {            
            if (!File.Exists(shortcut.TargetPath))
                return false;


            FileInfo fi = new FileInfo(shortcut.TargetPath);
            if (Array.IndexOf(StringUtils.Split(extensions.ToLower(), ",", true, true), fi.Extension.ToLower()) < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Replace env var with real value, e.g. "%Property%" could be replaced with "Property"'s value.
        /// </summary>
        private static string ReplaceEnvVar(string path)
        {
            if (path.Contains("%"))
            {
                // Each %name% run is looked up, and only names made of letters, digits and
                // underscores match. Variables that are not set stay in the path as written.
                // Example: with SystemRoot set to C:\Windows, "%SystemRoot%\notepad.exe" becomes
                // "C:\Windows\notepad.exe".
                foreach(Match match in Regex.Matches(path, "%\\w+%"))
                {
                    string variableName = match.Value.Substring(1, match.Value.Length - 2);
                    string variableValue = Environment.GetEnvironmentVariable(variableName);
                    if (variableValue != null)
                    {
                        path = path.Replace(match.Value, variableValue);
                    }
                }
            }
            return path;
        }
    }
}
