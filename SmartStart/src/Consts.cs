/*
 * Holds the application's fixed names and computes its folder paths once, in the static
 * constructor. The working directory comes from the entry assembly's location, with plugins and
 * skins folders beneath it and an icon folder under the user's Documents; each folder is created
 * if absent, so the first use of any member touches the disk. The helpers join these roots with
 * plugin or skin names to build per-plugin folders, index file paths and skin config paths.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace SmartStart
{
    internal static class Consts
    {
        internal const string AppName = "SmartStart";

        /// <summary>
        /// Window message that a second instance sends to the running instance's window to ask it
        /// to rebuild its index; see Program.Main.
        /// </summary>
        internal const uint WM_ReBuildIndex = 0x465;
        /// <summary>
        /// Name of the shared memory mapping; the "Local\" prefix puts it in the session's own
        /// kernel object namespace.
        /// </summary>
        internal const string SharedMemoryFileName = @"Local\smartstart";

        /// <summary>
        /// Regular expression; EntitySourceHub deletes every match from the user's input before
        /// building its row filter.
        /// </summary>
        internal const string InvalidChar = @"['/^<>%&(){}/+/-/,;///*=\[\]]";

        internal const string InvalidURLChar = @"[\\]";

        internal static string WorkingDirectory = null;

        internal static string PluginsDirectory = null;

        internal static string SkinsDirectory = null;

        /// <summary>
        /// Relative file name, not joined to WorkingDirectory; EntitySourceHub starts it after
        /// persisting the index rebuild task and waits for it to exit.
        /// </summary>
        internal static string BackgroundWorkerAppPath = @"SmartStart.TaskRunner.exe";

        internal static readonly string IconFolderPath = null;

        /// <summary>
        /// The order matters: PluginsDirectory and SkinsDirectory are built from WorkingDirectory,
        /// so it must be set first.
        /// </summary>
        static Consts()
        {
            WorkingDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            PluginsDirectory = Path.Combine(WorkingDirectory, @"plugins");
            CreateDirectoryIfNotExists(PluginsDirectory);

            SkinsDirectory = Path.Combine(WorkingDirectory, @"skins");
            CreateDirectoryIfNotExists(SkinsDirectory);

            IconFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"My SmartStart Icons");
            CreateDirectoryIfNotExists(IconFolderPath);
        }


        /// <summary>
        /// The Exists check only skips the call; Directory.CreateDirectory would also make any
        /// missing parent folders.
        /// </summary>
        private static void CreateDirectoryIfNotExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }


        #region Plugin Related

        internal static string GetPluginDirectory(string pluginName)
        {
            return Path.Combine(PluginsDirectory, pluginName);
        }

        /// <summary>
        /// Keeps input order but drops each name whose folder is missing, after a message box for
        /// it. For example, ["a","b"] with only b present gives one message and [plugins\b].
        /// </summary>
        internal static string[] GetPluginsDirectory(IList<string> pluginsName)
        {
            List<string> list = new List<string>(pluginsName.Count);

            foreach (string pluginName in pluginsName)
            {
                string pluginDirectory = GetPluginDirectory(pluginName);
                if (Directory.Exists(pluginDirectory))
                {
                    list.Add(pluginDirectory);
                }
                else
                {
                    MessageBox.Show(string.Format("Plugin {0} is not found.", pluginName));
                }
            }
            return list.ToArray();
        }

        internal static string GetPluginIndexFilePath(string pluginName)
        {
            return Path.Combine(GetPluginDirectory(pluginName),
                Plugin.Interface.Entity.GetEntityIndexFileName(pluginName));
        }

        /// <summary>
        /// Unlike GetPluginsDirectory, it checks nothing, so there is one path per name even when
        /// the folder or file is missing.
        /// </summary>
        internal static string [] GetPluginsIndexFile(IList<string> pluginsName)
        {
            List<string> list = new List<string>(pluginsName.Count);

            foreach (string pluginName in pluginsName)
            {
                list.Add(GetPluginIndexFilePath(pluginName));
            }
            return list.ToArray();
        }

        #endregion

        #region Skin Related

        internal static string GetSkinDirectory(string skinName)
        {
            return Path.Combine(SkinsDirectory, skinName);
        }

        internal static string GetSkinConfigFilePath(string skinName)
        {
            return Path.Combine(GetSkinDirectory(skinName), @"skin.xml");
        }
        #endregion
    }
}
