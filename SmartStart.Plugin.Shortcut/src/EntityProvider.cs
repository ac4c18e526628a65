/*
 * Builds the list of launchable entities by scanning shortcut folders chosen from assembly
 * settings. The constructor reads the settings and fixes the ordered list of search paths once.
 * CreateEntities then walks each path recursively and hands every file to
 * ShortcutProcessorFactory. It keeps an entity only if its target-plus-arguments key has not been
 * seen earlier in the same call, so the order of the search paths decides which duplicate
 * survives.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SmartStart.Plugin.Interface;
using Velvino.Util;

namespace SmartStart.Plugin.Shortcut
{
    public class EntityProvider
    {
        #region Constructors
        /// <summary>
        /// The settings object must exist before the two Init methods run, because both read from
        /// it.
        /// </summary>
        public EntityProvider()
        {
            settings = new AssemblySettings();
            InitExtensions();
            InitShortcutFilesFolders();
        }
        #endregion

        #region Methods
        public Entity[] CreateEntities()
        {
            List<Entity> entityList = new List<Entity>();
            //reset 
            mAllTargetFilesAndArguments = new List<string>();

            // Each call starts with an empty list of seen keys, so duplicates are removed only
            // within one scan. LoadFromFolder needs this list to be set, which is why it runs only
            // inside this loop.
            foreach (string searchFolder in _searchPaths)
            {
                LoadFromFolder(entityList, searchFolder);
            }

            //Clear
            mAllTargetFilesAndArguments.Clear();
            mAllTargetFilesAndArguments = null;

            return entityList.ToArray();
        }
        #endregion

        #region Helpers
        private void LoadFromFolder(List<Entity> entityList, string folder)
        {
            // A missing folder, such as a configured folder that was deleted, is skipped instead
            // of stopping the whole scan.
            if (!Directory.Exists(folder))
                return;

            DirectoryInfo di = new DirectoryInfo(folder);
            FileInfo[] files = di.GetFiles();
            foreach (FileInfo fi in files)
            {
                Entity entity = ShortcutProcessorFactory.Process(fi);
                // Files with other extensions, files that have vanished, and shortcuts whose
                // target fails the processor's checks all come back as Entity.Empty and are
                // ignored.
                if (entity.Equals(Entity.Empty))
                    continue;

                //TargetPath + Arguments should be an distinct item
                string target = entity.TargetPath + entity.Arguments;
                // Example: a shortcut to the same program with no arguments in both the Start Menu
                // and the Desktop gives the same key, so only the Start Menu one is kept because
                // that path is searched earlier.
                if (mAllTargetFilesAndArguments.Contains(target))
                    continue;
                else
                {
                    mAllTargetFilesAndArguments.Add(target);
                    entityList.Add(entity);
                }
            }

            // A folder's files are handled before its subfolders, depth first.
            DirectoryInfo[] subDirs = di.GetDirectories();
            foreach (DirectoryInfo info in subDirs)
            {
                LoadFromFolder(entityList, info.FullName);
            }
        }

        private void InitExtensions()
        {
            string[] extensions = StringUtils.Split(settings["Extensions"], ",", true, true);
            _extensions = new List<string>(extensions.Length);
            foreach (string s in extensions)
            {
                _extensions.Add(s);
            }
        }

        private void InitShortcutFilesFolders()
        {
            _searchPaths = new List<string>();

            // The order is configured folders, user Start Menu, all-users Start Menu, Quick
            // Launch, Favorites, then Desktop, and this order sets which duplicate wins.
            AppendSortcutFolders();
            AppendStartMenu();
            AppendQuickLaunch();
            AppendFavorite();
            AppendDesktop();
        }

        private void AppendDesktop()
        {
            if (bool.Parse(settings["IncludeDesktop"]))
                _searchPaths.Add(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        }

        private void AppendFavorite()
        {
            if (bool.Parse(settings["IncludeIEFavorites"]) && NetUtils.IsNetConnected())
                _searchPaths.Add(Environment.GetFolderPath(Environment.SpecialFolder.Favorites));
        }

        private void AppendQuickLaunch()
        {
            if (bool.Parse(settings["IncludeQuickLaunch"]))
                _searchPaths.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Internet Explorer\Quick Launch");
        }

        private void AppendStartMenu()
        {
            if (bool.Parse(settings["IncludeStartMenu"]))
            {
                string startMenu = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);

                //normal start menu
                _searchPaths.Add(startMenu);

                //all users start menu
                string[] arrayUserStartMenu = StringUtils.Split(startMenu, @"\", false, true);
                // The third backslash-separated segment of the user's Start Menu path is
                // overwritten with All Users, and the segments are rejoined with backslashes.
                arrayUserStartMenu[2] = "All Users"; //UserName
                _searchPaths.Add(StringUtils.ArrayToDelimitedString(arrayUserStartMenu, @"\"));
            }
        }

        private void AppendSortcutFolders()
        {
            string[] folders = StringUtils.Split(settings["SortcutFolders"], ",", true, true);
            foreach (string folder in folders)
            {
                _searchPaths.Add(folder);
            }
        }
        #endregion

        #region Fileds
        List<string> _extensions;
        List<string> _searchPaths;
        List<string> mAllTargetFilesAndArguments;
        private AssemblySettings settings;
        #endregion
    }
}
