/*
 * Runs add-on setup as a background task: Execute accepts only an InitPlguinsTaskExecuteInfo, asks
 * PluginManager to load *.dll files from its folders, calls Init on each loaded IPlugin, then
 * unloads them all. The serializable info class carries the folder array, and its Description
 * reports the number of folders.
 */
using System;
using Velvino.Plugin;
using SmartStart.Plugin.Interface;

namespace SmartStart.BackgroundTask.Default
{
    /// <summary>
    /// 加载插件
    /// </summary>
    public class InitPluginsTask : SmartStart.BackgroundTask.Interface.ITaskExecutor
    {
        public void Execute(SmartStart.BackgroundTask.Interface.TaskExecuteInfo taskExecuteInfo)
        {
            // Any other info type is ignored without error, so nothing is loaded.
            if (!(taskExecuteInfo is InitPlguinsTaskExecuteInfo)) return;

            InitPlguinsTaskExecuteInfo info = (InitPlguinsTaskExecuteInfo)taskExecuteInfo;

            try
            {
                PluginManager.LoadFromFolders<IPlugin>(info.PluginFolders, "*.dll", false, true, true);
                // Init runs only after loading from every folder has finished.
                foreach (IPlugin plugin in PluginManager.GetPlugins<IPlugin>(false))
                    plugin.Init();
            }
            finally
            {
                // Every add-on is unloaded right after setup, also when one fails, so nothing
                // loaded by this task stays available afterwards.
                PluginManager.UnloadAll<IPlugin>();
            }
        }
    }

    [Serializable]
    public class InitPlguinsTaskExecuteInfo : SmartStart.BackgroundTask.Interface.TaskExecuteInfo
    {
        #region private member
        string[] _pluginFolders;
        #endregion

        #region ctor
        public InitPlguinsTaskExecuteInfo(string[] pluginFolders)
        {
            _pluginFolders = pluginFolders;
        }
        #endregion

        #region public property
        public string[] PluginFolders
        {
            get { return _pluginFolders; }
            set { _pluginFolders = value; }
        }

        public override string Description
        {
            get
            {
                // Counts folders, not loaded add-ons; for example, two folders give "Plugin
                // Count:2". A null array makes this throw.
                return string.Format("Plugin Count:{0}", _pluginFolders.Length);
            }
        }
        #endregion

    }
}
