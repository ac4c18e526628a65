/*
 * Gives executors a serializable argument type, and the one subtype here carries plugin folder
 * paths.
 */
using System;

namespace SmartStart.Plugin.Interface.Task
{
    [Serializable]
    public abstract class TaskExecuteInfo
    {
        protected TaskExecuteInfo()
        {
        }
    }

    [Serializable]
    public class InitPlguinsTaskExecuteInfo : TaskExecuteInfo
    {
        /// <summary>
        /// The array is stored as given, null included, and string[] passes the binder on restore.
        /// </summary>
        private string[] _pluginFolders;

        public InitPlguinsTaskExecuteInfo(string[] pluginFolders)
        {
            _pluginFolders = pluginFolders;
        }

        public string[] PluginFolders
        {
            get { return _pluginFolders; }
            set { _pluginFolders = value; }
        }
    }
}
