/*
 * Runs a plugin-setup job: given an InitPlguinsTaskExecuteInfo, it loads the plugin DLLs from that
 * info's folders, calls Init on each plugin, then unloads them all.
 */
using Velvino.Plugin;

namespace SmartStart.Plugin.Interface.Task
{
    public class InitPluginsTask : ITaskExecutor
    {
        #region ITaskExecutor Members

        public void Execute(TaskExecuteInfo taskExecuteInfo)
        {
            if (!(taskExecuteInfo is InitPlguinsTaskExecuteInfo))
            {
                return;
            }

            InitPlguinsTaskExecuteInfo info = (InitPlguinsTaskExecuteInfo)taskExecuteInfo;

            try
            {
                PluginManager.LoadFromFolders<IPlugin>(info.PluginFolders, "*.dll", false, false, false);
                foreach (IPlugin plugin in PluginManager.GetPlugins<IPlugin>(false))
                {
                    plugin.Init();
                }
            }
            finally
            {
                // This sits in finally, so the plugins are unloaded even when loading fails or an
                // Init throws.
                PluginManager.UnloadAll<IPlugin>();
            }
        }

        #endregion
    }
}
