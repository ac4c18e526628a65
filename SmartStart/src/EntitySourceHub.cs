using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Velvino.Plugin;
using System.Diagnostics;
using SmartStart.Plugin.Interface;
using SmartStart.BackgroundTask.Interface;
using SmartStart.BackgroundTask.Default;


namespace SmartStart
{
    /// <summary>
    /// Manage data from SmartStart to UI
    /// </summary>
    public class EntitySourceHub
    {
        /// <summary>
        /// The index table shared by all queries. LoadEntity clears and refills it on a thread-pool
        /// thread, so every use locks it.
        /// </summary>
        private DataTable _dtEntities;

        private IList<IDynamicEntityPlugin> _dynamicPlugins;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySourceHub"/> class.
        /// </summary>
        public EntitySourceHub()
        {
            // Init only queues the index load, so the dynamic plugins may be ready before any
            // indexed rows are.
            Init();
            SetupDynamicPlugin();
        }

        /// <summary>
        /// Processes the input, search <see cref="Entity"/> then return them to the UI
        /// </summary>
        /// <param name="input">User's input</param>
        /// <returns>
        /// DataView could be used for binding, null if the input is empty
        /// after removing illegal characters
        /// </returns>
        public DataView Process(string input)
        {
            // Returns null when nothing survives trimming, e.g. "%&". Callers must handle a null
            // view.
            input = TrimIllegalCharacter(input);

            if (string.IsNullOrEmpty(input))
            {
                return null;
            }

            lock (_dtEntities)
            {
                DataView dv = DoProcess(input, this._dtEntities);
                AppendDynamicSource2DataView(ref dv, input);
                return dv;
            }
        }

        /// <summary>
        /// Reloads source
        /// </summary>
        /// <param name="fromPlugin">
        /// if true, the plugin indexes will be rebuilt first
        /// </param>
        public void LoadEntity(bool fromPlugin)
        {
            // Returns before the reload finishes. With fromPlugin, InitPlugin blocks this pool
            // thread until the worker exits, so the old rows stay until then.
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (fromPlugin)
                {
                    InitPlugin();
                }

                // Clearing first keeps repeated loads from duplicating rows.
                lock (_dtEntities)
                {
                    _dtEntities.Rows.Clear();
                    Entity.Append2DataTable(EntitiesFromFile(), ref _dtEntities);
                }
            });
        }

        /// <summary>
        /// Adds the launch entity.
        /// Entity information will write to _dtEntities
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void AddLaunchEntity(Entity entity)
        {
            // Rows added here are not in the index files, so the next LoadEntity drops them.
            lock (_dtEntities)
            {
                _dtEntities.Rows.Add(entity.ToObjectArray());
            }
        }

        /// <summary>
        /// Enables the source of the dynamic.
        /// </summary>
        /// <param name="key">The key.</param>
        public void EnableDynamicSource(string key)
        {
            foreach (IDynamicEntityPlugin plugin in _dynamicPlugins)
            {
                plugin.Active(key);
            }
        }

        #region Initilization

        private void Init()
        {
            // Setup index datatable.
            _dtEntities = Entity.SetupDataTableStructure();
            LoadEntity(false);
        }

        /// <summary>
        /// Loads the entity from the xml index file
        /// </summary>
        private static Entity[] EntitiesFromFile()
        {
            List<Entity> list = new List<Entity>();

            // One index file per configured plugin name, including names whose plugin folder does
            // not exist.
            foreach (string filePath in Consts.GetPluginsIndexFile(Settings.Plugins))
            {
                list.AddRange(EntitySerializer.Deserialize(filePath));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Inits the plugins.
        /// </summary>
        private static void InitPlugin()
        {
            // The task list is persisted before the background worker starts. WaitForExit means
            // the caller continues only after the worker has finished.
            TaskContainer container = new TaskContainer();
            Task task = new Task(typeof(InitPluginsTask));
            task.Name = "SmartStart is re-building index...";
            task.ExecuteInfoList.Add(new InitPlguinsTaskExecuteInfo(Consts.GetPluginsDirectory(Settings.Plugins)));

            container.TaskList.Add(task);
            container.Persist();

            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(Consts.BackgroundWorkerAppPath))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Setups the dynamic plugin.
        /// </summary>
        public void SetupDynamicPlugin()
        {
            // Dropping the old list makes a repeated call replace the plugins rather than add to
            // them.
            if (_dynamicPlugins != null)
            {
                _dynamicPlugins.Clear();
                _dynamicPlugins = null;
            }

            PluginManager.LoadFromFolders<IDynamicEntityPlugin>(Consts.GetPluginsDirectory(Settings.Plugins),
                "*.dll",
                false,
                false,
                false);

            // The instances are taken before UnloadAll and kept in _dynamicPlugins after it.
            _dynamicPlugins = PluginManager.GetPlugins<IDynamicEntityPlugin>(false);

            PluginManager.UnloadAll<IDynamicEntityPlugin>();
        }
        #endregion

        #region Private Process methods
        /// <summary>
        /// Trims the illegal character.
        /// </summary>
        /// <param name="input">The input.</param>
        private static string TrimIllegalCharacter(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            // Example: "note(1).txt" becomes "note1.txt".
            return Regex.Replace(input,
                Consts.InvalidChar,
                string.Empty);
        }

        /// <summary>
        /// Processes the input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="dt">The dt.</param>
        private static DataView DoProcess(string input, DataTable dt)
        {
            // The % on both sides makes this a substring match on Name.
            DataView dv = new DataView(dt,
                string.Format("Name like '%{0}%'", input),
                string.Empty,
                DataViewRowState.CurrentRows);

            foreach (DataRowView drv in dv)
            {
                // Writes the first match position into each row, ignoring case, e.g. "pad" in
                // "Notepad" gives 4. This changes the underlying table rows.
                drv["Index"] = drv["Name"].ToString().IndexOf(input, System.StringComparison.InvariantCultureIgnoreCase);
            }

            // Earlier match first, then shorter name, then Priority, then Name.
            dv.Sort = "Index,NameLength,Priority,Name";
            return dv;
        }

        /// <summary>
        /// Appends the entities of the dynamic plugins to the data view.
        /// </summary>
        /// <param name="dv">The dv.</param>
        /// <param name="input">The input.</param>
        private void AppendDynamicSource2DataView(ref DataView dv, string input)
        {
            // ToTable copies the rows in sorted order. Dynamic results are appended after every
            // indexed match, and the new view has no sort of its own.
            DataTable dt = dv.ToTable();

            foreach (IDynamicEntityPlugin dynamicPlugin in _dynamicPlugins)
            {
                Entity.Append2DataTable(dynamicPlugin.Process(input), ref dt);
            }

            dv = new DataView(dt);
        }
        #endregion
    }
}
