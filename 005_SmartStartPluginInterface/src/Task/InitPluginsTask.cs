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

            PluginManager.LoadFromFolders<IPlugin>(info.PluginFolders, "*.dll", false, false, false);
            foreach (IPlugin plugin in PluginManager.GetPlugins<IPlugin>(false))
            {
                plugin.Init();
            }

            PluginManager.UnloadAll<IPlugin>();
        }

        #endregion
    }
}
